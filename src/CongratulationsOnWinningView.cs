/*
 * Shows a reward popup with an icon and a text line, plays a sound and an effect, and pulses a tip
 * text. When the caller passes CongratulationsOnWinningViewData, its icon and description are used
 * directly. Without it, the reward stored in RehanDlingModel picks the label and amount.
 * Confirming closes the panel and dispatches "CloseGXHD", which FreeCoinView listens for to close
 * itself.
 */
using DG.Tweening;
using HotUpdateScripts;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityTimer;
public class CongratulationsOnWinningViewData
{
    public string icon;
    public string desc;
}

public class CongratulationsOnWinningView : UIWindow
{
    #region 脚本工具生成的代码
    public GameObject ConsureBtn;
    public TextMeshProUGUI CoinNum;
    public Image Icon;
    private RehanDlingModel _rehanDlingModel;
    private PlayerModel _playerModel;
    public GameObject Txposition;
    public   GameObject TipsText;
    /// <summary>
    /// Kept so DotweenChange and OnDied can kill a running pulse before starting another or when
    /// the window dies.
    /// </summary>
    public DG.Tweening.Sequence TipsSeq;
    #endregion
    private CongratulationsOnWinningViewData _viewData;



    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(ConsureBtn, OnConsureBtn);
        _rehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        // The pulse starts 1.6 seconds after creation through a timer attached to this window.
        this.AttachTimer(1.6f, DotweenChange);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        _viewData = (CongratulationsOnWinningViewData)UserData;
        SoundMgr.Instance.PlayAudioAsync("bgm_gongxihuode",SoundType.Sence,false);
        // Data passed in by the caller takes priority over the reward stored in the model.
        if (_viewData != null)
        {
            SpriteMgr.SetSprite(Icon, "IconItem", _viewData.icon);
            CoinNum.text =_viewData.desc ;
        }
        else
        {
            // Item1 selects the reward kind, Item2 is the amount and Item3 is a further mode for
            // gold.
            var giftData = _rehanDlingModel.Getdata();
            // Any id other than 1 or 48 is labelled as clothing fragments, 48 as universal
            // fragments. Both use the same icon.
            if (giftData.Item1 != 1 && giftData.Item1 != 48)
            {
                CoinNum.text = "服装碎片：" + giftData.Item2;
                SpriteMgr.SetSprite(Icon, "IconItem", "HZ_TB_01");
            }
            else if (giftData.Item1 == 48)
            {
                CoinNum.text = "万能碎片：" + giftData.Item2;
                SpriteMgr.SetSprite(Icon, "IconItem", "HZ_TB_01");
            }
            else if (giftData.Item3 == 2)
            {
                TFreeCoinsData[] tFreeCoinsDatas = TFreeCoinsDataManager.Instance.GetAllItem();
                for (int i = 0; i < tFreeCoinsDatas.Length; i++)
                {
                    if (_playerModel.Getearnlvl() >= tFreeCoinsDatas[i].Minlevel &&
                        _playerModel.Getearnlvl() <= tFreeCoinsDatas[i].Maxlevel)
                    {
                        CoinNum.text = "金币：" + (giftData.Item2 * long.Parse(tFreeCoinsDatas[i].Amount)).ToMoney();
                    }
                }
            }
            else
            {
                // Other gold rewards show Item2 as the coin amount.
                CoinNum.text = "金币：" + giftData.Item2.ToMoney();
            }
        }
        this.AttachEffect(EffectType.effect, "E2D_com_gongxihuode",parent:Txposition.gameObject.transform.GetComponent<RectTransform>());
    }


    #region 按钮事件


    public void OnConsureBtn()
    {
       ClosePanel();
       EventMgr.Dispatch("CloseGXHD");
    }

    /// <summary>
    /// One pulse scales the tip to 1.3 over 0.8 seconds, and the callback then scales it back to 1
    /// over 0.8 seconds.
    /// </summary>
    public void DotweenChange()
    {
        if (TipsSeq != null)
        {
            TipsSeq.Kill();
        }
        TipsSeq = DG.Tweening.DOTween.Sequence();
        TipsSeq.Append(TipsText.transform.DOScale(1.3f, 0.8f));
        TipsSeq.AppendCallback(ShowTextAniEnd);
    }

    public   void  ShowTextAniEnd()
    {
        TipsText.transform.DOScale(1f, 0.8f);
    }
    #endregion


    protected override void OnDied()
    {
        base.OnDied();
        if (TipsSeq != null)
        {
            TipsSeq.Kill();
            TipsSeq = null;
        }
    }
}
