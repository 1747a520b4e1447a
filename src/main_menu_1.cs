using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// main_menu_1.
/// This is the main class for the Main menu/home screen
/// the entry or the home screen of the game
/// this class manages the creation and calling of other panels in the scene
/// this class helps in starting process of the game
/// </summary>
public class main_menu_1 : MonoBehaviour
{
	/// <summary>
	/// Read by level_selection_locking when its panel is enabled, and scaled by levels_in_mission in
	/// level_btn_pressed; being static, it outlives scene loads.
	/// </summary>
	public static int mission_no = 0;// the indefinte factor for the missions....used to increase the number of missions in the game

	private bool isMusicMute;//this is for muting the music
	private bool isSoundMute;//this is for muting the sound
	public GameObject level_selection_panel;//this is the level selection panel game object which is to be active when the player is changed or if the game wants to select the level
	public GameObject setting_menu_panel;//this game object is for the setting panel prefab game object
	public GameObject main_menu_panel;//this game object for the main menu panel prefab
	public GameObject mission_selection_panel;//this game object for the mission selection panel prefab
	public GameObject Weapon_Selection;// this game object is for the weapon selection panel prefab
	public GameObject rate_us_panel;//this game object is for the rate us panel prefab
	public GameObject adv_panel;// this game object for the medicpack and air strike panel
	public GameObject languages_panel;// this game object is for the language selection panel
	public GameObject share_panel;// this game object is for the share panel Prefab
	public GameObject not_enough_panel;//this game object is for the not enough money alert panel prefab
	public GameObject store_panel;//this game object is for the store panel prefab
	public GameObject close_btn;//this game object is for the closing/exiting the game button
	public GameObject want_to_rate;//this game object is for the ui to ask for user input for  the rating of the game
	public GameObject[] settings_music_btn;//this game object is for the mute unmute music button in the settings menu panel
	public GameObject[] settings_sound_btn;//this game object is for the mute unmute sound button in the settings menu panel
	private int level_no;//this to for the number of the levels for the selection and being used in several other scripts
	private Color default_color;//this is for the instantiating the for the sound and music color in the settings menu panel
	private GameObject ads_obj;//this is for showing the ads_obj method reference
	private bool once;//this bool is used to shwo that the rate us ui is made only once
	private bool first_time;// this bool is used to track that the game is started for first time by the player or not
	public GameObject env_obj;// this game object is used to enable the environment game object
	public GameObject[] objs_to_disable;// this is for the list of the game objects to be disabled in the scene
	private int levels_unlocked = 1; //this is for tracking the number of levels unlocked by the player and how many levels the player can player

	//////////////////////////////////////////////////////////////////////////////////////////////////////

	void Awake ()
	{
	}// end of awake function

	// Use this for initialization
	void Start ()
	{
		// Must run before anything reads these keys, because GetInt returns 0 for a missing key.
		set_player_prefs ();//this function set the right value to the player prefabs to be used for track the progress in the game and play the game


		// The key is written as soon as the menu first starts, so the language panel appears only
		// on the first start, even if the player leaves without picking a language.
		if (!PlayerPrefs.HasKey ("first_time")) {
			//if the game is first time the player prefabs are set and the value of the game is set to the game is started first time
			//only once which is tracked through the first_time prefab
			PlayerPrefs.SetInt ("first_time", 1);
			languages_panel.SetActive (true);// then the corresponding panel is made active
			// Keeps adv_panel hidden below; language_selection_panel turns it on after a choice.
			first_time = true;
		} else {
			main_menu_panel.SetActive (true);
		}

		if (!PlayerPrefs.HasKey ("yes_no_rate_us")) {
			PlayerPrefs.SetInt ("yes_no_rate_us", -1);//this set the value of the rating prefs for the game
			//the value of the prefabs is sent directly by the  button click event on the game
		}
		// A stored "yes" means muted; a missing key reads as an empty string, so the default is
		// unmuted.
		if (PlayerPrefs.GetString ("Music") == "yes") {
			isMusicMute = true;
		}//this set where the music is played or not for the game

		else {
			isMusicMute = false;
		}

		if (PlayerPrefs.GetString ("Sound") == "yes") {
			isSoundMute = true;
		} // this sets where the sounds is played or not for the game
		else {
			isSoundMute = false;
		}




		// Written only when missing, so a fresh install starts with the first level open.
		if (!PlayerPrefs.HasKey ("levels_unlocked")) {
			PlayerPrefs.SetInt ("levels_unlocked", 1);// this make sures that atleast on levels is unlocked for the game to be played
		}

		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");//get the value of the levels_unlocked which is set in the pervious session of the game


		// A true flag opens the store instead of the menu; clearing it makes the next menu load
		// behave normally.
		if (GameManager1.make_weapon_selection) {
			//this makes sure where the player wants to change the weapon or upgrade the weapon

			GameManager1.make_weapon_selection = false;
			//this sets the val of the prefabs back
			main_menu_panel.SetActive (false);// this panel is made inactive
			close_btn.SetActive (false);
			store_panel.SetActive (true);// the store panel is activated from where the player can upgrade and select weapons
		} else if (!first_time) {
			//if the player play the game for the second time then the advanced sections is shown that is the shop

			adv_panel.SetActive (true);
		}

		// If nothing carries the ads_obj tag, ads_obj stays null and show_ads does nothing;
		// remove_ads retries the lookup.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");//find the ads object and keep a reference to it
		}
		if (env_obj != null) {
			env_obj.SetActive (true);//enable the environment game object
		} else {
			Debug.Log ("main_menu env_obj is missing");
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;//this statement keeps the device screen from going to sleep while the game runs
		Screen.orientation = ScreenOrientation.Landscape;//set the oreintaion of the game

	}// end of start function








