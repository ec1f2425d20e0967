/*
 * Counts hunts per target type and pays out when a count reaches its target. dino_hunted bumps the
 * matching counter in saves. When the counter hits its target, it sets the reward, doubles the
 * target and calls finished_task. finished_task may unlock the next dinosaur, shows the mission
 * status panel, ends the active mission and calls the ad two seconds later. Progress is saved
 * after every dino_hunted call.
 */
using UnityEngine;
using System.Collections;

public class hunting_record : MonoBehaviour
{

    public Save_score saves;
    public newunlocks unlocks;
    public Branding_Manager BM;
    public GameObject mission_sta;
    public int money_to_earn;
    public GameObject playerplayer;

    /// <summary>
    /// num picks the counter: 1 to 7 are dinosaur types, 8 uses dino8_fs/dino8_ft and 9 uses
    /// car_hits/car_hits_t; any other value only saves.
    /// </summary>
    public void dino_hunted(int num)
    {
        if (num == 1)
        {
            saves.dino1_k++;
            // The equality test fires the payout only on the exact kill that meets the target, and
            // the reward is computed before the target doubles. Example: with a target of 5, the
            // fifth kill earns 5*30 = 150 and the target becomes 10, so five more kills are
            // needed.
            if (saves.dino1_k == saves.dino1_t)
            {
                money_to_earn = saves.dino1_t * 30;
                saves.dino1_t *= 2;
                finished_task();
            }

        }
        if (num == 2)
        {
            saves.dino2_k++;
            if (saves.dino2_k == saves.dino2_t)
            {
                money_to_earn = saves.dino2_t * 50;
                saves.dino2_t *= 2;
                finished_task();
            }

        }

        if (num == 3)
        {
            saves.dino3_k++;
            if (saves.dino3_k == saves.dino3_t)
            { money_to_earn = saves.dino3_t * 70;  saves.dino3_t *= 2; finished_task(); }

        }
        if (num == 4)
        {
            saves.dino4_k++; if (saves.dino4_k == saves.dino4_t)
            { money_to_earn = saves.dino4_t * 90; saves.dino4_t *= 2; finished_task(); }

        }

        if (num == 5)
        {
            saves.dino5_k++; if (saves.dino5_k == saves.dino5_t)
            { money_to_earn = saves.dino5_t * 100; saves.dino5_t *= 2; finished_task(); }

        }

        if (num == 6)
        {
            saves.dino6_k++; if (saves.dino6_k == saves.dino6_t)
            { money_to_earn = saves.dino6_t * 150; saves.dino6_t *= 2; finished_task(); }

        }

        if (num == 7)
        {
            saves.dino7_k++; if (saves.dino7_k == saves.dino7_t)
            {
                money_to_earn = saves.dino7_t * 100;
                saves.dino7_t *= 2; finished_task();
            }
        }

        if (num == 8)
        {
            saves.dino8_fs++; if (saves.dino8_fs == saves.dino8_ft)
            {
                money_to_earn = saves.dino8_fs * 30;
                saves.dino8_ft *= 2; finished_task();
            }
        }

        if (num == 9)
        {
            saves.car_hits++; if (saves.car_hits == saves.car_hits_t)
            {
                money_to_earn = saves.car_hits_t * 30;
                saves.car_hits_t *= 2; finished_task();
            }
        }

        saves.save_progress();
    }


    public void finished_task()
    {
        playerplayer.GetComponent<Damage_indicator>().emune = false;
     
       
        // Unlocks go one at a time up to seven: with dino_unlocks at 4, new_dino(5) is called, and
        // new_dino raises the count itself.
        if (saves.dino_unlocks != 7)
        {
            unlocks.new_dino(saves.dino_unlocks + 1);
        }
      
        // The coroutine is started before the status panel is shown; the ad call runs two seconds
        // later while this method returns at once.
        StartCoroutine(ad_delay(2));
        
        mission_sta.SetActive(true);
        mission_sta.GetComponent<Mission_status>().complete = true;
        mission_sta.GetComponent<Mission_status>().money_earned = money_to_earn;
        mission_sta.GetComponent<Mission_status>().show_continue_btn();
            
        // Ending the mission here also sets the saved mission to 0; both fields are reached
        // through the object found by the name "Missions".
        GameObject.Find("Missions").GetComponent<mission_control>().mission_active = false;
        GameObject.Find("Missions").GetComponent<mission_control>().saves.current_mission = 0;
    }

   
    IEnumerator ad_delay(float sec)
    {
        yield return new WaitForSeconds(sec);
        // Branding_Manager is looked up at call time from the object named "Game_Manager",
        // overwriting the BM field.
        BM = GameObject.Find("Game_Manager").GetComponent<Branding_Manager>();
        BM.call_applovin();

    }
}
