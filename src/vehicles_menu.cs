/*
 * Shop actions that buy each of five cars once, deducting its price from saves.Money and setting
 * the matching ownership flag. Every buy method then refreshes MainGUI and saves progress, whether
 * or not a purchase happened.
 */
using UnityEngine;

public class vehicles_menu : MonoBehaviour {
	
	public Save_score saves;
	public Main_structor_GUI MainGUI;
	
	public int car1_price;
	public int car2_price;
	public int car3_price;
	public int car4_price;
	public int car5_price;
	
	void Start () {}

	void Update () {}
	
	/// <summary>
	/// Money is checked before ownership, so a player who owns the car but lacks the price still
	/// sees the no-money message. A player who owns it and has enough money is charged nothing.
	/// </summary>
	public void buy_car1 () {
		if(saves.Money>=car1_price){	
			if(saves.car1==false){
				saves.Money-=car1_price;
				saves.car1=true;
				
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_car2 () {
		if(saves.Money>=car2_price){
			if(saves.car2==false){
				saves.Money-=car2_price;
				saves.car2=true;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_car3 () {
		if(saves.Money>=car3_price){
			if(saves.car3==false){
				saves.Money-=car3_price;
				saves.car3=true;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_car4 () {
		if(saves.Money>=car4_price){
			if(saves.car4==false){
				saves.Money-=car4_price;
				saves.car4=true;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}	
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_car5 () {
		if(saves.Money>=car5_price){
				if(saves.car5==false){
					saves.Money-=car5_price;
					saves.car5=true;
					
			}
		}else{
			MainGUI.No_Money_Msg();	
		}	
		MainGUI.update_interface();
		saves.save_progress();
	}
	
}
