/*
 * Runs the in-race HUD and the end-of-run bookkeeping. Each frame, Update copies stats from the
 * Player's player_controls and eases three banner offsets. OnGUI draws the HUD with IMGUI, scaled
 * from a 1280×800 layout, or switches on the game-over or pause panel. call_game_end fixes the
 * run's totals, saves a new high score, puts the earned cash in GameController.Game_Cash and
 * reports achievements. resume, mainmenu and replay clear the pause state; the last two also load
 * a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameGUI : MonoBehaviour {

	public GUISkin skin;

	bool flag_matrix_done;
	float rx, ry;
	GameObject ads_obj,button_controller;
	public static bool is_paused;
	bool flag;
	bool hideALL_ongui=false;
	float timer;

	/// <summary>
	/// Static, so it is shared across instances and scene loads; OnEnable raises it from 0 to 1.
	/// </summary>
	public static int control_modes = 0;

	public GameObject gui_buttons, pausePanel, gameOverPanel, levelClear;
	/// <summary>
	/// Static counter, reset to 0 in Start and read in call_game_end, where 5 or more reports the
	/// vehicle achievement.
	/// </summary>
	public static int car_destroyed;
	public Texture2D speed_tray;
	public Rect speed_trayR;
	public Rect speed_textR;

	public Texture2D distance_tray;
	public Rect distance_trayR;
	public Rect distance_textR;

	public Texture2D hs_tray;
	public Rect hs_trayR;
	public Rect hs_textR;

	public Texture2D score_tray;
	public Rect score_trayR;
	public Rect score_textR;

	public Texture2D op_dir_tray;
	public Rect op_dir_trayR;
	public Rect op_dir_textR;

	public Texture2D combo_tray;
	public Rect combo_trayR;
	public Rect combo_textR;

	public Texture2D best;
	public Rect bestR;
	public Rect best_textR;

	public Texture2D missile_tray;
	public Rect missile_trayR;

	public Texture2D missile_text;
	public Rect missile_textR;
	public Rect missile_textR1;
	public Rect missile_seconds_text;
	int missile_seconds;
	public Texture2D push_to_fire;
	public Rect push_to_fireR;

	/// <summary>
	/// Design resolution that every Rect is laid out in; Start turns it into the scale factors rx
	/// and ry.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;

	public Texture2D pause_bg;
	public Rect pause_bgR;
	public Texture2D pause_bg_box;
	public Rect pause_bg_box_R;
	public GUIStyle pauseBtn;
	public Rect pauseBtnR;
	bool showPause;
	public GUIStyle Resume;
	public Rect ResumeR;
	public GUIStyle Restart;
	public Rect RestartR;
	public GUIStyle Menu;
	public Rect MenuR;

	public bool Now_Show = false;
	public Texture fire_btn_green;
	public Texture fire_btn_red;
	GameObject player;
	player_controls player_script;
	public int distance_travelled;
	public int close_overtakes;
	int temp_close_calls;
	public int hs_dis_travelled;
	float temp_hs;
	public float op_dir_dis;
	float temp_op_dir_dis;
	float speed_of_car;
	public int final_cash;
	int score;
	int missile_count;
	int highest_score;
	bool game_end;
	public GUITexture fire_btn;



	bool is_hs;
	/// <summary>
	/// Each banner's slide offset runs from 0 (hidden) to 275 (fully shown); the same pattern holds
	/// for opd_threshold and close_call_threshold.
	/// </summary>
	float hs_threshold;

	bool is_opp_dir;
	float opd_threshold;

	bool is_close_call;
	float close_call_threshold;


	public Texture2D final_bg;
	public Rect final_bgR;
	public Texture2D final_bg_box;
	public Rect final_bg_box_R;
	public Rect[] final_distances;
	public Rect final_scoresR;
	public Rect final_cashR;
	public Rect final_restartR;
	public Rect final_main_menuR;



	/// <summary>
	/// The four cash parts of one run, filled in call_game_end and summed into final_cash.
	/// </summary>
	public int[] cashier = new int[4];
	public Rect[] cashierR = new Rect[4];

	public bool Add_Check = true;
	/// <summary>
	/// Makes the game-over branch of OnGUI, which runs many times while the run is over, count a
	/// failure only once per enable.
	/// </summary>
	bool HeyzapCheck=false;

	void OnEnable()
	{
		
		HeyzapCheck = false;
			
		if(control_modes==0)
		{
			control_modes = 1;
		}
	}

	//on start
	void Start()
	{
		Singleton<GameController>.Instance.soundController.ref_BikerSound (true);
		Singleton<GameController>.Instance.soundController.bikeEngine ();
		hideALL_ongui = false;
        Now_Show = false;

		button_controller=GameObject.FindGameObjectWithTag("button_controller");
		is_paused = false;
		player=GameObject.FindGameObjectWithTag ("Player");
		// Start needs an object tagged "Player" that has a player_controls component; without it,
		// player is null and this line throws.
		player_script = player.GetComponent ("player_controls") as player_controls;


		highest_score=PlayerPrefs.GetInt("highest_score",0);


		ads_obj = GameObject.FindGameObjectWithTag ("ad_manager");
		if (ads_obj != null) {
			ads_obj.SendMessage ("HideBanner");
		}
	
		// Screen sizes are ints but the native sizes are floats, so the division is fractional: a
		// 1920×1200 screen gives rx = ry = 1.5.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;


		IntegrationManager.Instance.UpdateAnalytics("Game Play");
		car_destroyed = 0;
	}

	//on every frame calculate
	void Update()
	{
		 // Once game_end is set, the displayed stats stop updating and keep their last values.
		 if (!game_end) {
			distance_travelled = (int)player_script.total_distance;
			temp_hs = player_script.show_hs;
			temp_op_dir_dis = player_script.show_op_lane_dis;
			temp_close_calls = player_script.show_close_calls;
			missile_count = player_script.missiles_avail;
			if (temp_hs > 0) {
				is_hs = true;
			} else {
				is_hs = false;
			}

			if (temp_op_dir_dis > 0) {
				is_opp_dir = true;
			} else {
				is_opp_dir = false;
			}

			if (temp_close_calls > 0) {
				is_close_call = true;
			} else {
				is_close_call = false;
			}

			speed_of_car = player_script.player_speed * 2;
			missile_seconds = (int)player_script.missile_time;
			// Turns elapsed missile time into seconds remaining out of 10: missile_time 3.7
			// truncates to 3 and shows 7.
			missile_seconds = 10 - missile_seconds;
			score = player_script.total_score;



			// Each banner moves at 900 units per second, so it takes about 0.31 s to reach 275.
			// Time.deltaTime is 0 while paused, so the banners hold still.
			if (is_hs && hs_threshold < 275) {
				hs_threshold = Mathf.MoveTowards (hs_threshold, 275, 900 * Time.deltaTime);
			} else if (!is_hs && hs_threshold > 0) {
				hs_threshold = Mathf.MoveTowards (hs_threshold, 0, 900 * Time.deltaTime);
			}

			if (is_close_call && close_call_threshold < 275) {
				close_call_threshold = Mathf.MoveTowards (close_call_threshold, 275, 900 * Time.deltaTime);
			} else if (!is_close_call && close_call_threshold > 0) {
				close_call_threshold = Mathf.MoveTowards (close_call_threshold, 0, 900 * Time.deltaTime);
			}

			if (is_opp_dir && opd_threshold < 275) {
				opd_threshold = Mathf.MoveTowards (opd_threshold, 275, 900 * Time.deltaTime);
			} else if (!is_opp_dir && opd_threshold > 0) {
				opd_threshold = Mathf.MoveTowards (opd_threshold, 0, 900 * Time.deltaTime);
			}
		}
	}




	void OnGUI()
	{
		// Set by mainmenu and replay so nothing is drawn while the next scene loads.
		if (hideALL_ongui) {
			return;
		}
		if (Now_Show) {
		
			// Scales the 1280×800 coordinates to the real screen, so all Rects below are in design
			// units.
			UnityEngine.GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));



			// There are three states: while playing, the HUD is drawn; after game over, the
			// game-over panel is shown; otherwise the game is paused and the pause panel is shown.
			if (!showPause && !game_end) {

				if(GUI.Button (pauseBtnR, string.Empty, pauseBtn))
				{
					IntegrationManager.Instance.UpdateAnalytics("Game Paused");

						gui_buttons.SetActive(false);
						showPause=true;
						is_paused=true;
							
						IntegrationManager.Instance.GamePausePanel();
						// Stopping time also freezes Update's banner easing, and
						// AudioListener.pause silences all audio until resume or leaving the
						// scene.
						Time.timeScale = 0f;
						AudioListener.pause = true;
				}
							
				GUI.DrawTexture (bestR,best);
				GUI.Label (best_textR, "Best Score : " + highest_score.ToString(), skin.customStyles[2]);
				GUI.DrawTexture (score_trayR,score_tray);
				GUI.Label (score_textR,"Score : "+score.ToString(),skin.customStyles[1]);

				GUI.DrawTexture (speed_trayR, speed_tray);
				GUI.Label (speed_textR, speed_of_car.ToString("0") + " KmH", skin.customStyles[1]);			

				GUI.DrawTexture (distance_trayR, distance_tray);
				// distance_travelled is an int, so this format always ends in ".00".
				GUI.Label (distance_textR, distance_travelled.ToString("0.00") + " km", skin.customStyles[1]);	
				

			

				GUI.DrawTexture (missile_textR, missile_tray);
				GUI.Label (missile_textR, "x"+missile_count.ToString(), skin.customStyles[2]);
				if(missile_count > 0)
				{
					// The fire button texture changes only while missiles remain: green while a
					// fired missile is active, red otherwise.
					if(player_script.flag_missile_fired)
					{
						GUI.DrawTexture (missile_trayR, missile_text);
						GUI.Label (missile_seconds_text, missile_seconds.ToString() + "sec", skin.customStyles[2]);
						fire_btn.texture = fire_btn_green;
					}
					else
						fire_btn.texture = fire_btn_red;
				}
				if(hs_threshold != 0)
				{
					// This banner slides in from the right: at an offset of 275 the tray sits at x
					// 785 and the text at 975. At 0 it is skipped.
					hs_trayR.x = 1060 - hs_threshold;
					hs_textR.x = 1250 - hs_threshold;
					GUI.DrawTexture (hs_trayR, hs_tray);
					GUI.Label (hs_textR, "Hi-Speed : "+temp_hs.ToString("0.00"),skin.customStyles[0]);
				}

				if(opd_threshold != 0)
				{
					// This banner slides in from the left: at 275 the tray sits at x 28 and the
					// text at 79.
					op_dir_trayR.x = -247 + opd_threshold;
					op_dir_textR.x =  -196 + opd_threshold;
					GUI.DrawTexture(op_dir_trayR, op_dir_tray);
					GUI.Label(op_dir_textR, temp_op_dir_dis.ToString("0.00"),skin.customStyles[0]);
				}

			
				
				if(close_call_threshold != 0)
				{
					// Same slide as the opposite-lane banner: at 275 the tray sits at x 28 and the
					// text at 225.
					combo_trayR.x = -247 + close_call_threshold;
					combo_textR.x = -50 + close_call_threshold;
					GUI.DrawTexture (combo_trayR, combo_tray);
					GUI.Label (combo_textR, "x"+temp_close_calls.ToString(),skin.customStyles[0]);
				}

			} else if(game_end) {
				gameOverPanel.SetActive (true);
				if(!HeyzapCheck)
				{
					// The failure count runs 1, 2, 3, and a fourth failure resets it to 0.
					PlayerPrefs.SetInt("FailedTime",PlayerPrefs.GetInt("FailedTime",0)+1);
					if (PlayerPrefs.GetInt("FailedTime",0) > 3) {
						PlayerPrefs.SetInt ("FailedTime", 0);
					}
					HeyzapCheck = true;
				}

			}
			else {
				pausePanel.SetActive (true);
			}
		}


	}

	public void resume()
	{
		Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
		pausePanel.SetActive (false);

		gui_buttons.SetActive(true);
		showPause=false;
		is_paused = false;
		// Restores the time and audio that the pause button stopped.
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}
	public void mainmenu()
	{
		Singleton<GameController>.Instance.soundController.ref_BikerSound(false);
		hideALL_ongui = true;
		gui_buttons.SetActive(false);
		showPause=false;
		is_paused = false;
		// Time.timeScale is global and outlives a scene load, so it is reset to 1 before the menu
		// scene loads.
		Time.timeScale = 1f;
		IntegrationManager.Instance.HomeButton();
		AudioListener.pause = false;
		SceneManager.LoadScene("MainMenu");


	}
	public void replay()
	{
		Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
		Singleton<GameController>.Instance.soundController.bikeEngine ();
		hideALL_ongui = true;
		gui_buttons.SetActive(false);
		showPause=false;
		is_paused = false;
		Time.timeScale = 1f;
		IntegrationManager.Instance.ReplayButton();
		AudioListener.pause = false;
		// Replay always reloads the "level2" scene.
		SceneManager.LoadScene("level2");

	}



	public void call_game_end()
	{
		
		// The game_end guard makes the scoring run once per run; Game_Over sets game_end directly,
		// which skips all of this.
		if (!game_end) {
			gui_buttons.SetActive (false);
			game_end = true;

			if (score > highest_score) {
				PlayerPrefs.SetInt ("highest_score", score);
			}
			
			distance_travelled = (int)player_script.total_distance;
			close_overtakes = player_script.close_calls;
			hs_dis_travelled = (int)player_script.keep_above_hs;	
			op_dir_dis = player_script.opposit_lane_dis;
			
			// Example: distance 101 pays 50; 4 close overtakes pay 20; high-speed distance 37 pays
			// 37/2*2 = 36, because integer division rounds down first; opposite-lane distance 12.8
			// pays 12. The total is 118.
			cashier [0] = distance_travelled / 2;
			cashier [1] = close_overtakes * 5;
			cashier [2] = hs_dis_travelled / 2 * 2;
			cashier [3] = (int)op_dir_dis;
			final_cash = cashier[0] + cashier[1] + cashier[2] + cashier[3] ;
			// GameStatePanel.Start reads this value when paying out a cleared level.
			Singleton<GameController>.Instance.Game_Cash = final_cash;
			int coins = PlayerPrefs.GetInt("TotalCoins",0);
			coins +=final_cash;

			print("final_cash " + final_cash);
			// Each achievement is reported only when its threshold is met: distance 50, close
			// overtakes 15, score 20000, vehicles destroyed 5.
			if (distance_travelled >=50 ) { check_for_distance_ach();}
			if (close_overtakes >= 15) { check_for_close_call_ach();}
			if (score >= 20000) { check_for_score_ach();}
			if (car_destroyed >= 5) { check_for_veh_des_ach();}
			if (ads_obj != null) { 
				ads_obj.SendMessage ("submit_scores", score); 
			}
		}
	}

	public void Show_Bonus()
	{
		// Clearing game_end lets Update and the HUD run again, and lets call_game_end score
		// another ending.
		game_end = false;
		print ("CAlled");
	}
	

	 

	public void check_for_distance_ach() {
		// A progress of 100 marks the achievement complete; the callback ignores whether the
		// report succeeded.
		Social.ReportProgress ("distance_ach", 100, success => { });
	}

	 

	public void check_for_score_ach() {
		Social.ReportProgress ("score_ach", 100, success => { });
	}

	 
	public void check_for_close_call_ach() {
		Social.ReportProgress ("close_call_ach", 100, success => { });
	}

	 
	public void check_for_veh_des_ach() {
		Social.ReportProgress ("veh_des_ach", 100, success => { });
	}

    public void Game_Over()
    {

        game_end = true;
        
    }

}
