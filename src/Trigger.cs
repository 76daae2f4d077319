using System.Collections.Generic;
using UnityEngine;

public class Trigger : MonoBehaviour
{
    [SerializeField] private List<Spawner> spawners; //holds caves/spawners within a list
    /// <summary>
    /// Fires for any collider, not only the player; reentering has no further effect.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision) //trigger event when player collides with it
    {
        foreach (Spawner s in spawners) 
        {
            s.isActive = true; //sets spawners/caves as active
        }
    }
}
