// Stand-in for the Unity engine's UI: graphics, buttons, sliders, events and the click handlers of
// the event system.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// There is no RemoveListener here, unlike Unity's UnityEvent.
    /// </summary>
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    /// <summary>
    /// There is no RemoveListener or RemoveAllListeners here, though Unity's UnityEvent&lt;T0&gt;
    /// offers both.
    /// </summary>
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsDestroyed()
        {
            return this == null;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;
        [SerializeField]
        bool m_RaycastTarget = true;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }
    }

    public class Image : Graphic
    {
        [SerializeField]
        Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }

    public class Text : Graphic
    {
        [SerializeField]
        string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField]
        bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        float m_Value;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                // No clamping here: Unity's Slider keeps value between minValue and maxValue (0
                // and 1 by default), so setting 5 stores 5 here but 1 in Unity.
                if (value != m_Value)
                {
                    m_Value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
