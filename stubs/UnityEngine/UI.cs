// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the screen would show; the host
// taps a button by invoking its onClick.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class InputField : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;
            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}
