using UnityEngine;

public class Player : PlayerTemplate
{
    private void Start()
    {
        // Fills health before Update's first Death check, which would otherwise load the death
        // scene.
        HealthSync();
    }

    void Update()
    {
        Death();
    }


    //currently inherits from for backup but unnecessary
}
