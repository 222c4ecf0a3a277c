// Stand-in for TextMeshPro's TMP_InputField: holds the text and raises its events; there is no keyboard,
// the host types through the stand-in-only EnterText.
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public class SelectionEvent : UnityEvent<string> { }

        private string _text = string.Empty;
        private int _characterLimit;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
        public SelectionEvent onSelect { get; set; } = new SelectionEvent();
        public SelectionEvent onDeselect { get; set; } = new SelectionEvent();

        public TMP_Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused { get; private set; }

        // 0 means no limit.
        public int characterLimit
        {
            get => _characterLimit;
            set
            {
                _characterLimit = value < 0 ? 0 : value;
                SetText(_text, true);
            }
        }

        public string text
        {
            get => _text;
            set => SetText(value, true);
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        private void SetText(string value, bool sendCallback)
        {
            value ??= string.Empty;
            if (_characterLimit > 0 && value.Length > _characterLimit)
            {
                value = value.Substring(0, _characterLimit);
            }
            if (_text == value)
            {
                return;
            }
            _text = value;
            if (textComponent != null)
            {
                textComponent.text = value;
            }
            if (sendCallback)
            {
                onValueChanged.Invoke(_text);
            }
        }

        public void ActivateInputField()
        {
            if (isFocused || !IsActive() || !IsInteractable())
            {
                return;
            }
            isFocused = true;
            Select();
            onSelect.Invoke(_text);
        }

        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!isFocused)
            {
                return;
            }
            isFocused = false;
            onEndEdit.Invoke(_text);
            onDeselect.Invoke(_text);
        }

        // Stand-in only: what a user does when typing into the field: focus it, replace its text
        // (onValueChanged), then press Enter when submit is true (onSubmit) and leave it (onEndEdit).
        // Returns false when the field does not take input (inactive, not interactable or read-only).
        public bool EnterText(string value, bool submit = false)
        {
            if (!IsActive() || !IsInteractable() || readOnly)
            {
                return false;
            }
            ActivateInputField();
            text = value;
            if (submit)
            {
                onSubmit.Invoke(_text);
            }
            DeactivateInputField();
            return true;
        }
    }
}