	//function called on the main menu panel when the play button is pressed
	public void play_btn_presssed ()
	{
		main_menu_panel.SetActive (false);//the main menu panel is disabled
		adv_panel.SetActive (false);
		mission_selection_panel.SetActive (true);//the mission selection panel is made active
		Camera.main.SendMessage ("Click");//the feedback sound is played
		close_btn.SetActive (false);
		if (objs_to_disable.Length > 0) {
			foreach (GameObject obj in objs_to_disable)//for each of the game objects to be disabled
			{ obj.SetActive (false); }//this disable the desired game objects in the scene
		}


	}

	//this function is aclled to shoe the rate us popup in the game
	public void show_pop_up ()
	{
		rate_us_panel.SetActive (true);//this enable the rate us ui which then ask for user input for rate us
	}

	//yes button
	//this function is called when the user  wants to rate us and  take proper action
	//if the user do not want to rate us then rate us pop button is deactivated or activated
	public void yes_or_no (int answer)
	{

		// Only 1 and 0 act; any other value leaves the prompt and the stored answer unchanged.
		// Choosing 0 also quits the app.
		if (answer == 1) {
			want_to_rate.SetActive (false);//want to rate us is deactivated and rate us is activated

			PlayerPrefs.SetInt ("yes_no_rate_us", 1);//prefab set to the correct value

			show_pop_up ();
		} else if (answer == 0) {
			want_to_rate.SetActive (false);

			PlayerPrefs.SetInt ("yes_no_rate_us", 0);

			Application.Quit ();//this app is made to quit from the game
		}
	}//end of yes_or_no function

	//this function is called to show the settings panel
	public void setting_btn_pressed ()
	{

		// Ads show only in a dev_release build once dev_ad_first_time is 1; set_player_prefs
		// starts it at 0.
		if (read_date.dev_release && PlayerPrefs.GetInt ("dev_ad_first_time") == 1) {
			show_ads ();//Ads displayed
		}

		main_menu_panel.SetActive (false);//main menu panel is made inactive
		close_btn.SetActive (false);

		adv_panel.SetActive (true);
		setting_menu_panel.SetActive (true);//setting menu panel is activated


		Camera.main.SendMessage ("Click");
		if (objs_to_disable.Length > 0) {
			foreach (GameObject obj in objs_to_disable) {
				obj.SetActive (false);
			}
		}
	}// end of settings button pressed


