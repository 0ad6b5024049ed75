// Stand-in for the Unity engine's UI (UnityEngine.UI, with UIBehaviour and the click interface of
// UnityEngine.EventSystems): Text, Image, Slider and Button keep their values; a UI object carries
// a RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic
    {
        float fill = 1f;

        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : UIBehaviour
    {
        // The selected control, as the event system keeps it.
        public static Selectable selected { get; private set; }

        public void Select() => selected = this;
    }

    public class Button : Selectable
    {
    }

    public class Slider : Selectable
    {
        float sliderValue;

        public RectTransform handleRect;
        public float value { get => sliderValue; set => sliderValue = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.Audio
{
    // Named by a script's using directive only.
    public class AudioMixer : Object
    {
    }
}
