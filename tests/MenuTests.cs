/*
 * Drives the menu scene through Program's commands and checks which pages are shown, the tiles
 * built for a world with their locks, and the limits of the slider's drag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void WorldSelectionOpensThatWorldsLevelSelectionAndGoesBack()
	{
		Do("click Menu SetActive false", "click SelectWorld Open");
		// Set just before the click, so the last check shows that OpenLevelSelection clears the
		// flag; world 2 selects titleImgs[1].
		Menu_BikeMaster.IsMultiPlayer = true;
		Do("click SelectWorld OpenLevelSelection 2");
		var levels = Get<LevelSelection_BikeMaster>("LevelSelection");
		Assert.False(Find("SelectWorld").activeSelf);
		Assert.True(levels.gameObject.activeSelf);
		Assert.Equal(2, SelectWorld_BM.selectedWorld);
		Assert.Same(levels.titleImgs[1], levels.title.overrideSprite);
		Assert.False(Menu_BikeMaster.IsMultiPlayer);

		Do("click SelectWorld Open", "click SelectWorld OpenMenu");
		Assert.True(Find("Menu").activeSelf);
		Assert.False(Find("SelectWorld").activeSelf);
	}

	[Fact]
	public void LevelTilesOpenTheUnlockedLevelsAndGoWithThePage()
	{
		PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 3);
		Do("click SelectWorld OpenLevelSelection 1");
		var tiles = Get<LevelButtonsCreator_BM>("LevelButtons").lvlButtons.ToArray();
		Assert.Equal(15, tiles.Length);
		Assert.Equal(Enumerable.Range(1, 15).Select(n => n.ToString()), tiles.Select(t => t.lvlNumber.text));
		// With 3 levels unlocked, tiles 1 to 3 have isLock 0 and tiles 4 to 15 have isLock 1, and
		// each lock icon follows its tile.
		Assert.Equal(Enumerable.Range(1, 15).Select(n => n > 3 ? 1 : 0), tiles.Select(t => t.isLock));
		Assert.Equal(tiles.Select(t => t.isLock == 1), tiles.Select(t => t.lockIcon.activeSelf));
		var slider = Get<SliderControllerNew>("Slider");
		Assert.Equal(-70, slider.maxLeft);
		Assert.Equal(-10, slider.Slider.transform.position.x);

		Do("click LevelSelection Close");
		// Closing destroys every tile except the first, so only that one still tests true.
		Assert.All(tiles.Skip(1), t => Assert.False(t));
		Assert.True(tiles[0]);
	}

	[Fact]
	public void PickingAnOpenTileLetsOpenUpgradeGoOn()
	{
		PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 2);
		// The tile is found by its label "5" and reached through its parent; with only 2 levels
		// open, tile 5 is locked and OpenUpgrade stays on the page, while tile 2 goes through.
		Do("click SelectWorld OpenLevelSelection 1", "click 5 SelectLevel", "click LevelSelection OpenUpgrade");
		Assert.True(Find("LevelSelection").activeSelf);
		Assert.False(Find("Upgrade").activeSelf);

		Do("click 2 SelectLevel", "click LevelSelection OpenUpgrade");
		Assert.Equal(2, PlayerPrefs.GetInt(GameData.selectedLevel));
		Assert.False(Find("LevelSelection").activeSelf);
		Assert.True(Find("Upgrade").activeSelf);
	}

	[Fact]
	public void SliderDragStopsAtItsEnds()
	{
		// OnDrag clamps x between maxLeft and 0, so -1000 stops at -70 and +1000 stops at 0.
		Do("click SelectWorld OpenLevelSelection 1", "click Slider OnDrag -1000");
		Assert.Equal(-70, Find("LevelButtons").transform.position.x);
		Do("click Slider OnDrag 1000");
		Assert.Equal(0, Find("LevelButtons").transform.position.x);
	}
}
