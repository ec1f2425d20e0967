/*
 * Copies the save's money, health, armor, accuracy and damage into five labels whenever
 * update_interface is called. No_Money_Msg shows the no-money message, which nothing here hides
 * again.
 */
using UnityEngine;

public class Main_structor_GUI : MonoBehaviour {

    public Save_score saves;
    public UILabel money_txt;
    public UILabel health_txt;
    public UILabel armor_txt;
    public UILabel accuracy_txt;
    public UILabel damage_txt;
    public GameObject no_money_msg;

    public void update_interface()
    {
        money_txt.text = "" + saves.Money;
        health_txt.text = "" + saves.Health;
        armor_txt.text = "" + saves.Armor;
        accuracy_txt.text = "" + saves.accuracy;
        damage_txt.text = "" + saves.damage;
    }

    public void No_Money_Msg()
    {
        no_money_msg.SetActive(true);
    }
}
