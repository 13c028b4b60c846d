// Stand-in for UnityEngine.UI's Slider and Text: the values the scripts set and read, nothing drawn.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float max = 1;
        float current;

        public float minValue;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set => current = System.Math.Max(minValue, System.Math.Min(max, value));
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}
