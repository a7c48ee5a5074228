// Stand-in for Unity's UI (UnityEngine.UI): components that hold their state, drawn by no renderer.
namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
		public RectTransform rectTransform => gameObject.transform;

		public void SetNativeSize() {
			rectTransform.sizeDelta = new Vector2(sprite.width, sprite.height);
		}
	}

	public class Text : Component {
		public string text = string.Empty;
	}

	public class Button : Component {
	}

	public class ScrollRect : Component {
		public RectTransform content;
	}
}
