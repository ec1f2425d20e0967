using UnityEngine;

public class Damage_indicator : MonoBehaviour {

    // The player's immunity.
    public bool emune;
}
