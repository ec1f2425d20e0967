/*
 * Reports this dinosaur to the hunting record once, as type 8, the first time the player comes
 * within 20 units.
 */
using UnityEngine;

public class friendly_dino : MonoBehaviour {

    public Save_score saves;
    public Transform current_player;
    public Game_Manager GM;
    public hunting_record HC;
    bool detected;

	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(current_player.position, transform.position)<20f&&detected==false)
        {
            HC.dino_hunted(8);
            // Setting detected stops the report from repeating on later frames while the player
            // stays close.
            detected = true;
        }

        
	}
}
