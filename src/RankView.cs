/*
 * Drives the leaderboard screen through a chain of server round trips. OnRefresh or a tab click
 * requests companion data. The reply, ShowGirlInfo, sorts companions by exp, fills the three
 * podium slots and, through SetTopRankInfo, requests the rank list for the leader's total or
 * weekly board. The rank-list reply, ShowItemList, finds which companion that board belongs to,
 * sizes the recycled scroll list and fills the player's own row. Ranktype picks the tab,
 * PlayerType holds the board id shown and PlayerRank the highlighted slot. A tribute reply reruns
 * the chain for the current tab.
 */
using System.Collections.Generic;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RankView : UIWindow
{
    public GameObject CloseBtn;
    public GameObject AllRankUnChoseBtn;
    public GameObject AllRankChoseBtn;
    public GameObject MonthRankUnChoseBtn;
    public GameObject MonthRankChoseBtn;

    public LoopListView2 mLoopListView2;
    public GameObject GirlFriendInfo;
    public TextMeshProUGUI TopName;
    public TextMeshProUGUI TopFSnum;
    public TextMeshProUGUI SecondName;
    public TextMeshProUGUI SecondFSnum;
    public TextMeshProUGUI ThirdlyName;
    public TextMeshProUGUI ThirdlyFSnum;
    public Image TopImage;
    public Image SecondImage;
    public Image ThirdImage;
    public Image MyImage;
    public TextMeshProUGUI Mynum;
    public TextMeshProUGUI MyDefoultNum;
    public TextMeshProUGUI MyRank;

    public GameObject MyPlaceBtn;
    public GameObject TopBtn;
    public GameObject SecondBtn;
    public GameObject ThirdlyBtn;
    public GameObject lockTEXT;
    public GameObject Myinfotext;
    // 服务器存的榜单数据
    // 排行榜类型(0-累计土豪榜,1-本周土豪榜)
    public RankModel _RankModel;
    public PlayerModel _PlayerModel;
    private RehanDlingModel _rehanDlingModel;
    private List<girl_frd_data> Girl_frd_data;
    public long Ranktype;
    public long PlayerType;
    //第几个女朋友 具体信息是girl_frd_data对应的3个
    private int PlayerRank;
    public List<rank_info> PlayerRankInfo;
    public List<girl_frd_data> GirlFrdDatas;
    public long NeedFrdId;
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, OncloseBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(AllRankUnChoseBtn, OnAllRankUnChoseBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(MonthRankUnChoseBtn, OnMonthRankUnChoseBtn, "bgm_tongyongdianji");
        _RankModel = ModelRegister.GetModel<RankModel>();
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();
        _rehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        // The list starts with zero rows; ShowItemList sets the real count once the rank list
        // arrives.
        mLoopListView2.InitListView(0, OnGetItemByRowColumn);
        _rehanDlingModel.Setdata(1, 8888, 1);
        SDKMgr.Instance.GetSetting();
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        NetMgr.GetHandler<RankHandler>().Req_get_girl_frd_data(0);
    }
    public void OncloseBtn()
    {
        ClosePanel();
    }
    public void OnAllRankUnChoseBtn()
    {
        SetRankButtonState(true);
        Ranktype = 0;
        NetMgr.GetHandler<RankHandler>().Req_get_girl_frd_data(0);
    }
    public void OnMonthRankUnChoseBtn()
    {
        SetRankButtonState(false);
        Ranktype = 1;
        NetMgr.GetHandler<RankHandler>().Req_get_girl_frd_data(1);
    }

    /// <summary>
    /// Each tab has a chosen and an unchosen button, and exactly one of each pair is active. For
    /// example, true shows AllRankChoseBtn and MonthRankUnChoseBtn.
    /// </summary>
    private void SetRankButtonState(bool isAllRank)
    {
        AllRankUnChoseBtn.SetActive(!isAllRank);
        AllRankChoseBtn.SetActive(isAllRank);
        MonthRankUnChoseBtn.SetActive(isAllRank);
        MonthRankChoseBtn.SetActive(!isAllRank);
    }

    /// <summary>
    /// The scroll list calls this for each visible row index, which stays below the count set in
    /// ShowItemList, so PlayerRankInfo must already be loaded. Init runs once per pooled item,
    /// guarded by IsInitHandlerCalled, while SetItemData runs on every reuse.
    /// </summary>
    private LoopListViewItem2 OnGetItemByRowColumn(LoopListView2 listView, int index)
    {
        LoopListViewItem2 item = listView.NewListViewItem("item");

        //一行一列
        var data = PlayerRankInfo[index];
        RankContentItem itemScript = item.GetComponent<RankContentItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(data, index, PlayerType, NeedFrdId);
        return item;
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener(EventIDs.S2CGetGirlFrdData, ShowGirlInfo);
        EventMgr.AddEventListener(EventIDs.S2CReqRankInfo, ShowItemList);
        EventMgr.AddEventListener(EventIDs.S2CReqRankInfoEnd, ShowItemList);
        EventMgr.AddEventListener(EventIDs.S2CGetWorshipFrd, Reqinfo);
    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener(EventIDs.S2CGetGirlFrdData, ShowGirlInfo);
        EventMgr.RemoveEventListener(EventIDs.S2CReqRankInfo, ShowItemList);
        EventMgr.RemoveEventListener(EventIDs.S2CReqRankInfoEnd, ShowItemList);
        EventMgr.RemoveEventListener(EventIDs.S2CGetWorshipFrd, Reqinfo);
    }
    public void Reqinfo()
    {
        NetMgr.GetHandler<RankHandler>().Req_get_girl_frd_data(Ranktype);
    }
    public void ShowGirlInfo()
    {
        var data = _RankModel.GetGirlFrdData();
        // For example, exp values 300, 500, 100 become 500, 300, 100.
        data.Sort((a, b) => b.exp.CompareTo(a.exp));//从大到小排序
        GirlFrdDatas = data;
        var roleArry = Singleton<TRoleInfoDataManager>.Instance.GetAllItem();
        int num = 0;
        // Companions with no matching role-table entry are skipped and take no podium slot. num
        // counts the filled slots, and both loops stop at three.
        foreach (var item in data)
        {
            foreach (var item2 in roleArry)
            {
                if (item2.Id == item.frd_id)
                {
                    switch (num)
                    {
                        case 0:
                            SetTopRankInfo(item2, item);
                            break;
                        case 1:
                            SetRankInfo(SecondBtn, SecondImage, SecondName, SecondFSnum, item2, item, 2);
                            break;
                        case 2:
                            SetRankInfo(ThirdlyBtn, ThirdImage, ThirdlyName, ThirdlyFSnum, item2, item, 3);
                            break;
                    }
                    num++;
                    if (num >= 3)
                        break;
                }
            }
            if (num >= 3)
                break;
        }
        Girl_frd_data = data;
        // The first reply selects slot 1 inside SetTopRankInfo; later replies invoke the top
        // button's click listeners through TriggerBtn instead.
        if (isInit)
        {
            TriggerBtn(TopBtn);
        }
        isInit = true;
    }

    private void TriggerBtn(GameObject btn)
    {
        btn.TryGetComponent<Button>(out var topButton);
        if (topButton)
        {
            topButton.onClick?.Invoke();
        }
    }

    bool isInit = false;

    private void SetTopRankInfo(TRoleInfoData role, girl_frd_data girlData)
    {
        // The board id comes from the leader's role row, the total or the weekly one depending on
        // Ranktype; the list shows that board.
        var rankType = Ranktype == 0 ? role.TotalRankType : role.WeekRankType;
        SetRankInfo(TopBtn, TopImage, TopName, TopFSnum, role, girlData, 1);

        PlayerType = rankType;

        NetMgr.GetHandler<RankHandler>().Req_rank_info(rankType);

        if (!isInit)
        {
            SetSelectedRank(1);
            PlayerRank = 1;
        }
    }

    private void SetRankInfo(GameObject btn, Image image, TextMeshProUGUI name, TextMeshProUGUI fsNum, TRoleInfoData role, girl_frd_data girlData, int rank)
    {
        SpriteMgr.SetSprite(image, "IconHead", role.HeadIcon);
        name.text = role.Name;
        fsNum.text = StringUtility.ToMoney(girlData.exp);
    }

    /// <summary>
    /// Switches to another companion's board: stores the board id and slot, requests that board's
    /// rank list and highlights the slot without waiting for the reply.
    /// </summary>
    public void OnIconChangTapRank(long type, int rank)
    {
        PlayerType = type;
        PlayerRank = rank;
        Debuger.Log("rankType:: " + type.ToString() + " rank: " + rank);
        NetMgr.GetHandler<RankHandler>().Req_rank_info(type);
        SetSelectedRank(rank);
    }

    List<Transform> gfInfos;
    /// <summary>
    /// rank is 1-based. Slot i is selected when i + 1 equals rank: it gets its ChoseMarkt and a 0.1
    /// second scale to 1.2, while the others scale back to 1. A rank outside 1 to 3 deselects all.
    /// The three transforms are looked up once and cached.
    /// </summary>
    private void SetSelectedRank(int rank)
    {
        gfInfos ??= new List<Transform>() {
            GirlFriendInfo.transform.Find("TopGirl/GFInfo"),
            GirlFriendInfo.transform.Find("SecondGirl/GFInfo"),
            GirlFriendInfo.transform.Find("ThirdlyGirl/GFInfo"),
        };

        for (int i = 0; i < gfInfos.Count; i++)
        {
            var isSelected = i + 1 == rank;
            gfInfos[i].Find("ChoseMarkt").gameObject.SetActive(isSelected);
            gfInfos[i].Find("infobg").gameObject.transform.DOScale(isSelected ? 1.2f : 1f, 0.1f);
        }
    }

    public void ShowItemList()
    {
        var roleInfoArray = Singleton<TRoleInfoDataManager>.Instance.GetAllItem();
        // 显示的女朋友ID
        NeedFrdId = GetNeedFrdId(roleInfoArray);
        PlayerRankInfo = _RankModel.GetAddRank(PlayerType);//此处排序
        // A null list from the model gives zero rows.
        int rankCount = PlayerRankInfo?.Count ?? 0;
        mLoopListView2.SetListItemCount(rankCount, false);
        mLoopListView2.RefreshAllShownItem();
        ShowMyInfo();
    }

    /// <summary>
    /// Returns the id of the first role whose weekly or total board id equals PlayerType, or 0 when
    /// none does. Rows compare this id with frd_id to decide the tribute marker.
    /// </summary>
    long GetNeedFrdId(TRoleInfoData[] roleInfoArray)
    {
        foreach (var item in roleInfoArray)
        {
            // 当前选择的女朋友
            if (item.WeekRankType == PlayerType || item.TotalRankType == PlayerType)
            {
                return item.Id;
            }
        }
        return 0;
    }

    public void ShowMyInfo()
    {
        var myRankInfo = _RankModel.GetMyRankInfo();
        // A negative rank means the player is not on this board: the placeholder number shows, the
        // rank label gets fixed text and the jump button is hidden.
        var myRanked = myRankInfo.rank >= 0;
        MyDefoultNum.gameObject.SetActive(!myRanked);
        MyRank.text = myRanked ? myRankInfo.rank.ToString() : "未上榜";
        MyPlaceBtn.SetActive(myRanked);
        if (myRanked)
            UIUtility.BindButtonClick(MyPlaceBtn, OnMyPlaceBtn, "bgm_tongyongdianji");

        // A score of exactly "0" swaps the info text for lockTEXT. The score must still parse as a
        // long for the amount label.
        var isZeroScore = myRankInfo.score == "0";
        lockTEXT.SetActive(isZeroScore);
        Myinfotext.SetActive(!isZeroScore);
        Mynum.text = StringUtility.ToMoney(long.Parse(myRankInfo.score));
    }

    public void OnMyPlaceBtn()
    {
        var myRankInfo = _RankModel.GetMyRankInfo();
        // Ranks are 1-based and list indices 0-based, so rank 5 scrolls to item 4 at offset 0.
        mLoopListView2.MovePanelToItemIndex((int)myRankInfo.rank - 1, 0);
    }
}
