/*
 * Window for the sidebar entry reward: OnCreate binds the close, confirm and enter buttons, sets
 * the reward model data and hides the reward panel. Each refresh pays 10000 coins at most once,
 * guarded by a local flag and granted only when getLaunchOptionsSync returns true, then shows the
 * panel with that amount.
 */
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class AddCourtesyView : UIWindow
{
    

    public GameObject CloseBtn;
    public GameObject ConsureBtn;
    public GameObject GetPanle;
    public TextMeshProUGUI CoinNumGet;
    public RehanDlingModel _RehanDlingModel;
    //微信
    public GameObject wxShowImage;
    //快手
    public GameObject ksShowImage;
    //抖音
    public GameObject dyShowImage;

    public GameObject enterBtn;
    protected override void OnCreate()
    {
        base.OnCreate();
        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn,Music.bgm_tongyongdianji);
        // Confirm and close share OnCloseBtn, so both just close the window.
        UIUtility.BindButtonClick(ConsureBtn, OnCloseBtn,Music.bgm_tongyongdianji);
        UIUtility.BindButtonClick(enterBtn, OnEnterBtn, Music.bgm_tongyongdianji);

        _RehanDlingModel.Setdata(1,10000,1);
        GetPanle.SetActive(false);
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();

        if (LocalDataMgr.GetInt("AddSidebarEntryAward", 0) == 0)
        {
            if (SDKMgr.Instance.getLaunchOptionsSync())
            {
                // The flag is written before the coin request, so a later refresh never pays
                // again.
                LocalDataMgr.SetInt("AddSidebarEntryAward", 1);
                NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, 10000, ItemMfr.MakeMoney);
                GetPanle.SetActive(true);
                CoinNumGet.text = "10000";
            }  
        }
        // The three platform images and the enter button are hidden on every refresh, whatever the
        // reward outcome.
        wxShowImage.SetActive(false);
        ksShowImage.SetActive(false);
        dyShowImage.SetActive(false);
        enterBtn.SetActive(false);
    }

    private void OnEnterBtn()
    {
        SDKMgr.Instance.EnterSiderBar();
    }

    public void OnCloseBtn()
    {
        ClosePanel();

    }
}
