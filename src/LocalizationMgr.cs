/*
 * Localized strings by key for TextLocalization labels, which register themselves here. The game
 * ships no string table, so every key gives an empty result and the label keeps the text it was
 * made with.
 */
public class LocalizationMgr : Singleton<LocalizationMgr>
{
    public void AddText(TextLocalization text)
    {
    }

    public string GetString(string key)
    {
        return string.Empty;
    }
}
