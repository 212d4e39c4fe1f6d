using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	static void FailByCountdown() => Do("load 1", "crash", "wait 6");

	[Fact]
	public void CountdownRunningOutFailsTheLevel()
	{
		FailByCountdown();
		Assert.True(Find("LevelFail").activeSelf);
		Assert.Equal(100, GameController.levelscores[0]);
		Assert.Equal(1, GameController.totalFails);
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
		Time.timeScale = 0;
		Do("click SavePoint ContinueGame");
		Assert.Equal(1, Time.timeScale);
		Assert.False(before);
		Assert.True(Find("GameController"));
		Assert.False(Find("SavePoint").activeSelf);
	}

	[Fact]
	public void FinishBanksTheRewardOnceAndShowsTheSummary()
	{
		Do("load 1", "finish 10", "wait 1.4");
		Assert.Equal(200, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal(200, PlayerPrefs.GetInt("totalMoney"));
		Assert.False(Find("LevelComplete").activeSelf);

		Do("wait 1");
		Assert.True(Find("LevelComplete").activeSelf);
		Assert.Equal("200", Get<Text>("Reward").text);
		Assert.InRange(int.Parse(Get<Text>("Bonus").text), 50, 499);
		Assert.Equal("200", Get<Text>("Total").text);

		Do("finish 10", "wait 1");
		Assert.Equal(200, PlayerPrefs.GetInt(PlayerPrefManager.totalScore));
		Assert.Equal(200, PlayerPrefs.GetInt("totalMoney"));
	}

	[Fact]
	public void PausePopupStopsTimeAndGotoMenuCountsAsAFail()
	{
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
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void RateUsPopupShowsItsText()
	{
		Do("load 1", "click GameController OpenRateUsPopup");
		Assert.True(Find("RateUs").activeSelf);
		Assert.Equal("Rate to support", Get<Text>("RateText").text);
	}
}
