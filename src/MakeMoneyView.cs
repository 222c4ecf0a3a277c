/*
 * Runs the tap-to-earn window: each tap earns the current level's gold, keeps it in a local total
 * and sends it to the server in batches, while a character animation, sounds and effects play.
 * Taps within 0.3 s of the last send only add to the local total. A coroutine that is restarted on
 * every tap flushes the total and returns the character to idle after 0.5 s without taps.
 * ChangeinfoUpgradeBtn reads the config row for the earn level, fills the labels and the per-tap
 * amount, and swaps the character when the row's role changes; many events re-run it. The upgrade
 * button repeats while held, and when gold runs short it offers a rewarded ad that upgrades
 * several levels. OnBind and OnUnbind pair the event listeners, and OnUnbind also flushes unsent
 * gold.
 */
using DG.Tweening;
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityTimer;
using HotUpdateScripts;
using CatJson;

public class MakeMoneyView : UIWindow
{
    public TextMeshProUGUI Makemoneylevel;
    public TextMeshProUGUI MakeMoneyGuideLevel;
    public TextMeshProUGUI UpNeedMoney;
    public TextMeshProUGUI UpGuideNeedMoney;
    public TextMeshProUGUI MakemoneytimesMoney;
    public TextMeshProUGUI MakemoneyGuidetimesMoney;
    /// <summary>
    /// Cost to upgrade from the current level, parsed from config in ChangeinfoUpgradeBtn;
    /// OnupgradeBtn copies it into ChangeMoneyNum when that is zero.
    /// </summary>
    public long UpNeedMoneynum;
    /// <summary>
    /// Cost sent with the upgrade request; StartUpMakeCoinLv resets it to 0, so the next press
    /// reads UpNeedMoneynum again.
    /// </summary>
    public long ChangeMoneyNum;
    public TextMeshProUGUI ICONnum;
    /// <summary>
    /// Working level: ChangeinfoUpgradeBtn raises 0 to 1 for the config lookup, and OnupgradeBtn
    /// increments it to get the target level of the request.
    /// </summary>
    public long level = 0;
    /// <summary>
    /// Gold per tap, Obtain × (income level + 1); for example Obtain 50 at income level 2 gives
    /// 150. While it is 0, taps only show a popup.
    /// </summary>
    public long AddCoinnum;
    private MakemoneyModel _makemoneyModel;
    private PlayerModel _playerModel;
    private SecretaryModel _secretaryModel;
    /// <summary>
    /// Realtime of the last send; taps less than 0.3 s after it are batched, and the tap tip
    /// appears once 1 s has passed since it.
    /// </summary>
    private float lastSendTime ;
    private float lastClickTime;
    private float lastUpMoneyTime;
    /// <summary>
    /// Gold earned by taps and not yet sent; SendTotalMoney zeroes it.
    /// </summary>
    private long totalMoney;
    public GameObject manposition;
    public Image bg;
    public Image bgStandbyApplication;
    public Image HeadGirl;
    public GameObject RingXZ;
    public GameObject SecretaryPosition;
    public GameObject SecretaryLockCondition;
    public GameObject StockLockCondition;
    public TextMeshProUGUI SecretaryCoin;
    public RectTransform CoinNumPositon;
    /// <summary>
    /// Pool of floating number items, one per child of CoinNumPositon, rebuilt on every refresh.
    /// </summary>
    private CoinNumShowItem[] _CoinNumShowItem;
    /// <summary>
    /// Per-tap Obtain without the income multiplier; this is the number the floating items show.
    /// </summary>
    private Int64 RecordCoinnum;
    public GameObject MoneyPosition;
    public GameObject MaxScree;
    public GameObject MakeMoneyBtn;
    /// <summary>
    /// True while the tap animation runs; it is set only once the character effect exists, and it
    /// is cleared by CheckClickInterval and ManChange.
    /// </summary>
    private bool IsPlaying = false;
    /// <summary>
    /// Handle of the character effect; -1 makes PlayManAnim attach a new effect instead of reusing
    /// the old one.
    /// </summary>
    private int uiEffectID = -1;

    private const float checkInterval = 0.5f;
    /// <summary>
    /// Cached so the coroutine does not allocate a new wait object on every tap.
    /// </summary>
    private WaitForSeconds checkIntervalWaitForSeconds = new WaitForSeconds(checkInterval);
    /// <summary>
    /// Restarted on every tap, so its 0.5 s wait always counts from the latest tap.
    /// </summary>
    private Coroutine checkClickCoroutine;
    private Timer longPressTimer;

    public GameObject TipsMakeMoney;

    public GameObject MissionTips;
    public TextMeshProUGUI MissionTipsText;
    private HallTaskItem[] _hallTaskItems;

    public GameObject CoinExpression;
    /// <summary>
    /// Pulse tween of the coin icon; Textseq is the pulse tween of the tap tip. Each is killed
    /// before it is replaced.
    /// </summary>
    private Sequence seq;
    private Sequence Textseq;
    public GameObject TXpositin;
    private Timer upMoneyGuideTimer;
    /// <summary>
    /// RoleImage of the current config row; it serves as the prefix of the character effect name
    /// and as the value compared to detect a character change.
    /// </summary>
    public string ManplayerName;
    public GameObject UpearlMoneyputon;
    public GameObject UpearlMoneyputonGuide;
    public GameObject gameObjectFree;
    public TextMeshProUGUI FanbeiMakeMoney;

