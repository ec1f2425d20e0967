// The start: plays the engine's part. It builds each scene's objects in code, with the values the
// inspector would hold, then reads commands from standard input, one a line, until its end.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every script built below is handed the one saves instance, so a new Save_score reaches only the
/// scripts built after it is assigned.
/// </summary>
public static class Main_start {

    // One save for both scenes, as the ScriptableObject asset is.
    public static Save_score saves = new Save_score();

    /// <summary>
    /// Positions are world positions on the ground plane at (x, 0, z). An inactive object is
    /// skipped by GameObject.Find, by frames and by collisions, and it hides its children too,
    /// until something activates it.
    /// </summary>
    static GameObject make(string name, Transform parent = null, bool active = true, float x = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, 0, z);
        g.SetActive(active);
        return g;
    }

    static T add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Gives each field of type T a child object named as the field.
    /// </summary>
    static void fill<T>(MonoBehaviour script) where T : Component, new()
    {
        // GetFields sees only public fields, and the field type must equal T exactly. Each child
        // is active but shows only with its parent: fill<UILabel>(gui) adds labels money_txt to
        // damage_txt, which appear once the GUI does.
        foreach (var f in script.GetType().GetFields())
            if (f.FieldType == typeof(T)) { f.SetValue(script, add<T>(f.Name, script.transform)); }
    }

    /// <summary>
    /// In this engine colliders are spheres that touch when their centres are closer than the sum
    /// of their radii, and only the trigger's object is told of it.
    /// </summary>
    static Collider collide(GameObject g, float radius, bool trigger = false)
    {
        var c = g.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static info_trigger checkpoint(string name, float x, Tutorial_script box, GameObject status)
    {
        // A checkpoint starts inactive at z -30 with a trigger radius of 5, so a collider of
        // radius 2 sets it off once its centre comes within 7 units.
        var c = make(name, null, false, x, -30).AddComponent<info_trigger>();
        collide(c.gameObject, 5, true);
        c.msg_GUI = box;
        c.mission_sta = status;
        c.saves = saves;
        return c;
    }

    public static void build_scene(string name)
    {
        // Any other name, the empty one included, builds nothing.
        if (name == "Loading")
        {
            var loading = add<loading_scene>("Loading");
            loading.loading_ob1 = make("loading_ob1");
            loading.loading_ob2 = make("loading_ob2");
            loading.intro_sound = loading.gameObject.AddComponent<AudioSource>();
            loading.saves = saves;
        }
        if (name == "Game_Scene")
        {
            var player = make("Player");
            collide(player, 1);
            var gm = add<Game_Manager>("Game_Manager");
            gm.target_player = player.transform;
            gm.gameObject.AddComponent<Branding_Manager>();

            var gui = add<Main_structor_GUI>("GUI", null, false);
            gui.saves = saves;
            fill<UILabel>(gui);
            gui.no_money_msg = make("no_money_msg", gui.transform, false);

            var status = add<Mission_status>("Mission_status", null, false);
            status.saves = saves;
            fill<UILabel>(status);
            status.continue_btn = make("continue_btn", status.transform, false);

            var box = add<Tutorial_script>("Message_box", null, false);
            fill<UILabel>(box);

            var ending = add<special_event_cam>("Special_ending");
            ending.event_cam = make("event_cam", null, false);
            // 5 seconds is 250 frames of 0.02 s once the cutscene waits for it.
            ending.length = 5;

            // The checkpoints lie 60 units apart on x. The first names the second as its
            // mission_setup, and only the second is last, pays 500 and holds the special ending.
            var first = checkpoint("checkpoint1", 30, box, status.gameObject);
            var last = checkpoint("checkpoint2", -30, box, status.gameObject);
            first.mission_description = "Drive to the next checkpoint";
            first.mission_setup = last.gameObject;
            last.last_checkpoint = true;
            last.money_to_earn = 500;
            last.special_ending_movie = ending;
            last.special_event_object = make("ending_object", null, false);

            var missions = add<mission_control>("Missions");
            missions.mission_sta = status.gameObject;
            missions.saves = saves;
            missions.tutorial_mission = first.gameObject;
            missions.GUI_interface = gui.gameObject;
            missions.main_cam = make("Main Camera", null, false);

            // Speeds are per second and turn_speed is in degrees per second. The tests expect 50
            // frames (1 s) of forward to cover 10 units, and 50 frames of turning to face +x.
            var control = player.AddComponent<thrdcontroler>();
            control.can_control = true;
            control.speed = 10;
            control.bck_speed = 5;
            control.turn_speed = 90;
            control.acceleration = 1;
            control.manager = gm;
            // The touch buttons become children of the player, named after the controller's button
            // fields, which is how a command such as send forward_btn OnPress true reaches one.
            fill<RCCNGUIController>(control);
            player.AddComponent<Damage_indicator>();
            control.Ani_c = player.AddComponent<Animation_Control>();
            control.Ani_c.ani = player.AddComponent<Animation>();
            control.shoot = player.AddComponent<Shooting>();
            control.shoot.saves = saves;
            control.shoot.muzzle = make("muzzle", player.transform, false);

            var log = add<hunterlog>("HunterLog");
            log.saves = saves;
            // The scale tween runs from the default (0, 0, 0) to (1, 1, 1) in 0.5 s, that is 25
            // frames.
            log.ts = log.gameObject.AddComponent<TweenScale>();
            log.ts.to = new Vector3(1, 1, 1);
            log.ts.duration = 0.5f;
            fill<UILabel>(log);

            var popup = add<newunlocks>("Unlock_popup");
            popup.saves = saves;
            fill<UISprite>(popup);
            popup.window = popup.gameObject.AddComponent<TweenPosition>();
            // The position tween runs from y 600 to the default (0, 0, 0) in 0.5 s.
            popup.window.from = new Vector3(0, 600, 0);
            popup.window.duration = 0.5f;

            var hunting = add<hunting_record>("Hunting");
            hunting.saves = saves;
            hunting.unlocks = popup;
            hunting.mission_sta = status.gameObject;
            hunting.playerplayer = player;

            // The seven prefabs wait inactive until the spawner clones them.
            var spawner = make("Dino_spawner", null, true, 0, 100).AddComponent<dino_spawner>();
            spawner.saves = saves;
            spawner.GM = gm;
            // Each public GameObject field with a five-letter name is taken as a prefab. Its fifth
            // character is parsed as the id, so it must be a digit: a field dino3 gets an inactive
            // Dino3 with id 3.
            foreach (var f in typeof(dino_spawner).GetFields().Where(f => f.Name.Length == 5 && f.FieldType == typeof(GameObject)))
            {
                int id = int.Parse(f.Name.Substring(4));
                var dino = add<AI_Dino>("Dino" + id, null, false);
                dino.id = id;
                dino.HC = hunting;
                // Instantiate copies the tag and the collider of radius 2 into each clone; the
                // collider is what sphere casts hit.
                dino.tag = "enemy";
                collide(dino.gameObject, 2);
                f.SetValue(spawner, dino.gameObject);
            }

            var friendly = make("Friendly_dino", null, true, -100, 0).AddComponent<friendly_dino>();
            friendly.saves = saves;
            friendly.current_player = player.transform;
            friendly.GM = gm;
            friendly.HC = hunting;

            // Both menus share the Shop object, so send Shop runs the named method on whichever of
            // them has it.
            var shop = make("Shop");
            var powerups = shop.AddComponent<powerups_menu>();
            powerups.saves = saves;
            powerups.MainGUI = gui;
            powerups.armor1_price = 100;
            powerups.armor2_price = 200;
            powerups.armor3_price = 500;
            powerups.health_price = 50;
            powerups.accuracy_price = 100;
            powerups.damage_price = 200;
            fill<UISprite>(powerups);
            var cars = shop.AddComponent<vehicles_menu>();
            cars.saves = saves;
            cars.MainGUI = gui;
            cars.car1_price = 1000;
            cars.car2_price = 2000;
            cars.car3_price = 3000;
            cars.car4_price = 4000;
            cars.car5_price = 5000;

            // A collider named Police with radius 2, which the tests move onto the checkpoints.
            collide(make("Police", null, true, 60, 30), 2);
        }
    }

    static object value(string text)
    {
        bool b;
        int i;
        float f;
        // Because the types are tried in this order, true stays bool, 100 becomes int 100, 1.5
        // becomes 1.5f and Dino1 stays a string. Engine.call then converts the value to the
        // parameter's type where it can.
        if (bool.TryParse(text, out b)) { return b; }
        if (int.TryParse(text, out i)) { return i; }
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) { return f; }
        return text;
    }

    static float number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Runs one command line and gives back what it prints.
    /// </summary>
    public static string command(string line)
    {
        var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string printed = "";
        if (w.Length == 0) { return printed; }
        if (w[0] == "frames")
        {
            for (int i = int.Parse(w[1]); i > 0; i--) { Engine.run_frame(); }
        }
        else if (w[0] == "screen")
        {
            foreach (var g in Engine.active_objects())
            {
                printed += g.name + " at " + g.transform.position + " scale " + g.transform.localScale;
                if (g.GetComponent<UILabel>()) { printed += " text \"" + g.GetComponent<UILabel>().text + "\""; }
                if (g.GetComponent<UISprite>()) { printed += " sprite " + g.GetComponent<UISprite>().spriteName + " " + g.GetComponent<UISprite>().color; }
                printed += "\n";
            }
        }
        else if (w.Length > 2 && GameObject.Find(w[1]) == null) { printed = "no active object " + w[1] + "\n"; }
        else if (w[0] == "send") { GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? value(string.Join(" ", w.Skip(3))) : null); }
        else if (w[0] == "move") { GameObject.Find(w[1]).transform.position = new Vector3(number(w[2]), number(w[3]), number(w[4])); }
        else { printed = "unknown command: " + line + "\n"; }
        return printed;
    }

    public static void Main()
    {
        // The builder is set first so that a LoadLevel during later frames can build the next
        // scene. Loading itself is built at once, and its scripts start with the first frames
        // command.
        Application.scene_builder = build_scene;
        build_scene("Loading");
        string line;
        while ((line = Console.ReadLine()) != null) { Console.Write(command(line)); }
    }
}
