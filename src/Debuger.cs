/// <summary>
/// 日志输出，转给 UnityEngine.Debug
/// </summary>
public static class Debuger
{
    /// <summary>
    /// Passes the message straight to Unity's Debug.Log.
    /// </summary>
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    /// <summary>
    /// The same, at error level.
    /// </summary>
    public static void LogError(string message)
    {
        UnityEngine.Debug.LogError(message);
    }
}
