using UnityEngine;

public class Shooting : MonoBehaviour {

    public Save_score saves;
    public GameObject targete;
    public GameObject muzzle;

    /// <summary>
    /// Each shot shows the muzzle flash and hurts a live dinosaur target by the saved damage.
    /// </summary>
    public void shoot_gun()
    {
        muzzle.SetActive(true);
        if (targete && targete.GetComponent<AI_Dino>())
        {
            targete.GetComponent<AI_Dino>().take_damage(saves.damage);
        }
    }
}
