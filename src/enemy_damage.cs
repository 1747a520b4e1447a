/*
 * Tracks one enemy's health and turns hits into reactions. damage_is lowers health, spawns blood,
 * and either has any active enemy_movement2 or enemy_attacking_1 play a hit or runs died_actions.
 * died_actions releases positions on those components, plays the die animation, retags the object,
 * bumps the shared kill count, updates the GUI and queues destruction. Barrel and air-strike
 * deaths go through damage_is too. Start must run first because it caches the GUI and environment
 * scripts.
 */
using UnityEngine;

public class enemy_damage : MonoBehaviour {

	private bool state_is;
	[HideInInspector]
	public bool is_dead;
	private UnityEngine.AI.NavMeshAgent navmesh;
	private int spwn_id_is;
	private GameManager game_manager_script;
	private InGameGUI gui_script;

    public GameObject blood_prefab;
	public GameObject explosion_prefeb;
	public GameObject barrel_explosion;
	/// <summary>
	/// Damage is cast to int before subtracting, so a hit of 25.9 removes 25 and leaves 75.
	/// </summary>
	private int health_value = 100;
	
	public Animator animator;
	
	[HideInInspector]
	public Ray ray;
	
	[HideInInspector]
	public int[] parts;
	
	[HideInInspector]
	public int text_no;
	
	private array_start_pos array_start_pos_script;
	
	// Use this for initialization
	void Start () {
	
		game_manager_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>();
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		array_start_pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
		navmesh = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void damage_is(float damage_done)
	{			
		// Later hits on a dead enemy do nothing, so the death sequence and kill count run only
		// once.
		if(is_dead)
		{
			return;
		}
		
		// Sent on every hit to a living enemy, including barrel and air-strike kills.
		gui_script.SendMessage("bullet_fired");
		
		health_value -= (int)damage_done;
		
		GameObject.Instantiate(blood_prefab,transform.position,Quaternion.identity);
		
		// Zero counts as dead, so exactly 100 total damage kills from full health.
		if(health_value <= 0)
		{
			is_dead = true;
			died_actions();
		}
		else
		{
			if(GetComponent<enemy_movement2>()!=null && GetComponent<enemy_movement2>().isActiveAndEnabled)
			{
				GetComponent<enemy_movement2>().hit_play_2();
			}
			
			if(GetComponent<enemy_attacking_1>()!=null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
			{
				GetComponent<enemy_attacking_1>().play_hit_2();
			}
		}
	}
	
	public void died_actions()
	{
		if(GetComponent<enemy_movement2>()!=null && GetComponent<enemy_movement2>().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2>().release_position();
		}
		
		if(GetComponent<enemy_attacking_1>()!=null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
		{
			GetComponent<enemy_attacking_1>().release_position();
		}
		
		animator.SetBool("die",true);
		gameObject.tag="dead_soldier";
		
		// Static, so the count is shared by every enemy in the scene.
		GameManager.soldier_killed = GameManager.soldier_killed + 1;
		
		gui_script.update_soldier_killed();
		
		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
		{
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_you_spotted");
		}
		
		destroy_me();
	}
	
	public void destroy_me()
	{
		// The && stops identity_shower from being fetched unless multiple_agent is set; the win
		// fires at 2 seconds, before the object is destroyed at 3.
		if(array_start_pos_script.multiple_agent && gameObject.GetComponent<identity_shower>().target_is_high)
		{
			Destroy(gameObject,3f);
			Invoke("game_won_called",2f);
		}
		else
		{
			Destroy(gameObject,3f);
		}
	}
	
	public void die_with_barrel_explosion()
	{
		// 1000 is ten times the starting health, so this kills from full health; on an already
		// dead enemy only the explosion is spawned.
		damage_is(1000f);

		GameObject.Instantiate(barrel_explosion,transform.position,Quaternion.identity);
	}
	
	public void die_with_air_strike()
	{
		damage_is(1000f);
		
		GameObject.Instantiate(explosion_prefeb,transform.position,Quaternion.identity);
	}
	
	public void game_won_called()
	{		
		game_manager_script.game_won_called();
	}
	
	public void start_shooting()
	{
		// Unlike the other components here, enemy_movement1 is checked for presence only, not for
		// being enabled.
		if(GetComponent<enemy_movement1>()!=null)
		{
			GetComponent<enemy_movement1>().start_firing();
			
			animator.SetBool("scared_run",true);
		}
		
		if(GetComponent<enemy_movement2>()!=null && GetComponent<enemy_movement2>().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2>().start_action();
		}

		if(GetComponent<enemy_movement_static>()!=null && GetComponent<enemy_movement_static>().isActiveAndEnabled)
		{
			GetComponent<enemy_movement_static>().start_action();
		}
		
		if(GetComponent<gentle_man_walk_run>()!=null && GetComponent<gentle_man_walk_run>().isActiveAndEnabled)
		{
			GetComponent<gentle_man_walk_run>().start_action();
		}		
	}
	
	public void golden_shot_stop_navmesh_agent()
	{
		if(GetComponent<enemy_movement2>()!=null && GetComponent<enemy_movement2>().isActiveAndEnabled)
		{
			GetComponent<enemy_movement2>().stop_movement();
		}
		
		if(GetComponent<enemy_attacking_1>()!=null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
		{
			GetComponent<enemy_attacking_1>().stop_movement();
		}
	}
	
}
