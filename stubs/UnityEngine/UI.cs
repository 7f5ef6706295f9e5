// Stand-in of the Unity engine's UI: the values of the widgets, with nothing drawn.
namespace UnityEngine.UI
{
	public class Image : Component {
		public Color color = new Color(1, 1, 1, 1);
		public Transform rectTransform => transform;
	}

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
