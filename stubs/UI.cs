// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems):
// the fill of an image, the scroll view's on/off switch and the pointer-down handler.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;

        /// <summary>Kept between 0 and 1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class ScrollRect : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Handed to OnPointerDown of the object under the pointer at a press.</summary>
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
