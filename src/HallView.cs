/*
 * Runs the main hall screen. It binds the hall buttons and body-part hotspots to views and sounds,
 * loops the girlfriend's default videos, and plays an interaction video after five taps on one
 * body part. Repeating timers add secretary gold, tick the earn-money delay, give automatic
 * affection exp, pulse hints and refresh red dots. OnCreate runs once: it caches models, binds
 * buttons, starts timers and sends the first requests. OnBind and OnUnbind add and remove matching
 * event listeners. OnRefresh runs on each show and restarts the video loop and the guide chain.
 * OnDied stops tweens, the exp and tip timers, and the start-love effect.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UIFramework;
using DG.Tweening;
using System;
using EventDispatcher;
using Main;
using SprotoType;
using HotUpdateScripts;
using UnityEngine.Events;
using ParticleEffect;
using Spine.Unity;
using UnityEngine.Video;
using UnityTimer;

public class HallView : UIWindow
{ 
    public HallViewTL hallViewTL;

    public HallViewTR hallViewTR;

    public HallViewSysOpen hallSystemOpen;

    public GameObject chatMsgBtn;

    public GameObject chatMsgBtnRed;

    public GameObject makeMoneyBtn;

    public GameObject addHeartBtn;

    public GameObject loveBtn;

    public GameObject tiShenBtn;

    public GameObject tiShenRed;

    public GameObject giftBtn;

    public GameObject haoGanBtn;

    public GameObject replacementBtn;

    public GameObject autoBtn;

    public GameObject freeCoinBtn;

    public GameObject ClickAddTips;

    public GameObject makeMoneyTips;

    private VideoPlayer videoPlayer;
    /// <summary>
    /// Model references are cached once in OnCreate, and every handler below uses them without a
    /// null check.
    /// </summary>
    private PlayerModel _playerModel;
    private SecretaryModel _secretaryModel;
    private InLoveModel _inLoveModel;
    private RehanDlingModel _rehanDlingModel;
    private ChatModel _chatModel;

    /// <summary>
    /// These timers are created through AttachTimer. The five in OnCreate and the auto-exp timer
    /// pass true as the fourth argument. The delayed actions in StartAddTips and OnStartLoveClick
    /// pass false.
    /// </summary>
    private Timer SecretaryAddCoinTimer;
    private Timer OpenAutoClickTimer;
    private Timer AutoAddExpTimer;
    private Timer LoveGodGiftTimer;
    private Timer AddTipsTimer;
    private Timer TextChangeofHallView;
    private Timer RedButtonChangeTimer;
    private Timer IfOpenAutoTimer;
    private Timer MakeMoneytips;
    private Timer tiShenifShowTimer;
    private Sequence Textseq;
    private Sequence RedSeq;
    private Sequence MakeMoneyText;

    /// <summary>
    /// Pool of floating-heart items, one per child of addHearts, filled by InitAddHeartItems. The
    /// exp methods take the first item whose isShow is false and fall back to item 0 when all are
    /// busy.
    /// </summary>
    private AddHeartItem[] _heartItems;
    public RectTransform addHearts;

    public GameObject startLoveMask;

    public GameObject startLoveBtn;

    public TextMeshProUGUI loveTips;

    public GameObject faceObj;
    public GameObject chestObj;
    public GameObject legObj;

    /// <summary>
    /// partIndex is the body part tapped last (0 face, 1 chest, 2 leg). clickTimes counts taps in a
    /// row on that part. Tapping a different part restarts the count at 1.
    /// </summary>
    private int partIndex;
    private int clickTimes;

    /// <summary>
    /// Set true by every manual tap and reset to false only when StartAutoAddFrdExp rebuilds the
    /// timer. Both the tap path and the timer path pass it to AddFrdExp.
    /// </summary>
    private bool showExpPop = false;

    /// <summary>
    /// Zero means no start-love button effect is attached. OnNeedShowLoveBtn sets it, and
    /// ShowPlayVideo and ClearEff reset it.
    /// </summary>
    int startLoveEffId = 0;

    /// <summary>
    /// Allows only one interaction video at a time. PlayDefaultVideo clears it when the default
    /// loop takes over again.
    /// </summary>
    private bool isShowInteractionVideo;

    /// <summary>
    /// Blocks repeat start-love clicks, both during the one-second delay and while ShowPlayVideo is
    /// awaiting.
    /// </summary>
    private bool isInLoveVideo = false;

    private MakemoneyModel _makemoneyModel;

    public Image ManIcon;
    public Image GirlIcon;

    /// <summary>
    /// Config video ids for the current girlfriend and dress, rebuilt by RefreshVideoIds and played
    /// in order by PlayDefaultVideo.
    /// </summary>
    private int[] defaultVideoIds;

    /// <summary>
    /// Index of the next default video to play. It always points one step past the video now
    /// playing, wrapped to the array length.
    /// </summary>
    private int lastDefaultIndex;

    /// <summary>
    /// Interaction video ids split by body part: indexes 0–1 face, 2–3 chest, 4 and above leg.
    /// </summary>
    private int[] interactionIds;

    /// <summary>
    /// Set by Dieprotection; MakeMoneyTween uses it to decide whether the finger hint may show.
    /// </summary>
    public bool IfShowTips = true;

    public GameObject loveGodGift;

    public GameObject anim;

    public GameObject MakeMoneyFinger;

    public TextMeshProUGUI IntervalTime;

    public GameObject AutoBtnTx;

    //点击数计数
    public long ClickAddLoveTimes;

    public GameObject RankBtn;

    public GameObject OnLineReward;

    public GameObject OnLineRedDot;

    /// <summary>
    /// 窗口创建的时候，在Awake执行，调用base.OnCreate方法，该方法会将自动收集的绑定数据绑定到属性上（OnAttach方法之前）
    /// 因为Awake只有第一次查找的时候调用，所以后续都不会执行
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
        // Every later handler relies on these lookups, so they must come first after
        // base.OnCreate.
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _secretaryModel = ModelRegister.GetModel<SecretaryModel>();
        _inLoveModel = ModelRegister.GetModel<InLoveModel>();
        _makemoneyModel = ModelRegister.GetModel<MakemoneyModel>();
        _rehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _chatModel = ModelRegister.GetModel<ChatModel>();

        //1. 特殊功能都是手动去绑定
        UIUtility.BindButtonClick(chatMsgBtn, OnChatClick, "bgm_tongyongdianji",true);
        // Each binding takes the target object, the click handler, a sound key and true. The
        // add-heart button and the three body-part hotspots share one sound key; the other buttons
        // share another.
        UIUtility.BindButtonClick(makeMoneyBtn, OnmakeMoneyBtn, "bgm_tongyongdianji", true);
        UIUtility.BindButtonClick(loveBtn, OnLoveBtn,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(addHeartBtn,OnAddHeartClick,"bgm_xindongdianji", true);
        UIUtility.BindButtonClick(tiShenBtn, OnPhysicalExerciseBtn,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(giftBtn, OnGiftBtn,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(haoGanBtn, OnHaoGanBtn,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(replacementBtn, OnreplacementBtn, "bgm_tongyongdianji", true);
        UIUtility.BindButtonClick(autoBtn, OnAutoBtn, "bgm_tongyongdianji",true);

        UIUtility.BindButtonClick(faceObj, OnClickFace, "bgm_xindongdianji",true);
        UIUtility.BindButtonClick(chestObj, OnClickChest, "bgm_xindongdianji", true);
        UIUtility.BindButtonClick(legObj, OnClickLeg, "bgm_xindongdianji", true);

        UIUtility.BindButtonClick(loveGodGift, OnloveGodBtn, "bgm_tongyongdianji", true);
        UIUtility.BindButtonClick(freeCoinBtn, OnfreeCoinBtn, "bgm_tongyongdianji", true);

        UIUtility.BindButtonClick(RankBtn, OnRankBtn, "bgm_tongyongdianji", true);
        UIUtility.BindButtonClick(OnLineReward, OnOnlineRewardClick, "bgm_tongyongdianji", true);

        UIUtility.BindButtonClick(startLoveBtn, OnStartLoveClick, "bgm_tongyongdianji",true);

        // These five repeating timers live for the whole window. Per second they add secretary
        // gold, tick the earn-money delay and recheck the exercise red dot. The "+" hint pulses
        // every 1.6 s and the earn-money hint runs every 1.3 s.
        SecretaryAddCoinTimer = AttachTimer(1f, AutoAddSecretaryCoin, null, true, false);

        OpenAutoClickTimer = AttachTimer(1f, AutoMakeMoneyAddCoin, null, true, false);

        TextChangeofHallView = AttachTimer(1.6f, DotweenChange, null, true, false);

        MakeMoneytips = AttachTimer(1.3f, MakeMoneyTween, null, true, false);

        tiShenifShowTimer = AttachTimer(1f, tiShenifShow, null, true, false);

        SoundMgr.Instance.PlayAudioAsync("bgm_beijing", SoundType.BGM, loop: true);

        // 请求聊天数据
        NetMgr.GetHandler<ChatHandler>().ReqChatListData();

        // Called without refresh, so it only builds the auto-exp timer if none exists and the
        // speed is positive.
        StartAutoAddFrdExp();

        // Hides the "+" tip and schedules it to reappear after 3 s.
        StartAddTips(true);

        // Must run before the first exp tick or tap, because both index _heartItems. addHearts
        // needs at least one child with an AddHeartItem.
        InitAddHeartItems();

        ChangeManIcon();

        ChangeJianGeTime();

        ModelRegister.GetModel<AdvertisingWelfareModel>().req_get_fl_video_data();

        // 拿在线奖励的数据 预留最开始时候的小红点
        ModelRegister.GetModel<OnLineRewardModel>().Req_get_online_task_data();
    }

    protected override void OnBind()
    {
        base.OnBind();
        // Every listener added here has a matching removal in OnUnbind with the same generic type.
        // A mismatched pair would leave a handler attached after unbinding.
        EventMgr.AddEventListener(EventName.S2CSecretayinfo, SetSecretaryinit);
        EventMgr.AddEventListener(EventName.GFUpgrade, OnGFUpgrade);
        EventMgr.AddEventListener<Type>(EventName.PanelCreated, OnCreatePanel);
        EventMgr.AddEventListener<Type>(EventName.PanelClosed, OnClosePanel);
        EventMgr.AddEventListener(EventName.ChangeGf, OnChangeGf);
        EventMgr.AddEventListener(EventName.ChangeClothing, ChangeClothing);
        EventMgr.AddEventListener(EventName.UpdateAutoExpLvl, OnAutoExpLvUp);
        EventMgr.AddEventListener<int>(EventName.GuideComplete, OnGuideComplete);
        EventMgr.AddEventListener(EventName.EarnMoneyUp, ChangeManIcon);
        EventMgr.AddEventListener(EventName.GetLoveGodGift, loveGodfalse);
        EventMgr.AddEventListener(EventName.ChatRedChange, IfShowred);
        EventMgr.AddEventListener<bool>(EventName.EnterMakeMoney, Dieprotection);
        EventMgr.AddEventListener(EventName.GetFrdCloFragmentData, OnUpdFrdCloFragment);
        EventMgr.AddEventListener(EventName.S2CSetAutoExpLvl, ChangeJianGeTime);
        EventMgr.AddEventListener<bool>(EventName.OnLineRewardRedChange, IfShowOnlineRed);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener(EventName.S2CSecretayinfo, SetSecretaryinit);
        EventMgr.RemoveEventListener(EventName.GFUpgrade, OnGFUpgrade);
        EventMgr.RemoveEventListener<Type>(EventName.PanelCreated, OnCreatePanel);
        EventMgr.RemoveEventListener<Type>(EventName.PanelClosed, OnClosePanel);
        EventMgr.RemoveEventListener(EventName.ChangeGf, OnChangeGf);
        EventMgr.RemoveEventListener(EventName.ChangeClothing, ChangeClothing);
        EventMgr.RemoveEventListener(EventName.UpdateAutoExpLvl, OnAutoExpLvUp);
        EventMgr.RemoveEventListener<int>(EventName.GuideComplete, OnGuideComplete);
        EventMgr.RemoveEventListener(EventName.EarnMoneyUp, ChangeManIcon);
        EventMgr.RemoveEventListener(EventName.GetLoveGodGift, loveGodfalse);
        EventMgr.RemoveEventListener(EventName.ChatRedChange, IfShowred);
        EventMgr.RemoveEventListener<bool>(EventName.EnterMakeMoney, Dieprotection);
        EventMgr.RemoveEventListener(EventName.GetFrdCloFragmentData, OnUpdFrdCloFragment);
        EventMgr.RemoveEventListener(EventName.S2CSetAutoExpLvl, ChangeJianGeTime);
        EventMgr.RemoveEventListener<bool>(EventName.OnLineRewardRedChange, IfShowOnlineRed);
    }

    #region 女友小人位置
    /// <summary>
    /// Turning anim off and on again reruns its enable-time behaviour. LoveGodGiftTimer calls this
    /// every 130 s.
    /// </summary>
    public void ImagePositonChange()
    {
        anim.SetActive(false);
        anim.SetActive(true);
    }
    #endregion

    #region 关闭第二个送女友金币的入口
    /// <summary>
    /// Handler for the GetLoveGodGift event; it hides that entry button.
    /// </summary>
    public void loveGodfalse()
    {
        loveGodGift.SetActive(false);
    }
    #endregion

    #region 阶段头像改变
    /// <summary>
    /// Scans all gameplay rows for one whose Id equals the player's earn level. The first match
    /// sets the head sprite; with no match the icon stays as it is.
    /// </summary>
    public void ChangeManIcon()
    {
        TMainGameplayData[] dataS = TMainGameplayDataManager.Instance.GetAllItem();
        for (int i = 0; i < dataS.Length; i++)
        {
            if(dataS[i].Id == _playerModel.Getearnlvl())
            {
                SpriteMgr.SetSprite(ManIcon, "Hall", dataS[i].HeadPortrait);
                break;
            }
        }
    }
    #endregion

    #region 达到等级开启金币送女友的入口
    /// <summary>
    /// Safe to call on every OnRefresh. It does nothing once the timer exists or while the
    /// LoveGodGift system is closed, so the 130 s timer starts on the first refresh after that
    /// system opens.
    /// </summary>
    public void AchieveLevelOpenGoldLoveGift()
    {
        if (LoveGodGiftTimer != null)
        {
            return;
        }
        if (!ModelRegister.GetModel<SystemOpenModel>().IsOpen(SystOpenConst.LoveGodGift))
        {
            return;
        }

        LoveGodGiftTimer = AttachTimer(130f, ImagePositonChange, null, true, false);
    }
    #endregion

    #region 刷新播放视频Id
    /// <summary>
    /// A dress change rebuilds the video ids and at once starts the next default video.
    /// </summary>
    public void ChangeClothing()
    {
        RefreshVideoIds();
        PlayDefaultVideo();
    }
    #endregion

    #region 自动点赞金币计数
    /// <summary>
    /// Each second, while the model's delay time is positive, it calls SetDelaytime(-1). Once the
    /// value reaches zero or below, the calls stop.
    /// </summary>
    public void AutoMakeMoneyAddCoin()
    {
        if(_makemoneyModel.GetDelaytime() >0)
        {
            _makemoneyModel.SetDelaytime(-1);
        }
    }
    #endregion

    // 删除窗口执行要用到的代码
    protected override void OnDied()
    {
        base.OnDied();

        // Nulled after Kill so that DotweenChange, if called later, does not touch a killed
        // sequence.
        if(Textseq != null)
        {
            Textseq.Kill();
            Textseq = null;
        }

        KillChatRedSeq(); 
        StopAutoAddFrdExp();
        StopAddTipsTimer();

        ClearEff();
    }

    /// <summary>
    /// Handler for the S2CSecretayinfo event. It has the model recompute the secretary bonus, which
    /// AutoAddSecretaryCoin reads every second.
    /// </summary>
    public void SetSecretaryinit()
    {
        _secretaryModel.SetSecretaryMoneyAddition();
    }

    public void AutoAddSecretaryCoin()
    {
        // A zero bonus skips the request. Any other amount is sent each second as a gold add
        // tagged with the Secretary source.
        long monmey = _secretaryModel.GetSecretaryMoneyAddition();
        if (monmey != 0)
        {
            NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, monmey, ItemMfr.Secretary);
        }
    }

    private void InitAddHeartItems()
    {
        // Built in child order. Each child must carry an AddHeartItem, or the SetActive call below
        // throws a NullReferenceException.
        _heartItems = new AddHeartItem[addHearts.childCount];
        for (int i = 0; i < addHearts.childCount; i++)
        {
            _heartItems[i] = addHearts.GetChild(i).GetComponent<AddHeartItem>();
            _heartItems[i].gameObject.SetActive(false);
            _heartItems[i].isShow = false;
        }
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();

        //2. 自动收集的组件都统一在这里调用ShowWidget显示
        this.ShowWidget<HallViewTL>(hallViewTL.gameObject, true);
        this.ShowWidget<HallViewTR>(hallViewTR.gameObject, true);
        this.ShowWidget<HallViewSysOpen>(hallSystemOpen.gameObject, true);

        // Each show restarts the default loop from the first video.
        lastDefaultIndex = 0;

        CheckShowLoveBtn();

        RefreshLoveLv();

        RefreshVideoIds();

        // While ChooseGirlFriendView exists, the video and add-heart guide are skipped.
        // OnClosePanel starts them when that view closes.
        if(!UIManager.Instance.Get<ChooseGirlFriendView>())
        {
            PlayDefaultVideo();

            StartAddHeartGuide();
        }

        // 查看是否显示离线收益界面
        IfshowOffLine();

        //弘道引导
        StartHDGuide();

        //选女友福利小箱子引导
        StartShowGirlWelfareGuide();

        // 开启金币送女友功能
        AchieveLevelOpenGoldLoveGift();

        // The cap data feeds the exercise red dot in tiShenifShow; the secretary level request
        // passes 0.
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(_playerModel.GetGfId());
        NetMgr.GetHandler<SecretaryHandler>().Req_SecretayLevel(0);
    }

    #region PlayVideo

    private void RefreshVideoIds()
    {
        // A dress ID of 0 falls back to cloth 1, and a non-positive girlfriend id falls back to
        // 200. For example, gfId 0 and dress 0 give sprite "ZJM_TSBT_LA200" and the video ids for
        // (200, 1).
        long clothId = 1;
        
        if(_rehanDlingModel.GetDressID() != 0)
        {
            clothId = _rehanDlingModel.GetDressID();
        }

        //长胖脸Id 
        int gfId = _playerModel.GetGfId();
        if(gfId <= 0)
        {
            gfId = 200;
        }

        SpriteMgr.SetSprite(GirlIcon, "Hall", $"ZJM_TSBT_LA{gfId}");
        defaultVideoIds = VideoPathCost.GetZjmVideoIdS(gfId, (int)clothId);

        interactionIds = VideoPathCost.GetIntercationIds(gfId, (int)clothId);
    }

    private void PlayDefaultVideo()
    {
        // If the love video or girlfriend chooser is showing, nothing plays now. OnClosePanel
        // calls this again when either view closes.
        if(UIManager.Instance.TryGet<PlayVideoView>(out var playVideoView))
        {
            if(playVideoView.IsShow)
            {
                return;
            }
        }

        // 如果选女朋友界面
        if(UIManager.Instance.TryGet<ChooseGirlFriendView>(out var chooseGirlView))
        {
            if(chooseGirlView.IsShow)
            {
                return;
            }
        }

        isShowInteractionVideo = false;
        string videoName;
        string preVideoName;

        // 播放默认的视频
        if (lastDefaultIndex >= defaultVideoIds.Length)
        {
            lastDefaultIndex = 0;
        }

        // Trace with 3 ids and index 2: it plays ids[2], the index becomes 3 and wraps to 0, and
        // ids[0] is passed as the preload; the next call plays ids[0].
        var videoId = defaultVideoIds[lastDefaultIndex];
        videoName = Singleton<TVideoPathDataManager>.Instance.GetItem(videoId).VideoPath;
        lastDefaultIndex++;

        if(lastDefaultIndex>= defaultVideoIds.Length)
        {
            lastDefaultIndex = 0;
        }

        var preVideoId = defaultVideoIds[lastDefaultIndex];
        preVideoName = Singleton<TVideoPathDataManager>.Instance.GetItem(preVideoId).VideoPath;

        // onEnd points back to this method, so the loop keeps itself going one video at a time
        // until something else takes over.
        UIManager.Instance.Show<VideoView>(new VideoData
        {
            videoName = videoName,
            preVideoName = preVideoName,
            onEnd = PlayDefaultVideo,

        });
    }

    private void PlayInteractionVideo(int partType)
    {
        // Taps that reach five while an interaction video is playing are ignored here, and the
        // caller still resets its count.
        if (isShowInteractionVideo)
        {
            return;
        }

        isShowInteractionVideo = true;
        int index = 0;
        // 0 是脸， 1是胸， 2是腿
        if(partType == 0)
        {
            // Random.Range with ints excludes the upper bound, so face picks 0 or 1 and chest
            // picks 2 or 3. Leg picks from 4 to Length−1; with 6 ids that is 4 or 5.
            index = UnityEngine.Random.Range(0, 2);
        }
        else if(partType == 1)
        {
            index = UnityEngine.Random.Range(2, 4);
        }
        else
        {
            index = UnityEngine.Random.Range(4, interactionIds.Length);
        }

        var videoId = interactionIds[index];
        var videoName = Singleton<TVideoPathDataManager>.Instance.GetItem(videoId).VideoPath;

        UIManager.Instance.Show<VideoView>(new VideoData
        {
            videoName = videoName,
            onEnd = OnInteractionEnd,
        });
    }

    private void OnInteractionEnd()
    {
        // Steps back so the loop replays the default video the interaction cut off. Trace: ids[1]
        // was playing with index 2, so index 1 replays ids[1]. If the index had wrapped to 0, it
        // clamps at 0 and plays ids[0].
        lastDefaultIndex--;
        if(lastDefaultIndex < 0)
        {
            lastDefaultIndex = 0;
        }
        PlayDefaultVideo();
    }
    #endregion

    #region Event
    private void OnCreatePanel(Type type)
    {
        if (type == typeof(ChooseGirlFriendView))
        {
            return;
        }

        if (type == typeof(PlayVideoView))
        {
            return;
        }

        if (type == typeof(MakeMoneyView))
        {
            return;
        }
    }

    private void OnClosePanel(Type type)
    {
        // Closing the chooser or the love video resumes the default loop and retries the add-heart
        // guide. Closing the upgrade view rechecks the start-love button.
        if (type == typeof(ChooseGirlFriendView) || type == typeof(PlayVideoView))
        {
            PlayDefaultVideo();

            StartAddHeartGuide();
        }
        else if(type == typeof(MakeMoneyView))
        {
            return;
        }
        else if(type == typeof(RoleUpgradeView))
        {
            CheckShowLoveBtn();
        }
    }

    /// <summary>
    /// First step of a guide chain: AddHeart, then TouchLoveGuide on the face, then
    /// ShowGirlWelfare. Each step needs the step before it complete and itself incomplete.
    /// OnGuideComplete moves to the next step, and OnRefresh tries all of them.
    /// </summary>
    private void StartAddHeartGuide()
    {
        var _guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if(_guideHandler.CheckGuideComplete((int)GuideId.AddHeart))
        {
            return;
        }

        UIManager.Instance.Show<GuideView>(new GuideViewData
        {
            guideId = (int)GuideId.AddHeart,
            targetBtn = addHeartBtn,
            fullBtn = true,
            btnPos = -0.2f * Vector3.up,
        });
    }

    /// <summary>
    /// Finishing AddHeart starts the face-touch guide, and finishing TouchLoveGuide starts the
    /// welfare step. Other ids do nothing.
    /// </summary>
    private void OnGuideComplete(int guideId)
    {
        if (guideId == (int)GuideId.ShowLimitSkinTask)
        {
            return;
        }

        if(guideId == (int)GuideId.AddHeart)
        {
            StartHDGuide();
        }
        else if(guideId == (int)GuideId.TouchLoveGuide)
        {
            StartShowGirlWelfareGuide();
        }
    }

    private void StartHDGuide()
    {
        var _guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // 100的引导没有触发
        if (!_guideHandler.CheckGuideComplete((int)GuideId.AddHeart))
        {
            return;
        }

        if(_guideHandler.CheckGuideComplete((int)GuideId.TouchLoveGuide))
        {
            return;
        }

        UIManager.Instance.Show<GuideView>(new GuideViewData
        {
            guideId = (int)GuideId.TouchLoveGuide,
            targetBtn = faceObj,
            fullBtn = true,
            btnPos = -0.2f * Vector3.up,
        });
    }

    // 显示女朋友的福利箱
    private void StartShowGirlWelfareGuide()
    {
        var _guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // 101的引导没有触发
        if (!_guideHandler.CheckGuideComplete((int)GuideId.TouchLoveGuide))
        {
            return;
        }

        if (_guideHandler.CheckGuideComplete((int)GuideId.ShowGirlWelfare))
        {
            return;
        }

        // This step shows no GuideView; it only requests that ShowGirlWelfare guide data be set.
        MsgRegister.GetHandle<GuideHandler>().ReqSetGuideData((int)GuideId.ShowGirlWelfare);
    }

    private void StartLimitTaskGuide()
    {
        var frdData = _playerModel.GetFrdData();
        if (frdData == null)
        {
            return;
        }

        if (_playerModel.GetGfIndex() > 1)
        {
            return;
        }

        var _guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // 300的引导没有触发
        if (!_guideHandler.CheckGuideComplete((int)GuideId.ShowLimitSkinTask))
        {
            return;
        }

        if (frdData.lvl == 9 || frdData.lvl == 3)
        {
            UIManager.Instance.Show<LimitTaskView>();
        }
    }

    /// <summary>
    /// Every call cancels any pending reveal and hides the tip. With needTimer it shows again 3 s
    /// later unless another call comes first. Exp gains pass true and so restart the countdown; a
    /// failed gain passes false, which leaves the tip hidden.
    /// </summary>
    private void StartAddTips(bool needTimer)
    {
        StopAddTipsTimer();
        ClickAddTips.SetActive(false);
        
        if(needTimer)
        {
            AddTipsTimer = AttachTimer(3f, () =>
            {
                ClickAddTips.SetActive(true);
            }, null, false, false);
        }
    }

    private void StopAddTipsTimer()
    {
        if(AddTipsTimer != null)
        {
            // Nulled after Cancel so the next StartAddTips or OnDied does not cancel it again.
            AddTipsTimer.Cancel();
            AddTipsTimer = null;
        }
    }

    /// <summary>
    /// An auto-exp level change forces the timer to be rebuilt with the new speed.
    /// </summary>
    private void OnAutoExpLvUp()
    {
        StartAutoAddFrdExp(true);
    }

    private void StartAutoAddFrdExp(bool refreshTime = false)
    {
        // Without refreshTime an existing timer is kept. A speed of zero or less leaves no timer,
        // so auto exp stays off until the next level change.
        if(!refreshTime && AutoAddExpTimer != null)
        {
            return;
        }

        StopAutoAddFrdExp();

        showExpPop = false;

        var speed = _playerModel.GetAutoExpSpeed();
        if(speed <= 0)
        {
            return;
        }

        AutoAddExpTimer = AttachTimer(speed, AutoAddFrdExp, null, true, false);
    }

    private void StopAutoAddFrdExp()
    {
        if(AutoAddExpTimer != null)
        {
            AutoAddExpTimer.Cancel();
            AutoAddExpTimer = null;
        }
    }

    private void AddFrdExp()
    {
        long goldNum = 0;
        // The third argument is false for taps and true for the timer path. The return value is
        // the exp gained, and goldNum is filled in by ref for the heart item.
        var result = _playerModel.AddFrdExp(ref goldNum, showExpPop, false);

        StartAddTips(result > 0);

        if (result <= 0)
        {
            return;
        }

        // Taps are counted only after the OpenGF2 guide is complete. The count is checked by
        // equality and nothing in this class resets it, so the 5th counted tap opens AutoExpView
        // once (only below auto level 50) and the 10th opens GoodOpinionView once.
        bool isguide = MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete((int)GuideId.OpenGF2); //引导完成开启计时

        // 记录玩家手动点击次数
        if (isguide)
        {
            ClickAddLoveTimes++;
            int NewAutoExpLvl = _playerModel.GetAutoExpLvl();
            
            if (ClickAddLoveTimes == 5 && NewAutoExpLvl < 50)
            {
                UIManager.Instance.Show<AutoExpView>();
            }

            if(ClickAddLoveTimes == 10)
            {
                UIManager.Instance.Show<GoodOpinionView>();
            }
        }

        // Picks the first idle heart item; if every item is busy, item 0 is reused.
        var heartItem = _heartItems[0];
        for (int i = 0; i < _heartItems.Length; i++)
        {
            if (!_heartItems[i].isShow)
            {
                heartItem = _heartItems[i];
                break;
            }
        }

        heartItem.SetItemData(result, goldNum);
    }

    private void AutoAddFrdExp()
    {
        // Automatic exp pauses while the start-love mask is shown. It resumes after ShowPlayVideo
        // hides the mask.
        if(startLoveMask.activeSelf)
        {
            return;
        }

        long goldNum = 0;
        var result = _playerModel.AddFrdExp(ref goldNum, showExpPop, true);

        StartAddTips(result > 0);

        if (result <= 0)
        {
            return;
        }

        var heartItem = _heartItems[0];
        for (int i = 0; i < _heartItems.Length; i++)
        {
            if (!_heartItems[i].isShow)
            {
                heartItem = _heartItems[i];
                break;
            }
        }

        heartItem.SetItemData(result, goldNum);
    }

    private void OnAddHeartClick()
    {
        // Spawns the tap effect at the click point, then runs the manual exp path with the pop
        // enabled.
        CreateClickEff(UIUtility.GetButtonClickPosition());
        showExpPop = true;
        AddFrdExp();
    }

    private void OnClickFace()
    {
        // Trace: face, face, chest gives a chest count of 1. Five face taps in a row play a face
        // interaction video on the fifth tap and reset the count to 0.
        if(partIndex != 0)
        {
            clickTimes = 0;
        }
        partIndex = 0;
        clickTimes++;
        OnAddHeartClick();
        if(clickTimes >= 5)
        {
            PlayInteractionVideo(partIndex);
            clickTimes = 0;
        }
    }

    private void OnClickChest()
    {
        if (partIndex != 1)
        {
            clickTimes = 0;
        }
        partIndex = 1;
        clickTimes++;
        OnAddHeartClick();
        if (clickTimes >= 5)
        {
            PlayInteractionVideo(partIndex);
            clickTimes = 0;
        }
    }

    private void OnClickLeg()
    {
        if (partIndex != 2)
        {
            clickTimes = 0;
        }
        partIndex = 2;
        clickTimes++;
        OnAddHeartClick();
        if (clickTimes >= 5)
        {
            PlayInteractionVideo(partIndex);
            clickTimes = 0;
        }
    }

    private void OnloveGodBtn()
    {
        UIManager.Instance.Show<LoveGodGiftView>();
    }

    private void CreateClickEff(Vector2 tapPos)
    {
        // Converts the screen tap into a local point in this window's rect through the UI camera,
        // so the effect appears under the finger.
        RectTransform rect = transform.GetComponent<RectTransform>();
        Vector2 uiTapPos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, tapPos, UIRoot.Instance.UICamera, out uiTapPos);
        PrefabLoadExtensions.AttachEffect(this, EffectType.effect, "E2D_love_click", uiTapPos, 0.8f, rect);
    }

    public void OnChatClick()
    {
        UIManager.Instance.Show<ChatView>(new ChatViewData() { frId = -1 });
    }

    public void OnmakeMoneyBtn()
    {
        UIManager.Instance.Show<MakeMoneyView>();
    }

    public void OnLoveBtn()
    {
        UIManager.Instance.Show<InLoveView>();
    }

    public void OnPhysicalExerciseBtn()
    {
        UIManager.Instance.Show<PhysicalExerciseView>();
    }

    public void OnGiftBtn()
    {
        UIManager.Instance.Show<SendGiftView>();
    }

    private void OnHaoGanBtn()
    {
        UIManager.Instance.Show<GoodOpinionView>();
    }

    public void OnreplacementBtn()
    {
        UIManager.Instance.Show<RehanDlingView>();
    }

    public void OnfreeCoinBtn()
    {
        UIManager.Instance.Show<FreeCoinView>();
    }

    public void OnRankBtn()
    {
        UIManager.Instance.Show<RankView>();
    }

    /// <summary>
    /// 在线奖励面板
    /// </summary>
    private void OnOnlineRewardClick()
    {
        // 打开面板之后就直接隐藏小红点
        OnLineRedDot.SetActive(false);
        UIManager.Instance.Show<OnLineRewardView>();
    }

    private void OnAutoBtn()
    {
        UIManager.Instance.Show<AutoExpView>();
    }
    #endregion

    #region GF升级
    private void OnGFUpgrade()
    {
        // On girlfriend upgrade, updates the levels-to-romance text and restarts the 3 s "+" tip
        // delay.
        RefreshLoveLv();
        StartAddTips(true);
    }
    #endregion

    #region 切换GF
    private void OnChangeGf()
    {
        // Only swaps the id arrays. The new girlfriend's videos begin at the next loop step, and
        // an index past the new length wraps in PlayDefaultVideo.
        RefreshVideoIds();
    }
    #endregion

    #region OnUpdFrdCloFragment
    private void OnUpdFrdCloFragment()
    {
        RefreshVideoIds();
        PlayDefaultVideo();
    }
    #endregion

    #region 开始恋爱

    private void OnStartLoveClick()
    {
        if (isInLoveVideo)
        {
            return;
        }
        isInLoveVideo = true;
        // Plays the screen-mask effect on the button, then opens the video one second later.
        PrefabLoadExtensions.AttachEffect(this, EffectType.effect, "E2D_love_ScreenMask", startLoveBtn.transform, 1.2f);

        AttachTimer(1f, ShowPlayVideo, null, false, false);
    }

    private void StartLoveVideo()
    {
        ShowPlayVideo();
    }

    private async void ShowPlayVideo()
    {
        var loveVideoData = _inLoveModel.GetCurLoveVideo();
        // The code below runs only once the awaited Show task completes.
        await UIManager.Instance.Show<PlayVideoView>(new VideoData
        {
            id = loveVideoData.Id,
            love_name = loveVideoData.VideoTitle,
            videotype = "恋爱经历",
            videoName = loveVideoData.VideoPath,
        });

        // Recycles the button effect and hides the mask, which also lets AutoAddFrdExp run again.
        // It then reports a main-line play for this video id and releases the click guard.
        PrefabManager.Instance.RecycleEff(startLoveEffId);
        startLoveEffId = 0;
        startLoveMask.SetActive(false);

        _inLoveModel.ReqAddTimes(InLoveTabType.MainLine, loveVideoData.Id);

        isInLoveVideo = false;
    }

    void ClearEff()
    {
        // On window death the effect is destroyed rather than recycled.
        if (startLoveEffId > 0)
        {
            PrefabManager.Instance.DestroyEffect(startLoveEffId);
            startLoveEffId = 0;
        }
    }

    #endregion

    #region 开始恋爱btn状态刷新
    private void CheckShowLoveBtn()
    {
        var loveVideoData = _inLoveModel.GetCurLoveVideo();
        // The mask and button show exactly when the current love video passes CheckLoveVideo.
        bool isShow = _inLoveModel.CheckLoveVideo(loveVideoData);

        OnNeedShowLoveBtn(isShow);
    }

    private void RefreshLoveLv()
    {
        var frdData = ModelRegister.GetModel<PlayerModel>().GetFrdData();

        var loveVideoData = _inLoveModel.GetNextLoveVideo();

        if(frdData == null || loveVideoData == null)
        {
            loveTips.text = "";
            return;
        }

        // Shows the levels still needed: RoleLv 10 with friend level 7 gives 3. With no friend
        // data or no next video, the text is empty.
        loveTips.text = string.Format("Unlock <color=#FFF200>{0}</color> Level to start a <color=#FFF200>romance</color>", loveVideoData.RoleLv - frdData.lvl);
    }

    private void OnNeedShowLoveBtn(bool isShow)
    {
        // Hiding the mask leaves any attached button effect in place; only the shown case adds
        // one.
        startLoveMask.SetActive(isShow);

        if(isShow)
        {
            // 隐藏送礼界面
            UIManager.Instance.Hide<SendGiftView>(false);
            StartLoveGuide();

            // The id check means repeated calls while shown attach only one effect.
            if (startLoveEffId <= 0)
            { 
                // 添加升级try动画
                startLoveEffId = PrefabLoadExtensions.AttachEffect(this, EffectType.effect, "E2D_love_startBtn", startLoveBtn.transform);
            }
        }
    }

    private void StartLoveGuide()
    {
        // 引导开始恋爱
        var _guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if (_guideHandler.CheckGuideComplete((int)GuideId.StartLoveGuide))
        {
            return;
        }

        UIManager.Instance.Show<GuideView>(new GuideViewData
        {
            guideId = (int)GuideId.StartLoveGuide,
            targetBtn = startLoveBtn,
            fullBtn = true,
            btnPos = startLoveBtn.transform.position - Vector3.up * 0.1f,
        });
    }
    #endregion

    #region 查看是否显示离线收益界面
    private void IfshowOffLine()
    {
        long offLineTime = _playerModel.GetOffLineTime();
        if(offLineTime <= 0)
        {
            return;
        }
        // offLineTime is compared with Unix seconds, and integer division counts whole hours. A
        // gap of 5400 s gives 1, so the view shows; 3599 s gives 0, so it does not.
        if ((TimeUtility.GetUnixTimeSeconds() - offLineTime) / 3600 >= 1)
        {
            UIManager.Instance.Show<OffLineRevenueView>();
        }
    }
    #endregion

    #region 显示在线奖励的小红点
    private void IfShowOnlineRed(bool isShow)
    {
        OnLineRedDot.SetActive(isShow);
    }
    #endregion

    #region 聊天小红点出现
    public void IfShowred()
    {
        bool isRed = _chatModel.GetIsRed();
        // The pulse starts only when the dot goes from hidden to red, so repeated red events do
        // not restart it.
        if(isRed && !chatMsgBtnRed.activeSelf)
        {
            RedDotweenChange();
        }
        chatMsgBtnRed.SetActive(isRed);
        if (!isRed)
        {
            KillChatRedSeq();
        }
    }

    public void RedDotweenChange()
    {
        KillChatRedSeq();
        RedSeq = DOTween.Sequence();
        RedSeq.Append(chatMsgBtn.transform.DOScale(1.3f, 0.8f));
        RedSeq.Append(chatMsgBtn.transform.DOScale(1, 0.8f));
        // Loops forever: grow to 1.3 over 0.8 s, shrink back to 1 over 0.8 s, and restart.
        RedSeq.SetLoops(-1, LoopType.Restart);
    }

    private void KillChatRedSeq()
    {
        if (RedSeq != null)
        {
            RedSeq.Kill();
            RedSeq = null;
        }
        // Resets the scale because a sequence killed mid-tween would leave the button enlarged.
        chatMsgBtn.transform.localScale = Vector3.one;
    }
    #endregion

    #region 播放加号震动的动画
    /// <summary>
    /// Runs every 1.6 s. Each sequence lasts 0.8 + 0.8 = 1.6 s, so one pulse ends as the next
    /// begins, whether or not the tip is visible.
    /// </summary>
    public void DotweenChange()
    {
        if (Textseq != null)
        {
            Textseq.Kill();
        }
        Textseq = DOTween.Sequence();
        Textseq.Append( ClickAddTips.transform.DOScale(1.3f, 0.8f));
        Textseq.Append(ClickAddTips.transform.DOScale(1, 0.8f));
    }
    #endregion

    #region 赚钱tips弹窗显示
    public void MakeMoneyTween()
    {
        int likelvl = _playerModel.GetLikabilityLvl();
        TGoodOpinionData tGoodOpinionData = TGoodOpinionDataManager.Instance.GetItem(likelvl);
        long NumGold = _playerModel.GetGold();
        // CostGold is a string in the config and is parsed each tick; a non-numeric value makes
        // long.Parse throw.
        long gold = long.Parse(tGoodOpinionData.CostGold);

        RectTransform rectTrans = MakeMoneyFinger.gameObject.GetComponent<RectTransform>();
        // The finger effect is attached on every tick, before the gold check.
        PrefabLoadExtensions.AttachEffect(this, EffectType.effect, "E2D_love_shouzhi", rectTrans, 1.2f);

        // When gold is short and the earn button is active: the tips show, the finger follows
        // IfShowTips, and the button grows to 1.1 over 0.6 s before the callback shrinks it.
        if (NumGold < gold && makeMoneyBtn.activeSelf == true)
        {
            makeMoneyTips.SetActive(true);
            MakeMoneyFinger.SetActive(IfShowTips);
            if (MakeMoneyText != null)
            {
                MakeMoneyText.Kill();
            }
            MakeMoneyText = DOTween.Sequence();
            _makemoneyModel.SetIfShowFInger(true);
            MakeMoneyText.Append(makeMoneyBtn.transform.DOScale(1.1f, 0.6f));
            MakeMoneyText.AppendCallback(ShowMakeMoneyTextAni);
        }
        else
        {
            makeMoneyTips.SetActive(false);
            MakeMoneyFinger.SetActive(false);
            _makemoneyModel.SetIfShowFInger(false);
        }
    }

    public void ShowMakeMoneyTextAni()
    {
        // This shrink tween is separate from MakeMoneyText, so killing that sequence does not stop
        // it.
        makeMoneyBtn.transform.DOScale(0.8f, 0.6f);
    }

    //在新手保护和问答器界面不启用
    public void Dieprotection(bool active)
    {
        // Handler for EnterMakeMoney. The flag is kept for later MakeMoneyTween ticks, and the
        // finger is updated now only when gold is below the cost.
        IfShowTips = active;

        int likelvl = _playerModel.GetLikabilityLvl();
        TGoodOpinionData tGoodOpinionData = TGoodOpinionDataManager.Instance.GetItem(likelvl);
        long NumGold = _playerModel.GetGold();
        long gold = long.Parse(tGoodOpinionData.CostGold);
        if(NumGold < gold)
        {
            MakeMoneyFinger.SetActive(active);
        }
    }
    #endregion

    #region 锻炼tips弹窗显示
    public void tiShenifShow()
    {
        var capInfoList = _playerModel.GetFrdCapInfo(_playerModel.GetGfId());

        TExerciseData[] tExerciseDatas = TExerciseDataManager.Instance.GetAllItem();

        bool ifshow = false;
        if (capInfoList != null && capInfoList.Count != 0)
        {
            for (int i = 0; i < capInfoList.Count; i++)
            {
                // Only started exercises (begin_time non-zero) count. The search stops at the
                // first one that has finished.
                if (capInfoList[i].begin_time != 0)
                {
                    if (ifshow)
                    {
                        break;
                    }
                    for (int j = 0; j < tExerciseDatas.Length; j++)
                    {
                        if (tExerciseDatas[j].Id == capInfoList[i].id)
                        {
                            // FinishTime is in minutes. With begin_time 1000 and FinishTime 5, the
                            // end is 1300, and the dot shows once UTC now reaches 1300.
                            long finishTime = tExerciseDatas[j].FinishTime * 60;
                            long endtime = capInfoList[i].begin_time + finishTime;
                            long currentTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                            if (currentTime >= endtime)
                            {
                                ifshow = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        tiShenRed.SetActive(ifshow);
    }
    #endregion

    #region 修改间隔时间
    public void ChangeJianGeTime()
    {
        int AutoExpLv = _playerModel.GetAutoExpLvl();
        // At level 50 and above the label shows a fixed one-second interval. Levels 1–49 show the
        // current auto speed in seconds, and zero or below hides the label.
        if(AutoExpLv >= 50)
        {
            IntervalTime.gameObject.SetActive(true);
            IntervalTime.text = "间隔1秒";
        }
        else if(AutoExpLv >0)
        {
            IntervalTime.text = "间隔" +  $"{_playerModel.GetAutoExpSpeed()}秒";
            IntervalTime.gameObject.SetActive(true);
        }
        else
        {
            IntervalTime.gameObject.SetActive(false);
        }          
    }
    #endregion
}
