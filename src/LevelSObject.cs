using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level tile; isLock is 1 while its level is locked.
/// </summary>
public class LevelSObject : MonoBehaviour 
{
	public int isLock;
	public Text lvlNumber;
	public Image skin;
	public GameObject lockIcon;
	public LevelButtonsCreator_BM creator;

	// Clones are made before their isLock is set, so the sprite is updated again here.
	void Start () 
	{
		UpdateSprite ();
	}

	// The tile's click picks its level, for level selection and for the level scene.
	public void SelectLevel()
	{
		LevelSelection_BikeMaster.SelectedLevel = int.Parse (lvlNumber.text);
		PlayerPrefs.SetInt (GameData.selectedLevel, LevelSelection_BikeMaster.SelectedLevel);
	}

	public void UpdateSprite()
	{
		lockIcon.SetActive (isLock == 1);
		if (isLock == 0) {
			skin.sprite = creator._sprits [int.Parse (lvlNumber.text) - 1];
		}
	}
}
