/*
 * Shop actions for upgrades, each spending saves.Money and writing the result back into saves,
 * plus a refresh that tints seven sprites from the saves dino flags. Every buy method compares
 * Money with the price first and shows MainGUI's no-money message when it is short. In all cases
 * it then calls MainGUI.update_interface followed by saves.save_progress.
 */
using UnityEngine;

public class powerups_menu : MonoBehaviour {

	public Save_score saves;
	public Main_structor_GUI MainGUI;
	
	public int armor1_price;
	public int armor2_price;
	public int armor3_price;
	public int health_price;
	public int accuracy_price;
	public int damage_price;
	public UISprite dino1;
	public UISprite dino2;
	public UISprite dino3;
	public UISprite dino4;
	public UISprite dino5;
	public UISprite dino6;
	public UISprite dino7;
	
	/// <summary>
	/// Sets each sprite black when its same-numbered flag in saves is false and white when it is
	/// true.
	/// </summary>
	public void update_power_menu () {
		if(saves.dino1==false){
			dino1.color=Color.black;	
		}else{
			dino1.color=Color.white;	
		}
		if(saves.dino2==false){
			dino2.color=Color.black;	
		}else{
			dino2.color=Color.white;	
		}
		if(saves.dino3==false){
			dino3.color=Color.black;	
		}else{
			dino3.color=Color.white;	
		}
		if(saves.dino4==false){
			dino4.color=Color.black;	
		}else{
			dino4.color=Color.white;	
		}
		if(saves.dino5==false){
			dino5.color=Color.black;	
		}else{
			dino5.color=Color.white;	
		}
		if(saves.dino6==false){
			dino6.color=Color.black;	
		}else{
			dino6.color=Color.white;	
		}
		if(saves.dino7==false){
			dino7.color=Color.black;	
		}else{
			dino7.color=Color.white;	
		}
	}
	
	/// <summary>
	/// Money is taken even when Armor is already at 300. Armor 150 becomes 250, and Armor 250 is
	/// capped to 300.
	/// </summary>
	public void buy_armor1 () {
		if(saves.Money>=armor1_price){
			saves.Money-=armor1_price;
			if(saves.Armor<=200){
				saves.Armor+=100;
			}else{
				saves.Armor=300;	
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	/// <summary>
	/// Armor 100 becomes 300, and any value above 100 is set to 300.
	/// </summary>
	public void buy_armor2 () {
		if(saves.Money>=armor2_price){
			saves.Money-=armor2_price;
			if(saves.Armor<=100){
				saves.Armor+=200;
			}else{
				saves.Armor=300;	
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_armor3 () {
		if(saves.Money>=armor3_price){
			saves.Money-=armor3_price;
			saves.Armor=500;
			
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	/// <summary>
	/// Charges only when Health is not already 100, so a purchase at full health costs nothing.
	/// </summary>
	public void buy_health () {
		if(saves.Money>=health_price){
			if(saves.Health!=100){
				saves.Health=100;
				saves.Money-=health_price;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	/// <summary>
	/// Each purchase lowers accuracy by one until it reaches 0, and after that nothing is charged.
	/// </summary>
	public void Buy_Accuracy () {
		if(saves.Money>=accuracy_price){
			if(saves.accuracy!=0){
				saves.accuracy--;
				saves.Money-=accuracy_price;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}
	
	public void buy_damage () {
		if(saves.Money>=damage_price){
			// Adds 10 while damage is below 50. From 40, one purchase gives 50, and later
			// purchases cost nothing.
			if(saves.damage<50){
				saves.damage+=10;
				saves.Money-=damage_price;
			}
		}else{
			MainGUI.No_Money_Msg();	
		}
		MainGUI.update_interface();
		saves.save_progress();
	}

}
