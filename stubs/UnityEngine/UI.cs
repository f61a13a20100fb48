// Stand-in for Unity UI (UnityEngine.UI): texts, images, sliders and input fields as plain values;
// nothing is drawn. The host raises onValueChanged and onEndEdit as a touch on the control would.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour
    {
        public Action<float> onValueChanged;
        float _value;

        // As in Unity, a new value set from code also raises onValueChanged.
        public float value
        {
            get { return _value; }
            set
            {
                if (_value == value) return;
                _value = value;
                if (onValueChanged != null) onValueChanged(value);
            }
        }
    }

    public class InputField : MonoBehaviour
    {
        public Text textComponent;
        public Action<string> onEndEdit;

        public string text
        {
            get { return textComponent.text; }
            set { textComponent.text = value; }
        }
    }
}
