/*
 * Records the clip's name before playing it, so current_ani names the last clip asked for.
 */
using UnityEngine;

public class Animation_Control : MonoBehaviour {

    public Animation ani;
    public string current_ani;

    public void start_animation(string name)
    {
        current_ani = name;
        ani.Play(name);
    }
}
