/*
 * Runs one level's end-of-play flow. The static NotifyLevelFail and NotifyLevelComplete raise
 * static events, and each enabled instance routes them to levelFailed or levelCompleted. The
 * static isLevelCompleted flag is set by StopCamera and cleared in OnEnable, so the first outcome
 * wins and later complete or fail calls do nothing. A single-player completion plays music, banks
 * the level's current reward into the saved totals, unlocks the next level, spawns celebration
 * particles and counts up the summary texts; multiplayer opens the finish panel instead. A failure
 * shows the fail panel and lowers that level's future reward and the star count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using CnControls;
public class GameController : MonoBehaviour 
{
	public Levelfail levelFailRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public SkipLevel_BM skipLvlRef;
	public RateUs_BM RateusReff;
	public MultiPlayerFinish multiPlayerFinishRef;
	public static bool startFromSavePoint;
	public GameObject GameContinuePanel;
	public GameObject GameOver;

	public Text[] summaryTxts;
	private int flips;
	private int LvlScore;
	public Image bar;
	public Image[] stars;
	/// <summary>
	/// Each level's full reward; it is never changed here and gives the upper and lower bounds used
	/// when levelscores is lowered after a failure.
	/// </summary>
	public static int[] fixedscores=new int [] { 200,400,800,1200,1500,1700,1900,2100,2300,2500,2800,3000,3200,3400,3500,3800,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};

	/// <summary>
	/// Reward paid when a level is completed; it starts equal to fixedscores and drops with each
	/// failure in levelFailed.
	/// </summary>
	public static int[] levelscores = new int[]{ 200,400,800,1200,1500,1700,1900,2100,2300,2500,2800,3000,3200,3400,3500,3800,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};

	public static int TotalScore=0;
	public static int starsCollected=0;
	public GameObject[] particles;

	public static GameController Instance;
	public static int RateLevelNo;
	public static string WonedReward="0";
	public static Vector3 savepoint=Vector3.one;
	public static int totalFails=0;
	/// <summary>
	/// X offsets subtracted from the celebration point; showLevelCompAnim reads only the first
	/// three entries.
	/// </summary>
	private float[] xOffsets=   new float[]{3.0f,1.5f,0,3.0f,1.5f,0};


	public string Gamestatus="Ingame";
	/// <summary>
	/// Sets Instance so other scripts, such as Ingameexit.GotoMenu, reach this controller, and
	/// resets the reward string and status for the new level.
	/// </summary>
	void Start () 
	{
		if (AudioManager._instance) {
			AudioManager._instance.PlayMusic (0);

		}
		if(AdManager.instance){
			AdManager.instance.RunActions(AdManager.PageType.InGame,PlayerPrefs.GetInt(GameData.selectedLevel),0);
		}
		BS_Menu.isNextLevelClicked=false;
		WonedReward="0";
		Instance = this;
		Gamestatus="Ingame";
	}
	void OnApplicationPause()
	{
	}

	public static bool isLevelCompleted=false;
	public delegate void LevelFail();
	public static event LevelFail levelFailEvent;
	public delegate void LevelComplete();
	public static event LevelComplete levelCompleteEvent;

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable means only the enabled controller reacts to
	/// the static events; clearing isLevelCompleted reopens the outcome for the new level.
	/// </summary>
	void OnEnable(){
		levelFailEvent += levelFailed;
		levelCompleteEvent += levelCompleted;
		isLevelCompleted=false;
	}

	void OnDisable(){
		levelFailEvent -= levelFailed;
		levelCompleteEvent -=  levelCompleted;
	}

	private void ShowLfAdd(){
	}



	public void levelFailed(){
		if(levelFailRef){
			levelFailRef.gameObject.SetActive(true);
		}

		AudioManager._instance.StopAllMusic ();
		AudioManager._instance.PlayMusic (3);
		print ("failed");

		Invoke ("ShowLfAdd", 0.3f);
		

		// Each failure takes 100 off this level's reward, clamped between half and all of its
		// fixed value; for a fixed 800 the reward goes 700, 600, 500, 400 and then stays at 400.
		levelscores [LevelSelection_BikeMaster.SelectedLevel] -= 100;
		levelscores [LevelSelection_BikeMaster.SelectedLevel] = Mathf.Clamp (levelscores [LevelSelection_BikeMaster.SelectedLevel], fixedscores [LevelSelection_BikeMaster.SelectedLevel] / 2, fixedscores [LevelSelection_BikeMaster.SelectedLevel] );
		totalFails++;
		// The star count is lowered once per failure but never below 1.
		if (LevelComplte_BikeMaster.StarCount>1) {
			LevelComplte_BikeMaster.StarCount--;
		}
		// The failure counter wraps back to 0 once it reaches 15.
		if(totalFails>=15)totalFails=0;
	}
	void failRunActions(){
		
	}

	/// <summary>
	/// Failure path that shows the finish panel as a loss. It returns at once if an outcome is
	/// already recorded, and StopCamera records this one so no later complete or fail runs.
	/// </summary>
	public void LevelFailed()
	{
		if(isLevelCompleted){return;}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}

		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0, 0, " no char sound");
		}

		StopCamera ();
			MultiPlayerFinish (false);
	}
	void Check(){
	}
	void ShowAd(){
	}

	void LcMusic ()
	{
		AudioManager._instance.PlayMusic (2);
	}
	public void levelCompleted()
	{
		// Guards against a second outcome; StopCamera below sets the flag.
		if(isLevelCompleted){return;}

		AudioManager._instance.StopAllMusic ();
		AudioManager._instance.PlayMusic (1);
		Invoke ("LcMusic", 1.5f);

		StopCamera();


		// Multiplayer returns before any score is saved or any level is unlocked.
		if(Menu_BikeMaster.IsMultiPlayer)
		{
			MultiPlayerFinish (true);
			return;
		}
		else
		{
			Invoke ("ShowAd", 2.2f);

			Invoke("Check",0.3f);
			Debug.Log ("lvcompleted......");
			
			
			
			// The level tile saves the same level as LevelSelection_BikeMaster.SelectedLevel, so this
			// is the entry that levelFailed lowers.
			LvlScore =levelscores [PlayerPrefs.GetInt (GameData.selectedLevel)];
			print ("LvlScore" + LvlScore);
		
			// The level reward is added to three saved totals: the PlayerPrefManager total and the
			// "totalMoney" and "totalScore" prefs.
			TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
			TotalScore += LvlScore;
			PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);

			//new wallet
			PlayerPrefs.SetInt ("totalMoney",PlayerPrefs.GetInt ("totalMoney") + LvlScore);
			PlayerPrefs.SetInt ("totalScore",PlayerPrefs.GetInt ("totalScore") + LvlScore);
			print ("total money" + PlayerPrefs.GetInt ("totalMoney"));

			lvlCompleteScriptRef.Invoke("Open",1.5f);
			UnlockNextLevel ();

			StartCoroutine (showLevelCompAnim ());
			Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));

			DisplaySummary();

				// Adds a per-world offset to the static RateLevelNo, on top of the value it
				// already holds: world 1 adds nothing, 2 adds 2*7+1=15, 3 adds 30, 4 adds 45 and 5
				// adds 60; any other world leaves it unchanged.
				switch (SelectWorld_BM.selectedWorld) {
				case 1:
					
					RateLevelNo = RateLevelNo;
					break;
				case 2:
					RateLevelNo = RateLevelNo +  (SelectWorld_BM.selectedWorld * 7) + 1;
					Debug.Log ("RateLevelNo::::::::" + RateLevelNo + "......" + SelectWorld_BM.selectedWorld);
					break;
				case 3:
					
					RateLevelNo = RateLevelNo +  (SelectWorld_BM.selectedWorld * 10);
					break;
				case 4:
					RateLevelNo = RateLevelNo +  (SelectWorld_BM.selectedWorld * 11) + 1;
					break;
				case 5:
					RateLevelNo = RateLevelNo + (SelectWorld_BM.selectedWorld * 12);
					break;
				}
			Debug.Log ("RateLevelNo:" + RateLevelNo + ">>>>>>>>>>" + SelectWorld_BM.selectedWorld);
		}

	}

	/// <summary>
	/// Reads the unlocked count for the current world (worlds 1 and 2 have their own keys, others
	/// use the shared key). It raises the count by one only when the finished level equals it, then
	/// writes it to the shared key and the world key. With 3 unlocked, finishing level 3 gives 4;
	/// finishing level 2 leaves 3.
	/// </summary>
	public void UnlockNextLevel(){
		int levelsUnlocked= PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1);
		if (SelectWorld_BM.selectedWorld == 1) {
			levelsUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1);
		}
		else if (SelectWorld_BM.selectedWorld == 2) {
			levelsUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1);
		}
		// Completing the highest unlocked level unlocks the next one.
		if (LevelSelection_BikeMaster.SelectedLevel == levelsUnlocked) {
			levelsUnlocked++;
		}
		Debug.Log ("lvl unlocked"+levelsUnlocked);

		PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked,levelsUnlocked);

		if (SelectWorld_BM.selectedWorld == 1) {
			PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked,levelsUnlocked);
		}
		else if (SelectWorld_BM.selectedWorld == 2) {
			PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked,levelsUnlocked);
		}
	}


	void RunActionsLC(){
	}

	/// <summary>
	/// Counts the three summary texts up from 0 at 0.5, 1.2 and 2 seconds. The bonus is a random 50
	/// to 499 that is shown but added to no total. The total is read after levelCompleted has saved
	/// the new sum.
	/// </summary>
	void DisplaySummary()
	{
		int yourScore=Mathf.Abs(LvlScore);
		int bonusScore=UnityEngine.Random.Range(50,500);
		int totalScore=Mathf.Abs(PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore,0));

		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to",yourScore, "time", 0.1f, "onupdatetarget",this.gameObject, "onupdate", "yourScoreTween1","easetype",iTween.EaseType.linear,"delay",0.5f));

		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to",bonusScore, "time", 0.1f, "onupdatetarget",this.gameObject, "onupdate", "yourScoreTween2","easetype",iTween.EaseType.linear,"delay",1.2f));

			iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to",totalScore, "time", 0.1f, "onupdatetarget",this.gameObject, "onupdate", "yourScoreTween3","easetype",iTween.EaseType.linear,"delay",2f));
	}

	void yourScoreTween1 (int score)
	{
		summaryTxts[0].text=score.ToString();
	}
	void yourScoreTween2 (int score)
	{
		summaryTxts[1].text=score.ToString();
	}
	void yourScoreTween3 (int score)
	{
		summaryTxts[2].text=score.ToString();
	}

	/// <summary>
	/// Only records that the level has an outcome; every complete and fail path checks this flag.
	/// </summary>
	void StopCamera(){
		isLevelCompleted=true;
	}
	/// <summary>
	/// Raises the fail event only while no outcome is recorded.
	/// </summary>
	public static void NotifyLevelFail(){
		Debug.Log ("Notifying level fail..");
		
		if (!isLevelCompleted) {
			levelFailEvent ();
		}
		
	}
	static Vector3 lcEffectsPos = Vector3.zero;
	/// <summary>
	/// The position is stored before the event fires because levelCompleted starts
	/// showLevelCompAnim, which places its effects around it.
	/// </summary>
	public static void NotifyLevelComplete(Vector3 position){
		lcEffectsPos = position;
		Debug.Log("pos to celebrate");
		levelCompleteEvent ();
	}

	/// <summary>
	/// Places one effect 3 units left of and 2 below the stored point, then three end effects 1
	/// unit above it at x offsets 3, 1.5 and 0, half a second apart.
	/// </summary>
	IEnumerator showLevelCompAnim(){
		
		GameObject eff=Instantiate (GameEffectsControler.instance.particleSystems [0]);
		eff.transform.position=lcEffectsPos-new Vector3 (xOffsets [0], 2.0f, 0);
		for(int i=0;i<3;i++){
			
			eff=Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
			eff.transform.position=lcEffectsPos - new Vector3(xOffsets[i],-1.0f,0);
			yield return new WaitForSeconds(0.5f);
		}
		
		
		
	}
	public void moreGames()
	{
		Gamestatus="Moregames";
	}

	public void GoHome()
	{
		totalFails=0;
	}

	public void MultiPlayerFinish(bool isWin){
		
		multiPlayerFinishRef.Open(isWin);
	}


	public void OpenRateUsPopup(){

		RateusReff.Open ("Rate to support");
	}
}
