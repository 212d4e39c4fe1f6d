using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the example's Menu scene with prefs and the game's static state reset.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameController.levelscores = (int[])GameController.fixedscores.Clone();
		GameController.totalFails = 0;
		LevelComplte_BikeMaster.StarCount = 3;
		LevelSelection_BikeMaster.SelectedLevel = 0;
		SelectWorld_BM.selectedWorld = 1;
		Menu_BikeMaster.IsMultiPlayer = false;
		BackNavController.pageNavigationStr = "";
		Program.Setup();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command);
	}

	protected static GameObject Find(string name) => Program.Find(name);
	protected static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
}
