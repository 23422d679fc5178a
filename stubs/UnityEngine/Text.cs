// Engine stand-in: a UI text.
namespace UnityEngine.UI {
	public class Text : Graphic {
		public string text = "";
	}
}