    public GameObject bubble;

    public TextMeshProUGUI earnTimeText;
    public GameObject secretaryBtn;
    public GameObject stockBtn;
    public GameObject freeCoinBtn;
    public GameObject voluntarilyBtn;
    public GameObject earningsBtn;
    public GameObject upgradeBtn;
    public GameObject quitBtn;

    int goldEffId;

    /// <summary>
    /// Baseline level: once the earn level passes it by 5 or more, it moves up to the current level
    /// and use_num, the sum of upgrade costs spent since, restarts at 0.
    /// </summary>
    public long Make_MoneyLv;
    public long use_num;
    /// <summary>
    /// 是否改变角色
    /// </summary>
    bool isChangeManPlayer;

    // 长按功能相关变量
    private bool isLongPressing = false;
    /// <summary>
    /// Time.time at pointer down; OnPointerUp compares it with LONG_PRESS_DELAY.
    /// </summary>
    private float longPressStartTime = 0f;
    private const float LONG_PRESS_DELAY = 0.5f; // 长按判断延迟时间

    /*-------------------------------------------------Unity生命周期--------------------------------------------------------------*/
    protected override void OnCreate()
    {
        base.OnCreate();
        _makemoneyModel = ModelRegister.GetModel<MakemoneyModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _secretaryModel = ModelRegister.GetModel<SecretaryModel>();

        // The tap button plays its own sound, while the other buttons use the common click sound.
        UIUtility.BindButtonClick(MakeMoneyBtn, OnmakeMoneyBtnClick,isPlaySound:true);
        UIUtility.BindButtonClick(secretaryBtn, OnsecretaryBtnClick,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(stockBtn, OnstockBtnClick,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(freeCoinBtn, OnfreeCoinBtnClick,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(voluntarilyBtn, OnvoluntarilyBtnClick,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(earningsBtn, OnearningsBtnClick,"bgm_tongyongdianji");
        // 绑定长按事件
        UIUtility.BindUIEvent(upgradeBtn, EventTriggerType.PointerDown, OnPointerDown);
        UIUtility.BindUIEvent(upgradeBtn, EventTriggerType.PointerUp, OnPointerUp);
        UIUtility.BindUIEvent(upgradeBtn, EventTriggerType.PointerExit, OnPointerExit);
        UIUtility.BindButtonClick(quitBtn, OnquitBtn,"bgm_tongyongdianji");

        // Every second, updates the tap tip and the auto-earn countdown.
        this.AttachTimer(1f, IfNotClickMakeMoney, isLooped: true);
        // 1.6 s matches DotweenChange's 0.8 s grow plus 0.8 s shrink, so the tip pulses
        // continuously.
        this.AttachTimer(1.6f, DotweenChange, isLooped: true);
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();

        level = _playerModel.Getearnlvl();
        ICONnum.text=StringUtility.ToMoney(_playerModel.GetGold());

        InitCoinNumShowItems();
        level =_playerModel.Getearnlvl();
        ShowGuideText();
        ChangeFanbeiMakeMoney();

        // The bubble is hidden from income level 20 upwards.
        if(_playerModel.Getincome_lvl()>=20)
        {
            bubble.SetActive(false);
        }

        // Not awaited; the rest of the refresh runs one frame later.
        RefreshAsync();
    }

    private async UniTask RefreshAsync()
    {
        await UniTask.DelayFrame(1);

        SpriteMgr.SetSprite(HeadGirl, "Hall", "ZJM_TSBT_LA" + _playerModel.GetGfId(), false, false);

        ChangeinfoUpgradeBtn();
        showSecretary();
        LevelConditon();

        //开启赚钱引导
        StartMakeMoneyGuide();
        // 开启升级引导
        StartUpMoneyGuide();

        RefreshMissionTips();
        // 进入赚钱界面 通知视频暂停
        EventMgr.Dispatch<bool>("EnterMakeMoney", false);
        EventMgr.Dispatch<bool>("VideoPause",true);

        //隐藏Bgm图标
        SoundMgr.Instance.SetBgmShow(false);

        Make_MoneyLv = _playerModel.Getearnlvl();
    }

    public void InitCoinNumShowItems()
    {
        // Every child of CoinNumPositon is expected to hold a CoinNumShowItem; all start hidden
        // and free.
        _CoinNumShowItem = new CoinNumShowItem[CoinNumPositon.childCount];

        for (int i = 0; i < CoinNumPositon.childCount; i++)
        {
            _CoinNumShowItem[i] = CoinNumPositon.GetChild(i).GetComponent<CoinNumShowItem>();
            _CoinNumShowItem[i].gameObject.SetActive(false);
            _CoinNumShowItem[i].isShow = false;
        }
    }

    private void AddGold()
    {
        // Takes the first item that is not showing; when all are busy it falls back to item 0, so
        // a fast burst overwrites that item.
        CoinNumShowItem p = _CoinNumShowItem[0];
        for (int i = 0; i < _CoinNumShowItem.Length; i++)
        {
            if (_CoinNumShowItem[i].isShow == false)
            {
                p = _CoinNumShowItem[i];
                break;
            }
        }
        p.SetItemData(RecordCoinnum, CoinExpression);
    }

    public void IfNotClickMakeMoney()
    {
        // lastSendTime changes only when gold is sent, so taps batched locally do not keep the tip
        // hidden; the tap handler hides it directly.
        if (Time.realtimeSinceStartup - lastSendTime >= 1f)
            TipsMakeMoney.SetActive(true);
        else
            TipsMakeMoney.SetActive(false);

        SetMakeMoneyAddCoininfo();
    }

    public void DotweenChange()
    {
        // Killing the running sequence keeps two scale tweens from fighting over the tip.
        if (Textseq != null)
            Textseq.Kill();
        Textseq = DOTween.Sequence();
        Textseq.Append(TipsMakeMoney.transform.DOScale(1.3f, 0.8f));
        Textseq.AppendCallback(ShowTextAniEnd);
    }

    public void ShowTextAniEnd()
    {
        TipsMakeMoney.transform.DOScale(1f, 0.8f);
    }

    public void ChangeinfoUpgradeBtn()
    {
        LevelConditon();
        RefreshMissionTips();
        level = _playerModel.Getearnlvl();
        // Tracks how far the level has moved past the baseline, for example baseline 10 and level
        // 15 moves the baseline to 15 and clears use_num.
        if (level - Make_MoneyLv>=5)
        {
            Make_MoneyLv = level;
            use_num = 0;
        }
        if (level == 0)
        {
            level = 1;
        }
        TMainGameplayDataManager.Instance.GetAllItem();
        TMainGameplayData dataItem = TMainGameplayDataManager.Instance.GetItem((int)level, true);
        // A next-level row exists, so the level is not maxed and the upgrade cost applies.
        if (TMainGameplayDataManager.Instance.GetItem((int)level + 1, false) != null)
        {
            UpNeedMoney.text = StringUtility.ToMoney(Int64.Parse(dataItem.UpgradeCost)) + "金升级";
            UpGuideNeedMoney.text = StringUtility.ToMoney(Int64.Parse(dataItem.UpgradeCost)) + "金升级";
            UpNeedMoneynum = long.Parse(dataItem.UpgradeCost);
            // If the player can afford it, the label shows the next level; otherwise it shows the
            // furthest level the ad upgrade reaches, for example "LV.7->LV.17", and shows the free
            // button.
            if (_playerModel.GetGold() >= UpNeedMoneynum)
            {
                Makemoneylevel.text = string.Format("LV.{0}->LV.{1}", level, level + 1);
                MakeMoneyGuideLevel.text = string.Format("LV.{0}->LV.{1}", level, level + 1);
                gameObjectFree.SetActive(false);
            }
            else
            {
                Makemoneylevel.text = string.Format("LV.{0}->LV.{1}", level, CalUpgradeLv());
                MakeMoneyGuideLevel.text = string.Format("LV.{0}->LV.{1}", level, CalUpgradeLv());
                gameObjectFree.SetActive(true);
            }
        }
        else
        {
            Makemoneylevel.text = "已满级";
            MakeMoneyGuideLevel.text = "已满级";
            // At max level the raw config cost string is shown unformatted.
            UpNeedMoney.text = dataItem.UpgradeCost;
            UpGuideNeedMoney.text = dataItem.UpgradeCost;
            ShowGuideText();
            gameObjectFree.SetActive(false);
        }
        MakemoneytimesMoney.text = dataItem.Obtain + "金/次";
        MakemoneyGuidetimesMoney.text = dataItem.Obtain + "金/次";
        RecordCoinnum = long.Parse(dataItem.Obtain);

        // Income level n multiplies the per-tap gold by n + 1; level 0 leaves Obtain as it is.
        if (_playerModel.Getincome_lvl() != 0)
        {
            AddCoinnum = (StringUtility.ToInt( dataItem.Obtain) * (_playerModel.Getincome_lvl() + 1));
        }
        else
        {
            AddCoinnum = StringUtility.ToInt(dataItem.Obtain);
        }

        // Compared before the overwrite; only a changed role rebuilds the character and the main
        // background, while the standby background below is set on every call.
        isChangeManPlayer = ManplayerName != dataItem.RoleImage;
        ManplayerName = dataItem.RoleImage;

        SpriteMgr.SetTextureSprite(bgStandbyApplication, $"MakeMoneyBg/{dataItem.BackgroundPicture}", true);
        // 是否需要改变角色
        if (isChangeManPlayer)
        {
            ManChange(dataItem.RoleImage, dataItem.BackgroundPicture);
        }
    }

    public void ManChange(string Manname, string Bgname)
    {
        // Cleared so that the next tap starts the tap sound and animation on the new character.
        IsPlaying = false;
        if (seq != null)
            seq.Kill();
        if (manposition.transform.childCount > 0)
        {
            // Unity destroys objects at the end of the frame, so childCount stays fixed while this
            // index loop runs.
            for (int i = 0; i < manposition.transform.childCount; i++)
            {
                Destroy(manposition.transform.GetChild(i).gameObject);
            }
        }
        SpriteMgr.SetTextureSprite(bg, $"MakeMoneyBg/{Bgname}", true);
        if (!IsPlaying)
        {
            // The old effect is being destroyed, so -1 forces PlayManAnim to attach a new one.
            uiEffectID = -1;
            RectTransform iconTran = manposition.transform.GetComponent<RectTransform>();
            // "lowboss" and "boss" get fixed offsets; every other role is placed at the origin.
            // The same offsets appear at every PlayManAnim call.
            if (Manname == "lowboss")
            {
                Vector2 vec = new Vector2();
                vec.x = -127;
                vec.y = -125;
                PlayManAnim(vec, string.Empty, iconTran);
            }
            else if (Manname == "boss")
            {
                Vector2 vec = new Vector2();
                vec.x = -67;
                vec.y = -137;
                PlayManAnim(vec, string.Empty, iconTran);
            }
            else
            {
                PlayManAnim(Vector2.zero, string.Empty, iconTran);
            }
        }
    }

    public void LevelConditon()
    {
        // Both lock overlays are shown first, then hidden at earn level 50 and 1000, the same
        // thresholds the button handlers check.
        SecretaryLockCondition.SetActive(true);
        StockLockCondition.SetActive(true);
        if (_playerModel.Getearnlvl() >= 50)
        {
            SecretaryLockCondition.SetActive(false);
        }
        if (_playerModel.Getearnlvl() >= 1000)
        {
            StockLockCondition.SetActive(false);
        }
    }

    /*-------------------------------------------------展示方法--------------------------------------------------------------*/
    public void showSecretary()
    {
        LoadSecretary();
    }

    public async UniTask LoadSecretary()
    {
        // The coin-per-second label is updated at once; the effects follow a frame later.
        GetSecretaryCoinnum();
        await UniTask.DelayFrame(1);
        List<SprotoType.secretary_info> data = _secretaryModel.Getsecretaryinfo();
        if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                // Each secretary id maps to a child named "Secretary{id}"; its old effect is
                // removed before a new one is attached.
                Transform tra = SecretaryPosition.transform.Find($"Secretary{data[i].id}");
                for (int j = 0; j < tra.childCount; j++)
                {
                    Destroy(tra.GetChild(j).gameObject);
                }
                RectTransform tranformIcon = tra.GetComponent<RectTransform>();
                
                this.AttachEffect(EffectType.item, $"Secretary{data[i].id}",tranformIcon);
                // Yields one frame after every third secretary (i = 3, 6, …) so that effect
                // creation is spread across frames.
                if(i%3==0&&i>0)
                {
                    await UniTask.DelayFrame(1);
                }
            }
        }
    }
    private void PlayManAnim(Vector2 vec,string animName, RectTransform parent)
    {
        // Without an effect, attaches the one named ManplayerName + animName, for example "boss" +
        // "zong". An empty animName means the idle state, so the looping tap sound is stopped.
        if (uiEffectID == -1)
        {
            uiEffectID =  this.AttachEffect(EffectType.item, ManplayerName + animName, vec,-1f,parent);
            if (string.IsNullOrEmpty(animName))
            {
                SoundMgr.Instance.StopAudio(SoundType.Sence);
            }
        }
        else
        {
            // Otherwise reuses the existing effect: it reinitialises the Spine skeleton, resets it
            // to the setup pose and loops animName on track 0, with an empty name meaning "idle".
            Transform ani = PrefabManager.Instance.GetEffectObj(uiEffectID).EffectTrans;
            if (ani == null) return;
            Spine.Unity.SkeletonGraphic skeletonAnimation = ani.GetComponent<Spine.Unity.SkeletonGraphic>();
            if(skeletonAnimation != null)
            {
                // 重新初始化动画组件
                skeletonAnimation.Initialize(true);
                // 重置动作状态
                skeletonAnimation.Skeleton.SetToSetupPose();
                // 播放动作
                if (string.IsNullOrEmpty(animName))
                {
                    animName = "idle";
                    SoundMgr.Instance.StopAudio(SoundType.Sence);
                }
                skeletonAnimation.AnimationState.SetAnimation(0, animName, true);
                // Update(0) and LateUpdate apply the new pose in this frame instead of the next
                // one.
                skeletonAnimation.Update(0); 
                skeletonAnimation.LateUpdate();
            }
            RectTransform iconTran = ani.GetComponent<RectTransform>();
            iconTran.anchoredPosition = vec;
        }
    }
    /*-------------------------------------------------点击方法--------------------------------------------------------------*/

    public void OnmakeMoneyBtnClick()
    {
        // A tap cancels any repeating upgrade timer.
        if (longPressTimer != null)
        {
            longPressTimer.Cancel();
            longPressTimer = null;
        }
        if (seq != null)
            seq.Kill();
        seq = DOTween.Sequence();
        seq.Append(CoinExpression.transform.DOScale(1.3f, 0.3f));
        seq.AppendCallback(ShowAniEnd);

        TipsMakeMoney.SetActive(false);
        // Only the first tap of a burst starts the looping sound and the tap animation; IsPlaying
        // becomes true only if the effect actually exists.
        if (!IsPlaying)
        {
            //播放音
            SoundMgr.Instance.PlayAudioAsync("bgm_gaoqiandianji", SoundType.Sence, true);
            //播放人物准备动画
            RectTransform iconTran = manposition.transform.GetComponent<RectTransform>();
            if (ManplayerName == "lowboss")
            {
                Vector2 vec = new Vector2();
                vec.x = -127;
                vec.y = -125;
                PlayManAnim(vec, "zong", iconTran);
            }
            else if (ManplayerName == "boss")
            {
                Vector2 vec = new Vector2();
                vec.x = -67;
                vec.y = -137;
                PlayManAnim(vec, "zong", iconTran);
            }
            else
            {
                PlayManAnim(Vector2.zero, "zong", iconTran);
            }
            if (PrefabManager.Instance.GetEffectObj(uiEffectID).EffectTrans != null)
            {
                IsPlaying = true;
            }
        }
        // Restarting the coroutine means the burst ends 0.5 s after the last tap.
        if (checkClickCoroutine != null)
        {
            StopCoroutine(checkClickCoroutine);
        }
        checkClickCoroutine = StartCoroutine(CheckClickInterval());

        if (AddCoinnum != 0)
        {
            // 如果短时间内多次请求 本地处理
            if (Time.realtimeSinceStartup - lastSendTime < 0.3f)
            {
                totalMoney += AddCoinnum;
                ICONnum.text = (StringUtility.ToMoney(_playerModel.GetGold() + totalMoney));
                AddGold();
            }
            else
            {
                // Once the LimitTask guide is complete, only sending taps are counted; the 5th and
                // the 10th counted tap open the auto-earn and double-earn views.
                if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.LimitTask))
                {
                    _makemoneyModel.SetClickMakeMoneyTimes();
                    if (_makemoneyModel.getClickMakeMoneyTimes() == 5)
                    {
                        UIManager.Instance.Show<AutomaticEarningView>();
                    }
                    if (_makemoneyModel.getClickMakeMoneyTimes() == 10)
                    {
                        UIManager.Instance.Show<DoubleEarningsView>();
                    }
                }

                totalMoney += AddCoinnum;
                SendTotalMoney();
                AddGold();
            }
        }
        else
        {
            CommonHelper.ShowPop("请先升级赚钱等级");
        }
        OnAddgoldClick();

        // The ring shows while the model's delay time is above 1.
        if (_makemoneyModel.GetDelaytime() > 1)
        {
            RingXZ.SetActive(true);
        }
        else
        {
            RingXZ.SetActive(false);
        }
    }

