using UnityEngine;

public class Spawner : MonoBehaviour
{
    private Transform trans;
    [SerializeField] private GameObject thingToSpawn; //get what enemy to spawn
    public bool isActive; //check if cave is active
    [SerializeField] private int numberOfSpawnables; //determines numbers of spawns
    private int spawnCounter; 

    /// <summary>
    /// Spawners stay idle until a Trigger activates them.
    /// </summary>
    private void Awake() //ensures no instatant spawns
    {
        spawnCounter = 0;
        isActive = false;
        trans = this.gameObject.GetComponent<Transform>();
    }
    void Update()
    {
        if (isActive == true) 
        {
            // Spawns numberOfSpawnables enemies, one per frame, once active.
            if (spawnCounter < numberOfSpawnables) //spawns enemies per maximum spawns  and checks if cave is active
            {
                spawnCounter++;
                Spawn();
            }
        }
    }

    public void Spawn()
    {
        Instantiate(thingToSpawn, trans.position, Quaternion.identity); //spawns enemy from set prefab
    }
}
