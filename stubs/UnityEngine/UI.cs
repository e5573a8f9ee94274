// A stand-in for Unity's UI (UnityEngine.UI): only what MorseChat's scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";

        public string text
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
