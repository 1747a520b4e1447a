// The scenes, built as the engine loads them: the objects, their tags, components and the
// inspector's field values. Prefabs are kept inactive. Each builder loads its scene and runs the
// first frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the menu and the level object by object. Each builder calls begin first and then creates
/// objects, which register with Engine as they are made. It calls load last, so that Awake,
/// OnEnable and Start see the finished scene.
/// </summary>
public static class Scenes
{
    /// <summary>The panels and buttons that show or hide, for show.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Every enemy made by enemy(), in creation order, for show; begin clears the list.
    /// </summary>
    public static readonly List<GameObject> enemies = new List<GameObject>();

    /// <summary>
    /// Returns the first object with that exact name, active or not, or null when none exists;
    /// press reports the null case as no object.
    /// </summary>
    public static GameObject find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// The parent is set before SetActive, so the new object's activeInHierarchy already takes a
    /// hidden parent into account. Before load, SetActive wakes nothing.
    /// </summary>
    static GameObject obj(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Panels start hidden and are recorded in panels, so that show can list the ones later
    /// switched on.
    /// </summary>
    static GameObject panel(string name, GameObject parent = null)
    {
        GameObject go = obj(name, parent: parent, active: false);
        panels.Add(go);
        return go;
    }

    /// <summary>
    /// A child object with a Text holding the given value, which is empty by default.
    /// </summary>
    static Text text(string name, GameObject parent, string value = "")
    {
        Text t = obj(name, parent: parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    /// <summary>
    /// A bare object at a world position, used as a start or walk point. It has no parent, so the
    /// position is stored as given.
    /// </summary>
    static Transform at(string name, float x, float y, float z)
    {
        Transform t = obj(name).transform;
        t.position = new Vector3(x, y, z);
        return t;
    }

    /// <summary>
    /// Must run before any object of the new scene is made, because each GameObject adds itself to
    /// Engine.objects when it is constructed and Unload clears that list.
    /// </summary>
    static void begin()
    {
        Engine.Unload();
        panels.Clear();
        enemies.Clear();
    }

    /// <summary>
    /// Wakes every active behaviour, then runs one 1/60 s frame, so Start and the first Update have
    /// already run when a builder returns.
    /// </summary>
    static void load()
    {
        Engine.Load();
        Engine.Frame(1 / 60f);
    }

    public static void menu()
    {
        begin();
        GameObject cam = obj("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        GameManager1 sounds = cam.AddComponent<GameManager1>();
        // Two separate AudioSources on the camera: the first plays the music, the second the
        // click.
        sounds.music = cam.AddComponent<AudioSource>();
        sounds.click_sound = cam.AddComponent<AudioSource>();

        main_menu_1 menu = obj("menu").AddComponent<main_menu_1>();
        menu.main_menu_panel = panel("main_menu_panel");
        // The label sits in the hidden main menu panel, so its language_changer runs OnEnable only
        // when that panel is shown. A language_selected of 0 picks PLAY and 1 picks JUGAR.
        text("play_label", menu.main_menu_panel, "PLAY").gameObject.AddComponent<language_changer>().translations = new[] { "PLAY", "JUGAR" };
        menu.setting_menu_panel = panel("setting_menu_panel");
        menu.settings_music_btn = new[] { "music_on", "music_off" }.Select(n => obj(n, parent: menu.setting_menu_panel)).ToArray();
        menu.settings_sound_btn = new[] { "sound_on", "sound_off" }.Select(n => obj(n, parent: menu.setting_menu_panel)).ToArray();
        // Only these four buttons get an Image, so in the menu they are the only candidates for
        // show's black buttons.
        foreach (GameObject button in menu.settings_music_btn.Concat(menu.settings_sound_btn))
            button.AddComponent<Image>();
        menu.mission_selection_panel = panel("mission_selection_panel");
        menu.level_selection_panel = panel("level_selection_panel");
        level_selection_locking levels = menu.level_selection_panel.AddComponent<level_selection_locking>();
        // Index 0 is never used: levels 1 to 30 of the shown mission.
        levels.unlocked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
        levels.locked_levels = new GameObject[mission_sel_locking.levels_in_mission + 1];
        for (int i = 0; i <= mission_sel_locking.levels_in_mission; i++)
        {
            levels.unlocked_levels[i] = obj("level_" + i, parent: menu.level_selection_panel);
            obj("marker_" + i, parent: levels.unlocked_levels[i]).AddComponent<rotate>();
            levels.locked_levels[i] = obj("locked_" + i, parent: menu.level_selection_panel);
        }
        menu.Weapon_Selection = panel("weapon_selection_panel");
        menu.rate_us_panel = panel("rate_us_panel");
        menu.adv_panel = panel("adv_panel");
        menu.languages_panel = panel("languages_panel");
        menu.share_panel = panel("share_panel");
        menu.not_enough_panel = panel("not_enough_panel");
        menu.store_panel = panel("store_panel");
        menu.close_btn = panel("close_btn");
        menu.want_to_rate = panel("want_to_rate");
        // The menu's environment starts hidden and is not added to panels, so show never lists it.
        menu.env_obj = obj("menu_env", active: false);
        // An empty list, so the menu has no objects to disable.
        menu.objs_to_disable = new GameObject[0];

        GameObject banner = obj("banner");
        // Added to panels by hand because it starts visible, so it does not go through panel.
        panels.Add(banner);
        custom_banner_timer timer = banner.AddComponent<custom_banner_timer>();
        timer.pharses = new[] { "New missions every week", "Try the golden bullet", "Rate us five stars" };
        // The banner's text is a child of the banner and starts empty; the three phrases go in
        // pharses.
        timer.text_field = text("banner_text", banner);
        obj("ads_obj", "ads_obj").AddComponent<ads_manager>();
        obj("share").AddComponent<Share>().share_text = "A sniper game for phones: https://play.google.com/store/apps/details?id=com.example.sniper";
        load();
    }

    public static void level()
    {
        begin();
        // Tagged ingamegui, the tag show uses to find GameManager and InGameGUI.
        GameObject gui = obj("ingamegui", "ingamegui");
        InGameGUI in_game = gui.AddComponent<InGameGUI>();
        GameManager game = gui.AddComponent<GameManager>();
        gui.AddComponent<store>();
        // Both counters start at 0; InGameGUI rewrites them as kills and hits come in.
        in_game.kills_text = text("kills_text", gui, "0");
        in_game.hits_text = text("hits_text", gui, "0");
        in_game.mission_objective_panel = panel("mission_objective_panel");
        in_game.mission_text = text("mission_text", in_game.mission_objective_panel);
        game.level_complete_panel = panel("level_complete_panel");
        game.level_failed_panel = panel("level_failed_panel");

        // Tagged env, which InGameGUI.Start looks up to copy mission_text into its text field.
        array_start_pos env = obj("env", "env").AddComponent<array_start_pos>();
        env.player_start_pos = at("player_start_pos", 0, 1, 0);
        // x the maximum, y the minimum, z the start yaw.
        env.rot_x_limits = new Vector3(60, -60, 30);
        // Same layout as rot_x_limits: at most 20, at least -20, starting at 0.
        env.rot_y_limits = new Vector3(20, -20, 0);
        env.mission_text = "Take down the man in the grey suit before he leaves";
        env.multiple_agent = true;

        // Built as a hidden panel. GunHanddle.Zoom shows it with value 1 and hides it with value
        // 0.
        GameObject slider_obj = panel("zoom_slider");
        Slider slider = slider_obj.AddComponent<Slider>();
        GUITexture slider_tex = slider_obj.AddComponent<GUITexture>();
        // The inset is centred at (1220, 400) on the 1280 by 800 screen; the slide action touches
        // that centre.
        slider_tex.pixelInset = new Rect(1180, 100, 80, 600);
        // Kept inactive as a prefab. GunHanddle.Shoot clones it at the camera for each shot, and
        // the clone starts active.
        GameObject bullet = obj("bullet", active: false);
        bullet.AddComponent<player_bullet_mover>();
        // These must exist before enemy() runs, because it looks them up by name and would store
        // null otherwise.
        foreach (string prefab in new[] { "blood", "explosion", "barrel_explosion" })
            obj(prefab, active: false);

        // Tagged Player, the tag that show and enemy_movement2 use to find it. Its camera is a
        // child, so the camera turns with the player.
        GameObject player = obj("Player", "Player");
        obj("Main Camera", "MainCamera", player).AddComponent<Camera>();
        MouseLook look = player.AddComponent<MouseLook>();
        look.mission_objective_panel = in_game.mission_objective_panel;
        look.slider_obj = slider_obj;
        look.slider_tex = slider_tex;
        player.AddComponent<FPSInputController>().zoom_slider = slider;
        player.AddComponent<FPSController>();
        // GunHanddle gets the same slider as FPSInputController; its Update maps the slider value
        // to the field of view each frame.
        GunHanddle gun = player.AddComponent<GunHanddle>();
        gun.zoom_slider = slider;
        gun.bullet_prefab = bullet;
        player.AddComponent<Gun>();
        player.AddComponent<player_damage_controller>();

        GameObject fade = obj("fade", "fade");
        // Starts fully transparent. fade_in sets it to opaque black, and fade_controller lowers
        // the alpha by 4 per second, so at a time scale of 1 it clears in a quarter of a second.
        fade.AddComponent<Image>().color = Color.clear;
        fade.AddComponent<fade_controller>();

        // The tutorial steps are panels under this object; the aim panel's tutorial_shoot holds a
        // reference back to the tutorial.
        GameObject tut_obj = obj("tutorial", "tutorial");
        tutorial tut = tut_obj.AddComponent<tutorial>();
        tut.move_tut_panel = panel("move_tut_panel", tut_obj);
        tut.aim_tut_panel = panel("aim_tut_panel", tut_obj);
        // Here, so it looks only during the aim step.
        tut.aim_tut_panel.AddComponent<tutorial_shoot>().tut_script = tut;
        tut.shoot_tut_panel = panel("shoot_tut_panel", tut_obj);

        // The soldier stands 50 ahead along the level's start yaw.
        GameObject soldier = enemy("soldier", "enemy_soldier", new Vector3(25, 1, 43.3f));
        // The soldier also gets a NavMeshAgent, which enemy_movement2 steers toward the player.
        soldier.AddComponent<enemy_movement2>();
        soldier.AddComponent<NavMeshAgent>();
        GameObject target = enemy("gentle_man", "Enemy", new Vector3(-4, 1, 60));
        // Only this enemy is marked as the high target; identity_shower defaults to false.
        target.GetComponent<identity_shower>().target_is_high = true;
        gentle_man_walk_run walk = target.AddComponent<gentle_man_walk_run>();
        // The walker drives the same Animator that enemy() gave this enemy.
        walk.anim_controller = target.GetComponent<Animator>();
        walk.anim_controller.states["talk"] = "last_talk";
        // He talks at the first point, then walks on to the exit.
        obj("gentle_man_dest_pos", "gentle_man_dest_pos").AddComponent<class_of_trans>().trasn = new[] { at("talk_point", 0, 1, 60) };
        // Two points under gentle_man_pos: the walk point at x -4 and the exit at x 6, both at z
        // 60 like the talk point.
        obj("gentle_man_pos", "gentle_man_pos").AddComponent<class_of_trans>().trasn = new[] { at("walk_point", -4, 1, 60), at("exit_point", 6, 1, 60) };
        load();
    }

    /// <summary>
    /// Makes a tagged enemy at the given position with a sphere collider of radius 1, an
    /// enemy_damage wired to the three effect prefabs, an Animator and an identity_shower, and
    /// records it in enemies.
    /// </summary>
    static GameObject enemy(string name, string tag, Vector3 position)
    {
        GameObject e = obj(name, tag);
        e.transform.position = position;
        e.AddComponent<SphereCollider>().radius = 1;
        enemy_damage damage = e.AddComponent<enemy_damage>();
        damage.blood_prefab = find("blood");
        damage.explosion_prefeb = find("explosion");
        damage.barrel_explosion = find("barrel_explosion");
        // This Animator is shared by enemy_damage here and gentle_man_walk_run later, since
        // GetComponent returns this first one.
        damage.animator = e.AddComponent<Animator>();
        e.AddComponent<identity_shower>();
        enemies.Add(e);
        return e;
    }
}
