/*
 * Names the PlayerPrefs key that LevelSObject.SelectLevel writes the picked level to.
 */
using UnityEngine;

public class GameData : MonoBehaviour 
{
	public static string selectedLevel="SelectedLevel";
}
