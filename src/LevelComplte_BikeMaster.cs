/*
 * Holds a static star count that starts at 3; Open shows its panel.
 */
using UnityEngine;

public class LevelComplte_BikeMaster : MonoBehaviour 
{
	public static int StarCount=3;

	public void Open()
	{
		gameObject.SetActive (true);
	}
}
