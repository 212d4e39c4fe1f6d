/*
 * Holds one static flag, which keeps its value across scene loads.
 */
using UnityEngine;

public class BS_Menu : MonoBehaviour 
{
	public static bool isNextLevelClicked;
}
