using UnityEngine;

/// <summary>
/// The save that both scenes share. Every public field is kept in PlayerPrefs under its own name.
/// </summary>
public class Save_score : ScriptableObject {

    public int Money;
    public int Health = 100;
    public int Armor;
    public int accuracy = 3;
    public int damage = 10;
    public int current_mission;
    public int day;
    public int month;
    public int houses_income;
    public int store_income;
    public int garage_income;
    public int dino_unlocks = 1;
    public bool dino1 = true, dino2, dino3, dino4, dino5, dino6, dino7;
    public bool car1, car2, car3, car4, car5;
    public int dino1_k, dino2_k, dino3_k, dino4_k, dino5_k, dino6_k, dino7_k;
    public int dino1_t = 5, dino2_t = 5, dino3_t = 5, dino4_t = 5, dino5_t = 5, dino6_t = 5, dino7_t = 5;
    public int dino8_fs;
    public int dino8_ft = 5;
    public int car_hits;
    public int car_hits_t = 5;

    /// <summary>
    /// Records today's date with the rest, so check_income pays once a day.
    /// </summary>
    public void save_progress()
    {
        day = System.DateTime.Now.Day;
        month = System.DateTime.Now.Month;
        foreach (var f in GetType().GetFields())
        {
            if (f.FieldType == typeof(bool)) { PlayerPrefs.SetInt(f.Name, (bool)f.GetValue(this) ? 1 : 0); }
            else { PlayerPrefs.SetInt(f.Name, (int)f.GetValue(this)); }
        }
    }

    /// <summary>
    /// A field the save has no value for keeps its current one.
    /// </summary>
    public void load_game()
    {
        foreach (var f in GetType().GetFields())
        {
            if (f.FieldType == typeof(bool)) { f.SetValue(this, PlayerPrefs.GetInt(f.Name, (bool)f.GetValue(this) ? 1 : 0) == 1); }
            else { f.SetValue(this, PlayerPrefs.GetInt(f.Name, (int)f.GetValue(this))); }
        }
    }
}
