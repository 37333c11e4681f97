// Stand-in for Unity's UI (UnityEngine.UI): what the scripts read and write of texts, images, sliders and
// input fields. Nothing is drawn; the host's "show" prints them.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// Unlike Unity's Slider, value is not clamped between a minimum and maximum.
		/// </summary>
		public float value;
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
