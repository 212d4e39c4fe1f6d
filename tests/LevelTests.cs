/*
 * Drives the level scene with the same text commands Program reads and checks panels,
 * Time.timeScale, GameController's statics and PlayerPrefs. State left by earlier steps of a test
 * carries into later ones, so fails add up and rewards are checked against totals. Play reaches a
 * level through the menu scene, so world and level are chosen the way a player would choose them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// With nothing clicked on the save-point panel for six seconds, the test expects the level to
	/// count as failed.
	/// </summary>
	static void FailByCountdown() => Do("load 1", "crash", "wait 6");

	[Fact]
	public void CountdownRunningOutFailsTheLevel()
	{
		FailByCountdown();
		Assert.True(Find("LevelFail").activeSelf);
		Assert.Equal(100, GameController.levelscores[0]);
		Assert.Equal(1, GameController.totalFails);
		// Worked through: one fail lowers the stars from 3 to 2, and three fails lower them to 1,
		// while the level score stays 100.
		Assert.Equal(2, LevelComplte_BikeMaster.StarCount);

		FailByCountdown();
		FailByCountdown();
		Assert.Equal(100, GameController.levelscores[0]);
		Assert.Equal(3, GameController.totalFails);
		Assert.Equal(1, LevelComplte_BikeMaster.StarCount);
	}

	[Fact]
	public void ContinueRunsTimeAgainAndReloadsTheLevel()
	{
		Do("load 1", "crash");
		var before = Find("GameController");
		// Time is stopped first, so the check below shows that ContinueGame itself sets it back to
		// 1.
		Time.timeScale = 0;
		Do("click SavePoint ContinueGame");
		Assert.Equal(1, Time.timeScale);
		// The old GameController tests false because the reload destroyed it.
		Assert.False(before);
		Assert.True(Find("GameController"));
		Assert.False(Find("SavePoint").activeSelf);
	}

	[Fact]
	public void FinishBanksTheRewardOnceAndShowsTheSummary()
	{
		// Part of the way through the 1.4 s, the reward is already banked while the summary panel
		// is still hidden; one more second shows it.
		Do("load 1", "finish 10", "wait 1.4");
		Assert.Equal(200, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal(200, PlayerPrefs.GetInt("totalMoney"));
		Assert.False(Find("LevelComplete").activeSelf);

		Do("wait 1");
		Assert.True(Find("LevelComplete").activeSelf);
		Assert.Equal("200", Get<Text>("Reward").text);
		Assert.InRange(int.Parse(Get<Text>("Bonus").text), 50, 499);
		Assert.Equal("200", Get<Text>("Total").text);

		// A second finish in the same scene banks nothing more: both totals stay at 200.
		Do("finish 10", "wait 1");
		Assert.Equal(200, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal(200, PlayerPrefs.GetInt("totalMoney"));
	}

	[Fact]
	public void PausePopupStopsTimeAndGotoMenuCountsAsAFail()
	{
		// SetActive is reached on the GameObject itself, because Click falls back to it;
		// GameObject.Find sees only active objects, so the null shows the cloned camera is hidden.
		Do("load 1", "click ExitPopup SetActive true");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("UICamera(Controls)(Clone)"));

		Do("click ExitPopup Closeexitpopupbtn");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("UICamera(Controls)(Clone)"));
		Assert.Equal("", BackNavController.pageNavigationStr);

		Do("click ExitPopup SetActive true", "click ExitPopup GotoMenu");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("LevelFail").activeSelf);
		Assert.Equal(100, GameController.levelscores[0]);
		// Going to the menu shows the fail panel but leaves totalFails at 0.
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void RateUsPopupShowsItsText()
	{
		Do("load 1", "click GameController OpenRateUsPopup");
		Assert.True(Find("RateUs").activeSelf);
		Assert.Equal("Rate to support", Get<Text>("RateText").text);
	}

	static void Play(int world, string level, params string[] commands)
	{
		Do("load 0", "click SelectWorld OpenLevelSelection " + world, "click " + level + " SelectLevel", "load 1");
		Do(commands);
	}

	[Fact]
	public void FinishingTheHighestOpenLevelUnlocksTheNext()
	{
		// Finishing level 1 of world 1 raises the world's unlocked count to 2, so tile index 1
		// (level 2) opens; replaying level 1 does not raise it again, and world 2 keeps its own
		// count.
		Play(1, "1", "finish 0");
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));
		Do("load 0", "click SelectWorld OpenLevelSelection 1");
		Assert.Equal(0, Get<LevelButtonsCreator_BM>("LevelButtons").lvlButtons[1].isLock);

		Play(1, "1", "finish 0");
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));
		Play(2, "1", "finish 0");
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wb_Unlocked));
	}

	[Fact]
	public void AFailLowersTheRewardThatTheFinishPays()
	{
		PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 3);
		PlayerPrefs.SetInt("totalMoney", 500);
		Play(1, "3", "crash", "wait 6", "load 1", "finish 0");
		Assert.Equal(1100, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal(1100, PlayerPrefs.GetInt("totalScore"));
		// Traced: 500 already held plus the 1100 the finish pays gives 1600, and both score keys
		// read 1100.
		Assert.Equal(1600, PlayerPrefs.GetInt("totalMoney"));
	}

	[Fact]
	public void MultiplayerResultShowsTheWinnerAndThePrize()
	{
		// World 3 charges PayToPlay[0] = 500, so after one second the prize is still counting up
		// below 1000 and reaches 2 * 500 = 1000 after 1.1 s more.
		Do("click MultiPlayerWorlds SelectWorld 3", "load 1", "finish 0", "wait 1");
		var result = Get<MultiPlayerFinish>("MultiPlayerFinish");
		Assert.Equal("Winner", result.PlayerText.text);
		Assert.Equal("Lost", result.OpponentText.text);
		Assert.Equal(1.2f, result.Player.transform.parent.localScale.x);
		var prize = Get<Text>("PrizeText");
		Assert.InRange(int.Parse(prize.text), 1, 2 * SelectMultiPlayerWorld.PayToPlay[0] - 1);
		Do("wait 1.1");
		Assert.Equal((2 * SelectMultiPlayerWorld.PayToPlay[0]).ToString(), prize.text);

		// A failed multiplayer level swaps the two texts and hides the prize.
		Do("load 1", "click GameController LevelFailed");
		Assert.Equal("Lost", Get<Text>("PlayerText").text);
		Assert.Equal("Winner", Get<Text>("OpponentText").text);
		Assert.False(Find("Prize").activeSelf);
		Do("click MultiPlayerFinish OpenStore");
		Assert.True(Find("Store").activeSelf);
	}
}
