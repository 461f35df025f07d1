// Stand-in for the game engine's UI widgets (UnityEngine.UI): the parts the game's scripts set.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}
