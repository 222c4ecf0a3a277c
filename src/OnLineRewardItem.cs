/*
 * List row for one online-time reward. SetData shows the title, description and icon. It then
 * derives the row's state by comparing the reward's required minutes with the model's accumulated
 * online seconds and by looking the reward id up in the model's claimed list. The claim button
 * passes the stored row data to OnLineRewardModel.GetReward.
 */
using HotUpdateScripts;
using SuperScrollView;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UIFramework;
using SprotoType;

public class OnLineRewardItem : AItemBase
{
	public TextMeshProUGUI titleText;
    public TextMeshProUGUI infoText;
    public TextMeshProUGUI timeText;

    public Image iconImage;
    public GameObject lockBtn;
    public GameObject getBtn;
    public GameObject hasGet;

    private OnLineRewardModel onLineRewardModel;

    private TOnlineRewardsData onLineRewardsData;

    private void Awake()
    {
        onLineRewardModel = ModelRegister.GetModel<OnLineRewardModel>();
        UIUtility.BindButtonClick(getBtn, OnGetBtnClick);
    }
    private void OnGetBtnClick()
    {
        onLineRewardModel.GetReward(onLineRewardsData);
    }
    public void SetData(TOnlineRewardsData data)
    {
        onLineRewardsData = data;
        titleText.text = string.Format("在线{0}分钟",data.Time);
        infoText.text = data.Describe;
        SpriteMgr.SetSprite(iconImage, "IconItem", data.Icon);

        // Seconds still needed, e.g. Time 5 with onLineTime 200 gives 300 - 200 = 100, shown as
        // "01:40".
        long timeDuration = data.Time * 60 - onLineRewardModel.onLineData.onLineTime;
        if (timeDuration>0)
        {

            TimeSpan timeSpan = TimeSpan.FromSeconds(timeDuration);
            timeText.text = string.Format("{0:D2}:{1:D2}", (int)timeSpan.TotalMinutes, timeSpan.Seconds);
        }
        // A matching entry in rewardList means this reward was already claimed.
        online_task onlineTask = onLineRewardModel.onLineData.rewardList.Find(info => info.id == onLineRewardsData.Id);
        lockBtn.SetActive(timeDuration > 0);
        // The claim button appears only once the time is reached and no claimed entry exists;
        // locked and claimed states take precedence.
        getBtn.SetActive(onlineTask == null && timeDuration <=0);
        hasGet.SetActive(onlineTask != null);
        timeText.gameObject.SetActive(timeDuration > 0);
    }
}
