/*
 * Checks the HUD during a level2 ride. It covers the labels drawn from the rider's figures, the
 * pause button tapped through the GUI.matrix scaling, and the pause menu's scene loads. It also
 * covers the out-of-cash, mini panel and more-games popups. Each test drives the level with taps,
 * frames and SendMessage, and reads the labels, PlayerPrefs, Time and which objects are active.
 */
using UnityEngine;
using Xunit;

public class RideTests : LevelTest
{
	[Fact]
	public void HudShowsTheRidersFiguresAndSlidesThePopUps()
	{
		// The stored best, 5000, is expected in the Best Score label beside the run's 1200.
		PlayerPrefs.SetInt("highest_score", 5000);
		var level = new Level();
		var rider = level.Rider;
		rider.total_score = 1200;
		rider.player_speed = 40;
		rider.total_distance = 3.7f;
		rider.missiles_avail = 2;
		rider.flag_missile_fired = true;
		rider.missile_time = 3.7f;
		rider.show_hs = 12.5f;
		Frames(20);
		Assert.Equal(new[] { "Best Score : 5000", "Score : 1200", "80 KmH", "3.00 km", "x2", "7sec", "Hi-Speed : 12.50" }, Engine.labels);
		// After 20 frames, the hi-speed pop-up is expected at x 975, which is 275 left of 1250.
		Assert.Equal(1250 - 275, level.Hud.hs_textR.x);

		// With both figures cleared, the hi-speed and missile labels are expected to disappear.
		rider.show_hs = 0;
		rider.flag_missile_fired = false;
		Frames(20);
		Assert.Equal(new[] { "Best Score : 5000", "Score : 1200", "80 KmH", "3.00 km", "x2" }, Engine.labels);
	}

	[Fact]
	public void PauseButtonTappedThroughTheScreenScaleFreezesTheRideAndResumeUndoesIt()
	{
		Screen.width = 1920;
		Screen.height = 1200;
		new Level();
		// The button's place in the 1280x800 design, unscaled, misses it on this screen.
		Engine.Tap(1200, 40);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);

		// 1920x1200 is 1.5 times the 1280x800 design, so 1800,60 maps to 1200,40, inside the
		// button's area of 1180–1260 by 20–100.
		Engine.Tap(1800, 60);
		Frames(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(GameObject.Find("PausePanel").activeSelf);
		Assert.False(GameObject.Find("Buttons").activeSelf);

		// SendMessage reaches resume on whichever HUD component declares it.
		GameObject.Find("HUD").SendMessage("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(GameObject.Find("PausePanel").activeSelf);
		Assert.True(GameObject.Find("Buttons").activeSelf);
	}

	[Theory]
	[InlineData("replay", "level2")]
	[InlineData("mainmenu", "MainMenu")]
	public void PauseMenuLoadsItsSceneWithTimeRunning(string button, string scene)
	{
		new Level();
		// At the default 1280x800, this tap lands on the pause button directly.
		Engine.Tap(1200, 40);
		Frames(2);
		GameObject.Find("HUD").SendMessage(button);
		Assert.Equal(scene, Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void OutOfCashVideoGives100CoinsAndSetsTimeRunning()
	{
		new Level();
		// Time is frozen first, so the test can show that the video sets it running again.
		Time.timeScale = 0;
		var outOfCash = GameObject.Find("OutOfCash");
		outOfCash.SendMessage("WatchVideo");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(1, Time.timeScale);

		// popUPStatus takes whether the popup should be shown.
		outOfCash.SendMessage("popUPStatus", true);
		Assert.True(GameObject.Find("Popup").activeSelf);
		outOfCash.SendMessage("popUPStatus", false);
		Assert.False(GameObject.Find("Popup").activeSelf);
	}

	[Fact]
	public void MiniPanelClosesAndShowsTheButtonsAgain()
	{
		new Level();
		GameObject.Find("Buttons").SetActive(false);
		var mini = GameObject.Find("MiniPanel");
		mini.SetActive(true);
		mini.SendMessage("DisableMe");
		Assert.False(mini.activeSelf);
		Assert.True(GameObject.Find("Buttons").activeSelf);
	}

	[Fact]
	public void MoreGameExitClosesWithOrWithoutTheIntegrationLayer()
	{
		new Level();
		var more = GameObject.Find("MoreGames");
		more.SetActive(true);
		more.SendMessage("Disable");
		Assert.False(more.activeSelf);
		Assert.Contains("IntegrationManager.MoreGameExitPanel", log.ToString());

		// Even with no integration layer, Disable is still expected to close the panel.
		IntegrationManager.Instance = null;
		more.SetActive(true);
		more.SendMessage("Disable");
		Assert.False(more.activeSelf);
	}
}
