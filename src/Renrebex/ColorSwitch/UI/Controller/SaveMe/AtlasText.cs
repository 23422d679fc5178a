namespace Renrebex.ColorSwitch.UI.Controller.SaveMe
{
    /// <summary>
    /// A text drawn with the letters of the UI atlas.
    /// </summary>
    public class AtlasText : UnityEngine.UI.Text
    {
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
