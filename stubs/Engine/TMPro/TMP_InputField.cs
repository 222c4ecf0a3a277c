// Stand-in for TextMeshPro's TMP_InputField: holds the text; there is no keyboard,
// the host types through the stand-in-only EnterText.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        private string _text = string.Empty;

        public string text
        {
            get => _text;
            set => _text = value ?? string.Empty;
        }

        // Stand-in only: what a user does when typing into the field: replace its text.
        // Returns false when the field does not take input (inactive or not interactable).
        public bool EnterText(string value)
        {
            if (!IsActive() || !IsInteractable())
            {
                return false;
            }
            text = value;
            return true;
        }
    }
}
