/*
 * Chooses and applies the Unity quality level. A level saved in LocalDataMgr wins; otherwise one
 * is picked from system memory and the GPU level from Util, saved, and then applied.
 */
using UnityEngine;
using YooAsset;

public class GraphicMgr
{
    private static int curQualityLv = (int)QualityLvEnum.High;

    public static void InitQualityLv()
    {
        if (LocalDataMgr.HasKey("QualityLevel"))
        {
            curQualityLv = LocalDataMgr.GetInt("QualityLevel");
        }
        else
        {
            //低端机型
            if (SystemInfo.systemMemorySize < 4096)
            {
                // systemMemorySize is in megabytes, so any device under 4096 MB gets Low without
                // the GPU being checked.
                curQualityLv = (int)QualityLvEnum.Low;
            }
            //高中低级机
            else
            {
                int performanceLv = Util.GetGpuLevel();
                Debuger.LogError("当前GPU等级" + performanceLv);

                if (performanceLv >= 400000)
                {
                    curQualityLv = (int)QualityLvEnum.Low;
                }
                else if (performanceLv >= 300000)
                {
                    // For example, 300900 leaves 900, which is at least 880, so Medium; 300500
                    // gives Low.
                    curQualityLv = performanceLv - 300000 >= 880 ? (int)QualityLvEnum.Medium : (int)QualityLvEnum.Low;
                }
                else if (performanceLv >= 200000)
                {
                    // The remainder above the band base is compared with this band's cut-offs:
                    // 200080 leaves 80, which is at least 76, so High; 200060 gives Medium.
                    int lv = performanceLv - 200000;
                    if (lv >= 76)
                    {
                        curQualityLv = (int)QualityLvEnum.High;
                    }
                    else if (lv >= 50)
                    {
                        curQualityLv = (int)QualityLvEnum.Medium;
                    }
                    else
                    {
                        curQualityLv = (int)QualityLvEnum.Low;
                    }
                }
                else if (performanceLv >= 100000)
                {
                    int lv = performanceLv - 100000;
                    if (lv >= 650)
                    {
                        curQualityLv = (int)QualityLvEnum.High;
                    }
                    else if (lv >= 600)
                    {
                        curQualityLv = (int)QualityLvEnum.Medium;
                    }
                    else
                    {
                        curQualityLv = (int)QualityLvEnum.Low;
                    }
                }
            }

            // A level below 100000 matches no band and keeps the current value, which is High
            // unless set earlier. The result is saved so later runs skip detection.
            LocalDataMgr.SetInt("QualityLevel", curQualityLv);
        }
        InitQuality();
    }

    private static void InitQuality()
    {
        // The value is used as an index into the project's quality levels, so QualityLvEnum values
        // must follow that order.
        QualitySettings.SetQualityLevel(curQualityLv);
    }
}
