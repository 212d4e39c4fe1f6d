// Stand-in for the ad service: it shows no ads, logs what it is asked to run, and reports every
// rewarded video as watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { InGame }
	public static AdManager instance;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int extra)
	{
		Debug.Log("ads: " + page + " level " + level + " " + extra);
	}

	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		callback(true);
	}
}
