/*
 * World-selection screen. Enabling it plays entry tweens and clears the multiplayer flag. Choosing
 * a world stores it in the static selectedWorld, counted from 1, which level selection, the level
 * buttons and GameController read, and then opens level selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectWorld_BM : MonoBehaviour 
{
	public static int selectedWorld=1 ;
	public Menu_BikeMaster menuScriptRef;
	public LevelSelection_BikeMaster lvlSelection;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public static SelectWorld_BM obj;
	private float moveValue = 1000f;

	void Start () 
	{

	}

	void Awake(){
		obj = this;
	}

	void OnEnable() {
		// Coming here means single-player, so the flag is cleared for the later level-complete
		// check.
		Menu_BikeMaster.IsMultiPlayer = false;
		foreach (GameObject obj in objectsType1) 
		{
			iTween.Stop(obj);
			// Slides each object down into place from 1000 units above after 0.2 s.
			iTween.MoveFrom (obj,iTween.Hash("y",obj.transform.position.y+moveValue,"time",0.5f,"delay",0.2f));	
		}
		float delay = 0.2f;
		foreach (GameObject obj in objectsType2) 
		{
			iTween.Stop(obj);
			iTween.ScaleFrom (obj,iTween.Hash("Scale",Vector3.zero,"time",0.4f,"delay",delay));	
			delay += 0.1f;
		}
		foreach (GameObject obj in objectsType3) 
		{
			iTween.Stop(obj);
			iTween.FadeFrom (obj,iTween.Hash("a",0,"time",1f));
		}
	}

	public void Close()
	{
		gameObject.SetActive (false);
	}

	public void Open(){
		gameObject.SetActive (true);
	}
	public void OpenLevelSelection(int worldNumber){
		Menu_BikeMaster.IsMultiPlayer = false;
		Close ();
		// Set before lvlSelection.Open so the objects it enables read the new world.
		selectedWorld = worldNumber;
		lvlSelection.Open ();
	}

	public void OpenMenu()
	{
		Close();
		menuScriptRef.Open(0);
	}
}
