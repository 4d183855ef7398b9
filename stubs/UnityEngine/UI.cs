// Stand-in for the engine, not the engine: the UI components the scripts use; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}
