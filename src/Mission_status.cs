using UnityEngine;

/// <summary>
/// Mission result screen: complete or failed, and the money earned.
/// </summary>
public class Mission_status : MonoBehaviour {

    public Save_score saves;
    public bool complete;
    public int money_earned;
    public UILabel status_txt;
    public UILabel money_earned_txt;
    public GameObject continue_btn;

    void Update () {
        if (complete) { status_txt.text = "Mission Complete"; }
        else { status_txt.text = "Mission Failed"; }
        money_earned_txt.text = "" + money_earned;
    }

    /// <summary>
    /// Credits the reward; the callers save right after.
    /// </summary>
    public void show_continue_btn()
    {
        saves.Money += money_earned;
        continue_btn.SetActive(true);
    }
}
