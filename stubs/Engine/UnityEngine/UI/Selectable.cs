// Stand-in for Unity's uGUI controls (Selectable, Button, Toggle, Slider): they hold their
// state and raise their events; a pointer click (SimulatedPointer.Click) reaches them through IPointerClickHandler.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        /// <summary>
        /// Only the flag counts here, whereas Unity's IsInteractable also needs the parent
        /// CanvasGroups to allow interaction.
        /// </summary>
        public virtual bool IsInteractable()
        {
            return interactable;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        /// <summary>
        /// Here, as in Toggle, eventData is ignored, so any pointer button clicks. Unity's Button
        /// and Toggle react only to the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool _isOn;

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value)
                {
                    return;
                }
                _isOn = value;
                onValueChanged.Invoke(_isOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        private float _value;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        // Kept within 0..1.
        public virtual float value
        {
            get => _value;
            set
            {
                float newValue = value < 0f ? 0f : value > 1f ? 1f : value;
                if (_value == newValue)
                {
                    return;
                }
                _value = newValue;
                onValueChanged.Invoke(newValue);
            }
        }
    }
}
