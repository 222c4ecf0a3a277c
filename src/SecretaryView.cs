/*
 * Shows a grid of secretary entries from TSecretaryDataManager, plus a tacit-level panel whose
 * upgrade is paid for by watching a rewarded ad. OnCreate binds the buttons, reads the saved tacit
 * level from PlayerModel, starts an empty grid and asks the server for secretary data. The
 * S2CSecretayinfo reply runs inititem, which sizes the grid. Other server events refresh all rows,
 * one row or the tacit level. Each of these paths ends in ChangeMQinfo, which rebuilds the level
 * text and the coin bonus. MqLevel is the view's own copy of the level: it is raised before the
 * server request and reloaded from PlayerModel when FreshSecretaryMqlvl arrives.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine;

public class SecretaryView : UIWindow
{
    public LoopGridView mLoopGridView;
    public int Maxlevel;
    /// <summary>
    /// 等级
    /// </summary>
    public TMPro.TextMeshProUGUI mqLEVEL;

    /// <summary>
    /// 金币
    /// </summary>
    public TMPro.TextMeshProUGUI Mqcoin;

    /// <summary>
    /// 最大等级
    /// </summary>
    private List<int> _secretaryDataMaxlevel;

    /// <summary>
    /// 秘书缓存
    /// </summary>
    private SecretaryModel _secretaryModel;

    /// <summary>
    /// 玩家
    /// </summary>
    private PlayerModel _playerModel;

    /// <summary>
    /// 默契引导页面
    /// </summary>
    public GameObject MqPanel;


    /// <summary>
    /// 退出画面
    /// </summary>
    public GameObject quitBtn;



    /// <summary>
    /// 默契按钮
    /// </summary>
    public GameObject mqBtn;


    /// <summary>
    /// 关闭默契界面的按钮
    /// </summary>
    public GameObject closeMqBtn;


    /// <summary>
    /// 升级（默契）按钮
    /// </summary>
    public GameObject mqUpBtn;

    /// <summary>
    /// 默契等级
    /// </summary>
    public long MqLevel;


    /// <summary>
    /// 默契金币
    /// </summary>
    private long mqCoin;

    private float lastUpMoneyTime;



    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(quitBtn, OnquitBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(mqBtn, OnmqBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(closeMqBtn, OncloseMqBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(mqUpBtn, OnmqUpBtn, "bgm_tongyongdianji");
        _secretaryModel = ModelRegister.GetModel<SecretaryModel>();
        // The grid starts with zero items; the real count is set from the table in inititem after
        // the server reply, so no row is built before then.
        mLoopGridView.InitGridView(0, OnGetItemByRowColumn);
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        // The raw level written here is replaced by the percentage text that ChangeMQinfo writes
        // at the end of OnCreate.
        this.mqLEVEL.text = _playerModel.Getsecretary_mq_lvl().ToString();
        this.MqLevel= _playerModel.Getsecretary_mq_lvl();
        NetMgr.GetHandler<SecretaryHandler>().Req_SecretayLevel(0);

        ChangeMQinfo();
    }

    /// <summary>
    /// Grid indexes are zero-based while table rows are looked up as index+1, so row 0 shows item
    /// 1; ReflashItemByID applies the same offset in reverse.
    /// </summary>
    private LoopGridViewItem OnGetItemByRowColumn(LoopGridView _loopGridView, int index, int row, int column)
    {
        var itemData = Singleton<TSecretaryDataManager>.Instance.GetItem(index+1);
        LoopGridViewItem item = _loopGridView.NewListViewItem("item");
        SecretaryContentItem itemScript = item.GetComponent<SecretaryContentItem>();
        // Init runs only once per pooled item; a recycled item skips it and only receives new
        // data.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(itemData, index);
        return item;
    }


    public void OnquitBtn()
    {
        ClosePanel();
    }

    public void OnmqBtn()
    {
        MqPanel.SetActive(true);
    }

    public void OnmqUpBtn()
    {
        // The level rises only in the success callback; a failed or skipped ad just logs.
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc,ShowAdFail, "秘书默契升级",1017);
    }

    /// <summary>
    /// 没看完广告回调
    /// </summary>
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    
    /// <summary>
    /// 成功看完广告有回调
    /// </summary>
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        //当前等级
        ChangeSecretaryMQ();
    }

    /// <summary>
    /// 更改默契信息
    /// </summary>
    public void ChangeMQinfo()
    {
        var tLevelOfAgreement = Singleton<TLevelOfAgreementDataManager>.Instance.GetAllItem();
        // Level 0 gets fixed text rather than a table lookup.
        if (MqLevel == 0)
        {
            this.mqLEVEL.text = "0%" + "->" + "1%";
        }
        else
        {
            // Finds the row whose Leved equals MqLevel and shows its TacitAddition and that value
            // plus one, so an addition of 5 gives "5%->6%". If no row matches, the text keeps
            // whatever it showed before.
            for (int i = 0; i < tLevelOfAgreement.Length; i++)
            {
                if (tLevelOfAgreement[i].Leved == MqLevel)
                {
                    this.mqLEVEL.text = tLevelOfAgreement[i].TacitAddition.ToString() + "%" + "->" +
                                        (tLevelOfAgreement[i].TacitAddition + 1).ToString() + "%";
                    break;
                }
            }
        }
        
        // The model recomputes the coin bonus before ShowSecretarymoney reads it, so these two
        // calls must stay in this order.
        _secretaryModel.SetSecretaryMoneyAddition();
        this.ShowSecretarymoney();
    }


    /// <summary>
    /// 展示默契金币
    /// </summary>
    public void ShowSecretarymoney()
    {
        Mqcoin.text = StringUtility.ToMoney(_secretaryModel.GetSecretaryMoneyAddition());
    }

    public void ChangeSecretaryMQ()
    {
        // Only the local copy is raised here; the display changes when FreshSecretaryMqlvl
        // triggers flashMq, which reloads the level from PlayerModel.
        MqLevel++;
        NetMgr.GetHandler<SecretaryHandler>().Req_SetSecretaryMQlevel(MqLevel);
    }

    public void OncloseMqBtn()
    {
        MqPanel.SetActive(false);
    }

    
    
    /// <summary>
    /// 请求数据刷新
    /// </summary>
    public void flashMq()
    {
        // Replaces any local increment with the level PlayerModel now holds.
        MqLevel= _playerModel.Getsecretary_mq_lvl();
        ChangeMQinfo();
    }




    protected override void OnRefresh()
    {
        base.OnRefresh();
    }
    
    protected override void OnBind()
    {
        base.OnBind();
        // Each listener added here is removed in OnUnbind with the same handler, so binding and
        // unbinding must stay paired.
        EventMgr.AddEventListener("S2CSecretayinfo",inititem);
        EventMgr.AddEventListener("S2CAddSecretary",ReflashItem);
        EventMgr.AddEventListener<int>("FreshSecretaryInfoById", ReflashItemByID);
        EventMgr.AddEventListener("FreshSecretaryMqlvl", flashMq);

    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CSecretayinfo",inititem);
        EventMgr.RemoveEventListener("S2CAddSecretary",ReflashItem);
        EventMgr.RemoveEventListener<int>("FreshSecretaryInfoById", ReflashItemByID);
        EventMgr.RemoveEventListener("FreshSecretaryMqlvl", flashMq);

    }

    public void inititem()
    {
        int itemTotalCount = Singleton<TSecretaryDataManager>.Instance.GetItemCount();
        mLoopGridView.SetListItemCount(itemTotalCount, false);
        
        ChangeMQinfo();
    }

    /// <summary>
    /// 刷新秘书
    /// </summary>
    public void ReflashItem()
    {
        mLoopGridView.RefreshAllShownItem();
        ChangeMQinfo();
    }
    
    /// <summary>
    /// 刷新秘书
    /// </summary>
    public void ReflashItemByID(int _id)
    {
        // The one-based ID becomes a zero-based grid index. The call returns null when that row is
        // off screen; then only the tacit info is refreshed, and the row gets fresh data from
        // OnGetItemByRowColumn when it scrolls back into view.
        LoopGridViewItem item = mLoopGridView.GetShownItemByItemIndex(_id-1);
        if (item!=null)
        {
            var itemData = Singleton<TSecretaryDataManager>.Instance.GetItem(_id);
            SecretaryContentItem itemScript = item.GetComponent<SecretaryContentItem>();
            itemScript.SetItemData(itemData, _id - 1);

        }
        ChangeMQinfo();
    }

    
}
