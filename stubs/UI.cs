// Stand-in for the Unity engine's UI (UnityEngine.UI), events (UnityEngine.Events), pointer
// checks (UnityEngine.EventSystems) and scene loading (UnityEngine.SceneManagement).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's UI, event, pointer and scene-loading types as plain holders of values and
    /// listener lists.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        /// <summary>
        /// Unlike Unity, which clamps fillAmount and Slider.value into their ranges, these setters
        /// store any value.
        /// </summary>
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public bool interactable { get; set; } = true;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }

    public class InputField : MonoBehaviour
    {
        public class SubmitEvent : UnityEvent<string> { }
        public string text { get; set; } = string.Empty;
        public SubmitEvent onEndEdit { get; } = new SubmitEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    // The scene's event system; the pointer is over UI only when the host says so for the frame.
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void Awake() { current = this; }

        public bool IsPointerOverGameObject() { return Input.current.pointerOverUI; }
        /// <summary>
        /// The pointerId argument is ignored, unlike Unity, which checks that pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return Input.current.pointerOverUI; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame, through the builder the host registered for the name.
        public static void LoadScene(string sceneName) { Player.LoadScene(sceneName); }
    }
}
