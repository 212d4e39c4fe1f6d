// Stand-in for Unity's UI module: the parts of Text and Image that the scripts set, with the colour
// whose alpha iTween fades. UnityEngine.SceneManagement is named by the scripts but nothing in it is called.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite, overrideSprite;
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement { }
