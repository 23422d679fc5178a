// Engine stand-in: a UI text.
namespace UnityEngine.UI {
	public class Text : Graphic {
		public string text = "";
		public int fontSize = 14;
	}
}
