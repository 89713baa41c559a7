// Stand-in for the Unity engine's UI (UnityEngine.UI): controls keep their values and raise their
// events; nothing is drawn.
namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        private float minimum, maximum = 1f, current;

        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get => minimum; set { minimum = value; this.value = current; } }
        public float maxValue { get => maximum; set { maximum = value; this.value = current; } }

        /// <summary>Clamped between minValue and maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                float v = value < minimum ? minimum : value > maximum ? maximum : value;
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool on = true;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class RawImage : MonoBehaviour
    {
        private float from = 1f, to = 1f, start, duration;
        private bool unscaled;

        /// <summary>
        /// Each access builds a new wrapper over this image's fade. Unity returns the same
        /// CanvasRenderer component every time.
        /// </summary>
        public CanvasRenderer canvasRenderer => new CanvasRenderer(this);

        /// <summary>Reaches alpha over duration seconds, of unscaled time when ignoreTimeScale.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = Alpha;
            to = alpha;
            unscaled = ignoreTimeScale;
            start = Now;
            this.duration = duration;
        }

        private float Now => unscaled ? Time.unscaledTime : Time.time;

        internal float Alpha => duration <= 0f ? to : Mathf.Lerp(from, to, (Now - start) / duration);
    }

    public class CanvasRenderer
    {
        private readonly RawImage image;

        internal CanvasRenderer(RawImage image) { this.image = image; }

        public float GetAlpha() => image.Alpha;
    }
}