	//this function is called when the user wants to exit from the game
	public void exit ()
	{


		if (read_date.dev_release && PlayerPrefs.GetInt ("dev_ad_first_time") == 1) {
			show_ads ();//Ads displayed
		} 

		// Order matters: a player who already opened the rating link always gets the share panel,
		// ahead of any rating prompt.
		if (PlayerPrefs.GetInt ("rate_us_pressed") == 1) {
			share_panel.SetActive (true);//nothing for now only show the ui screen for sharing the game
		} else if (!once && PlayerPrefs.GetInt ("yes_no_rate_us") == -1) {
			want_to_rate.SetActive (true);
			once = true;
		} else if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
			show_pop_up ();
		} else {
			share_panel.SetActive (true);//nothing for now only show the ui screen for sharing the game
		}


	}//end of exit function


	//this function is called when the user wants to access the rate us link for the game
	public void rate_us_btn_pressed ()
	{
		Application.OpenURL (links.rate_us_link);//this opens the rate us url of the game
		// Remembered so that later exits skip the rating prompts and show the share panel.
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Camera.main.SendMessage ("Click");
	}

	//this function is called when the user wants to access your companies other games links
	public void more_game_pressed ()
	{
		Application.OpenURL (links.more_games_link);//this opens the google play store url and link to the your company play store account

		Camera.main.SendMessage ("Click");
	}

	//this function is called when the user have selected the mission from the mission selection panel
	public void mission_btn_pressed (int selected_mission)
	{
		// Must be set before the panel is enabled below, because level_selection_locking reads it
		// in OnEnable.
		mission_no = selected_mission;//database  the selection made by the user for the missions

		level_selection_panel.SetActive (true);//level selection panel is made active to show to selection the level for the game

		Camera.main.SendMessage ("Click");
	}


	//this function is called to go back from the mission_selection panel
	public void back_of_mission_pressed ()
	{
		// Undoes what play_btn_presssed hid, and also closes the level panel if
		// mission_btn_pressed left it open.
		close_btn.SetActive (true);
		main_menu_panel.SetActive (true);//the main menu panel is again activated

		level_selection_panel.SetActive (false);//the level selection panel is deactivated
		adv_panel.SetActive (true);
		mission_selection_panel.SetActive (false);//the mission selection panel is deactivated

		Camera.main.SendMessage ("Click");
	}

	//this function is called when the player have selected the level from the level selection panel //parameter is to tell which level has been selected by the playe
	public void level_btn_pressed (int level_no_pressed)
	{
		// The global level number is the pressed number plus mission_no * levels_in_mission (30),
		// so mission 2, button 5 gives 65.
		level_no = level_no_pressed;
		//this assigns the level no correctly to each mission
		//this also make it possible to add more levels and missions to each level
		level_no = level_no + mission_no * mission_sel_locking.levels_in_mission;

		mission_selection_panel.SetActive (false);//mission panel is desactivated
		GameManager.level_no = level_no;
		level_selection_panel.SetActive (false);//level selection panel is desactivated
		if (read_date.dev_release && PlayerPrefs.GetInt ("dev_ad_first_time") == 1) {
			show_ads ();//Ads displayed
		}
		Weapon_Selection.SetActive (true);//weapon selection panel is activated

		Camera.main.SendMessage ("Click");



	}//end of level_btn_pressed function


	//this function is called when the player wants to go back to the mission selection panel from the level selection panel
	public void back_of_level_selection_pressed ()
	{


		// Only reopens the mission panel; the level panel stays active, unlike in level_back_btn,
		// which also hides it.
		mission_selection_panel.SetActive (true);
		//mission selection panel is activated

		Camera.main.SendMessage ("Click");
	}

	//this function is called when the player wants to toggle between the music status
	public void music_clicked (GameObject button_clicked)
	{
		// default_color is captured on the first click of each start, before any button turns
		// black; music_clicked and sound_clicked share it, so whichever runs first captures it.
		if (default_color.a == 0) {
			default_color = button_clicked.GetComponent<Image> ().color;//this is the color of the ui button from the panel set in the editor
		}

		// Both buttons go back to default_color and the clicked one turns black, so black marks
		// the last button pressed in either branch.
		settings_music_btn [0].GetComponent<Image> ().color = default_color;
		settings_music_btn [1].GetComponent<Image> ().color = default_color;


		//if the music is currently playing then we have to set mute the music
		if (!isMusicMute) {
			Camera.main.SendMessage ("Click");
			button_clicked.GetComponent<Image> ().color = Color.black;//the color is changed indicating that the music has been mute
			isMusicMute = true;


			// Saved in prefs and mirrored into the static GameManager1 flag; Start reads the pref
			// back, where "yes" means muted.
			PlayerPrefs.SetString ("Music", "yes");
			GameManager1.isMusicMute = true;

		} else {
			Camera.main.SendMessage ("Click");
			button_clicked.GetComponent<Image> ().color = Color.black;//the color is changed indicating that the music has been unmute
			isMusicMute = false;


			PlayerPrefs.SetString ("Music", "no");
			GameManager1.isMusicMute = false;
		}
	}// end of music_clicked function

	//this function is called when the player wants to toggle between the sound status
	public void sound_clicked (GameObject sound_btnClicked)
	{

		// The same one-time colour capture as in music_clicked, sharing default_color.
		if (default_color.a == 0) {
			default_color = sound_btnClicked.GetComponent<Image> ().color;
		}
		settings_sound_btn [0].GetComponent<Image> ().color = default_color;
		settings_sound_btn [1].GetComponent<Image> ().color = default_color;


		//if the sound is currently playing then we have to set mute the sound
		if (!isSoundMute) {
			Camera.main.SendMessage ("Click");
			isSoundMute = true;
			sound_btnClicked.GetComponent<Image> ().color = Color.black;//the color is changed indicating that the sound has been mute

			// "yes" means muted, matching the Sound check in Start.
			PlayerPrefs.SetString ("Sound", "yes");
			GameManager1.isSoundMute = true;
		} 


		else {
			Camera.main.SendMessage ("Click");
			isSoundMute = false;
			sound_btnClicked.GetComponent<Image> ().color = Color.black;//the color is changed indicating that the sound has been unmute

			PlayerPrefs.SetString ("Sound", "no");
			GameManager1.isSoundMute = false;
		}
	}// end of sound_clicked function



	//this function is called to go back from the settings panel back to the main menu panel
	public void back_of_setting_pressed ()
	{
		setting_menu_panel.SetActive (false);//the setting menu panel is deactivated

		main_menu_panel.SetActive (true);
		close_btn.SetActive (true);
		Camera.main.SendMessage ("Click");
	}//end of back_of_setting_pressed function


	//this function is called when the player selects the store option
	public void coins_add_pressed ()
	{
		adv_panel.SetActive (false);
		not_enough_panel.SetActive (true);
	}

	//this function is called to show ads in th game
	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}

	}



	public void open_more_games1 ()
	{
		Application.OpenURL (links.more_games_link1);
	}

	//this function is called when the player is on the language selection panel
	//the function decides in which language the game should be based on the player input
	//the scene changes and the test is display in selected language
	public void language_selection_panel (int lang_id)
	{

		PlayerPrefs.SetInt ("language_selected", lang_id);//prefab set to the correct selected language id
		language_changer.language_number = lang_id;
		languages_panel.SetActive (false);//language panel is desactivated
		main_menu_panel.SetActive (true);//main menu panel is activated
		close_btn.SetActive (true);
		adv_panel.SetActive (true);
	}//end of the language panel

	//this function is called when the user wants to change the language
	public void language_change ()
	{
		languages_panel.SetActive (true);//this enable the language panel



		main_menu_panel.SetActive (false);//main menu panel is desactivated
		close_btn.SetActive (false);
		adv_panel.SetActive (false);
		if (objs_to_disable.Length > 0) {
			foreach (GameObject obj in objs_to_disable) {
				obj.SetActive (false);
			}
		}
	}//end of the language changer function

	//this function is called when the user wants to share the game with the frieds
	public void share_game ()
	{

		// Needs a Share component in the scene; otherwise script is null and the next call throws.
		Share script = FindObjectOfType (typeof(Share)) as Share;

		script.share_game ();

	}//end of share game function

	//this function is called when the player closes the share panel on the main menu
	public void share_close_main_menu_pressed ()
	{
		Application.Quit ();//this close the game
	}

	//this function is called to show privacy on the share panel
	public void privacy_btn ()
	{
		Application.OpenURL (links.privacy_link);
	}

	//this function is called to show links to the your companies facebook page
	public void fb_btn ()
	{
		Application.OpenURL (links.fb_link);
	}

	//this fucntion checks for the player prefs if not then sets it correctly
	//bascially necessary as the defualt value of the playerprefab returns 0 if not found
	private void set_player_prefs ()
	{

		// Each default is written only when its key is missing, so saved progress is never reset.
		// A fresh install gets 5 coins, 2 air strikes and 2 medic packs.
		if (!PlayerPrefs.HasKey ("dev_ad_first_time")) {
			PlayerPrefs.SetInt ("dev_ad_first_time", 0);
		}

		if (!PlayerPrefs.HasKey ("total_coins")) {
			PlayerPrefs.SetInt ("total_coins", 5);

		}

		if (!PlayerPrefs.HasKey ("air_strike_count")) {
			PlayerPrefs.SetInt ("air_strike_count", 2);

		}

		if (!PlayerPrefs.HasKey ("medic_pack_count")) {
			PlayerPrefs.SetInt ("medic_pack_count", 2);

		}

		if (!PlayerPrefs.HasKey ("rate_us_pressed")) {
			PlayerPrefs.SetInt ("rate_us_pressed", 0);
		}

		if (!PlayerPrefs.HasKey ("tut")) {
			PlayerPrefs.SetInt ("tut", 0);
		}

	}

	//this function is called when the user has successfully clicked the remove ad button in the shop panel
	public void remove_ads ()
	{
		// Looked up again in case Start found no ads object; if there is still none, the purchase
		// message is not sent.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}


	}// end of remove_ads

	//this function is used to load the store_panel to access the shop
	//this fucntion and the one associated with it is from the shop which functions similar to the HUD UI game does not goes to the pause state
	public void medi_air_add_pressed ()
	{

		// Checked before the store opens: adv_panel stays visible only when coming from the main
		// menu or the settings panel.
		if (main_menu_panel.activeInHierarchy || setting_menu_panel.activeInHierarchy) {
			adv_panel.SetActive (true);

		} else {
			adv_panel.SetActive (false);

		}
		store_panel.SetActive (true);
	}

	//back function
	public void level_back_btn ()
	{
		mission_selection_panel.SetActive (true);//back the mission selection panel is made just active
		//level selection panel is made desctive
		level_selection_panel.SetActive (false);
	}//end of back of level selection pressed
}// end of the class main_menu_1