    public void ShowAniEnd()
    {
        CoinExpression.transform.DOScale(1f, 0.3f);
    }

    public void OnAddgoldClick()
    {
        RectTransform tran = this.transform.GetComponent<RectTransform>();
        Vector2 localPoint;
        // Converts the click position into this window's local space so the effect appears under
        // the finger.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(tran, UIUtility.GetButtonClickPosition(), UIRoot.Instance.UICamera, out localPoint);
        // Within 0.5 s of the last recorded click the alternate effect plays and lastClickTime is
        // not updated, so the plain effect plays at most once per 0.5 s during a burst.
        if (Time.realtimeSinceStartup - lastClickTime < 0.5f)
        {
            this.AttachEffect(EffectType.effect,"E2D_gold_click2", localPoint,0.8f, tran);
            return;
        }
        else
        {
            this.AttachEffect(EffectType.effect, "E2D_gold_click", localPoint,0.8f,  tran);
        }
        lastClickTime = Time.realtimeSinceStartup;
    }

    void PlayGoldEff()
    {
        // Returns while the previous gold effect is still valid, so only one plays at a time.
        PrefabObject obj = PrefabManager.Instance.GetEffectObj(goldEffId);
        if (obj != null && !obj.IsInvalid)
            return;
        RectTransform con = MoneyPosition.GetComponent<RectTransform>();
        goldEffId = this.AttachEffect(EffectType.effect, "E2D_love_gold", con, 2);
    }

