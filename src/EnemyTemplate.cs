using UnityEngine;

public abstract class EnemyTemplate : MonoBehaviour, IDamageable //Inherits from interface and monobehavior
{
    [SerializeField] private PlayerTemplate player;

    [SerializeField] private int Maxhealth = 100;
    public int maxHealth { get; set; } //these two required as interface.
    public int health { get; set; } //like properties?
    public int dmg;

    [SerializeField] private Transform hitbox;
    [SerializeField] private float size;


    /// <summary>
    /// Must run before the first hit, or health starts at 0 and Death destroys the enemy at once.
    /// </summary>
    public void HealthSync()
    {
        maxHealth = Maxhealth;
        health = Maxhealth; //sets max hp for both variables
    }

    public void Death()
    {
        // Health can go below zero; any value at or under zero counts as dead.
        if (health <= 0) //if dead destroy gameobject
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The parameter is unused; damage is always the serialized player's dmg.
    /// </summary>
    public void Attacked(EnemyTemplate attacker)
    {
        health -= player.dmg; //take damage
    }


    public void Attacking()
    {
        Collider2D[] colliders = Physics2D.OverlapCircleAll(hitbox.position, size);

        // Every PlayerTemplate inside the circle takes one hit per call.
        foreach (Collider2D collider in colliders) //makes it so more than one thing can be attacked in player radius
        {
            PlayerTemplate c = collider.GetComponent<PlayerTemplate>();
            if (c != null)
            {
                c.Attacked(this); //enemy attacks player
                // Assumes the struck player also carries a HealthBarSystem.
                collider.GetComponent<HealthBarSystem>().HealthBarSync(); //heath has to be synced so it can be displayed
            }
        }
    }
    private void OnDrawGizmosSelected() //visualisied hitbox in editor: useful for debugging
    {
        Gizmos.DrawSphere(hitbox.position, size);
    }
}
