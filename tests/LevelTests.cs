/*
 * Drives the game's level scene through the Play helpers' text commands and checks the result
 * through find, shown and text, one scenario per test. The constructor wipes saved preferences and
 * resets two statics before each test, because static fields outlive one test's level and would
 * change the next. Most tests begin with play, which stores a tutorial stage, loads the level,
 * lets the opening sweep run and dismisses the mission objective so that time runs again. The
 * small helpers then read the player's yaw, an enemy's animator state, the fade alpha and the GUI
 * mode.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every one of them.
    /// </summary>
    public LevelTests()
    {
        PlayerPrefs.DeleteAll();
        GameManager.level_no = 1;
        InGameGUI.agent_arrive_or_not = false;
    }

    // A level after the tutorial unless it says otherwise, past the opening sweep and the mission objective.
    static void play(int tut = 3)
    {
        // Stage 3 means the tutorial is done; the tutorial test passes 0 to walk through it.
        PlayerPrefs.SetInt("tut", tut);
        run("level", "wait 0.2", "press ingamegui mission_objective_ok_pressed");
    }

    /// <summary>
    /// Points the player straight at the named object, so the crosshair covers it for the next
    /// shot.
    /// </summary>
    static void aim_at(string name) => find("Player").transform.LookAt(find(name).transform);
    /// <summary>
    /// eulerAngles gives each angle from 0 to 360, so the yaw limits below are checked in that
    /// range.
    /// </summary>
    static float yaw() => find("Player").transform.rotation.eulerAngles.y;
    static bool state(string enemy, string name) => find(enemy).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name);
    static float fade() => find("fade").GetComponent<UnityEngine.UI.Image>().color.a;
    static int mode() => find("ingamegui").GetComponent<InGameGUI>().Mode;

    [Fact]
    public void a_level_starts_at_the_start_position_sweeps_to_the_start_yaw_and_pauses_on_the_mission()
    {
        run("level");
        Assert.Equal(new Vector3(0, 1, 0), find("Player").transform.position);
        Assert.True(shown("move_tut_panel"));
        // With preferences cleared the stage starts at 0, and loading the level already stores 1
        // while the move tutorial shows.
        Assert.Equal(1, PlayerPrefs.GetInt("tut"));
        run("wait 0.2");
        // After 0.2 s the target is 30 degrees, but the shown yaw only has to lie from 10 to 30,
        // so the sweep may still be on its way.
        Assert.Equal(30, find("Player").GetComponent<MouseLook>().rotationXtemp);
        Assert.InRange(yaw(), 10, 30);
        // The game is paused while the mission panel is up, and its OK button sets the time scale
        // back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(shown("mission_objective_panel"));
        Assert.Equal(find("env").GetComponent<array_start_pos>().mission_text, text("mission_text"));
        run("press ingamegui mission_objective_ok_pressed");
        Assert.Equal(1, Time.timeScale);
        Assert.False(shown("mission_objective_panel"));
    }

    [Fact]
    public void a_drag_turns_the_player_by_the_field_of_view_within_the_limits_but_not_over_the_slider()
    {
        play();
        MouseLook look = find("Player").GetComponent<MouseLook>();
        float before = look.rotationXtemp, turned = yaw();
        run("drag 100 0");
        // The turn per pixel is the field of view over 850: 100 pixels at 60 degrees gives 100 ×
        // 60 / 850 ≈ 7.06 degrees, and zoomed in to 10 degrees only ≈ 1.18.
        Assert.Equal(100 * 60 / 850f, look.rotationXtemp - before, 0.01f);
        Assert.True(yaw() > turned);
        run("press Player zoom_pressed", "wait 0.1");
        before = look.rotationXtemp;
        run("drag 100 0");
        Assert.Equal(100 * 10 / 850f, look.rotationXtemp - before, 0.01f);
        before = look.rotationXtemp;
        run("slide 0.5");
        Assert.Equal(before, look.rotationXtemp);
        // Zoomed in, 100 drags of 1000 pixels would add about 1176 degrees, yet the yaw ends at
        // 60, which shows the upper limit.
        repeat("drag 1000 0", 100);
        Assert.InRange(yaw(), 59, 60.01f);
    }

    [Fact]
    public void zoom_toggles_the_scope_and_each_crossing_of_the_slider_flashes_the_fade()
    {
        play();
        run("press Player zoom_pressed", "wait 0.02");
        Assert.True(shown("zoom_slider"));
        Assert.Equal(10, Camera.main.fieldOfView);
        // Each toggle starts a flash, so the fade is nearly opaque 0.02 s later, and half a second
        // on it is clear again.
        Assert.True(fade() > 0.9f);
        run("wait 0.5", "slide 0.6");
        Assert.Equal(0, fade());
        run("press Player zoom_pressed", "wait 0.02");
        Assert.False(shown("zoom_slider"));
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.True(fade() > 0.9f);
    }

    [Fact]
    public void a_shot_hits_what_the_crosshair_covers_alarms_the_enemies_and_two_hits_kill()
    {
        play();
        GameObject soldier = find("soldier");
        aim_at("soldier");
        run("press Player shoot_pressed", "wait 0.3");
        Assert.Equal("1", text("hits_text"));
        // One hit alarms both enemies, including the one that was not hit, and sends the soldier
        // toward the player.
        Assert.True(state("soldier", "attack_start") && state("gentle_man", "attack_start"));
        Assert.Equal(find("Player").transform.position, soldier.GetComponent<NavMeshAgent>().destination);
        run("press Player shoot_pressed", "wait 0.3");
        Assert.Equal("2", text("hits_text"));
        Assert.Equal("1", text("kills_text"));
        Assert.Equal("dead_soldier", soldier.tag);
        Assert.True(state("soldier", "die"));
        // The dead body stays active for at least 2.5 s and is gone by 3 s.
        run("wait 2.5");
        Assert.True(soldier.activeInHierarchy);
        run("wait 0.5");
        Assert.False(soldier.activeInHierarchy);
        // A shot pointed away from the enemies still spawns a bullet, which disappears within 0.05
        // s.
        find("Player").transform.rotation = Quaternion.Euler(-80, 0, 0);
        run("press Player shoot_pressed");
        Assert.NotNull(find("bullet(Clone)"));
        run("wait 0.05");
        Assert.Null(find("bullet(Clone)"));
    }

    [Fact]
    public void the_tutorial_leads_from_moving_to_aiming_to_the_shot()
    {
        play(tut: 0);
        // A drag of zero pixels still counts as the move step, and the stage turns from 1 to 2
        // between 1.4 and 1.6 s.
        run("drag 0 0", "wait 1.4");
        Assert.Equal(1, PlayerPrefs.GetInt("tut"));
        run("wait 0.2");
        Assert.Equal(2, PlayerPrefs.GetInt("tut"));
        Assert.True(shown("aim_tut_panel"));
        repeat("drag 0 0", 40);
        Assert.True(shown("shoot_tut_panel"));
        float frozen = yaw();
        // While the shoot prompt is up the view is frozen, so a 500-pixel drag leaves the yaw as
        // it was.
        run("drag 500 0");
        Assert.Equal(frozen, yaw());
        run("press Player shoot_pressed");
        Assert.Equal(3, PlayerPrefs.GetInt("tut"));
        Assert.True(find("Player").GetComponent<MouseLook>().enabled);
        Assert.False(shown("tutorial"));
    }

    [Fact]
    public void the_walking_target_talks_on_its_route_and_reaching_the_exit_fails_the_level()
    {
        play();
        GameObject man = find("gentle_man");
        // By 2.2 s the walking target stands within 0.2 of the talk point (0, 1, 60) and plays its
        // last talk, and by 3.2 s it has walked on.
        run("wait 2.2");
        Assert.InRange(Vector3.Distance(new Vector3(0, 1, 60), man.transform.position), 0, 0.2f);
        Assert.True(state("gentle_man", "last_talk"));
        run("wait 1");
        Assert.True(man.transform.position.x > 0);
        Assert.False(shown("level_failed_panel"));
        // The level fails between 3.2 and 6.7 s, when the target reaches the exit.
        run("wait 3.5");
        Assert.True(shown("level_failed_panel"));
        Assert.NotEqual(0, mode());
    }

    [Fact]
    public void killing_the_high_value_target_wins_two_seconds_later_and_opens_the_next_level()
    {
        // Level 5 with 5 levels unlocked is the newest open level, so winning it should unlock
        // level 6.
        GameManager.level_no = 5;
        PlayerPrefs.SetInt("levels_unlocked", 5);
        play();
        for (int shot = 0; shot < 2; shot++)
        {
            // The target walks between shots, so it is aimed at again before each one.
            aim_at("gentle_man");
            run("press Player shoot_pressed", "wait 0.3");
        }
        Assert.Equal("dead_soldier", find("gentle_man").tag);
        run("wait 1.5");
        Assert.False(shown("level_complete_panel"));
        // The win panel is still hidden 1.8 s after the kill and is shown by 2.4 s.
        run("wait 0.6");
        Assert.True(shown("level_complete_panel"));
        Assert.Equal(6, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.NotEqual(0, mode());
    }

    [Fact]
    public void an_older_level_won_opens_nothing_and_the_target_then_fails_nothing()
    {
        GameManager.level_no = 3;
        PlayerPrefs.SetInt("levels_unlocked", 5);
        play();
        // Seven seconds is longer than the target needed to fail a level in the walking test, yet
        // after the win nothing fails and the count of unlocked levels stays at 5, since level 3
        // is older than the newest open level.
        run("press ingamegui game_won_called", "wait 7");
        Assert.True(shown("level_complete_panel"));
        Assert.False(shown("level_failed_panel"));
        Assert.Equal(5, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Fact]
    public void explosions_kill_and_a_golden_shot_stops_a_running_soldier()
    {
        play();
        NavMeshAgent agent = find("soldier").GetComponent<NavMeshAgent>();
        run("press soldier start_shooting");
        Assert.False(agent.isStopped);
        // start_shooting leaves the soldier's agent running, and only the golden shot stops it.
        run("press soldier golden_shot_stop_navmesh_agent");
        Assert.True(agent.isStopped);
        run("press soldier die_with_barrel_explosion", "press gentle_man die_with_air_strike");
        Assert.Equal(new[] { "dead_soldier", "dead_soldier" }, new[] { "soldier", "gentle_man" }.Select(e => find(e).tag));
        Assert.NotNull(find("barrel_explosion(Clone)"));
        Assert.NotNull(find("explosion(Clone)"));
        Assert.Equal("2", text("kills_text"));
    }

    [Fact]
    public void spawning_the_walking_target_marks_the_agent_arrived()
    {
        play();
        run("press env spawn_gentle_man");
        // The constructor resets this static flag to false, so true here comes from the spawn
        // alone.
        Assert.True(InGameGUI.agent_arrive_or_not);
    }
}
