/*
 * Result panel for a multiplayer race. GameController opens it with the outcome; Open records the
 * outcome and activates the panel, and the enable handler enlarges the winner's frame and plays
 * the entry tweens. A win also shows a prize of twice the world's entry cost, counted up from
 * zero, while a loss hides the prize.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayerFinish : MonoBehaviour 
{
	public StorePage_BM storePageRef;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;

	public Text PlayerText;
	public Text OpponentText;
	public Text CoinsText;
	public GameObject Prize;
	public GameObject[] CoinRef;

	public Transform coinFin;
	public Image Player;
	public Image Opponent;

	public Text YourName;
	public Text OpponentName;

	public static MultiPlayerFinish Instance = null;
	public bool IsWinner =false;
	public Button RematchButton;
	private float moveValue=1000f;
	private Text prizeText;

	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{

	}

	/// <summary>
	/// Reads IsWinner, so Open must set it before activating the object; the winner's frame is
	/// drawn at 1.2 times scale.
	/// </summary>
	void OnEnable()
	{
		if (IsWinner) {
			Player.transform.parent.localScale = Vector3.one * 1.2f;
			Opponent.transform.parent.localScale = Vector3.one;
		} else {
			Opponent.transform.parent.localScale = Vector3.one * 1.2f;
			Player.transform.parent.localScale = Vector3.one;
		}
		
		foreach (GameObject obj in objectsType1) 
		{
			// Stopping first cancels any tween left from an earlier opening before the new entry
			// tween starts.
			iTween.Stop(obj);
			iTween.MoveFrom (obj,iTween.Hash("y",obj.transform.position.y+moveValue,"time",0.5f,"delay",0.5f));	
		}
		float delay = 0.2f;
		// Each object in this group scales in 0.1 s after the previous one, starting at 0.2 s.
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

	void OnDisable()
	{

	}
	public void Close()
	{
		gameObject.SetActive (false);

	}

	public void Open(bool isWin){
		// Must come before SetActive, because OnEnable reads it.
		IsWinner = isWin;
		gameObject.SetActive (true);

		if (isWin) {
			AddPrize ();
			PlayerText.text = "Winner";
			OpponentText.text = "Lost";
		} else {
			Prize.SetActive(false);
			PlayerText.text = "Lost";
			OpponentText.text = "Winner";
		}
		Invoke ("CallRunActions", 1.0f);
	}

	void CallRunActions(){
		if (IsWinner) {
		}
	}

	void AddPrize()
	{
		Prize.SetActive(true);
		prizeText = Prize.GetComponentInChildren<Text>();
	
		// Multiplayer worlds are numbered from 3, so world 3 uses PayToPlay[0]; the prize is twice
		// that fee, so a fee of 50 shows 100.
		prizeText.text = (SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3]*2).ToString();

		// Counts the shown prize up from 0 over 2 seconds; CoinsAnimFinish then writes the exact
		// value.
		iTween.ValueTo (this.gameObject, iTween.Hash (
			"from", 0,
			"to", SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3]*2,
			"onupdate", "UpdateCoinsText",
			"time", 2.0f,
			"easetype", iTween.EaseType.linear, "oncomplete","CoinsAnimFinish"));
	}

	void UpdateCoinsText(int val)
	{
		prizeText.text = val.ToString();
	}

	void CoinsAnimFinish(){
		prizeText.text = (SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3]*2).ToString();
	}

	public void Home()
	{
	}

	public void Rematch()
	{
	}

	public void GotRematchRequest(){
		
	}
	public void OpenStore(){
		
		storePageRef.Open();
	}
}
