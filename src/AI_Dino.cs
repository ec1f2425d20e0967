using UnityEngine;

public class AI_Dino : MonoBehaviour {

    // Species 1 to 7, as hunting_record counts them.
    public int id;
    public int health = 100;
    public hunting_record HC;

    /// <summary>
    /// The lock-on flag that thrdcontroler clears at start.
    /// </summary>
    public void focus_on_target(bool focused)
    {
        if (focused) { PlayerPrefs.SetInt("Targeted", 1); }
        else { PlayerPrefs.SetInt("Targeted", 0); }
    }

    /// <summary>
    /// At 0 health the hunt is reported and the dinosaur goes, so its spawner can spawn again.
    /// </summary>
    public void take_damage(int amount)
    {
        health -= amount;
        if (health <= 0)
        {
            HC.dino_hunted(id);
            Destroy(gameObject);
        }
    }
}
