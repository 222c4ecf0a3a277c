/*
 * Runs the dress-up screen for the current girlfriend: a scrolling list of her outfits and a prize
 * turntable that hands out fragments or gold. Creation builds the outfit list from the clothing
 * table. OnRefresh asks the server for draw and fragment data, and the events bound in OnBind fill
 * the counters, the list and the wheel. itemchange rebuilds the wheel slots and their weights from
 * the turntable table plus PrizeAwardInfo. SpinTheSpinner picks a weighted slot, animates the
 * wheel and requests the reward, while timers clear the spinning flag ifchoqu and show the result.
 * When no slot is left drawable, the wheel is reset on the server.
 */
using System.Collections.Generic;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using SuperScrollView;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;

public class RehanDlingView : UIWindow
{
    public GameObject CloseBtn;
    public GameObject GetDebrisBtn;
    public GameObject TurntablePanel;
    public GameObject RefreshBtn;
    public GameObject LotteryBtn;
    public GameObject CloseTurntableBtn;
    public LoopListView2 mLoopGridView;
    public TextMeshProUGUI NumOfClothingDebris;
    public TextMeshProUGUI AllPowerfulDebrisNum;
    public PlayerModel _PlayerModel;
    public RehanDlingModel _RehanDlingModel;
    public BagModel _BagModel;
    public GameObject Bg;
    public List<GameObject> itemList;
    /// <summary>
    /// Draw weights parallel to itemList, one per wheel slot in table order; a taken prize gets
    /// weight 0 so it can no longer be drawn.
    /// </summary>
    public List<int> Probability;
    public int RecordAngle;
    private float InitSpeed;
    private float DeltaSpeed;
    /// <summary>
    /// Prize records from RehanDlingModel. Null or empty means no draw yet, which makes the next
    /// spin skip the ad and shows FirstTime instead of SecondTime.
    /// </summary>
    List<prize_draw_info> PrizeAwardInfo;
    private int Sequence;
    List<TChangeClothesData> ClothingInfoOfGirl;
    /// <summary>
    /// Fragment item whose count is shown in NumOfClothingDebris; set in OnRefresh from the
    /// girlfriend's outfit with UnlockingCondition 0.
    /// </summary>
    public int FragmentID;
    public GameObject SecondTime;
    public GameObject FirstTime;
    /// <summary>
    /// True while a spin runs. It blocks closing the window or the turntable and starting another
    /// spin until CouldChoJiang or Result clears it.
    /// </summary>
    public bool ifchoqu = false;
    private bool isCanOff = false;
    /// <summary>
    /// False from the moment itemchange finds no prize left until the next itemchange, so a
    /// "ReflashTurntable" event then shows a popup instead of the result.
    /// </summary>
    public bool IfReflashtable = true;
    public long GiftID;

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn);
        UIUtility.BindButtonClick(GetDebrisBtn, OnGetDebrisBtn);
        UIUtility.BindButtonClick(RefreshBtn, OnRefreshBtn);
        UIUtility.BindButtonClick(LotteryBtn, OnLotteryBtn);
        UIUtility.BindButtonClick(CloseTurntableBtn, OnCloseTurntableBtn);
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();
        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _BagModel = ModelRegister.GetModel<BagModel>();
        // The outfit list uses the girlfriend id at creation time; the list view starts with zero
        // rows and gets its count only in InitClothingInfo.
        ChoseClothingInfoOfGirl();
        // 初始化列表
        mLoopGridView.InitListView(0, OnGetItemByRowColumn);
    }

    protected override void OnRefresh()
    {
        NetMgr.GetHandler<RehanDlingHandler>().Req_GetPrizeDrawData(_PlayerModel.GetGfId());
        var alldata = Singleton<TChangeClothesDataManager>.Instance.GetAllItem(); //Csv通用取法 这里取出皮肤表的全部表内容
        for (int i = 0; i < alldata.Length; i++)
        {
            // Every matching outfit with UnlockingCondition 0 triggers its own fragment request,
            // and FragmentID ends as the fragment of the last such row.
            if (_PlayerModel.GetGfId() == alldata[i].CorrespondID && alldata[i].UnlockingCondition == 0)
            {
                NetMgr.GetHandler<RehanDlingHandler>().Req_GetFrdCloFragmentData(_PlayerModel.GetGfId(), alldata[i].Id);
                FragmentID = alldata[i].Fragment;
            }
        }
    }

    public void ChoseClothingInfoOfGirl()
    {
        ClothingInfoOfGirl = new List<TChangeClothesData>();
        var alldata = Singleton<TChangeClothesDataManager>.Instance.GetAllItem(); //Csv通用取法 这里取出皮肤表的全部表内容
        for (int i = 0; i < alldata.Length; i++)
        {
            if (alldata[i].CorrespondID == _PlayerModel.GetGfId())
            {
                ClothingInfoOfGirl.Add(alldata[i]);
            }
        }
    }

    LoopListViewItem2 OnGetItemByRowColumn(LoopListView2 listView, int index)
    {
        TGFInfoData[] GFAllData = Singleton<TGFInfoDataManager>.Instance.GetAllItem();

        // Table ids start at 1, so list index 0 reads row 1.
        TChangeClothesData clotinginfo = Singleton<TChangeClothesDataManager>.Instance.GetItem(index + 1);

        // Jumps ahead by ClothingInfoOfGirl.Count rows at a time, at most once per girlfriend row,
        // until the row belongs to the current girlfriend. With 3 outfits each and list index 0,
        // rows 1, 4, 7 and so on are tried. This reaches her rows only when the table stores each
        // girlfriend's outfits as consecutive blocks of that size.
        for (int i = 0; i < GFAllData.Length; i++)
        {
            if (clotinginfo.CorrespondID == _PlayerModel.GetGfId())
                break;

            index = index + ClothingInfoOfGirl.Count;
            clotinginfo = Singleton<TChangeClothesDataManager>.Instance.GetItem(index + 1);
        }

        LoopListViewItem2 item = listView.NewListViewItem("item");
        RehanDlingContentItem itemScript = item.GetComponent<RehanDlingContentItem>();

        // Pooled items are reused, so button binding in Init runs once per item while SetItemData
        // runs on every bind.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        
        itemScript.SetItemData(clotinginfo, index);
        return item;
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("InitPrizeDrawData", GetPrizeDrawData);
        EventMgr.AddEventListener("GetFrdCloFragmentData", InitClothingInfo);
        EventMgr.AddEventListener("ReflashTurntable", GetPrizeinfo);
        EventMgr.AddEventListener("ReBornTurntable", GetPrizeinfoReborn);
        EventMgr.AddEventListener("UseShuiPian", ReflashClothingInfo);
        EventMgr.AddEventListener("FragmentChange", Changetext);
        EventMgr.AddEventListener("ChangeClothing", ReflashClothingInfo);
        EventMgr.AddEventListener("Openturntable", OnGetDebrisBtn);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("InitPrizeDrawData", GetPrizeDrawData);
        EventMgr.RemoveEventListener("GetFrdCloFragmentData", InitClothingInfo);
        EventMgr.RemoveEventListener("ReflashTurntable", GetPrizeinfo);
        EventMgr.RemoveEventListener("ReBornTurntable", GetPrizeinfoReborn);
        EventMgr.RemoveEventListener("UseShuiPian", ReflashClothingInfo);
        EventMgr.RemoveEventListener("FragmentChange", Changetext);
        EventMgr.RemoveEventListener("ChangeClothing", ReflashClothingInfo);
        EventMgr.RemoveEventListener("Openturntable", OnGetDebrisBtn);
    }

    /// <summary>
    /// Handler for "GetFrdCloFragmentData": fills both counters and gives the list its row count.
    /// After 0.2 seconds it calls StartPieceGuide, which reads a shown list item.
    /// </summary>
    public void InitClothingInfo()
    {
        NumOfClothingDebris.text = "碎片数量:" + _BagModel.GetItemNum(FragmentID).ToString();
        AllPowerfulDebrisNum.text = "万能碎片:" + _BagModel.GetItemNum(48).ToString();
        mLoopGridView.SetListItemCount(ClothingInfoOfGirl.Count, false);
        this.AttachTimer(0.2f, StartPieceGuide);
    }

    public void GetPrizeinfo()
    {
        // The 2.5-second delay equals the DORotate duration in SpinTheSpinner, so Result rebuilds
        // the wheel and shows the reward once the turn has ended.
        if (IfReflashtable)
        {
            PrizeAwardInfo = _RehanDlingModel.GetPrizeinfo();
            this.AttachTimer(2.5f, Result);
        }
        else
        {
            CommonHelper.ShowPop("转盘刷新中");
        }
    }

    public void GetPrizeinfoReborn()
    {
        // Unlike GetPrizeinfo, this rebuilds the wheel at once and shows no reward.
        PrizeAwardInfo = _RehanDlingModel.GetPrizeinfo();
        itemchange();
    }

    public void Result()
    {
        ifchoqu = false;
        itemchange();
        UIManager.Instance.Show<CongratulationsOnWinningView>();
    }

    /// <summary>
    /// Handler for "FragmentChange": updates both counters only. ReflashClothingInfo also redraws
    /// the shown items, for "UseShuiPian" and "ChangeClothing".
    /// </summary>
    public void Changetext()
    {
        NumOfClothingDebris.text = "碎片数量:" + _BagModel.GetItemNum(FragmentID).ToString();
        AllPowerfulDebrisNum.text = "万能碎片:" + _BagModel.GetItemNum(48).ToString();
    }

    public void ReflashClothingInfo()
    {
        mLoopGridView.RefreshAllShownItem();
        NumOfClothingDebris.text = "碎片数量:" + _BagModel.GetItemNum(FragmentID).ToString();
        AllPowerfulDebrisNum.text = "万能碎片:" + _BagModel.GetItemNum(48).ToString();
    }
    public void GetPrizeDrawData()
    {
        PrizeAwardInfo = _RehanDlingModel.GetPrizeinfo();
        itemchange();
    }

    public void OnCloseBtn()
    {
        if (ifchoqu)
        {
            CommonHelper.ShowPop("正在抽奖中");
            return;
        }

        UIManager.Instance.Hide<RehanDlingView>();
    }

    public void OnGetDebrisBtn()
    {
        TurntablePanel.SetActive(true);
        ifchoqu = false;
        itemchange();
    }

    public void OnCloseTurntableBtn()
    {
        // Closing is refused until guide Suite2 is complete or isCanOff is true, and after that
        // still refused while a spin runs.
        if (!MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.Suite2) && !isCanOff)
        {
            CommonHelper.ShowPop("请先完成当前新手引导");
        }
        else
        {
            if (!ifchoqu)
                TurntablePanel.SetActive(false);
            else
                CommonHelper.ShowPop("正在抽奖中");
        }
    }

    public void OnRefreshBtn()
    {
        // Only a completed ad sends the refresh request, with flag 1 as in ResetTurntable.
        SDKMgr.Instance.ShowRewardAd(ShowRefreshSucc, ShowRefreshFail, "换装刷新转盘", 1018);
    }
    public void ShowRefreshSucc()
    {
        Debug.Log("成功看完视频");
        NetMgr.GetHandler<RehanDlingHandler>().Req_ReqSetPrizeDrawData(_PlayerModel.GetGfId(), _RehanDlingModel.GetPrizeinfo(), 1);
    }
    public void ShowRefreshFail()
    {
        Debug.Log("未看完视频");
    }

  public void OnLotteryBtn()
    {
        if (ifchoqu)
        {
            CommonHelper.ShowPop("正在抽奖中");
            return;
        }
       // The first spin, with no prize records yet, skips both the ad and the guide check.
       if(PrizeAwardInfo == null || PrizeAwardInfo.Count==0)
    {
            SpinTheSpinner();
            return;
        }
    
        // Later spins need guide Suite2 complete and then a finished reward ad, whose success
        // callback starts the spin.
        if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.Suite2))
        {
            SDKMgr.Instance.ShowRewardAd(ShowLotterySucc, ShowLotteryFail, "换装抽奖", 1019);
            return;
        }
             CommonHelper.ShowPop("请先完成当前新手引导");
   }
    public void ShowLotterySucc()
    {
        Debug.Log("成功看完视频");
        SpinTheSpinner();
    }
    public void ShowLotteryFail()
    {
        Debug.Log("未看完视频");
        ifchoqu = false;
    }

    /// <summary>
    /// Weighted draw over Probability; the chosen slot is also stored in the Sequence field.
    /// </summary>
    public int SpinTheSpinnerResult()
    {
        var totalProbability = 0;
        Sequence = 0;

        for (int i = 0; i < Probability.Count; i++)
        {
            totalProbability = totalProbability + Probability[i];
        }

        // rand lies in [0, total). Example: weights 50, 0, 30, 20 and rand 60 give running sums
        // 50, 50, 80, so slot 2 wins. A zero weight never wins because its sum equals the previous
        // one. If all weights are 0, Next(0, 0) returns 0, no sum exceeds it, and slot 0 is
        // returned.
        var rand = new System.Random().Next(0, totalProbability);
        var result = 0;

        for (int i = 0; i < Probability.Count; i++)
        {
            result = result + Probability[i];
            // A weight of exactly 100 wins as soon as the loop reaches it, whatever rand is.
            if (Probability[i] == 100)
            {
                Sequence = i;
                break;
            }

            if (rand < result)
            {
                Sequence = i;
                break;
            }
        }

        return Sequence;
    }

    public void SpinTheSpinner()
    {
        ifchoqu = true;
        SoundMgr.Instance.PlayAudioAsync("bgm_zhuanpanchoujiang", SoundType.Sence, true);
        var id = _PlayerModel.GetGfId();
        // SingleAngle uses integer division. With 6 slots it is 60 degrees, so slot 2 ends at
        // 2*60+720 = 840 degrees, two full turns plus the slot offset, and slot 0 ends at 720.
        var unitRotate = itemList.Count;
        var SingleAngle = 360 / unitRotate;
        var Sequence = SpinTheSpinnerResult();
        Bg.transform.localRotation = new Quaternion(0, 0, 0, 0);
        if (Sequence == 0)
        {
            RecordAngle = (720);
        }
        else
        {
            RecordAngle = Sequence * SingleAngle + 720;
        }

        // OutExpo eases the 2.5-second turn; FastBeyond360 keeps the full turns instead of taking
        // the shortest path.
        Bg.transform.DORotate(new Vector3(0, 0, RecordAngle), 2.5f, RotateMode.FastBeyond360)
            .SetEase(Ease.OutExpo);
        var alldata = Singleton<TClothingTurntableDataManager>.Instance.GetAllItem();
        for (int i = 0; i < alldata.Length; i++)
        {
            // The prize row is found from the slot number. Rows Sequence and Sequence + 6 are
            // tried for the current girlfriend; if both fail, row Sequence + 12 is used without a
            // check. Each path records the prize in the model, sends the records with flag 0,
            // grants the reward and updates the model data.
            if (i == Sequence)
            {
                if (id == alldata[i].CorrespondID)
                {
                    _RehanDlingModel.AddPrizeinfo(alldata[i].Id, 0);
                    GiftID = alldata[i].Id;
                    NetMgr.GetHandler<RehanDlingHandler>().Req_ReqSetPrizeDrawData(id,
                        _RehanDlingModel.GetPrizeinfo(), 0);
                    prizeGet(alldata[i]);
                    _RehanDlingModel.Setdata(alldata[i].Fragment, alldata[i].Quantity, 2);
                    break;
                }

                i = i + 6;
                if (id == alldata[i].CorrespondID)
                {
                    _RehanDlingModel.AddPrizeinfo(alldata[i].Id, 0);
                    GiftID = alldata[i].Id;
                    NetMgr.GetHandler<RehanDlingHandler>().Req_ReqSetPrizeDrawData(id,
                        _RehanDlingModel.GetPrizeinfo(), 0);
                    prizeGet(alldata[i]);
                    _RehanDlingModel.Setdata(alldata[i].Fragment, alldata[i].Quantity, 2);
                    break;
                }
                
                i = i + 6;
                _RehanDlingModel.AddPrizeinfo(alldata[i].Id, 0);
                GiftID = alldata[i].Id;
                NetMgr.GetHandler<RehanDlingHandler>().Req_ReqSetPrizeDrawData(id,
                    _RehanDlingModel.GetPrizeinfo(), 0);
                prizeGet(alldata[i]);
                _RehanDlingModel.Setdata(alldata[i].Fragment, alldata[i].Quantity, 2);
            }
        }

        // Fires 0.2 seconds before the 2.5-second tween ends, clearing ifchoqu and stopping the
        // looping wheel sound.
        this.AttachTimer(2.3f, CouldChoJiang);
    }

    public void CouldChoJiang()
    {
        ifchoqu = false;
        SoundMgr.Instance.StopAudio(SoundType.Sence);
    }
  public void prizeGet(TClothingTurntableData data)
    {
        // Fragment 1 is paid as gold: Quantity times the Amount of the first TFreeCoins row whose
        // level range holds the player's earn level, so Quantity 3 and Amount "1000" add 3000
        // gold. With no matching row, Costspecie stays 0 and the request adds 0. Any other value
        // is an item id, granted Quantity times.
        if (data.Fragment == 1)
        {
            var alldata = Singleton<TFreeCoinsDataManager>.Instance.GetAllItem();
            long Costspecie=0;
            for (int i = 0; i < alldata.Length; i++)
            {
                if (_PlayerModel.Getearnlvl() >= alldata[i].Minlevel &&
                    _PlayerModel.Getearnlvl() <= alldata[i].Maxlevel)
                {
                    Costspecie = long.Parse(alldata[i].Amount);
                    break;
                }
            }
                NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, data.Quantity * Costspecie, ItemMfr.Turntable);
        }
        else
        {
            NetMgr.GetHandler<BagHandler>().ReqAddCoin(data.Fragment, data.Quantity, ItemMfr.debris);
        }
    }

    public void itemchange()
    {
        // The wheel starts each rebuild marked refreshable; the flag turns false at the end only
        // when no slot has a nonzero weight.
        IfReflashtable = true;
        var sequence = 1;
    
        var id = _PlayerModel.GetGfId();
        var playerlvl = _PlayerModel.Getearnlvl();
        var hasPrizeLeft = false;
        itemList.Clear();
        Probability.Clear();
        if (PrizeAwardInfo == null || PrizeAwardInfo.Count == 0)
        {
            SecondTime.SetActive(false);
            FirstTime.SetActive(true);
        }
        else
        {
            SecondTime.SetActive(true);
            FirstTime.SetActive(false);
        }

        var alldata = Singleton<TClothingTurntableDataManager>.Instance.GetAllItem();
        // Each turntable row of the current girlfriend fills the next scene slot, "item1", "item2"
        // and so on, in table order, so the slot number minus one is the index into itemList and
        // Probability.
        for (int i = 0; i < alldata.Length; i++)
        {
         
            if (id == alldata[i].CorrespondID)
            {
                int sum = 0;
                if (this.PrizeAwardInfo != null && this.PrizeAwardInfo.Count != 0)
                {
                    for (int f = 0; f < PrizeAwardInfo.Count; f++)
                    {
                        if (PrizeAwardInfo[f].pd_id == alldata[i].Id)
                        {
                            // A matching record with a status other than 1 marks the prize as
                            // taken, giving it weight 0 and showing the slot mask; a matching
                            // record with status 1 leaves the prize drawable.
                            if (PrizeAwardInfo[f].status != 1)
                            {
                                Probability.Add(0);
                                sum = 1;
                                this.Bg.gameObject.transform.Find("item" + sequence.ToString() + "/mask")
                                    .gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }

                var item1 = this.Bg.gameObject.transform.Find("item" + sequence.ToString()).gameObject;
                var icon = this.Bg.gameObject.transform.Find("item" + sequence.ToString() + "/icon")
                    .GetComponent<Image>();
                var num = this.Bg.gameObject.transform.Find("item" + sequence.ToString() + "/num")
                    .GetComponent<TextMeshProUGUI>();
                string SpritesName;
                // Gold slots show Quantity times the Amount for the player's level, formatted by
                // ToMoney, the same sum prizeGet grants; other slots show the plain Quantity. If
                // no level row matches, num keeps its previous text.
                if (alldata[i].Fragment != 1)
                {
                    SpritesName = "HZ_TB_01";
                    num.text = alldata[i].Quantity.ToString();
                }
                else
                {
                    SpritesName = "SJHG_TB_02";
                    var alldata1 = Singleton<TFreeCoinsDataManager>.Instance.GetAllItem();
                    for (int j = 0; j < alldata1.Length; j++)
                    {
                        if (playerlvl >= alldata1[j].Minlevel && playerlvl <= alldata1[j].Maxlevel)
                        {
                            num.text = StringUtility.ToMoney(alldata[i].Quantity * long.Parse(alldata1[j].Amount));
                            break;
                        }
                    }
                }

               

                SpriteMgr.SetSprite(icon, "IconItem", SpritesName);
                if (sum != 1)
                {
                    this.Bg.gameObject.transform.Find("item" + sequence.ToString() + "/mask").gameObject
                        .SetActive(false);
                    // The row's UnlockingCondition serves as the draw weight of this slot.
                    Probability.Add(alldata[i].UnlockingCondition);
                }

                itemList.Add(item1);
                sequence++;    
                for (int j = 0; j < Probability.Count; j++)
                {
                    if (Probability[j] != 0)
                        hasPrizeLeft = true;
                }
              
            
            }
           
        }

        // Also reached when the girlfriend has no turntable rows; the reset runs half a second
        // later and sends the records with flag 1.
        if (!hasPrizeLeft)
        {
            IfReflashtable = false;
            this.AttachTimer(0.5f,ResetTurntable);
        }
    }

    public void ResetTurntable()
    {
        var id = _PlayerModel.GetGfId();
        NetMgr.GetHandler<RehanDlingHandler>().Req_ReqSetPrizeDrawData(id,
            _RehanDlingModel.GetPrizeinfo(), 1);
        ifchoqu = false;
    }    
    private void StartPieceGuide()
    {
        // The guide runs only while Suite2 is unfinished, and it points at the unlock button of
        // the list's second shown item.
        if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.Suite2)) return;
        var item = mLoopGridView.GetShownItemByIndex(1).GetComponent<RehanDlingContentItem>();
        UIManager.Instance.Show<GuideView>(new GuideViewData { guideId = GuideConst.Suite2, targetBtn = item.UnlockBtn, createBtn = true });
    }

    protected override void OnDied()
    {
        base.OnDied();
    }
}
