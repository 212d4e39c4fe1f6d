/*
 * Open sets the message text first, then shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs_BM : MonoBehaviour 
{
	public Text msgText;

	public void Open(string msg)
	{
		msgText.text = msg;
		gameObject.SetActive (true);
	}
}
