using UnityEngine;

/// <summary>
/// Runs each time the level panel opens, so main_menu_1.mission_no must already hold the chosen
/// mission.
/// </summary>
public class level_selection_locking : MonoBehaviour
{

	private int levels_unlocked = 1;

	void OnEnable ()
	{
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		mission_selected = main_menu_1.mission_no;
		int levels_open;
		// With 30 levels per mission and 33 unlocked, mission 1 shows 3 open levels, mission 0
		// shows all 30, and mission 2 shows none.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected) {
			levels_open = levels_unlocked % mission_sel_locking.levels_in_mission;
		} else if (levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected) {
			levels_open = 0;
		} else {
			levels_open = levels_unlocked;
		}

		// Indexes run from 1 to levels_in_mission, so both arrays need one extra slot; index 0 is
		// never used.
		for (int i = 1; i <= mission_sel_locking.levels_in_mission; i++) {



			if (i <= levels_open) {

				unlocked_levels [i].SetActive (true);
				unlocked_levels [i].GetComponentInChildren<rotate> ().enabled = false;
				if (levels_open <= mission_sel_locking.levels_in_mission) unlocked_levels [levels_open].GetComponentInChildren<rotate> ().enabled = true;

			} else {
				unlocked_levels [i].SetActive (false);
				unlocked_levels [i].GetComponentInChildren<rotate> ().enabled = false;
			}

			if (i > levels_open) {

				locked_levels [i].SetActive (true);
			} else {
				locked_levels [i].SetActive (false);
			}
		}
		Camera.main.SendMessage ("Click");
	}

	int mission_selected;
	//don't make it static ,otherwise it will cause trouble
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;

}// end of the main class
