/*
 * Row for one exercise in the training list. Init binds the buttons, caches PlayerModel and starts
 * a one-second timer. Init must run before SetItemData, which reads _PlayerModel. SetItemData
 * stores the table data and row index, fills names, cost and icon, then calls RefreshItem.
 * RefreshItem decides which of three buttons shows (start, collect, or finish now via ad). It
 * bases this on the girlfriend level, TaskModel progress and the begin_time in the matching
 * frd_cap_info. Every button first dispatches "ClickExerciseItem" with the row index, then sends
 * its request through PhysicalExerciseHandler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFramework;
using TMPro;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using UnityTimer;

public class PhysicalExerciseContentItem : AItemBase
{
    /// <summary>
    /// The icon is picked by row index, so only indices 0 to 4 have an icon here.
    /// </summary>
    string[] iconList = "DL_TB_XX,DL_TB_QS,DL_TB_TL,DL_TB_NX,DL_TB_AX".Split(',');
    public Image icon;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI addNum;
    public TextMeshProUGUI msg;
    public TextMeshProUGUI timeText;
    public Slider progressBar;
    public PlayerModel _PlayerModel;
    public GameObject StartBtn;
    public TextMeshProUGUI startBtnName;
    public TextMeshProUGUI propNum;
    public long Goldnum ;
    public GameObject OkBtn;
    public GameObject LjwcBtn;
    public GameObject LockBg;
    public TextMeshProUGUI lockLevel;
    public TextMeshProUGUI progressText;
    private TExerciseData exerciseDataCur;
    private List<frd_cap_info> frdCapInfoList;
    private frd_cap_info frdCapInfo;

    public override void Init()
    {
        base.Init();
        UIUtility.BindButtonClick(StartBtn, OnStartBtn);
        UIUtility.BindButtonClick(OkBtn, OnOkBtn);
        UIUtility.BindButtonClick(LjwcBtn, OnLjwcBtn);
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();
        this.AttachTimer(1, RefreshItem, null, true);
        progressText.gameObject.SetActive(false);
    }


    public void SetItemData(TExerciseData exerciseData, int index)
    {
        this.index = index;
        exerciseDataCur = exerciseData;
        SpriteMgr.SetSprite(icon, "Exercise", iconList[index]);
        nameText.text = exerciseDataCur.Name;
        addNum.text = exerciseDataCur.Name+"+"+ exerciseDataCur.LiftingValue;
        startBtnName.text = exerciseDataCur.Name;
        propNum.text =(exerciseDataCur.ConsumeGoldCoins).ToMoney();
        // Kept so OnOkBtn can send the cost along with the collect request.
        Goldnum = exerciseDataCur.ConsumeGoldCoins;
        // Rows above the girlfriend's level get no start button and an empty message.
        if (exerciseData.UnlockingLevel <= _PlayerModel.GetFrdData().lvl)
        {
            StartBtn.SetActive(true);
            OkBtn.SetActive(false);
            LjwcBtn.SetActive(false);
            msg.text = exerciseDataCur.Hobby;
        }
        else
        {
            StartBtn.SetActive(false);
            OkBtn.SetActive(false);
            LjwcBtn.SetActive(false);
            msg.text = "";
        }
        RefreshItem();
    }
    public void RefreshItem()
    {
        // Resets the progress text, time and bar on every tick before any early return below.
        progressText.gameObject.SetActive(false);
        timeText.text = "";
        this.progressBar.value = 0f;
        //计算时间
        if (ModelRegister.GetModel<PlayerModel>().GetFrdData().lvl >= exerciseDataCur.UnlockingLevel)
        {
            LockBg.SetActive(false);
        }
        else
        {
            LockBg.SetActive(true);
            lockLevel.text = "女友等级达到"+ exerciseDataCur.UnlockingLevel.ToString()+"解锁";
        }

        var taskData = ModelRegister.GetModel<TaskModel>().GetPhysicalExerciseData();
        TaskData data = null;
        // The progress counter is shown only while the task for this exercise type is unfinished.
        if (taskData.TryGetValue(exerciseDataCur.Type,out data))
        {
            if (data.completeNum < data.needNum)
            {
                progressText.gameObject.SetActive(true);
                progressText.text = string.Format("{0}/{1}",data.completeNum,data.needNum);
            }
        }

        // Without cap info for this type, the buttons keep the state chosen in SetItemData.
        frdCapInfo = ModelRegister.GetModel<PlayerModel>().GetFrdCapInfoByFrdId(exerciseDataCur.Type);
        if (frdCapInfo==null)
        {
            return;
        }
        if (exerciseDataCur.UnlockingLevel > _PlayerModel.GetFrdData().lvl)
        {
            return;
        }

        // FinishTime is in minutes, so it is converted to seconds to match the Unix timestamps.
        long totalTime = exerciseDataCur.FinishTime * 60;
        long endTime = frdCapInfo.begin_time+ totalTime;//开始时间加完成时间等于完成时间
        //获取当前时间
        long curTimeStamp;
        curTimeStamp = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // A begin_time of 0 means no session is running, so only the start button shows.
        if (frdCapInfo.begin_time== 0)
        {
            this.timeText.text = "";
            this.progressBar.value = 0f;
            StartBtn.SetActive(true);
            OkBtn.SetActive(false);
            LjwcBtn.SetActive(false);
            return;
        }
        // Once the finish time has passed, only the collect button shows.
        if (curTimeStamp >= endTime)
        {
 
            this.timeText.text = "";
            this.progressBar.value = 0f;
            StartBtn.SetActive(false);
            OkBtn.SetActive(true);
            LjwcBtn.SetActive(false);
            return;

        }

        // Seconds left in the running session.
        long diff = endTime - curTimeStamp;

       

        //按照时分秒规格输出时间格式
        float hour = Mathf.FloorToInt(diff / (3600));
        // Integer division splits the remaining seconds, e.g. diff 3725 gives hour 1, minute 62 -
        // 60 = 2 and second 5, shown as "01:02:05".
        float minute = Mathf.FloorToInt((diff / 60) - hour * 60);
        float second = Mathf.FloorToInt(diff - (minute * 60) - (hour * 3600));

        this.timeText.text = hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");

        // Fraction already elapsed, e.g. totalTime 600 and diff 150 give 450 / 600 = 0.75.
        this.progressBar.value = (totalTime - diff) * 1f / totalTime;


        StartBtn.SetActive(false);
        OkBtn.SetActive(false);
        LjwcBtn.SetActive(true);

    }
    public void OnStartBtn()
    {
        // Dispatched before the request so PhysicalExerciseView knows which row to refresh when
        // the server's update event arrives.
        EventMgr.Dispatch<int>("ClickExerciseItem", index);

        // Gold is checked on the client before the start request is sent; the request carries the
        // current Unix time as the start stamp.
        if (ModelRegister.GetModel<PlayerModel>().GetGold() >= exerciseDataCur.ConsumeGoldCoins)
        {
            //发送训练请求
            int gfId =  ModelRegister.GetModel<PlayerModel>().GetGfId();
            long curTimeStamp = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            MsgRegister.GetHandle<PhysicalExerciseHandler>().req_start_frd_cap_data(gfId, exerciseDataCur.Type, curTimeStamp);
        }
        else
        {
            CommonHelper.ShowPop("金币不足");
        }
    }

    public void OnOkBtn()
    {
        EventMgr.Dispatch<int>("ClickExerciseItem", index);
        int gfId = _PlayerModel.GetGfId();
        // Sends the stat gain and the stored cost together with the exercise type.
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_update_frd_cap_data(gfId, exerciseDataCur.Type, exerciseDataCur.LiftingValue,Goldnum);
    }
    public void OnLjwcBtn()
    {
        EventMgr.Dispatch<int>("ClickExerciseItem", index);
        MsgRegister.GetHandle<PhysicalExerciseHandler>().ReqShowAd(exerciseDataCur);
        
    }

    public void OnDestroy()
    {

    }
}
