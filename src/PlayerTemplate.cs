using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class PlayerTemplate : MonoBehaviour, IDamageable
{

    [SerializeField] private int Maxhealth = 100;
    public int maxHealth { get; set; } //required by interface
    public int health { get; set; }
    public int dmg;
    public void HealthSync()
    {

        maxHealth = Maxhealth;
        health = Maxhealth;

    }


    /// <summary>
    /// Subtracts the attacker's dmg with no floor, so health may go negative.
    /// </summary>
    public void Attacked(EnemyTemplate attacker) //the actual damage done to player hp, con;tains rules on what create damage could be taken.
    {
        health -= attacker.dmg;

    }

    public void Death()
    {
        if (health <= 0)
        {
            // Runs every frame while health is at or below zero.
            SceneManager.LoadScene("death"); //if health runs out game over :) game ends.
        }
    }
}
