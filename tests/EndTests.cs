/*
 * Checks the end of a level2 run: the cash breakdown and score hand-off from call_game_end, the
 * achievement thresholds, the game-over count, the level-clear payout with time frozen, the lucky
 * bonus and the panel buttons' scene loads. Each test builds a fresh Level after LevelTest has
 * reset PlayerPrefs and time. Results are read from PlayerPrefs, the controller and the captured
 * console log.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndTests : LevelTest
{
	[Fact]
	public void EndOfRunPaysTheBreakdownOnceAndHandsItOn()
	{
		// A stored best one above the run's score must stay at 20001.
		PlayerPrefs.SetInt("highest_score", 20001);
		var level = new Level();
		level.Rider.total_score = 20000;
		level.Rider.total_distance = 51.9f;
		level.Rider.close_calls = 3;
		level.Rider.keep_above_hs = 7.8f;
		level.Rider.opposit_lane_dis = 9.9f;
		Engine.Frame();
		level.Hud.call_game_end();
		// The four parts sum to the run's cash: 25 + 15 + 6 + 9 = 55.
		Assert.Equal(new[] { 25, 15, 6, 9 }, level.Hud.cashier);
		Assert.Equal(55, level.Controller.Game_Cash);
		Assert.Equal(20001, PlayerPrefs.GetInt("highest_score", 0));
		Assert.Contains("AdManager.submit_scores 20000", log.ToString());

		// A second call, even with far more close calls, must change nothing and submit no second
		// score.
		level.Rider.close_calls = 30;
		level.Hud.call_game_end();
		Assert.Equal(55, level.Controller.Game_Cash);
		Assert.Single(Regex.Matches(log.ToString(), "submit_scores"));
	}

	[Theory]
	[InlineData(50, 15, 20000, 5, 4)]
	[InlineData(49.9f, 14, 19999, 4, 0)]
	public void AchievementsAreReportedFromTheirThresholds(float distance, int closeCalls, int score, int destroyed, int reported)
	{
		var level = new Level();
		level.Rider.total_distance = distance;
		level.Rider.close_calls = closeCalls;
		level.Rider.total_score = score;
		// car_destroyed is static on InGameGUI, so each case sets its own value.
		InGameGUI.car_destroyed = destroyed;
		Engine.Frame();
		level.Hud.call_game_end();
		Assert.Equal(reported, Regex.Matches(log.ToString(), "achievement ").Count);
	}

	[Fact]
	public void GameOverPanelShowsAndCountsFailedTimeOncePerGameOver()
	{
		PlayerPrefs.SetInt("FailedTime", 2);
		// FailedTime starts at 2; the first game over is expected to make it 3, and the next one
		// to make it 0.
		foreach (var failedTime in new[] { 3, 0 })
		{
			var level = new Level();
			level.Rider.total_score = 100;
			Engine.Frame();
			level.Hud.call_game_end();
			Frames(3);
			Assert.True(GameObject.Find("GameOver").activeSelf);
			Assert.Equal(failedTime, PlayerPrefs.GetInt("FailedTime", 0));
			Assert.Equal(100, PlayerPrefs.GetInt("highest_score", 0));
		}
	}

	[Fact]
	public void LevelClearPaysTheRunsCashPlusTheLevelsPartWhileTimeIsFrozen()
	{
		var level = new Level();
		level.Rider.total_distance = 40;
		level.Hud.Now_Show = false;
		level.Hud.call_game_end();
		var panel = GameObject.Find("LevelClear");
		panel.SetActive(true);
		Engine.Frame();
		// With SelectedLevel 2, the expected coins are 20 + 2 × 30 = 80.
		Assert.Equal(20 + 2 * 30, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Contains("IntegrationManager.UpdateAnalytics Mission Clear", log.ToString());
		Assert.Equal(0, Time.timeScale);

		panel.SendMessage("openStore");
		Assert.True(GameObject.Find("Store").activeSelf);
		panel.SendMessage("resume");
		Assert.False(panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LuckyBonusUnlocksOnlyOnALuckyLevelAndIsClaimedOnceDrawn()
	{
		// Level 3 is not in luckyLevels {2, 4, 6}, so the button stays locked and the text names
		// level 4.
		var panel = ClearLevel(3);
		Assert.False(panel.ref_Bonus_btn.interactable);
		Assert.Equal("on Levl:4", panel.ref_BonusText.text);

		panel = ClearLevel(2);
		Assert.True(panel.ref_Bonus_btn.interactable);
		panel.disableCongratsPanel();
		// Closing before drawing leaves the first lucky level unclaimed.
		Assert.Equal(0, PlayerPrefs.GetInt("luckyLevelStatus0", 0));
		var coins = PlayerPrefs.GetInt("TotalCoins", 0);
		panel.bonusClick();
		// The drawn amount is read from the digits of the bonus message.
		Assert.Equal(coins + int.Parse(Regex.Match(panel.ref_bonusMsg.text, @"\d+").Value), PlayerPrefs.GetInt("TotalCoins", 0));
		panel.disableCongratsPanel();
		Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0", 0));
		Assert.Equal("Clear Levl:4", panel.ref_BonusText.text);
		Assert.False(panel.ref_Bonus_btn.interactable);

		// With the second lucky status already set, level 6 is expected to read Clear Levl:6 after
		// its bonus is claimed.
		PlayerPrefs.SetInt("luckyLevelStatus1", 1);
		panel = ClearLevel(6);
		panel.bonusClick();
		panel.disableCongratsPanel();
		Assert.Equal("Clear Levl:6", panel.ref_BonusText.text);
	}

	[Theory]
	[InlineData("restart", "level2", 0)]
	[InlineData("mainmenu", "MainMenu", 50)]
	public void PanelButtonsLoadTheirSceneWithTimeRunning(string button, string scene, int gameCash)
	{
		var level = new Level();
		level.Controller.Game_Cash = 50;
		var panel = GameObject.Find("GameOver");
		panel.SetActive(true);
		Engine.Frame();
		panel.SendMessage(button);
		Assert.Equal(scene, Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(gameCash, level.Controller.Game_Cash);
	}

	/// <summary>
	/// Sets the level before the panel is shown, because showing it after Load wakes its components
	/// at once.
	/// </summary>
	static GameStatePanel ClearLevel(int selectedLevel)
	{
		var level = new Level();
		level.Controller.SelectedLevel = selectedLevel;
		level.LevelClear.gameObject.SetActive(true);
		Engine.Frame();
		return level.LevelClear;
	}
}
