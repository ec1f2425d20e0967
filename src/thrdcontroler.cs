/*
 * Drives the player each frame from on-screen buttons: moving and turning by button input,
 * choosing the animation, and locking on while aiming. With the aim button released it runs in
 * mode 1 and drops any focused enemy. With it held it runs in mode 2, sphere-casts ahead for an
 * enemy-tagged target and lets the shoot button fire at it. Turning is handled after movement, so
 * its animation choice wins when standing still.
 */
using UnityEngine;

public class thrdcontroler : MonoBehaviour {

	public Animation_Control Ani_c;
	public bool can_control;
	public RCCNGUIController forward_btn;
	public RCCNGUIController backwards_btn;
	public RCCNGUIController right_btn;
	public RCCNGUIController left_btn;
	public RCCNGUIController shoot_btn;
	public RCCNGUIController aim_btn;
	public float speed;
	public float bck_speed;
	public float turn_speed;
	public float acceleration;	
	public Game_Manager manager;
	public Shooting shoot;
	bool action_btn_active;
	public GameObject current_target;
	
	private Transform locked_target;
	
	/// <summary>
	/// Resets both PlayerPrefs flags to 0 when the player object starts.
	/// </summary>
	void Start () {
		PlayerPrefs.SetInt("player_dead",0);
		PlayerPrefs.SetInt("Targeted",0);
	}


	void Update () {
		
		if(can_control){
			
				if(aim_btn.input==0){
					
					manager.change_mode(1);
					
					if(forward_btn.input>0f && backwards_btn.input==0f){
						
						// Distance scales with button input and frame time. For example, input 1
						// with speed 5 and a 0.02 s frame moves 0.1 units.
						transform.Translate(Vector3.forward * Time.deltaTime * forward_btn.input * speed);
						
						if(Ani_c.current_ani!="run"){
							Ani_c.start_animation("run");
						}
						
					}else if(forward_btn.input==0f && backwards_btn.input>0f){
										
						transform.Translate(Vector3.forward * Time.deltaTime * backwards_btn.input * (-1f) * bck_speed);
						if(Ani_c.current_ani!="walk"){
							Ani_c.start_animation("walk");
						}
					}else{
						Ani_c.start_animation("idle");
					}
					
					// Only current_target is cleared here. locked_target keeps its reference, so
					// this unfocus call repeats every frame while aiming is off.
					if(locked_target && locked_target.transform.tag=="enemy"){
						current_target=null;
						locked_target.GetComponent<AI_Dino>().focus_on_target(false);
					}
					
					
				}else if(aim_btn.input>0){
					
					manager.change_mode(2);
					
					if(forward_btn.input>0f && backwards_btn.input==0f){
					
					transform.Translate(Vector3.forward * Time.deltaTime * forward_btn.input * speed);
					
					if(Ani_c.current_ani!="RunShot"){
						Ani_c.start_animation("RunShot");
					}
					
					}else if(forward_btn.input==0f && backwards_btn.input>0f){
						
					transform.Translate(Vector3.forward * Time.deltaTime * backwards_btn.input * (-1f) * bck_speed);
					if(Ani_c.current_ani!="walk"){
						Ani_c.start_animation("walk");
					}
					
					}else{
						
						if(Ani_c.current_ani!="Shot"){
							Ani_c.start_animation("Shot");
						}
						
					}
					
					RaycastHit hitinfo;
					
					// Sweeps a sphere of radius 1 for 21 units along the facing direction. A hit
					// on an enemy-tagged object replaces the lock, a hit on anything else changes
					// nothing, and a miss unfocuses the previous lock.
					if(Physics.SphereCast(transform.position, 1, transform.forward, out hitinfo, 21)) {
						
						if(hitinfo.transform.tag=="enemy"){
							locked_target=hitinfo.transform;
							current_target=hitinfo.transform.gameObject;
							current_target.GetComponent<AI_Dino>().focus_on_target(true);
						}
						
					}else if(locked_target){
						if(locked_target.transform.tag=="enemy"){
							locked_target.GetComponent<AI_Dino>().focus_on_target(false);
							current_target=null;
						}
					}
				
				}
			
			
				if(shoot_btn.Button_Pressed){
				
					if(manager.control_mode==2){
						
						// Without a current target, shoot.targete keeps its previous value when
						// the gun fires.
						if(current_target){
							shoot.targete=current_target;
						}
						shoot.shoot_gun();
					}
					
				}else{
					shoot.muzzle.SetActive(false);
				}
			
				// Pressing both turn buttons cancels turning. While stationary, turning replaces
				// the idle or Shot animation chosen above with walk or RunShot.
				if(right_btn.input>0f && left_btn.input==0f){
					
					transform.Rotate(0,turn_speed * Time.deltaTime * right_btn.input,0);
					
					if(forward_btn.input==0f && backwards_btn.input==0f){
						
						if(aim_btn.input==0f){
							Ani_c.start_animation("walk");
						}else{
							Ani_c.start_animation("RunShot");
						}
					
					}
					
				}else if(right_btn.input==0f && left_btn.input>0f){
					
					transform.Rotate(0,turn_speed * Time.deltaTime * left_btn.input * (-1f),0);
					
					if(forward_btn.input==0f && backwards_btn.input==0f){
					
						if(aim_btn.input==0f){
							Ani_c.start_animation("walk");
						}else{
							Ani_c.start_animation("RunShot");
						}
						
					}
				}
			
		}else{
			
			Ani_c.start_animation("idle");
			
		}
		
	}
}
