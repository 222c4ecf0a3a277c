/*
 * Keeps an estimate of server time in seconds by pairing the last server timestamp with the local
 * clock reading taken when it arrived. SetSrvTime must run before ClientNow gives a meaningful
 * value.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏相关时间辅助类
/// <para>时间格式转化，时间计算等关于时间的方法</para>
/// </summary>
public class GameRunTime
{
    #region Variable

    /// <summary>
    /// 服务器当前时间戳(秒)
    /// </summary>
    private static long m_SrvNowTime;
    /// <summary>
    /// 本地客户端当前时间日期
    /// </summary>
    private static DateTime m_ClientNowTime;
    /// <summary>
    /// 游戏帧时间值，根据预设帧数计算帧耗时毫秒数
    /// <para>得到耗时后通常会再乘以一定的显示倍率</para>
    /// </summary>
    public static int GameFrameTime { get; set; }
    #endregion

    #region Property

    /// <summary>
    /// 返回当前服务器时间戳(秒)
    /// </summary>
    public static long ClientNow => m_SrvNowTime + ClientTickTime;

    /// <summary>
    /// 返回自记录服务器时间以来本地经过的秒数
    /// </summary>
    private static long ClientTickTime => (long)DateTime.Now.Subtract(m_ClientNowTime).TotalSeconds;

    #endregion

    /// <summary>
    /// 保存服务器下发的当前时间，客户端本地记录此时的时间
    /// </summary>
    /// <param name="srvTime">服务器时间戳</param>
    public static void SetSrvTime(long srvTime)
    {
        // Recorded first so ClientNow adds the local seconds elapsed since this call.
        m_ClientNowTime = DateTime.Now;
        // Integer division drops the milliseconds, for example 90500 becomes 90.
        m_SrvNowTime = srvTime / 1000; // 时间戳戳精度差异，需转化成秒
    }
}
