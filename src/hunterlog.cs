/*
 * Drives a mission log panel. Each mission_window call runs a scale tween to open or close it.
 * Every frame the labels are rewritten from saves as progress over target counts.
 */
using UnityEngine;

public class hunterlog : MonoBehaviour {

    public Save_score saves;
    public bool mission_opened;
    public TweenScale ts;
    public UILabel dino1_txt;
    public UILabel dino2_txt;
    public UILabel dino3_txt;
    public UILabel dino4_txt;
    public UILabel dino5_txt;
    public UILabel dino6_txt;
    public UILabel dino7_txt;
    public UILabel car_txt;
    public UILabel dino8_txt;
    
    // Use this for initialization
	void Start () {
        // Puts the tween at its start so the panel begins at its starting scale.
        ts.ResetToBeginning();
       
	}

    public void mission_window()
    {
        // mission_opened records which way the tween last ran, so repeated calls alternate between
        // reverse and forward play.
        if (mission_opened)
        {
            ts.PlayReverse();
            mission_opened = false;
        }
        else
        {
            mission_opened = true;
            ts.Play();
        
        }
    }

    public void Update()
    {
        dino1_txt.text = "" + saves.dino1_k + "/" + saves.dino1_t;
        dino2_txt.text = "" + saves.dino2_k + "/" + saves.dino2_t;
        dino3_txt.text = "" + saves.dino3_k + "/" + saves.dino3_t;
        dino4_txt.text = "" + saves.dino4_k + "/" + saves.dino4_t;
        dino5_txt.text = "" + saves.dino5_k + "/" + saves.dino5_t;
        dino6_txt.text = "" + saves.dino6_k + "/" + saves.dino6_t;
        dino7_txt.text = "" + saves.dino7_k + "/" + saves.dino7_t;
        // Type 8 and the car row use their own counter fields; for example, dino1_k of 3 with
        // dino1_t of 10 shows "3/10".
        dino8_txt.text = "" + saves.dino8_fs + "/" + saves.dino8_ft;
        car_txt.text = "" + saves.car_hits + "/" + saves.car_hits_t;
    }
}
