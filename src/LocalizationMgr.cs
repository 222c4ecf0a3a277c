/*
 * Localized strings by key for TextLocalization labels, which register themselves here. A key
 * without a string gives an empty result, so the label keeps the text it was made with.
 */
using System.Collections.Generic;

public class LocalizationMgr : Singleton<LocalizationMgr>
{
    private readonly List<TextLocalization> _texts = new List<TextLocalization>();
    private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

    public void AddText(TextLocalization text)
    {
        if (!_texts.Contains(text))
        {
            _texts.Add(text);
        }
    }

    public string GetString(string key)
    {
        return _strings.TryGetValue(key, out string str) ? str : string.Empty;
    }
}
