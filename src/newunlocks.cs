/*
 * Unlocks a dinosaur and shows a popup. new_dino raises saves.dino_unlocks, sets the flag and
 * sprite for the given number (2 to 7), saves and plays the window tween. unlock_effect plays the
 * tween in reverse after five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class newunlocks : MonoBehaviour {



	public Save_score saves;
	public UISprite dino_s;
	public TweenPosition window;

	// Use this for initialization
	void Start () {
		window.ResetToBeginning ();
	}
	
	public void new_dino (int num) {

		// The count rises on every call, even for a num outside 2 to 7, which sets no flag and
		// does not save.
		saves.dino_unlocks++;

		if (num == 2) 
		{
			saves.dino2 = true;
			dino_s.spriteName = "dino2";
			saves.save_progress();
		}
		if (num == 3) 
		{
			saves.dino3 = true;
			dino_s.spriteName = "dino3";
			saves.save_progress();
		}
		if (num == 4) 
		{
			saves.dino4 = true;
			dino_s.spriteName = "dino4";
			saves.save_progress();
		}
		if (num == 5) 
		{
			saves.dino5 = true;
			dino_s.spriteName = "dino5";
			saves.save_progress();
		}
		if (num == 6) 
		{
			saves.dino6 = true;
			dino_s.spriteName = "dino6";
			saves.save_progress();
		}
		if (num == 7) 
		{
			saves.dino7 = true;
			dino_s.spriteName = "dino7";
			saves.save_progress();
		}
        
		window.Play ();
	}

	public void unlock_effect()
	{
		StartCoroutine (delay(5));
	}

	IEnumerator delay (float num)
	{
		yield return new WaitForSeconds (num);
		window.PlayReverse ();
	}
}
