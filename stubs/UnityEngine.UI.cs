// Stand-in for the Unity engine's UI module (host program, not rebuilt): the UI components the
// game's scripts set. Nothing is drawn; each keeps its state.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}
