/*
 * Fills its TextMeshPro label with the localized string for stringKey, and registers itself with
 * LocalizationMgr.
 */
using UnityEngine;
using TMPro;

public class TextLocalization : MonoBehaviour
{
    public string stringKey;

    private TextMeshProUGUI mText;

    private void Start()
    {
        mText = gameObject.GetComponent<TextMeshProUGUI>();
        if (Application.isPlaying && stringKey.Length > 0)
        {
            Singleton<LocalizationMgr>.Instance.AddText(this);
            SetText();
        }
    }

    public void SetText()
    {
        string str = Singleton<LocalizationMgr>.Instance.GetString(stringKey);
        // An empty lookup result leaves the current text unchanged.
        if (string.IsNullOrEmpty(str))
            return;

        mText.text = str;
    }
}
