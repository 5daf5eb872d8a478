// Stand-in for the Unity engine's UI module: only the members that src/NetwokList.cs calls.
// Nothing is drawn; each component keeps its value for the host to show.
namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class InputField : Component { public string text = ""; }

    public class Toggle : Component { public bool isOn; }

    public class Slider : Component { }

    public class Image : Component
    {
        public Sprite sprite;
        /// <summary>Sizes the image to its sprite; with nothing drawn, there is no size to keep.</summary>
        public void SetNativeSize() { }
    }
}
