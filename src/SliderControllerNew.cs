using UnityEngine;

public class SliderControllerNew : MonoBehaviour 
{
	public float maxLeft;
	public bool isReady;
	public GameObject Slider;

	// A drag moves the tiles along x, between maxLeft and 0.
	public void OnDrag(float deltaX)
	{
		if (isReady) {
			Vector3 pos = Slider.transform.position;
			pos.x = Mathf.Clamp (pos.x + deltaX, maxLeft, 0);
			Slider.transform.position = pos;
		}
	}
}
