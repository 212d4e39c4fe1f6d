/*
 * Level-selection screen. Open and Close toggle the objects in objs; enabling slides one group
 * down into place, slides another up, fades a third in and picks the title for the current world.
 * Its buttons hand over to world selection, the main menu or the upgrade page. The static
 * SelectedLevel is 1-based, as OpenUpgrade reads it, and GameController reads it when a level
 * ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelection_BikeMaster : MonoBehaviour 
{
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public LevelButtonsCreator_BM levelButtonsCreatorRef;
	public SelectWorld_BM worldSelectionRef;
	public GameObject[] objs;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public  static int SelectedLevel=0;
	public Image title;
	public Sprite[] titleImgs;
	int levelsUnlocked=1;
	private float moveValue = 100;


	public void Open()
	{
		
		foreach (GameObject obj in objs) 
		{
			obj.SetActive (true);	
		}

	}
	void OnEnable(){
		print ("uuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuu");
		// A tween still running from the last open goes on to the resting place; a new one would
		// end where the old one was cut off.
		foreach(GameObject go in objectsType1)
		{
			if(iTween.Count (go) > 0) continue;
			// MoveFrom starts each object moveValue above its current position and moves it back
			// over one second.
			iTween.MoveFrom (go,iTween.Hash("y",go.transform.position.y + moveValue,"time",1));
		}
		foreach(GameObject go in objectsType2)
		{
			if(iTween.Count (go) > 0) continue;
			iTween.MoveFrom (go,iTween.Hash("y",go.transform.position.y - moveValue,"time",1));
		}
		foreach(GameObject go in objectsType3)
		{
			if(iTween.Count (go) > 0) continue;
			iTween.FadeFrom (go,iTween.Hash("a",0,"time",0.5f));
		}

		// Worlds are numbered from 1, so world 1 uses titleImgs[0].
		title.overrideSprite = titleImgs [SelectWorld_BM.selectedWorld - 1];
	}

	public void Close()
	{
		foreach (GameObject obj in objs) 
		{
			obj.SetActive (false);	
		}

	}

	public void OpenWorldSelection(){
		Close ();
		worldSelectionRef.Open ();
	}

	public void OpenMenu()
	{
		Close();
		menuScriptRef.Open(0);
	}

	public void OpenUpgrade()
	{
		Debug.Log ("SelectedLevel " + SelectedLevel + " stats " + levelButtonsCreatorRef.lvlButtons [SelectedLevel-1].isLock );
		// SelectedLevel is 1-based and lvlButtons is 0-based, so level 3 checks lvlButtons[2]; a
		// locked level (isLock 1) leaves this screen open.
		if(levelButtonsCreatorRef.lvlButtons [SelectedLevel-1].isLock == 0){
			Close();
			upgradeScriptRef.Open();
		}
	}



}
