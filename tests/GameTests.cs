/*
 * Drives the game end to end through Main_start.command, the same text commands a user types, and
 * checks the objects, labels, save fields and PlayerPrefs that result. launch clears every object
 * by loading the empty level and points PlayerPrefs at a temp file, wiped unless asked otherwise.
 * It then replaces the shared save and builds the scene at the end of one frame, so the scene's
 * Start methods run in the test's first frames command. run captures everything written to the
 * console, so the ad classes' log lines can be counted. Engine, PlayerPrefs and Main_start hold
 * static state, which is why the assembly attribute turns off parallel tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene as the start does and drives it only with the start's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A kept file carries the save into the next launch, as a real restart would.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game_tests_playerprefs.txt");
    /// <summary>
    /// Read through each time, since launch replaces Main_start.saves.
    /// </summary>
    static Save_score saves { get { return Main_start.saves; } }
    /// <summary>
    /// The line Branding_Manager logs when asked to show an ad; tests count how often it appears.
    /// </summary>
    const string ad = "AppLovin: show interstitial";

    /// <summary>A new run of the program; the save file stays unless wiped.</summary>
    static void launch(string scene, bool wipe = true)
    {
        Application.scene_builder = Main_start.build_scene;
        // Loading the empty level destroys every object at the end of the frame and builds
        // nothing, so no script from an earlier test runs again.
        Application.LoadLevel("");
        Engine.run_frame();
        if (wipe) { File.Delete(prefs); }
        // Setting the path drops the cached values, so the next read comes from the file, as at a
        // real start.
        PlayerPrefs.path = prefs;
        Main_start.saves = new Save_score();
        Application.LoadLevel(scene);
        Engine.run_frame();
    }

    /// <summary>Runs commands and gives back all they printed, the engine's log too.</summary>
    static string run(params string[] lines)
    {
        // Debug.Log writes with Console.WriteLine, so swapping Console.Out collects the engine's
        // log together with what the commands return. The finally block restores the console even
        // when a command throws.
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { foreach (var line in lines) { log.Write(Main_start.command(line)); } }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>
    /// Counts non-overlapping occurrences: text holding two ad lines splits into three parts,
    /// giving 2.
    /// </summary>
    static int count(string text, string part) { return text.Split(part).Length - 1; }
    /// <summary>
    /// GameObject.Find sees only active objects, so this throws for a hidden one; hidden objects
    /// are checked with Assert.Null instead.
    /// </summary>
    static T find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    static string label(string name) { return find<UILabel>(name).text; }

    [Fact]
    public void Loading_shows_its_objects_after_3s_and_each_launch_starts_as_saved()
    {
        launch("Loading");
        // At 0.02 s a frame, 140 frames are 2.8 s and 160 are 3.2 s, either side of 3 s. By 310
        // frames the game scene has replaced the loading one.
        run("frames 140");
        Assert.Null(GameObject.Find("loading_ob1"));
        run("frames 20");
        Assert.NotNull(GameObject.Find("loading_ob2"));
        run("frames 150");
        Assert.NotNull(GameObject.Find("checkpoint1"));
        // On a first launch the game scene opens with checkpoint1 active and the player immune.
        Assert.True(find<Damage_indicator>("Player").emune);

        launch("Loading", false);
        string second = run("frames 310");
        Assert.Contains("AdMob: load interstitial", second);
        Assert.Equal(5, saves.dino1_t);
        Assert.Null(GameObject.Find("checkpoint1"));
        Assert.NotNull(GameObject.Find("GUI"));
        saves.Money = 30;
        // Money stays 30, and since no frame runs here, this send alone is what writes Money 30 to
        // the file that the third launch reads back.
        run("send Shop buy_health");

        launch("Loading", false);
        string third = run("frames 310");
        Assert.DoesNotContain("AdMob", third);
        Assert.Equal(30, saves.Money);
        Assert.Null(GameObject.Find("checkpoint1"));
    }

    [Fact]
    public void Loading_skips_the_setup_when_WelbeVel_ha_is_there()
    {
        launch("Loading");
        // An object with exactly this name, made before any frame, changes the loading path.
        new GameObject("WelbeVel_ha");
        Assert.Contains("Ad in progress", run("frames 310"));
        Assert.Null(GameObject.Find("Player"));
        // 310 frames left no player; 100 more frames (2 s) bring the game scene.
        run("frames 100");
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstAd"));
    }

    [Fact]
    public void Second_launch_starts_free_roam_though_the_tutorial_was_saved()
    {
        launch("Loading");
        run("frames 320");
        saves.Money = 250;
        // armor1 costs 100, so 250 becomes 150, and that amount survives the relaunch.
        run("send Shop buy_armor1");
        launch("Loading", false);
        run("frames 320");
        Assert.Equal(150, saves.Money);
        Assert.Equal(0, saves.current_mission);
        Assert.Null(GameObject.Find("checkpoint1"));
    }

    [Fact]
    public void Daily_income_is_paid_once_a_day_and_only_when_all_three_are_set()
    {
        launch("Loading");
        saves.houses_income = 10;
        saves.store_income = 20;
        saves.garage_income = 30;
        // 10 + 20 + 30 = 60 is paid on the first launch of the day.
        run("frames 310");
        Assert.Equal(60, saves.Money);
        launch("Loading", false);
        // save_progress stored today's day and month, so a relaunch on the same day pays nothing
        // more.
        run("frames 310");
        Assert.Equal(60, saves.Money);

        launch("Loading");
        saves.houses_income = 10;
        saves.store_income = 20;
        // With garage_income left at 0, nothing is paid.
        run("frames 310");
        Assert.Equal(0, saves.Money);
    }

    [Fact]
    public void Abort_shows_the_failure_screen_with_no_money_once_and_calls_the_ad()
    {
        launch("Game_Scene");
        string shown = run("frames 1", "send Missions abort_mission", "frames 10");
        Assert.Equal(1, count(shown, ad));
        Assert.Equal("Mission Failed", label("status_txt"));
        Assert.Equal("0", label("money_earned_txt"));
        Assert.Null(GameObject.Find("continue_btn"));
    }

    static void drive_to_the_last_checkpoint()
    {
        launch("Game_Scene");
        // Set before the first frame, so the mission scripts start with mission 1.
        saves.current_mission = 1;
        // The player standing on checkpoint1 opens no message; the Police collider does once its
        // centre is within 5 + 2 = 7 units.
        run("frames 1", "move Player 30 0 -30", "frames 1");
        Assert.Null(GameObject.Find("Message_box"));
        run("move Police 30 0 -30", "frames 1");
        Assert.Equal("Drive to the next checkpoint", label("msg_txt"));
        // The point (0, 0, -60) is about 42 units from checkpoint1, out of its reach.
        run("move Police 0 0 -60", "frames 1");
        Assert.Null(GameObject.Find("checkpoint1"));
    }

    [Fact]
    public void Checkpoints_lead_the_car_to_the_reward_and_free_roam()
    {
        drive_to_the_last_checkpoint();
        string shown = run("move Police -30 0 -30", "frames 1");
        Assert.Equal(500, saves.Money);
        // The reward is written to PlayerPrefs at once, not only held in memory.
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, count(shown, ad));
        Assert.NotNull(GameObject.Find("GUI"));
        Assert.Null(GameObject.Find("checkpoint2"));
        Assert.Null(GameObject.Find("Message_box"));
        Assert.False(find<Damage_indicator>("Player").emune);
    }

    [Fact]
    public void A_special_ending_plays_its_cutscene_instead_of_the_ad()
    {
        drive_to_the_last_checkpoint();
        find<info_trigger>("checkpoint2").special_ending = true;
        string shown = run("move Police -30 0 -30", "frames 1");
        Assert.Equal(0, count(shown, ad));
        Assert.NotNull(GameObject.Find("event_cam"));
        Assert.NotNull(GameObject.Find("ending_object"));
        Assert.Null(GameObject.Find("GUI"));
        // The cutscene's coroutine resumes 250 frames (5 s) after the frame that started it, which
        // is the last frame of this run.
        run("frames 250");
        Assert.Null(GameObject.Find("event_cam"));
        Assert.NotNull(GameObject.Find("GUI"));
    }

    [Fact]
    public void Player_locks_on_shoots_a_dinosaur_dead_and_walks_and_turns()
    {
        launch("Game_Scene");
        // The dinosaur spawned in the first frame stands at z 100. The player at z 85 faces it 15
        // units ahead, so aiming locks on and switches to mode 2.
        run("frames 1", "move Player 0 0 85", "send aim_btn OnPress true", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Targeted"));
        Assert.Equal(2, find<Game_Manager>("Game_Manager").control_mode);
        // Health 100 against the default damage of 10 takes ten hits, and releasing the buttons
        // hides the muzzle again.
        run("send shoot_btn OnPress true", "frames 10", "send shoot_btn OnPress false", "send aim_btn OnPress false", "frames 1");
        Assert.Equal(1, saves.dino1_k);
        Assert.Null(GameObject.Find("Dino1(Clone)"));
        Assert.Null(GameObject.Find("muzzle"));

        var player = GameObject.Find("Player");
        // 50 frames are 1 s, so forward at speed 10 reaches z 10, and backward at 5 comes back to
        // z 5.
        run("move Player 0 0 0", "send forward_btn OnPress true", "frames 50");
        Assert.Equal(10f, player.transform.position.z, 3);
        Assert.Equal("run", find<Animation_Control>("Player").current_ani);
        run("send forward_btn OnPress false", "send backwards_btn OnPress true", "frames 50");
        Assert.Equal(5f, player.transform.position.z, 3);
        Assert.Equal("walk", find<Animation_Control>("Player").current_ani);
        // Turning right for 1 s at 90 degrees per second points forward along +x, so the next
        // second moves x to 10.
        run("send backwards_btn OnPress false", "send right_btn OnPress true", "frames 50", "send right_btn OnPress false", "send forward_btn OnPress true", "frames 50");
        Assert.Equal(10f, player.transform.position.x, 3);
    }

    [Fact]
    public void Player_rules_holding_both_ways_idles_shooting_needs_aim_and_a_miss_drops_the_lock()
    {
        launch("Game_Scene");
        run("frames 1", "send forward_btn OnPress true", "send backwards_btn OnPress true", "send shoot_btn OnPress true", "frames 5");
        Assert.Equal(0f, GameObject.Find("Player").transform.position.z);
        Assert.Equal("idle", find<Animation_Control>("Player").current_ani);
        Assert.Null(GameObject.Find("muzzle"));

        run("send forward_btn OnPress false", "send backwards_btn OnPress false", "send shoot_btn OnPress false", "move Player 0 0 85", "send aim_btn OnPress true", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Targeted"));
        // Moved 30 units sideways, the player no longer faces the dinosaur, and the lock is
        // dropped.
        run("move Player 30 0 85", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("Targeted"));
    }

    static int dinos() { return Engine.active_objects().Count(g => g.name == "Dino1(Clone)"); }

    [Fact]
    public void Spawner_spawns_80_to_120_units_away_and_again_only_after_a_kill()
    {
        launch("Game_Scene");
        // At z -25 the player is 125 units from the spawner at z 100, so nothing spawns. At -15
        // the player is 115 units away, and one dinosaur spawns at the spawner.
        run("move Player 0 0 -25", "frames 5");
        Assert.Equal(0, dinos());
        run("move Player 0 0 -15", "frames 5");
        Assert.Equal(1, dinos());
        Assert.Equal(100f, GameObject.Find("Dino1(Clone)").transform.position.z);
        // 50 and 100 units away are both in range, yet no second dinosaur comes while one lives.
        run("move Player 0 0 50", "frames 5", "move Player 0 0 0", "frames 5");
        Assert.Equal(1, dinos());
        // The argument 100 reaches take_damage as an int; the dead clone goes at the end of the
        // frame, and the count is back to one.
        run("send Dino1(Clone) take_damage 100", "frames 3");
        Assert.Equal(1, dinos());
        Assert.Equal(1, saves.dino1_k);
    }

    [Fact]
    public void Hunting_record_pays_doubles_the_target_and_unlocks_the_next_species()
    {
        launch("Game_Scene");
        run("frames 1");
        saves.Money = 0;
        // Four hunts of species 1 stay short of its target of 5, so no result screen shows.
        for (int i = 0; i < 4; i++) { run("send Hunting dino_hunted 1"); }
        Assert.Null(GameObject.Find("Mission_status"));
        // The fifth hunt reaches the target: 150 is paid, the target doubles to 10, and species 2
        // is unlocked and shown in the popup.
        string shown = run("send Hunting dino_hunted 1", "frames 1");
        Assert.Equal(150, saves.Money);
        Assert.Equal(10, saves.dino1_t);
        Assert.True(saves.dino2);
        Assert.Equal("dino2", find<UISprite>("dino_s").spriteName);
        Assert.Equal("Mission Complete", label("status_txt"));
        Assert.Equal("150", label("money_earned_txt"));
        Assert.Equal(0, count(shown, ad));
        // The ad comes later, within the next 100 frames (2 s), not in the frame of the result.
        Assert.Equal(1, count(run("frames 100"), ad));

        // One more kill is 1 of 10 and pays nothing, and id 9 counts as a car hit.
        run("send Hunting dino_hunted 1", "send Hunting dino_hunted 9");
        Assert.Equal(150, saves.Money);
        Assert.Equal(1, saves.car_hits);
        // Five hunts of id 8 reach dino8_ft of 5, pay another 150 and double the target to 10.
        for (int i = 0; i < 5; i++) { run("send Hunting dino_hunted 8"); }
        Assert.Equal(300, saves.Money);
        Assert.Equal(10, saves.dino8_ft);
    }

    [Fact]
    public void Hunting_record_unlocks_no_species_past_the_seventh()
    {
        launch("Game_Scene");
        saves.dino_unlocks = 7;
        saves.dino7_k = 4;
        // The player is moved 600 units from the spawner before the first frame.
        run("move Player 0 0 -500", "frames 1", "send Hunting dino_hunted 7");
        Assert.Equal(7, saves.dino_unlocks);
        Assert.Equal(500, saves.Money);
    }

    [Fact]
    public void Friendly_dinosaur_is_counted_once_within_20_units()
    {
        launch("Game_Scene");
        // The friendly dinosaur stands at x -100, so x -75 is 25 units away, outside 20, and x -85
        // is 15 units away.
        run("move Player -75 0 0", "frames 2");
        Assert.Equal(0, saves.dino8_fs);
        run("move Player -85 0 0", "frames 2", "move Player 0 0 0", "frames 1", "move Player -85 0 0", "frames 2");
        Assert.Equal(1, saves.dino8_fs);
    }

    [Fact]
    public void Hunter_log_opens_and_closes_and_shows_count_of_target()
    {
        launch("Game_Scene");
        var window = GameObject.Find("HunterLog").transform;
        // mission_window toggles the log. Its tween takes 0.5 s (25 frames), so 30 frames reach
        // scale 1, and the second call brings the scale back to 0.
        run("frames 1", "send HunterLog mission_window", "frames 30");
        Assert.Equal(1f, window.localScale.x);
        run("send Hunting dino_hunted 1", "send HunterLog mission_window", "frames 30");
        Assert.Equal(0f, window.localScale.x);
        // The labels read kills over target: one kill of species 1 against 5, and no car hits
        // against 5.
        Assert.Equal("1/5", label("dino1_txt"));
        Assert.Equal("0/5", label("car_txt"));
    }

    [Fact]
    public void Unlock_popup_shows_the_species_and_closes_5s_after_unlock_effect()
    {
        launch("Game_Scene");
        var window = GameObject.Find("Unlock_popup").transform;
        // new_dino 3 unlocks species 3 and raises dino_unlocks from 1 to 2, while the popup slides
        // from y 600 to 0.
        run("frames 1", "send Unlock_popup new_dino 3", "frames 30");
        Assert.True(saves.dino3);
        Assert.Equal(2, saves.dino_unlocks);
        Assert.Equal("dino3", find<UISprite>("dino_s").spriteName);
        Assert.Equal(0f, window.localPosition.y);
        // 240 frames (4.8 s) after unlock_effect the popup still shows; after 40 more frames (5.6
        // s in all) it is back at y 600.
        run("send Unlock_popup unlock_effect", "frames 240");
        Assert.Equal(0f, window.localPosition.y);
        run("frames 40");
        Assert.Equal(600f, window.localPosition.y);
    }

    /// <summary>
    /// Each row gives the method, the save field, its value before and after, and the money taken
    /// from 1000. buy_armor1 from 250 still costs the full 100 to reach 300, while buy_health at
    /// 100, Buy_Accuracy at 0 and buy_damage at 50 change nothing and cost nothing.
    /// </summary>
    [Theory]
    [InlineData("buy_armor1", "Armor", 200, 300, 100)]
    [InlineData("buy_armor1", "Armor", 250, 300, 100)]
    [InlineData("buy_armor2", "Armor", 100, 300, 200)]
    [InlineData("buy_armor2", "Armor", 150, 300, 200)]
    [InlineData("buy_armor3", "Armor", 0, 500, 500)]
    [InlineData("buy_health", "Health", 40, 100, 50)]
    [InlineData("buy_health", "Health", 100, 100, 0)]
    [InlineData("Buy_Accuracy", "accuracy", 3, 2, 100)]
    [InlineData("Buy_Accuracy", "accuracy", 0, 0, 0)]
    [InlineData("buy_damage", "damage", 40, 50, 200)]
    [InlineData("buy_damage", "damage", 50, 50, 0)]
    public void Power_ups_raise_to_their_cap_and_charge_only_for_a_change(string buy, string field, int before, int after, int charged)
    {
        launch("Game_Scene");
        run("frames 1");
        saves.Money = 1000;
        typeof(Save_score).GetField(field).SetValue(saves, before);
        run("send Shop " + buy);
        Assert.Equal(after, typeof(Save_score).GetField(field).GetValue(saves));
        Assert.Equal(1000 - charged, saves.Money);
        // The money label must show the new amount, so a buy has to refresh the GUI.
        Assert.Equal("" + saves.Money, label("money_txt"));
        Assert.Equal(1000 - charged, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void Power_ups_without_money_show_the_message_and_locked_species_are_black()
    {
        launch("Game_Scene");
        // A fresh save has no money, so armor1 is refused and the message shows. Only species 1 is
        // unlocked by default, so its sprite is white and species 2's is black.
        run("frames 1", "send Shop buy_armor1", "send Shop update_power_menu");
        Assert.Equal(0, saves.Armor);
        Assert.NotNull(GameObject.Find("no_money_msg"));
        Assert.Equal(Color.white, find<UISprite>("dino1").color);
        Assert.Equal(Color.black, find<UISprite>("dino2").color);
    }

    [Fact]
    public void Each_car_is_bought_once_and_without_money_the_message_shows()
    {
        launch("Game_Scene");
        run("frames 1");
        saves.Money = 2500;
        // car1 costs 1000, and buying a car already owned takes nothing, leaving 1500.
        run("send Shop buy_car1", "send Shop buy_car1");
        Assert.True(saves.car1);
        Assert.Equal(1500, saves.Money);
        Assert.Null(GameObject.Find("no_money_msg"));
        // car2 costs 2000, more than the 1500 left.
        run("send Shop buy_car2");
        Assert.False(saves.car2);
        Assert.NotNull(GameObject.Find("no_money_msg"));
    }
}
