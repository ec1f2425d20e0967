/*
 * Shows the box with the given text and hides it on finished; hiding leaves the text as it was.
 */
using UnityEngine;

/// <summary>
/// The mission message box.
/// </summary>
public class Tutorial_script : MonoBehaviour {

    public UILabel msg_txt;

    public void Send_Mission(string text)
    {
        gameObject.SetActive(true);
        msg_txt.text = text;
    }

    public void finished()
    {
        gameObject.SetActive(false);
    }
}
