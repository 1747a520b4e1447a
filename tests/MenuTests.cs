/*
 * Drives the menu scene through the Play helpers and checks its panels, saved preferences and the
 * lines run returns for links opened, ads, purchases, sharing and quitting. The constructor wipes
 * preferences before each test, so a test that runs menu more than once plays successive starts of
 * the program over the same stored values, and the first start's defaults change what later ones
 * show. Static flags are set by hand where a test needs a start in a given state. The last test
 * runs the real entry point on text fed to standard input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void first_start_asks_for_the_language_and_later_starts_open_the_menu_or_the_store()
    {
        run("menu");
        Assert.True(shown("languages_panel"));
        Assert.False(shown("main_menu_panel"));
        // The first start stores the defaults: 5 coins, 2 air strikes, 2 medic packs, one unlocked
        // level and tutorial stage 0.
        Assert.Equal(new[] { 5, 2, 2, 1, 0 }, new[] { "total_coins", "air_strike_count", "medic_pack_count", "levels_unlocked", "tut" }.Select(PlayerPrefs.GetInt));
        run("menu");
        Assert.True(shown("main_menu_panel") && shown("adv_panel"));
        // The flag asks the next start to open the store, and that start clears it, as the final
        // assertion checks.
        GameManager1.make_weapon_selection = true;
        run("menu");
        Assert.True(shown("store_panel"));
        Assert.False(shown("main_menu_panel") || GameManager1.make_weapon_selection);
    }

    [Fact]
    public void choosing_a_language_shows_the_menu_in_it()
    {
        run("menu", "press menu language_selection_panel 1");
        Assert.Equal(1, PlayerPrefs.GetInt("language_selected"));
        Assert.True(shown("main_menu_panel") && shown("close_btn") && shown("adv_panel"));
        Assert.Equal("JUGAR", text("play_label"));
        // From the menu, language_change goes back to the language list and hides the main menu.
        run("press menu language_change");
        Assert.True(shown("languages_panel"));
        Assert.False(shown("main_menu_panel"));
    }

    [Fact]
    public void a_mission_shows_its_open_and_locked_levels_and_a_level_button_picks_the_level()
    {
        // With 30 levels to a mission, 33 unlocked opens all of mission 0, none of mission 2, and
        // levels 1 to 3 of mission 1, which stand for 31 to 33.
        PlayerPrefs.SetInt("levels_unlocked", 33);
        int[] levels = Enumerable.Range(1, 30).ToArray();
        run("menu", "press menu play_btn_presssed");
        Assert.True(shown("mission_selection_panel"));
        run("press menu mission_btn_pressed 0");
        Assert.All(levels, i => Assert.True(shown("level_" + i) && !shown("locked_" + i)));
        run("press menu level_back_btn", "press menu mission_btn_pressed 2");
        Assert.All(levels, i => Assert.True(!shown("level_" + i) && shown("locked_" + i)));
        run("press menu level_back_btn", "press menu mission_btn_pressed 1", "wait 0.5");
        Assert.Equal(levels.Select(i => i <= 3), levels.Select(i => shown("level_" + i)));
        Assert.Equal(levels.Select(i => i > 3), levels.Select(i => shown("locked_" + i)));
        // Only the marker on the last open level spins, and after 0.5 s it has turned more than 10
        // degrees about z.
        Assert.Equal(new[] { 3 }, levels.Where(i => find("marker_" + i).GetComponent<rotate>().enabled));
        Assert.True(find("marker_3").transform.rotation.eulerAngles.z > 10);
        run("press menu back_of_level_selection_pressed");
        Assert.True(shown("mission_selection_panel") && shown("level_selection_panel"));
        run("press menu level_btn_pressed 5");
        // Button 5 in mission 1 picks level 30 × 1 + 5 = 35 and moves on to weapon selection.
        Assert.Equal(35, GameManager.level_no);
        Assert.True(shown("weapon_selection_panel"));
        Assert.False(shown("mission_selection_panel") || shown("level_selection_panel"));
        run("press menu mission_btn_pressed 1", "press menu back_of_mission_pressed");
        Assert.True(shown("main_menu_panel") && shown("close_btn") && shown("adv_panel"));
        Assert.False(shown("mission_selection_panel") || shown("level_selection_panel"));
    }

    [Fact]
    public void settings_mute_music_and_sound_and_a_later_start_keeps_them()
    {
        // menu runs twice so that the second start skips the language list. Muting stores "yes",
        // mutes the music source, plays the click sound and paints the off button black.
        run("menu", "menu", "press menu setting_btn_pressed", "press menu music_clicked music_off", "wait 0.1");
        GameManager1 sounds = find("Main Camera").GetComponent<GameManager1>();
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.True(GameManager1.isMusicMute && sounds.music.mute && sounds.click_sound.isPlaying);
        Assert.Equal(Color.black, find("music_off").GetComponent<Image>().color);
        run("press menu sound_clicked sound_off", "wait 1", "press menu back_of_setting_pressed");
        Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
        Assert.True(shown("main_menu_panel"));
        Assert.False(sounds.click_sound.isPlaying);
        // A new start of the program.
        GameManager1.isMusicMute = GameManager1.isSoundMute = false;
        run("menu", "wait 0.1");
        sounds = find("Main Camera").GetComponent<GameManager1>();
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute && sounds.music.mute);
        run("press menu music_clicked music_on", "wait 0.1");
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.False(GameManager1.isMusicMute || sounds.music.mute);
        // Music on stores "no", unmutes the source and gives the off button full alpha again.
        Assert.Equal(1, find("music_off").GetComponent<Image>().color.a);
    }

    [Fact]
    public void exit_asks_for_a_rating_then_offers_sharing_and_quits()
    {
        run("menu", "press menu exit", "press menu yes_or_no 1");
        Assert.True(shown("rate_us_panel"));
        Assert.False(shown("want_to_rate"));
        // After rating, the link opens, and the next exit skips the question and goes straight to
        // the share panel.
        Assert.Equal(new[] { "open url: " + links.rate_us_link }, run("press menu rate_us_btn_pressed", "press menu exit"));
        Assert.True(shown("share_panel"));
        Assert.Equal(new[] { "quit" }, run("press menu share_close_main_menu_pressed"));
        // A player who declines is not asked again on a later start.
        PlayerPrefs.DeleteAll();
        run("menu", "press menu exit");
        Assert.True(shown("want_to_rate"));
        // Declining quits at once, and the answer is stored, since the next start's exit offers
        // sharing without asking.
        Assert.Equal(new[] { "quit" }, run("press menu yes_or_no 0"));
        run("menu", "press menu exit");
        Assert.True(shown("share_panel"));
        Assert.False(shown("want_to_rate") || shown("rate_us_panel"));
    }

    [Fact]
    public void the_link_buttons_open_their_addresses()
    {
        // The banner's open_link builds a store address from the id it is given, here x.
        string[] opened = run("menu", "press menu more_game_pressed", "press menu open_more_games1", "press menu privacy_btn", "press menu fb_btn", "press banner open_link x");
        string[] addresses = { links.more_games_link, links.more_games_link1, links.privacy_link, links.fb_link, "https://play.google.com/store/apps/details?id=x" };
        Assert.Equal(addresses.Select(a => "open url: " + a), opened);
    }

    [Fact]
    public void store_buttons_open_the_store_and_ads_and_billing_reach_the_ad_network_which_answers_unpaid()
    {
        run("menu", "menu", "press menu coins_add_pressed");
        Assert.True(shown("not_enough_panel"));
        Assert.False(shown("adv_panel"));
        run("press menu medi_air_add_pressed");
        Assert.True(shown("store_panel"));
        // Of the three presses only the first two print: the purchase answers unpaid and the ad is
        // shown, while the settings button shows no ad in a normal build.
        Assert.Equal(new[] { "purchase remove_ads: not paid, nothing changed", "ad: interstitial shown" },
            run("press menu remove_ads", "press menu show_ads", "press menu setting_btn_pressed"));
        // A development build on its first ad turn shows an interstitial from the settings button;
        // the finally block resets the static so that a failed assertion cannot leave it set for
        // other tests.
        read_date.dev_release = true;
        PlayerPrefs.SetInt("dev_ad_first_time", 1);
        try
        {
            Assert.Equal(new[] { "ad: interstitial shown" }, run("press menu setting_btn_pressed"));
        }
        finally
        {
            read_date.dev_release = false;
        }
    }

    [Fact]
    public void share_hands_the_share_sheet_its_text()
    {
        Assert.Equal(new[] { "share: " + find("share").GetComponent<Share>().share_text }, run("menu", "press menu share_game"));
    }

    [Fact]
    public void the_banner_cycles_its_phrases_until_it_is_closed()
    {
        run("menu");
        string[] phrases = find("banner").GetComponent<custom_banner_timer>().pharses;
        // Sampled every 3 s, the text goes through the three phrases and wraps back to the first
        // on the fourth sample.
        Assert.Equal(phrases.Append(phrases[0]), Enumerable.Range(0, 4).Select(_ => { run("wait 3"); return text("banner_text"); }).ToArray());
        Assert.Equal(new[] { "ad: more games page shown" }, run("press banner more_game_pressed_1"));
        run("press banner close_btn_banner");
        Assert.False(shown("banner"));
        // Closing stops the cycle, so even with the banner active again six seconds leave the
        // first phrase.
        find("banner").SetActive(true);
        run("wait 6");
        Assert.Equal(phrases[0], text("banner_text"));
    }

    [Fact]
    public void the_start_reads_actions_until_the_input_ends_and_shows_what_the_player_sees()
    {
        // Main reads commands until the input runs out, and show prints what the player sees. With
        // fresh preferences only level 1 of mission 0 is open and carries the marker.
        System.Console.SetIn(new System.IO.StringReader("press menu play_btn_presssed\npress menu mission_btn_pressed 0\nshow\n"));
        string[] shown = printed(Program.Main);
        Assert.StartsWith("panels: mission_selection_panel, level_selection_panel", shown[0]);
        Assert.Contains("open levels: 1; marker on: 1", shown);
    }
}
