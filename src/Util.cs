/*
 * Switches off detail objects in a hierarchy on lower graphics-quality levels, and turns the
 * device's graphics chip name into a numeric level. AcceptQuality reads the quality level once and
 * walks the hierarchy with a recursive delegate. GetGpuLevel matches known chip families and adds
 * the first number in the name, found by GetFirstNumberFromStr. Neither keeps state between calls.
 */
#region Namespace Declare

using Coffee.UIExtensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using HotUpdateScripts;
using UnityEngine;
using Object = System.Object;
using UIFramework;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

#endregion

/// <summary>
/// 一些功能性函数
/// </summary>
public class Util
{
    #region QualitySettings

    // 画质
    public static void AcceptQuality(GameObject go)
    {
        int lv = QualitySettings.GetQualityLevel();
        // At High or above nothing is hidden, so the whole walk is skipped.
        if (lv >= (int)QualityLvEnum.High)
        {
            return;
        }

        // The variable is set to null first so that the lambda can call itself through it.
        Action<Transform> acceptQuality = null;
        acceptQuality = (tran) =>
        {
            for (int i = 0; i < tran.childCount; ++i)
            {
                var tr = tran.GetChild(i);
                // Children are visited depth-first before this child's own prefix check, so a
                // subtree is still walked even when its root is then hidden.
                acceptQuality(tr);
                if (2 > tr.name.Length)
                {
                    continue;
                }

                // The prefix test is case-sensitive, so names such as "m_" fall to default and
                // stay as they are.
                switch (tr.name.Substring(0, 2))
                {
                    case "M_":
                        if (lv >= (int)QualityLvEnum.Medium)
                        {
                            continue;
                        }

                        tr.gameObject.SetActive(false);
                        break;
                    // The method has already returned at High or above, so every "H_" object that
                    // reaches this point is deactivated.
                    case "H_":
                        if (lv >= (int)QualityLvEnum.High)
                        {
                            continue;
                        }

                        tr.gameObject.SetActive(false);
                        break;
                    default:
                        continue;
                }
            }
        };
        acceptQuality(go.transform);
    }
    /// <summary>
    /// 从字符串中分离出数字
    /// </summary>
    /// <param name="sName"></param>
    /// <returns></returns>
    static int GetFirstNumberFromStr(string sName)
    {
        // Takes the first run of digits anywhere in the name; for example, "Mali-G76 MC4" gives
        // "76".
        string retValue = Regex.Match(sName, @"\d+(\.\d+)?").Value;
        if (string.IsNullOrEmpty(retValue))
        {
            return 0;
        }

        return int.Parse(retValue);
    }

    /// <summary>
    /// 获取GPU等级
    /// </summary>
    /// <returns></returns>
    public static int GetGpuLevel()
    {
        try
        {
            string graphicsDeviceName = SystemInfo.graphicsDeviceName;
            // The result is a family base plus the chip number, so "Adreno (TM) 640" gives 100640.
            // Names that match no family, and any logged exception, give 0.
            if (graphicsDeviceName.Contains("Adreno (TM)"))
            {
                return GetFirstNumberFromStr(graphicsDeviceName) + 100000;
            }

            if (graphicsDeviceName.Contains("Mali-G"))
            {
                int level = GetFirstNumberFromStr(graphicsDeviceName);
                return 200000 + level;
            }

            if (graphicsDeviceName.Contains("Mali-T"))
            {
                int level = GetFirstNumberFromStr(graphicsDeviceName);
                return 300000 + level;
            }

            if (graphicsDeviceName.Contains("PowerVR Rogue"))
            {
                return 400000;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }

        return 0;
    }

    #endregion
}
