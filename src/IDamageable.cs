using UnityEngine;

public interface IDamageable
{
    int maxHealth { get; set; } //holds hp data
    int health { get; set; } //holds alive data

    /// <summary>
    /// Both players and enemies take an EnemyTemplate as the attacker.
    /// </summary>
    void Attacked(EnemyTemplate attacker); // checks event when player or enemy is attacked
}
