/*
 * Continue-or-quit countdown: a fill bar drains from full, and when it empties the panel hides and
 * reports a level failure. Watching a rewarded video before then reloads the current scene
 * instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SavePointPanel : MonoBehaviour 
{
	private float countTimer;
	public Image fillBar;
	private bool isShowing;
	void Start () 
	{
		countTimer=1.0f;
		isShowing = true;
	}

	void Update () 
	{
		if (isShowing) 
		{
			// Drains 0.003 per frame rather than per second, so the bar empties after about 334
			// frames; that is roughly 5.6 seconds at 60 frames per second and longer at lower
			// frame rates.
			countTimer -= 0.003f;
			fillBar.fillAmount = countTimer;
		}

		if (countTimer <= 0 && isShowing) 
		{
			// Clearing isShowing first makes ExitGame run only once.
			isShowing = false;
			ExitGame ();
		}
	}

	public void ContinueGame()
	{
		Debug.Log ("---- MenuWatchVideo Click");
		// Only a successful reward resumes time and reloads the scene; any other result leaves the
		// panel as it is.
		AdManager.instance.ShowRewardVideoWithCallback ((bool result) => {
			if(result){
				Time.timeScale = 1.0f;
				Application.LoadLevel (Application.loadedLevel);
				gameObject.SetActive (false);
			}
		});
	}

	void TestContinueGame(){
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevel);
		gameObject.SetActive(false);
	}

	public void ExitGame()
	{
		gameObject.SetActive(false);
		Invoke("CallExit",0.0f);
	}

	void CallExit(){
		//always starts from new point
		GameController.startFromSavePoint = false;

		// The two named scenes end without raising the fail event.
		if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS") {
			GameController.NotifyLevelFail();
		} else {
		}
	}
}
