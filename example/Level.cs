/*
 * Builds level2 the way its scene would load. Engine.Begin clears the object list, and every
 * object below is then created and wired while nothing is loaded, so hidden panels and property
 * setters print nothing. Engine.Load then wakes the active objects, and one Engine.Frame runs
 * their Start, Update and OnGUI. The store, panels and popups start hidden and are woken only when
 * shown. Callers reach the controller, rider, HUD and both state panels through the public fields.
 */
using UnityEngine;
using UnityEngine.UI;

// The scene "level2" as Unity's scene file would give it: the objects, wired as the scripts read
// them, panels hidden. Building it loads it, runs its first frame and shows the HUD, as the level's
// intro would.
public class Level
{
	public readonly GameController Controller;
	public readonly player_controls Rider;
	public readonly InGameGUI Hud;
	public readonly GameStatePanel GameOver, LevelClear;

	public Level()
	{
		Engine.Begin();
		Controller = new GameObject("GameController").AddComponent<GameController>();
		Controller.SelectedLevel = 2;
		Controller.soundController = Controller.gameObject.AddComponent<SoundController>();
		Controller.soundController.bikerSound = Sound("BikerSound");
		Controller.soundController.engineSound = Sound("EngineStart");
		Controller.soundController.buttonClick = Sound("ButtonClick");
		// Hidden until something shows it; showing it after Load wakes its components at once.
		Controller.storeManager = Hidden("Store").AddComponent<StoreManager>();
		new GameObject("Integration").AddComponent<IntegrationManager>();
		// Tags matter here: FindGameObjectWithTag finds only active objects with a matching tag,
		// and Camera.main looks for MainCamera.
		new GameObject("Ads") { tag = "ad_manager" }.AddComponent<AdManager>();
		Rider = new GameObject("Player") { tag = "Player" }.AddComponent<player_controls>();
		new GameObject("MainCamera") { tag = "MainCamera" }.AddComponent<Camera>();

		var buttons = new GameObject("Buttons");
		var congrats = Hidden("Congrats");
		// Both panels share one congrats object.
		GameOver = Panel("GameOver", congrats);
		LevelClear = Panel("LevelClear", congrats);
		LevelClear.isLevelClearState = true;
		Hud = new GameObject("HUD").AddComponent<InGameGUI>();
		Hud.skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		Hud.fire_btn = buttons.AddComponent<GUITexture>();
		Hud.gui_buttons = buttons;
		Hud.pausePanel = Hidden("PausePanel");
		Hud.gameOverPanel = GameOver.gameObject;
		Hud.levelClear = LevelClear.gameObject;
		// The pause button, top right in the 1280x800 design.
		Hud.pauseBtnR = new Rect(1180, 20, 80, 80);

		new GameObject("OutOfCash").AddComponent<OutofCash>().ref_POP = Hidden("Popup");
		Hidden("MiniPanel").AddComponent<MiniPanel>().gam = buttons;
		Hidden("MoreGames").AddComponent<MoreGameExit>();

		// Load must come after all the wiring, since Awake and OnEnable run here and may read
		// these fields.
		Engine.Load();
		Engine.Frame();
		// Set only after the first frame has run Start on every active component.
		Hud.Now_Show = true;
	}

	AudioSource Sound(string clip)
	{
		var source = Controller.gameObject.AddComponent<AudioSource>();
		// AudioSource.Play and the mute setter print clip.name, so each source needs a named clip.
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static GameObject Hidden(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	static T Part<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	static GameStatePanel Panel(string name, GameObject congrats)
	{
		var panel = Hidden(name).AddComponent<GameStatePanel>();
		panel.CoinSound = new AudioClip { name = "Coin" };
		panel.luckyLevels = new[] { 2, 4, 6 };
		// A name with a slash is still a separate top-level object; GameObject.Find matches the
		// whole name, for example GameOver/BonusText.
		panel.ref_BonusText = Part<Text>(name + "/BonusText");
		panel.ref_bonusMsg = Part<Text>(name + "/BonusMsg");
		panel.ref_Bonus_btn = Part<Button>(name + "/Bonus");
		// Starts locked; the tests expect it to unlock only on a lucky level.
		panel.ref_Bonus_btn.interactable = false;
		panel.ref_congratsPanel = congrats;
		panel.ref_Locker = Part<Image>(name + "/Locker");
		panel.ref_inventory = Part<Image>(name + "/Inventory");
		panel.ref_inventorySprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		return panel;
	}
}
