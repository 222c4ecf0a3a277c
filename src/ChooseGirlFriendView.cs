/*
 * Lets the player browse the girlfriend table one entry at a time, showing a looping video and
 * profile text for each, and then switch to, unlock or keep the selected one. OnCreate loads and
 * sorts the table, and OnRefresh finds the starting index from the player's current girlfriend id.
 * The left and right buttons move curIndex around the table, and every move calls RefreshInfo. The
 * confirm button sends a change or unlock request. When the "ChangeGf" event arrives, friend data
 * is requested again and the panel closes.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using HotUpdateScripts.GameTimer;
using SprotoType;
using Sirenix.Utilities;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Video;
using System;

public class ChooseGirlFriendView : UIWindow
{
    #region 脚本工具生成的代码
    public TextMeshProUGUI girlname;
    public TextMeshProUGUI hobby;
    public TextMeshProUGUI experience;
    public GameObject closeBtn;
    public GameObject sureBtn;
    public GameObject unLockTips;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public TextMeshProUGUI unLockText;

    #endregion

    /// <summary>
    /// Sorted ascending by Id in OnCreate, so curIndex is a position in that order and not an id.
    /// </summary>
    private TGFInfoData[] allGfs;
    private int curIndex = 0;
    private PlayerModel _playerModel;
    /// <summary>
    /// Set in OnRefresh and read in OnHide, which opens HallView only for a player who had no
    /// girlfriend when the panel was shown.
    /// </summary>
    private bool isNewPlayer;
    private ChooseGirlFriendViewData _viewData;
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel =  ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(closeBtn,OnQuitBtn,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(sureBtn, OnSureBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(leftBtn, OnLeftBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(rightBtn, OnRightBtn, "bgm_tongyongdianji");
        allGfs = TGFInfoDataManager.Instance.GetAllItem();
        // Sorting once here keeps left and right navigation in a fixed Id order across refreshes.
        allGfs.Sort((data, infoData) => data.Id.CompareTo(infoData.Id));
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("ChangeGf", ChangeGf);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("ChangeGf", ChangeGf);
    }

    private void ChangeGf()
    {
        MsgRegister.GetHandle<PlayerHandler>().ReqFrdData(0);
        ClosePanel();
    }
    
    protected override void OnRefresh()
    {
        base.OnRefresh();
        // Background music stays muted while the video plays. OnHide turns it back on.
        SoundMgr.Instance.SetBgmShow(false);
        UIFramework.UIManager.Instance.ShowVideo(true);
        _viewData = (ChooseGirlFriendViewData)UserData;
        closeBtn.SetActive(_viewData.showExit);
        int curGfId = _playerModel.GetGfId();
        // A girlfriend id of zero or below means none has been chosen yet.
        isNewPlayer = curGfId <= 0;
        if (curGfId <= 0)
        {
            // With no current girlfriend the view starts at sorted position 1, the second entry,
            // so the table needs at least two rows.
            curIndex = 1;
            RefreshInfo(allGfs[1]);
        }
        else
        {
            // If no entry matches curGfId, nothing is refreshed and curIndex keeps its previous
            // value.
            for (int i = 0; i < allGfs.Length; i++)
            {
                if (allGfs[i].Id == curGfId)
                {
                    curIndex = i;
                    RefreshInfo(allGfs[i]);
                    break;
                }
            }
        }
        
    }

    protected override void OnHide()
    {
        base.OnHide();
        SoundMgr.Instance.SetBgmShow(true);
        if (isNewPlayer)
        {
            UIFramework.UIManager.Instance.Show<HallView>();
        }
        UIFramework.UIManager.Instance.ShowVideo(false);
    }

    void RefreshInfo(TGFInfoData infoData)
    {
        UIFramework.UIManager.Instance.Show<VideoView>(new VideoData()
        {
            videoName = infoData.VideoName,
            isLoop = true
        });
        girlname.text = infoData.Name;
        hobby.text = infoData.Hobby;
        experience.text = infoData.Experience;
        // The current girlfriend is always shown as usable, so the lock check below runs only for
        // other entries.
        int curGfId = _playerModel.GetGfId();
        bool unLock = true;
        string desc = "";
        if (infoData.Id != curGfId)
        {
            List<frd_info> curInfos = _playerModel.GetFrdInfos();
            // The player's friend list is walked in its own order up to the entry being viewed.
            // The first earlier friend whose level is below this entry's UnlockingLevel locks it.
            // For example, with UnlockingLevel 10 and friends [A lvl 12, B lvl 7, this], B locks
            // it and the text shows B's role name with 10.
            for (int i = 0; i < curInfos.Count; i++)
            {
                if(curInfos[i].id==infoData.Id) break;
                if (curInfos[i].lvl < infoData.UnlockingLevel)
                {
                    unLock = false;
                    //XXX满10级解锁
                    TRoleInfoData roleInfoData = TRoleInfoDataManager.Instance.GetItem((int) curInfos[i].id);
                    desc = string.Format("{0}{1}级解锁",roleInfoData.Name,infoData.UnlockingLevel);
                    break;
                }
            }
        }
        // The confirm button and the lock tip are shown in opposite states, and desc stays empty
        // when unlocked.
        sureBtn.SetActive(unLock);
        unLockTips.SetActive(!unLock);
        unLockText.text = desc;
    }
    
    public void OnQuitBtn()
    {
        ClosePanel();
    }

    void OnSureBtn()
    {
        TGFInfoData curData = allGfs[curIndex];
        // Confirming the girlfriend already in use just closes the panel with no request.
        if (curData.Id == _playerModel.GetGfId())
        {
            ClosePanel();
            return;
        }

        bool isUnlocked = false;
        List<frd_info> curFrds = _playerModel.GetFrdInfos();
        // Being in the friend list counts as already unlocked, so a change request is sent.
        // Otherwise an unlock request is sent.
        for (int i = 0; i < curFrds.Count; i++)
        {
            if (curFrds[i].id == curData.Id)
            {
                isUnlocked = true;
            }
        }
        if (isUnlocked)
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqChangeFrd(curData.Id);
        }
        else
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqUnLockFrd(curData.Id);
        }
    }

    void OnLeftBtn()
    {
        // Moving left from index 0 wraps to the last entry.
        if (curIndex <= 0)
        {
            curIndex = allGfs.Length - 1;
        }
        else
        {
            curIndex--;
        }
        TGFInfoData data = allGfs[curIndex];
        Debug.LogError("当前的好友ID"+data.Id);
        RefreshInfo(data);
    }

    void OnRightBtn()
    {
        // Moving right from the last entry wraps back to index 0.
        if (curIndex >= allGfs.Length - 1)
        {
            curIndex = 0;
        }
        else
        {
            curIndex++;
        }
        TGFInfoData data = allGfs[curIndex];
        RefreshInfo(data);
    }
}
