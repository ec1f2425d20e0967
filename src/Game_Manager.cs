/*
 * Holds the control mode, which change_mode overwrites with any value it is given.
 */
using UnityEngine;

public class Game_Manager : MonoBehaviour {

    public Transform target_player;
    // 1 walking, 2 aiming.
    public int control_mode = 1;

    public void change_mode(int mode)
    {
        control_mode = mode;
    }
}
