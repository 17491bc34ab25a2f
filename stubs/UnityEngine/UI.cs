// Stand-in for Unity's UI (not Unity's code): the widgets keep what is set on them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