    public void OnmakeMoneyBtnClicktoListen()
    {
        // Handler for "IfOpenAuoClick": the same gold batching as a tap, but without sound,
        // animation, effects, tap counters or the flush coroutine. Pending gold therefore waits
        // for a later call past 0.3 s, a tap coroutine, or unbind.
        if (AddCoinnum != 0)
        {
            // 如果短时间内多次请求 本地处理
            if (Time.realtimeSinceStartup - lastSendTime < 0.3f)
            {
                totalMoney += AddCoinnum;
                ICONnum.text = (StringUtility.ToMoney(_playerModel.GetGold() + totalMoney));
                AddGold();
            }
            else
            {
                totalMoney += AddCoinnum;
                SendTotalMoney();
                AddGold();
            }
        }
        else
        {
            CommonHelper.ShowPop("请先升级赚钱等级");
        }

        if (_makemoneyModel.GetDelaytime() > 1)
        {
            RingXZ.SetActive(true);
        }
        else
        {
            RingXZ.SetActive(false);
        }
    }
    private IEnumerator CheckClickInterval()
    {
        Debuger.Log("进入检测点击间隔");
        // 等待一段时间，每次有新的点击都会重置
        yield return checkIntervalWaitForSeconds;
        Debuger.Log("停止所有音乐");
        SoundMgr.Instance.StopAudio(SoundType.Sence);
        RectTransform iconTran = manposition.transform.GetComponent<RectTransform>();
        if (ManplayerName == "lowboss")
        {
            Vector2 vec = new Vector2();
            vec.x = -127;
            vec.y = -125;
            PlayManAnim(vec, string.Empty, iconTran);
        }
        else if (ManplayerName == "boss")
        {
            Vector2 vec = new Vector2();
            vec.x = -67;
            vec.y = -137;
            PlayManAnim(vec, string.Empty, iconTran);
        }
        else
        {
            PlayManAnim(Vector2.zero, string.Empty, iconTran);
        }
        IsPlaying = false;
        // Flushes the taps that were batched locally during the burst.
        SendTotalMoney();
    }

