/*
 * Time helpers on Unix seconds: the current time, the seconds left until an end time (negative
 * once it has passed) and an "HH:mm:ss" countdown text whose hours may pass 24.
 */
using System;

public static class TimeUtility
{
    public static long GetUnixTimeSeconds()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// 距离结束时间的剩余秒数
    /// </summary>
    public static long ConvertRemainTime(long endTime)
    {
        return endTime - GetUnixTimeSeconds();
    }

    /// <summary>
    /// 秒数格式化为 时:分:秒
    /// </summary>
    public static string FormatTime(int seconds)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }
}
