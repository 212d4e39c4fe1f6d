using UnityEngine;

public class SelectMultiPlayerWorld : MonoBehaviour 
{
	// Entry fee of multiplayer worlds 3, 4 and 5.
	public static int[] PayToPlay=new int[]{500,1000,2000};

	public void SelectWorld(int worldNumber)
	{
		Menu_BikeMaster.IsMultiPlayer = true;
		SelectWorld_BM.selectedWorld = worldNumber;
	}
}
