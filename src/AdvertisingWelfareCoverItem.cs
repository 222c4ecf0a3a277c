/*
 * One video cover in the ad-welfare list: SetData stores a welfare row, sets the cover sprite,
 * fills two title labels and calls RefreshItem, which shows a blur over locked covers. Clicking an
 * unlocked cover opens PlayVideoView with the row's id, title and path.
 */
using HotUpdateScripts;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdvertisingWelfareCoverItem : AItemBase
{
    public GameObject clickBtn;
    public Image icon;
    public GameObject blur;
    public TextMeshProUGUI title;
    public TextMeshProUGUI title1;

    private TLoveWelfareData loveWelfareData;

    private void Awake()
    {
        UIUtility.BindButtonClick(clickBtn, OnBtnClick, Music.bgm_tongyongdianji);
    }

    private void OnBtnClick()
    {
        // The blur doubles as the lock state, so blurred covers ignore clicks without another
        // model lookup.
        if (blur.activeSelf) return;

        UIFramework.UIManager.Instance.Show<PlayVideoView>(new VideoData()
        {
            id = loveWelfareData.Id,
            love_name = loveWelfareData.VideoTitle,
            videotype = "女友福利",
            videoName = loveWelfareData.VideoPath
        });
    }

    public void SetData(TLoveWelfareData _loveWelfareData, int _index)
    {
        loveWelfareData = _loveWelfareData;
        index = _index;

        SpriteMgr.SetSprite(icon, "InLoveBGS201", loveWelfareData.Cover);
        // The title is split on spaces, and the first two pieces go to the two labels: "A B" gives
        // "A" and "B".
        var titleName = loveWelfareData.VideoTitle.Split(' ');
        title.text = titleName[0];
        title1.text = titleName[1];
        RefreshItem();
    }

    public void RefreshItem()
    {
        // A zero UnlockingCondition means always unlocked. Otherwise the stage's rewardVideos
        // entry must equal the condition, using DiscountUnlocking when isDiscount is set; stage 2
        // reads index 0, so stage 3 with condition 5 unlocks only when rewardVideos[1] is exactly
        // 5.
        var active = loveWelfareData.UnlockingCondition == 0;
        if (!active)
        {
            var welfareModel = ModelRegister.GetModel<AdvertisingWelfareModel>();
            var data = welfareModel.advertisingWelfareData;
            var condition = data.isDiscount ? loveWelfareData.DiscountUnlocking : loveWelfareData.UnlockingCondition;
            active = data.rewardVideos[loveWelfareData.BelongingStage - 2] == condition;
        }
        blur.SetActive(!active);
    }
}
