/*
 * Holds ad-reward state: claim conditions, the watched-video count, a discount flag, online time
 * and stage.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class AdvertisingWelfareData
{
    // 三个按钮的领取条件
    public List<int> rewardGet;
    // 三个按钮的领取条件
    public List<int> rewardVideos;
    // 已经观看的视频次数
    public long videoCount;
    // 是否打折
    public bool isDiscount;
    // 已经领取的在线时间。
    public int onLineTime;
    // 剩余领取广告福利次数
    public int stage;

    public AdvertisingWelfareData()
    {
        // Both lists start with three zeros, so indexes 0 to 2 can be read straight away.
        rewardGet = new List<int>(3)
        {
            0,
            0,
            0
        };

        rewardVideos = new List<int>(3)
        {
            0,
            0,
            0,
        };
    }
}
