/*
 * Handles a mission checkpoint volume that reacts only to colliders named "Police" or tagged "Car
 * Collider". An ordinary checkpoint shows its mission text and enables its mission setup object.
 * The last checkpoint shows a completed status with its reward, ends the mission and saves. It
 * then either plays the special ending or calls the ad and resets missions, and disables itself.
 * Leaving the volume also disables the checkpoint.
 */
using UnityEngine;

public class info_trigger : MonoBehaviour {
    public string mission_description;
    public Tutorial_script msg_GUI;
    public GameObject mission_setup;
    public bool last_checkpoint;
    public bool car_checkpoint;

    public GameObject mission_sta;
    public int money_to_earn;
    public bool special_ending;
    public special_event_cam special_ending_movie;
    public GameObject special_event_object;
    public Branding_Manager BM;
    public Save_score saves;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Police" || other.transform.tag == "Car Collider")
        {
            
            
            // last_checkpoint decides between finishing the mission and handing out its
            // description.
            if (last_checkpoint)
            {

                mission_sta.SetActive(true);
                mission_sta.GetComponent<Mission_status>().complete = true;
                mission_sta.GetComponent<Mission_status>().money_earned = money_to_earn;
                mission_sta.GetComponent<Mission_status>().show_continue_btn();
                
                msg_GUI.finished();

                GameObject.Find("Missions").GetComponent<mission_control>().mission_active = false;
                GameObject.Find("Missions").GetComponent<mission_control>().saves.current_mission = 0;
                saves.save_progress();

                

                // The special ending path skips both the ad call and reset_missions.
                if (special_ending)
                {
                    special_event_object.SetActive(true);
                    special_ending_movie.start_special();
                }
                else
                {
                    BM = GameObject.Find("Game_Manager").GetComponent<Branding_Manager>();
                    BM.call_applovin();
                    GameObject.Find("Missions").GetComponent<mission_control>().reset_missions();
                }
                    // Disabling after completion keeps this trigger from firing again.
                    gameObject.SetActive(false);
            }
            else
            {
                msg_GUI.Send_Mission(mission_description);
                mission_setup.SetActive(true);
            }


        }
        
    }
    void OnTriggerExit(Collider other)
    {
        if (other.transform.name == "Police" || other.transform.tag == "Car Collider")
        {
           
            // Any exit by a qualifying collider turns the checkpoint off, so each one fires for a
            // single pass.
            gameObject.SetActive(false);
        }
        
    }
}
