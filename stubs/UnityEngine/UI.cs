// Stand-in for Unity's UI components: plain values, with the image's fill kept within 0 to 1.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1f;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
