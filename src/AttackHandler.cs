/*
 * Turns a left mouse press into a melee hit: every enemy collider inside a circle around the
 * hitbox loses health and has its health bar redrawn, while the attack animation and sound play.
 */
using UnityEngine;

public class AttackHandler : MonoBehaviour
{
    [SerializeField] private Transform hitbox;
    [SerializeField] private float size;
    [SerializeField] private Animator animator;
    [SerializeField] private AudioSource Audio;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0)) //player attacks enemy
        {
            MeleeAttack();

            animator.SetBool("attack", true);

            Audio.Play();

        }
        else
        {
            // Clearing it here keeps the attack flag true for only the press frame.
            animator.SetBool("attack", false);
        }
        
    }

    private void MeleeAttack()
    {
        Collider2D[] colliders = Physics2D.OverlapCircleAll(hitbox.position, size);

        foreach(Collider2D collider in colliders)
        {
            EnemyTemplate c = collider.GetComponent<EnemyTemplate>();
            if(c != null)
            {
                // The damage is the player dmg that the enemy holds, not a value from here.
                c.Attacked(c); //player attacks enemy
                collider.GetComponent<HealthBarSystem>().HealthBarSync();
            }
        }


    }
    private void OnDrawGizmosSelected()
    {
        Gizmos.DrawSphere(hitbox.position, size);
    }
}
