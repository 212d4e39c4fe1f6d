/*
 * Exit popup shown during play. Awake registers the static obj and hides the popup; each enable
 * hides the on-screen controls camera, registers with the back-navigation tracker and freezes
 * time. Closing restores the controls and sets timeScale back to 1, while GotoMenu closes the
 * popup and then runs the level-failure path on GameController.Instance.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ingameexit : MonoBehaviour
{

	public static Ingameexit obj;
	private GameObject Uicontrolobj;


	void Awake()
	{

		obj=this;
		gameObject.SetActive(false);
	}

	void Start () 
	{

	}

	void Update () 
	{

	}


	public void Closeexitpopup(){
		

		if(Uicontrolobj){
			Uicontrolobj.SetActive(true);
		}
		gameObject.SetActive(false);
		Time.timeScale=1.0f;


	}


	void OnEnable()
	{

		// The controls object is looked up by its runtime clone name only until it is found; after
		// that the cached reference is reused.
		if(Uicontrolobj==null && GameObject.Find("UICamera(Controls)(Clone)")){
			Uicontrolobj= GameObject.Find("UICamera(Controls)(Clone)");
		}
		if(Uicontrolobj){
			Uicontrolobj.SetActive(false);
		}

		UpdatePageStatus ();
		gameObject.SetActive (true);
		// Freezing time pauses gameplay while the popup is open; every close path sets it back to
		// 1.
		Time.timeScale=0.0f;

	}




	void OnDisable()
	{
		BackNavController.backfunctionEvent -= checkBack;
	}

	// for quitting game .  



	public void GotoMenu()
	{

		Closeexitpopup();
		if(Uicontrolobj){
			Uicontrolobj.SetActive(false);
		}
		Time.timeScale=1.0f;
		// Reuses the failure flow (fail panel, music, lowered reward), then clears totalFails,
		// which levelFailed has just raised.
		GameController.Instance.levelFailed();
		GameController.totalFails=0;
	}
	public void backClose(){
		Closeexitpopup();
	}




	/// <summary>
	/// Does the same as Closeexitpopup but also lets BackNavController recheck its page state.
	/// </summary>
	public void Closeexitpopupbtn(){
		

		if(Uicontrolobj){
			Uicontrolobj.SetActive(true);
		}
		gameObject.SetActive(false);
		Time.timeScale=1.0f;
		BackNavController.BackNavigationCheck();
	}



	public  void UpdatePageStatus()
	{
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		// Added on every open and removed again in OnDisable.
		BackNavController.backfunctionEvent += checkBack;
		// A substring check, so the page name is appended at most once while it remains in the
		// navigation string.
		if (!BackNavController.pageNavigationStr.Contains (name)) {
			BackNavController.pageNavigationStr += "_" + name;
			BackNavController.Instance.Checklist (gameObject);
			Debug.Log (" add this Name " + name);
		}
		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
	}

	void checkBack()
	{
		if(gameObject.activeSelf){
		}
	}



}
