// Stand-in for Unity's UI components (UnityEngine.UI): only the values the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Slider : Behaviour
	{
		public float value, maxValue = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
