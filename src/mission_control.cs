/*
 * Sets mission state at scene start and watches for player death. reset_missions restores health
 * and armor, hides the tutorial and copies saves.current_mission. Mission 0 then restores normal
 * play, and mission 1 makes the player emune and starts the tutorial. Update reacts to the
 * "player_dead" PlayerPrefs flag by calling the ad, clearing the flag, showing a failed status and
 * saving.
 */
using UnityEngine;

public class mission_control : MonoBehaviour {

    public GameObject mission_sta;
    public Save_score saves;
    public bool mission_active;
    public int current_mission;
    public GameObject tutorial_mission;
    public Branding_Manager BM;
    public GameObject GUI_interface;
    public GameObject main_cam;

	// Use this for initialization
	void Start () {
        reset_missions();
	}
	
    public void reset_missions()
    {

        saves.Health = 100;
        saves.Armor = 0;
        deactivate_mission();
        // Read after deactivate_mission so that a value of 1 turns the tutorial back on; any other
        // value besides 0 leaves only the deactivated state.
        current_mission = saves.current_mission;


      
        if (current_mission == 0)
        {
            GameObject.Find("Player").GetComponent<Damage_indicator>().emune = false;
            mission_active = false;
            GUI_interface.SetActive(true);
            main_cam.SetActive(true);
            
        }
        if (current_mission == 1)
        {
            
            GameObject.Find("Player").GetComponent<Damage_indicator>().emune = true;
           tutorial_mission.SetActive(true);
           mission_active = true;
            
        }

       
        

    }
	// Update is called once per frame
	void Update () {

      

        // The flag is set back to 0 at once, so this branch runs once per death signal.
        if (PlayerPrefs.GetInt("player_dead") == 1)
        {
            BM = GameObject.Find("Game_Manager").GetComponent<Branding_Manager>();
            BM.call_applovin();
            PlayerPrefs.SetInt("player_dead", 0);
            mission_sta.SetActive(true);
            mission_sta.GetComponent<Mission_status>().complete = false;
            mission_sta.GetComponent<Mission_status>().money_earned = 0;
            saves.save_progress();


        }
	}

    /// <summary>
    /// saves.current_mission is cleared before reset_missions reads it, and setting the flag makes
    /// the next Update show the failed status.
    /// </summary>
    public void abort_mission()
    {
       mission_active = false;
        saves.current_mission = 0;
        reset_missions();
        PlayerPrefs.SetInt("player_dead", 1);
    }

    public void deactivate_mission()
    {
            tutorial_mission.SetActive(false);
           
    }
}
