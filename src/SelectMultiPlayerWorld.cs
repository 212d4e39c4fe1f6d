using UnityEngine;

public class SelectMultiPlayerWorld : MonoBehaviour 
{
	// Entry fee of multiplayer worlds 3, 4 and 5.
	public static int[] PayToPlay=new int[]{500,1000,2000};
}
