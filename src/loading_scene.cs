/*
 * Runs the intro and startup sequence before loading "Game_Scene". Start plays the sound, hides
 * both loading objects and starts intro, which waits, shows them, waits again and then branches.
 * The PlayerPrefs key "FirstAd" steps through 0, 1 and 2. The first run starts mission 1 without
 * loading saves; later runs load saves with no mission. The second run also initializes AdmobAd
 * and loads an interstitial. check_income runs just before the scene loads.
 */
using UnityEngine;
using System.Collections;

public class loading_scene : MonoBehaviour {

	public GameObject loading_ob1;
    public GameObject loading_ob2;
    public AudioSource intro_sound;
    public Save_score saves;

	// Use this for initialization
	void Start () {
        intro_sound.Play();
        loading_ob1.SetActive(false); loading_ob2.SetActive(false);
		// With 3 seconds, the loading objects appear at 3 seconds and the branch below runs at 6.
		StartCoroutine (intro (3f));
	}
	
	IEnumerator intro (float waitTime) {
        
        yield return new WaitForSeconds(waitTime);
        loading_ob1.SetActive(true); loading_ob2.SetActive(true); 
        yield return new WaitForSeconds(waitTime);

        // When an object named WelbeVel_ha exists, the game scene loads after 2 seconds and all
        // setup below is skipped.
        if(GameObject.Find("WelbeVel_ha"))
        {
            Debug.Log("Ad in progress");
            yield return new WaitForSeconds(2f);
             Application.LoadLevel("Game_Scene");
        }

        else
        {
            // First time playing
            if (PlayerPrefs.GetInt("FirstAd") == 0)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install lands here;
                // current_mission 1 makes mission_control.reset_missions start the tutorial.
                PlayerPrefs.SetInt("FirstAd", 1);
                saves.current_mission = 1;
                
            }
            else if (PlayerPrefs.GetInt("FirstAd") == 1)
            {
                saves.load_game();
                saves.current_mission = 0;
                PlayerPrefs.SetInt("FirstAd", 2);
                
                AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
                
                AdmobAd.Instance().LoadInterstitialAd();
            }
            
            else 
            {
                saves.load_game();
                saves.current_mission = 0;
            }
            // On the first run this uses saves without load_game having been called.
            check_income();
            Application.LoadLevel("Game_Scene");
          
        }

        
    }
    public void check_income()
    {
        // Income is paid only when all three incomes are nonzero and the stored day or month
        // differs from today's. For example, incomes of 10, 20 and 30 add 60 to Money.
        if (saves.houses_income!=0 && saves.store_income!=0 && saves.garage_income!=0)
        {
            if (saves.day != System.DateTime.Now.Day || saves.month != System.DateTime.Now.Month)
            {
                saves.Money += saves.houses_income + saves.store_income + saves.garage_income;
                saves.save_progress();
            }
            
        }
        

    }
	void Update () {
	
	}

}