    /// <summary>
    /// Sends the coins of the taps kept locally since the last send.
    /// </summary>
    private void SendTotalMoney()
    {
        // Returns with nothing to send and leaves lastSendTime unchanged, so the batching window
        // does not move.
        if (totalMoney == 0)
        {
            return;
        }
        NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, totalMoney, ItemMfr.MakeMoney);
        // The local total is cleared as soon as the request is sent; the gold label is later
        // rewritten from the model by OnCurrencyChanged.
        totalMoney = 0;
        lastSendTime = Time.realtimeSinceStartup;
    }

    public void MoneyChange(int itemId)
    {
        ICONnum.text = StringUtility.ToMoney(_playerModel.GetGold());
    }
    /*
*点击秘书
*/
    public void OnsecretaryBtnClick()
    {
        if (_playerModel.Getearnlvl() < 50)
        {
            CommonHelper.ShowPop("主玩法大展宏图50级解锁");
            return;
        }

        UIManager.Instance.Show<SecretaryView>();
    }
    /*
     *点击股市
     */
    public void OnstockBtnClick()
    {
        if (_playerModel.Getearnlvl() < 1000)
        {
            CommonHelper.ShowPop("主玩法大展宏图1000级解锁");
            return;
        }

        UIManager.Instance.Show<StockView>();
    }
    /*
*点击点金
*/
    public void OnfreeCoinBtnClick()
    {
        UIManager.Instance.Show<FreeCoinView>();
    }
    /*
*点击自动赚金
*/
    public void OnvoluntarilyBtnClick()
    {
        UIManager.Instance.Show<AutomaticEarningView>();
    }
    /*
*点击翻倍赚钱
*/
    public void OnearningsBtnClick()
    {
        UIManager.Instance.Show<DoubleEarningsView>();
    }    
    /*
    *点击升级
    */
    public void OnupgradeBtn()
    {
        level = _playerModel.Getearnlvl();
        // No row for the next level means max level.
        if (TMainGameplayDataManager.Instance.GetItem((int)level + 1, false) == null)
        {
            CommonHelper.ShowPop("该玩法已满级");
            return;
        }
        // Zero means no pending cost, so the current level's cost is used.
        if (ChangeMoneyNum == 0)
        {
            ChangeMoneyNum = UpNeedMoneynum;
        }
        if (_playerModel.GetGold() >= ChangeMoneyNum)
        {
            level++;
            // Requests are limited to one per 0.25 s; level is incremented even when throttled,
            // but the next call reads it again from the model.
            if (Time.realtimeSinceStartup - lastUpMoneyTime >= 0.25f)
            {
                lastUpMoneyTime = Time.realtimeSinceStartup;
                StartUpMakeCoinLv();
            }
        }
        else
        {
            // 资金不足时停止长按并展示广告
            StopLongPress();
            SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "MakeMoney", 10000);
        }

        RectTransform iconTran = TXpositin.GetComponent<RectTransform>();
        this.AttachEffect(EffectType.effect, "E2D_biankuang02_lq", iconTran, 2);
        ShowGuideText();
    }
    private void StartUpMakeCoinLv()
    {
        // 赚钱等级提升数据处理
        NetMgr.GetHandler<MakeMoneyHandler>().Req_SetMakeCoinLevel(level, ChangeMoneyNum);
        use_num += UpNeedMoneynum;
        ChangeinfoUpgradeBtn();
        ChangeMoneyNum = 0;
    }

    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // The ad upgrades to the furthest reachable level and sends the ChangeMoneyNum that
        // OnupgradeBtn left set.
        level = CalUpgradeLv();
        StartUpMakeCoinLv();
    }

    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    /// <summary>
    /// 可升级赚钱等级计算
    /// </summary>
    /// <returns></returns>
    private int CalUpgradeLv()
    {
        // Scans up to 10 levels ahead and stops at the first missing row. For example, at level 95
        // with rows up to 100 it returns 100, and at max level it returns 0.
        int curLv = (int)_playerModel.Getearnlvl();

        int num = 0;
        for (int i = curLv + 1; i <= curLv + 10; i++)
        {
            bool isFull = TMainGameplayDataManager.Instance.GetItem(i, false) == null;
            if (isFull)
            {
                break;
            }
            num = i;
        }
        return num;
    }

    #region 长按功能实现
    private void OnPointerDown(BaseEventData eventData)
    {
        // The repeating timer started below first fires after 0.4 s.
        isLongPressing = true;
        longPressStartTime = Time.time;
        // 启动连续升级逻辑
        StartLongPress();
    }

    private void OnPointerUp(BaseEventData eventData)
    {
        if (isLongPressing)
        {
            StopLongPress();
            // 如果长按时间很短，执行单次升级
            if (Time.time - longPressStartTime < LONG_PRESS_DELAY)
            {
                OnupgradeBtn();
            }
        }
    }

    private void OnPointerExit(BaseEventData eventData)
    {
        // Leaving the button ends the hold without a final upgrade.
        if (isLongPressing)
        {
            StopLongPress();
        }
    }

    private void StartLongPress()
    {
        // Cancels any earlier timer so that only one repeating upgrade timer exists.
        if (longPressTimer != null)
        {
            longPressTimer.Cancel();
            longPressTimer = null;
        }

        // 延迟开始连续升级，避免误触
        longPressTimer = this.AttachTimer(0.4f, () =>
        {
            if (isLongPressing)
            {
                OnupgradeBtn();
            }
        }, isLooped: true);
    }

    private void StopLongPress()
    {
        isLongPressing = false;
        
        // 停止定时器
        if (longPressTimer != null)
        {
            longPressTimer.Cancel();
            longPressTimer = null;
        }
    }
    #endregion
    /*
*点击退出
*/
    public void OnquitBtn()
    {
        // 通知退出赚钱界面 开启视频播放
        EventMgr.Dispatch<bool>("EnterMakeMoney", true);
        EventMgr.Dispatch<bool>("VideoPause",false);
        SoundMgr.Instance.SetBgmShow(true);
        SoundMgr.Instance.StopAudio(SoundType.Sence);
        ClosePanel();
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener<int>("UpdateCurrencyNum", OnCurrencyChanged);
        EventMgr.AddEventListener("IfOpenAuoClick", OnmakeMoneyBtnClicktoListen);
        EventMgr.AddEventListener("S2CAddSecretary", showSecretary);
        EventMgr.AddEventListener("MakeMoneyLevelChange", ChangeinfoUpgradeBtn);
        EventMgr.AddEventListener("S2CSecretayinfo", GetSecretaryCoinnum);
        EventMgr.AddEventListener("FreshSecretaryInfo", GetSecretaryCoinnum);
        EventMgr.AddEventListener("FreshSecretaryMqlvl", GetSecretaryCoinnum);

        EventMgr.AddEventListener<int>("GuideComplete", OnGuideComplete);
        EventMgr.AddEventListener("TaskProgressUpdate", RefreshMissionTips);
        EventMgr.AddEventListener("S2Cupdateuserincomelvl", ChangeFanbeiMakeMoney);
        EventMgr.AddEventListener("SecretaryMoney", GetSecretaryCoinnum);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<int>("UpdateCurrencyNum", OnCurrencyChanged);
        EventMgr.RemoveEventListener("IfOpenAuoClick", OnmakeMoneyBtnClicktoListen);
        EventMgr.RemoveEventListener("S2CAddSecretary", showSecretary);
        EventMgr.RemoveEventListener("MakeMoneyLevelChange", ChangeinfoUpgradeBtn);
        EventMgr.RemoveEventListener("S2CSecretayinfo", GetSecretaryCoinnum);
        EventMgr.RemoveEventListener("FreshSecretaryInfo", GetSecretaryCoinnum);
        EventMgr.RemoveEventListener("FreshSecretaryMqlvl", GetSecretaryCoinnum);
        EventMgr.RemoveEventListener<int>("GuideComplete", OnGuideComplete);
        EventMgr.RemoveEventListener("TaskProgressUpdate", RefreshMissionTips);
        EventMgr.RemoveEventListener("S2Cupdateuserincomelvl", ChangeFanbeiMakeMoney);
        EventMgr.RemoveEventListener("SecretaryMoney", GetSecretaryCoinnum);
        // Sends any gold still pending from batched taps before the window unbinds.
        SendTotalMoney();
    }

    /// <summary>
    /// 刷新任务展示
    /// </summary>
    public void RefreshMissionTips()
    {
        // Finds the role-upgrade row whose Id equals the friend level, then shows the first unmet
        // requirement of the following row. The loop skips the last row, and when no row matches
        // the tip keeps its previous state.
        SprotoType.frd_info frdInfo = _playerModel.GetFrdData();
        List<SprotoType.secretary_info> data = _secretaryModel.Getsecretaryinfo();
        TRoleUpgradeData[] datas = TRoleUpgradeDataManager.Instance.GetAllItem();
        for (int i = 0, length = datas.Length; i < length - 1; i++)
        {
            TRoleUpgradeData curData = datas[i];
            TRoleUpgradeData nextData = datas[i + 1];
            int lockNum = 0;
            if (frdInfo.lvl == curData.Id)
            {
                if (nextData.FemaleConfidant != 0)
                {
                    if (data.Count < nextData.FemaleConfidant)
                    {
                        MissionTipsText.text = string.Format("还需要解锁{0}个秘书", nextData.FemaleConfidant - data.Count);
                        MissionTips.SetActive(true);
                    }
                    else
                    {
                        MissionTips.SetActive(false);
                    }
                }
                else
                {
                    lockNum++;
                }
                if (nextData.MakeMoneyLv != 0)
                {
                    // An unmet earn-level requirement overrides the secretary text.
                    if (_playerModel.Getearnlvl() < nextData.MakeMoneyLv)
                    {
                        MissionTipsText.text = string.Format("大展宏图达到{0}级", nextData.MakeMoneyLv);
                        MissionTips.SetActive(true);
                    }
                    else
                    {
                        // The secretaries' tip, if they are missing, stays.
                        MissionTips.SetActive(nextData.FemaleConfidant != 0 && data.Count < nextData.FemaleConfidant);
                    }
                }
                else
                {
                    lockNum++;
                }
                // 两个条件都未配置时隐藏任务提示
                if (lockNum == 2)
                {
                    MissionTips.SetActive(false);
                }
                break;
            }
        }
    }


    public void GetSecretaryCoinnum()
    {
        SecretaryCoin.text = StringUtility.ToMoney(_secretaryModel.GetSecretaryMoneyAddition()) + "/S";
    }

    #region 事件监听
    // 数值改变
    private void OnCurrencyChanged(int itemId)
    {
        // Only gold changes matter; the upgrade labels are refreshed because affordability may
        // have changed.
        if (itemId != (int)CurrencyId.Gold)
            return;
        RefreshGoldNum();
        ChangeinfoUpgradeBtn();
    }
    //刷新金币数值
    private void RefreshGoldNum()
    {
        Int64 num = _playerModel.GetGold();
        ICONnum.text = (StringUtility.ToMoney(num));
    }
    #endregion

    #region 引导
    // 开启赚钱引导
    private void StartMakeMoneyGuide()
    {
        // Shows the tap guide until MakeMoney2 is complete.
        if(MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.MakeMoney2))
        {
            return;
        }
        UIManager.Instance.Show<GuideView>(new GuideViewData
        {
            guideId = GuideConst.MakeMoney2,
            targetBtn = MakeMoneyBtn,
            fullBtn = true,
            btnPos = -0.2f*Vector3.up
        });
    }

    private void StopUpMoneyGuideTimer()
    {
        if (upMoneyGuideTimer != null )
        {
            upMoneyGuideTimer.Cancel();
            upMoneyGuideTimer = null;
        }
    }

    private void OnGuideComplete(int guideId)
    {
        if(guideId == GuideConst.MakeMoney2)
        {
            StartUpMoneyGuide();
        }
    }
    // 开启升级引导
    private void StartUpMoneyGuide()
    {
        // A one-shot 5 s delay, restarted on every refresh and when MakeMoney2 completes; the
        // upgrade guide shows only when MakeMoney2 is complete and MakeMoney3 is not.
        StopUpMoneyGuideTimer();
        upMoneyGuideTimer = this.AttachTimer(5f, () =>
        {
            if (!MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.MakeMoney2))
                return;
            GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
            if (guideHandler.CheckGuideComplete(GuideConst.MakeMoney3))
                return;
            UIManager.Instance.Show<GuideView>(new GuideViewData
            {
                guideId = GuideConst.MakeMoney3,
                targetBtn = upgradeBtn,
                createBtn = true
            });
        });
    }
    #endregion

    public void ShowGuideText()
    {
        // The guide variant of the upgrade label stays visible until MakeMoney3 is complete.
        if(MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.MakeMoney3))
        {
            UpearlMoneyputon.SetActive(true);
            UpearlMoneyputonGuide.SetActive(false);
        }
        else
        {
            UpearlMoneyputon.SetActive(false);
            UpearlMoneyputonGuide.SetActive(true);
        }
    }

    public void ChangeFanbeiMakeMoney()
    {
        // The displayed multiplier is income level + 1, and AddCoinnum is then recomputed.
        FanbeiMakeMoney.text = string.Format("当前{0}倍", _playerModel.Getincome_lvl() + 1);
        ChangeinfoUpgradeBtn();
    }

    protected override void OnDied()
    {
        base.OnDied();
        // Stops timers and tweens so that none of them touch this window after it is destroyed.
        StopLongPress();
        StopUpMoneyGuideTimer();
        if(seq != null)
        {
            seq.Kill();
            seq = null;
        }
        if(Textseq != null)
        {
            Textseq.Kill();
            Textseq = null;
        }
    }


    public void SetMakeMoneyAddCoininfo()
    {
        long delayTime = _makemoneyModel.GetDelaytime();
        // A delay of 0 hides the countdown.
        if (delayTime == 0)
        {
            earnTimeText.gameObject.SetActive(false);
            return;
        }
        // For example, 3725 s gives h=1, m=floor(62.08−60)=2 and s=3725−120−3600=5, shown as
        // "01:02:05"; 125 s gives "02:05".
        float h = Mathf.FloorToInt(delayTime / 3600f);
        float m = Mathf.FloorToInt(delayTime / 60f - h * 60);
        float s = Mathf.FloorToInt(delayTime - m * 60 - h * 3600);
        if (h!=0)
        {
            earnTimeText.text = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
        }
        else
        {
            earnTimeText.text =m.ToString("00") + ":" + s.ToString("00");
        }
        earnTimeText.gameObject.SetActive(true);
    }

    class FormData
    {
        public string use_type;
        public long use_num;
        public long level_after;
        public long level_before;
        public string game_id;
        public string chanal;
        /* 角色Id */
        public string uid;
    }
}
