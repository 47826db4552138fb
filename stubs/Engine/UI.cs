/*
 * Stand-in for the game engine's UI components (not the engine): they hold what the scripts set
 * and draw nothing. A button's click is delivered by calling the scripts' public handler.
 */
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
		public Sprite overrideSprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		public float size;
	}

	public class ScrollRect : Behaviour
	{
		public float scrollSensitivity = 1f;
	}
}
