// Stand-in for Unity's UI components (UnityEngine.UI): a label's text, a slider's value and a
// button's interactable flag. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		float current;
		public float minValue = 0, maxValue = 1;

		/// <summary>Clamped to minValue..maxValue.</summary>
		public float value
		{
			get { return current; }
			set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
		}
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
