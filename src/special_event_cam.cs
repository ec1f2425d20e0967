using UnityEngine;
using System.Collections;

/// <summary>
/// Cutscene camera of a special ending; play goes back to the missions when it ends.
/// </summary>
public class special_event_cam : MonoBehaviour {

    public GameObject event_cam;
    public float length;

    public void start_special()
    {
        event_cam.SetActive(true);
        StartCoroutine(play_event(length));
    }

    IEnumerator play_event(float sec)
    {
        yield return new WaitForSeconds(sec);
        event_cam.SetActive(false);
        GameObject.Find("Missions").GetComponent<mission_control>().reset_missions();
    }
}
