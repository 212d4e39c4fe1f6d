/*
 * Builds the level-selection strip for world 1 or 2 each time it is enabled and tears it down on
 * disable. The tile already in the scene stands for level 1; clones for the other levels are laid
 * out to its right at spaceBetween and locked or unlocked from the saved count. The slider is
 * limited to the strip and scrolled toward the highest unlocked level. lvlButtons lists the tiles
 * in level order, index 0 being level 1.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelButtonsCreator_BM : MonoBehaviour {
	public SliderControllerNew sliderScriptRef;
	public GameObject tile;
	public Sprite[] _sprits;
	public Sprite[] themsSkins;
	public Sprite[] themsSkins_W2;
	private float currentLevelDistance;
	public float spaceBetween=5F;
	private int total_W1 = 15;
	private int total_W2 = 15;

	public List<LevelSObject> lvlButtons = new List<LevelSObject>();

	/// <summary>
	/// Maps each level to an index in the world's skin array; only the first total entries are
	/// read.
	/// </summary>
	int[] spritesOrder_W1= new int[]{0,1,2,3,4,5,6,7,8,9,0,1,2,3,4,5};
	int[] spritesOrder_W2= new int[]{4,4,2,3,2,2,4,2,2,6,6,0,2,1,3,5};

	private int totalLvls = 1;

	void OnEnable(){
		if (SelectWorld_BM.selectedWorld == 1) {
			_sprits = new Sprite[total_W1];
			Debug.Log ("total_W1" + total_W1);
			for (int i = 0; i < total_W1; i++) {
				_sprits [i] = themsSkins [spritesOrder_W1 [i]];
			}
			CreateTiles (total_W1);
			// The slider's left limit is the last tile's offset: with 15 levels and spacing 5,
			// round(14 * -5) = -70.
			sliderScriptRef.maxLeft = Mathf.Round ((total_W1 - 1) * -spaceBetween);

		} else if (SelectWorld_BM.selectedWorld == 2) {
			
			_sprits = new Sprite[total_W2];
			for (int i = 0; i < total_W2; i++) {
				_sprits [i] = themsSkins_W2 [spritesOrder_W2 [i]];
			}
			CreateTiles (total_W2);
			sliderScriptRef.maxLeft = Mathf.Round ((total_W2 - 1) * -spaceBetween);

		} 
	}

	void CreateTiles(int total){
		totalLvls = 1;
		int levelsUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, totalLvls);
		if (SelectWorld_BM.selectedWorld == 1) {
			levelsUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, totalLvls);
		}
		else if (SelectWorld_BM.selectedWorld == 2) {
			levelsUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, totalLvls);
		}
		// The scene tile is reused as level 1 and is always unlocked.
		lvlButtons.Add(tile.GetComponent<LevelSObject>());
		tile.GetComponent<LevelSObject> ().isLock = 0;
		

		for (int i = 1; i < total; i++) {
			GameObject go=Instantiate(tile);
			go.transform.SetParent(transform);
			Vector3 pos=go.transform.position;
			pos.x+=i*spaceBetween;
			go.transform.localPosition=pos;

			go.GetComponent<LevelSObject>().lvlNumber.text=""+(i+1);


			// Clone i is level i+1 and is unlocked when i+1 is no more than the saved count; with
			// 3 unlocked, levels 2 and 3 are open and level 4 onward is locked.
			if (i < levelsUnlocked) {
				go.GetComponent<LevelSObject> ().isLock = 0;
			} else {
				go.GetComponent<LevelSObject> ().isLock = 1;
			}
		
			lvlButtons.Add(go.GetComponent<LevelSObject>());
		}

		sliderScriptRef.isReady = true;
		// Moves the slider left by one spacing for each unlocked level after the first: 3 unlocked
		// with spacing 5 gives x = -10.
		currentLevelDistance = -spaceBetween* (levelsUnlocked-1);  
		Vector3 xPos=sliderScriptRef.Slider.transform.position;
		xPos.x=currentLevelDistance;
		sliderScriptRef.Slider.transform.position=xPos;
		lvlButtons[0].UpdateSprite ();
	}

	/// <summary>
	/// Destroys only the clones and keeps the scene tile, then empties the list so the next enable
	/// starts again with the scene tile at index 0.
	/// </summary>
	public void DestroyLevels(){
		iTween.Stop(lvlButtons[0].gameObject);


		for (int i = 1; i < lvlButtons.Count; i++) {
			Destroy (lvlButtons [i].gameObject);
		}
		lvlButtons.Clear ();
		_sprits = null;

	}

	void OnDisable(){
		DestroyLevels ();
	}
}
