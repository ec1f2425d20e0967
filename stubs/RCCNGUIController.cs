// Stand-in for the Realistic Car Controller package's NGUI touch button, which is not here: NGUI's
// press message sets how far it is held (0 or 1) and whether it is pressed.
using UnityEngine;

public class RCCNGUIController : MonoBehaviour {
    public float input;
    public bool Button_Pressed;

    void OnPress(bool isPressed) {
        Button_Pressed = isPressed;
        input = isPressed ? 1f : 0f;
    }
}
