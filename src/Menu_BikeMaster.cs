/*
 * Holds the static multiplayer flag; Open shows the menu whatever page is passed.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour 
{
	public static bool IsMultiPlayer;

	public void Open(int page)
	{
		gameObject.SetActive (true);
	}
}
