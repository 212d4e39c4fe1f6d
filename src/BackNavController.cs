using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open pages for the back button; pageNavigationStr holds their names, each behind "_".
/// </summary>
public class BackNavController : MonoBehaviour 
{
	public static BackNavController Instance;
	public static string pageNavigationStr="";
	public delegate void BackFunction();
	public static event BackFunction backfunctionEvent;
	private List<GameObject> pages = new List<GameObject>();

	void Awake(){
		Instance = this;
	}

	public void Checklist(GameObject page){
		pages.Add (page);
	}

	public static void BackNavigationCheck(){
		foreach (GameObject page in Instance.pages.ToArray()) {
			if (!page.activeSelf) {
				pageNavigationStr = pageNavigationStr.Replace ("_" + page.name, "");
				Instance.pages.Remove (page);
			}
		}
	}
}
