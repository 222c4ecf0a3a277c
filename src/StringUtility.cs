/*
 * Number and text helpers for the views. ToMoney shortens large amounts with Chinese units
 * (万, 亿, 万亿, 亿亿) and at most two decimals, cut rather than rounded so that a value never
 * shows the next unit early; amounts under 10000 stay whole.
 */
using System;
using System.Globalization;

public static class StringUtility
{
    private static readonly long[] _moneyUnits = { 10000000000000000L, 1000000000000L, 100000000L, 10000L };
    private static readonly string[] _moneyUnitNames = { "亿亿", "万亿", "亿", "万" };

    public static string ToMoney(this long num)
    {
        string sign = num < 0 ? "-" : string.Empty;
        long abs = Math.Abs(num);
        for (int i = 0; i < _moneyUnits.Length; i++)
        {
            long unit = _moneyUnits[i];
            if (abs >= unit)
            {
                long whole = abs / unit;
                long cents = abs % unit / (unit / 100);
                string text = whole.ToString(CultureInfo.InvariantCulture);
                if (cents > 0)
                {
                    text += "." + cents.ToString("00", CultureInfo.InvariantCulture).TrimEnd('0');
                }

                return sign + text + _moneyUnitNames[i];
            }
        }

        return num.ToString(CultureInfo.InvariantCulture);
    }

    public static string ToMoney(this int num)
    {
        return ToMoney((long)num);
    }

    /// <summary>
    /// 排行榜分数：完整数字，千位分隔
    /// </summary>
    public static string ToRankScore(long num)
    {
        return num.ToString("N0", CultureInfo.InvariantCulture);
    }

    public static int ToInt(string str)
    {
        int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out int num);
        return num;
    }

    public static bool IsNullOrEmpty(string str)
    {
        return string.IsNullOrEmpty(str);
    }
}
