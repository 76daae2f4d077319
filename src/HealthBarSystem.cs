using UnityEngine;
using UnityEngine.UI;

public class HealthBarSystem : MonoBehaviour
{

    [SerializeField] private Image Healthbar; //actual health bar position
    [SerializeField] private GameObject entity; //get health from parent
    private float dmg; //used to check damage taken
    private float dmgScale; 

    public void HealthBarSync() //updates health bar
    {
        // With max 100 and health 40, dmg is 60 and dmgScale 0.6, leaving an x scale of 0.4.
        dmg = entity.GetComponent<IDamageable>().maxHealth - entity.GetComponent<IDamageable>().health; //uses interface variables on gameobject -> player/enemy
        // dmg is a float, so this division keeps the fraction instead of truncating to 0.
        dmgScale = dmg / entity.GetComponent<IDamageable>().maxHealth; // gets % filled/aka damage taken

        // Reset first so repeated syncs do not shrink the bar cumulatively.
        Healthbar.rectTransform.localScale = new Vector3(1f, 1f, 1f); //resets bar to defualt dize
        Healthbar.rectTransform.localScale -= new Vector3(dmgScale, 0f, 0f); //resizes it per scale of damage from % above
    }


}
