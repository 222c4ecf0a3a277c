/*
 * Builds the video-watching welfare window. It has three progress rows, each tracking how many
 * reward videos were watched toward unlocking a group of videos, and a recycling grid of video
 * covers. The window reads AdvertisingWelfareModel, builds its rows once on the first refresh, and
 * redraws them when the "GetWelfareReward" event fires. When the caller passes a discount object,
 * that object is shrunk away inside a mask, and every row then plays its conveyer-belt roll, which
 * ends on the discounted unlock count. Row i is tied to model stage i and to welfare list i+2.
 */
using System.Collections.Generic;
using DG.Tweening;
using HotUpdateScripts;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;

/// <summary>
/// One progress row: a slider and counter of videos watched for its stage, a title with how many
/// videos it unlocks, and two rolling number belts that show the unlock requirement.
/// </summary>
public class AdvertisingWelfareProgressItem:MonoBehaviour
{
    public RectTransform bg;
    public Button getBtn;
    public Slider slider;
    public TMPro.TextMeshProUGUI progressText;
    public TMPro.TextMeshProUGUI titleText;
    public TMPro.TextMeshProUGUI desText;
    public ConveyerBeltMove progressConveyerBeltMove;
    public ConveyerBeltMove conveyerBeltMove;
    public TMPro.TextMeshProUGUI progressConText;
    public TMPro.TextMeshProUGUI progressConText1;
    public TMPro.TextMeshProUGUI ConText;
    public TMPro.TextMeshProUGUI ConText1;
    public GameObject select;
    /// <summary>
    /// Config entry for this row; SetData sets it and Refresh and ShowScroll read it, so SetData
    /// must run first.
    /// </summary>
    private TLoveWelfareData TLoveWelfareData;
    private AdvertisingWelfareModel model;
    private int index;
    private void Awake()
    {
        getBtn.onClick.AddListener(OnClickGetBtn);
    }
    /// <summary>
    /// Stores the row's entry and index, draws its progress, then writes the unlock requirement
    /// into both belt labels. The requirement is the discounted count when the model reports a
    /// discount, else the normal count. isDiscount forces the normal count so the belts can later
    /// roll to the discounted one.
    /// </summary>
    public void SetData(TLoveWelfareData _data,int _index,bool isDiscount)
    {
        TLoveWelfareData = _data;
        
        index = _index;
       // Refresh fetches the model, so it has to run before the next line reads model.
       Refresh(index);

       int value = model.advertisingWelfareData.isDiscount?TLoveWelfareData.DiscountUnlocking:TLoveWelfareData.UnlockingCondition;
       if (isDiscount)
       {
           value =  TLoveWelfareData.UnlockingCondition;
       }
       
       progressConText.text = value.ToString();
       ConText.text = value.ToString();
       
       // Row 0 counts list 2, row 1 list 3 and row 2 list 4; the count is wrapped in a larger size
       // tag.
       titleText.text = $"解锁<size=60>{model.GetLoveWelfareList(_index+2).Count}</size>个视频";
    }

    /// <summary>
    /// Redraws progress for the given row from rewardVideos, which is indexed by row. lockCount
    /// picks the discounted or normal requirement the same way SetData does.
    /// </summary>
    public void Refresh(int _index)
    {
        model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        var data = model.advertisingWelfareData;
        int lockCount =  model.advertisingWelfareData.isDiscount?TLoveWelfareData.DiscountUnlocking:TLoveWelfareData.UnlockingCondition;
        // Clamping to at least 1 keeps the division below from dividing by zero; e.g. 3 watched of
        // 10 gives a slider value of 0.3.
        lockCount = Mathf.Clamp(lockCount,1,10000);
        slider.value = data.rewardVideos[_index] *1.0f / lockCount;
        // Only the watched count and a slash are written here; the requirement is shown by
        // progressConText.
        progressText.text = data.rewardVideos[_index] + "/";
        // The highlight shows only on the row matching the current stage, and only while that
        // stage is still short of its requirement.
        select.SetActive(_index == model.advertisingWelfareData.stage && data.rewardVideos[_index] < lockCount);
    }
    /// <summary>
    /// Rolls both belts at speed 1000 for 5 rounds. While rolling, each wrapped label shows a
    /// random number from 0 to 19; child index 0 writes the first label and any other index writes
    /// the second. When the rounds run out, the first label is set to the discounted count. When
    /// the belt settles, that label grows to 1.5x scale and shrinks back, over one second in total.
    /// </summary>
    public void ShowScroll()
    {
        progressConveyerBeltMove.StartMove(1000,()=>
        {
            progressConText.text = TLoveWelfareData.DiscountUnlocking.ToString();
        },5,((int index) =>
        {
            if (index == 0)
            {
                progressConText.text = Random.Range(0, 20).ToString();
            }
            else
            {
                progressConText1.text = Random.Range(0, 20).ToString();
            }
        }), () =>
        {
            progressConText.transform.DOScale(Vector3.one*1.5f,0.5f).OnComplete(() =>
            {
                progressConText.transform.DOScale(Vector3.one,0.5f);
            });
        });
        
        // The second belt repeats the same roll for the ConText labels.
        conveyerBeltMove.StartMove(1000,()=>
        {
            ConText.text = TLoveWelfareData.DiscountUnlocking.ToString();
        },5,((int index) =>
        {
            if (index == 0)
            {
                ConText.text = Random.Range(0, 20).ToString();
            }
            else
            {
                ConText1.text = Random.Range(0, 20).ToString();
            }
        }), () =>
        {
            ConText.transform.DOScale(Vector3.one*1.5f,0.5f).OnComplete(() =>
            {
                ConText.transform.DOScale(Vector3.one,0.5f);
            });
        });
    }

    private void OnClickGetBtn()
    {
       
    }
}

/// <summary>
/// Optional UserData for the window: a discount object to animate away, and a flag that shows a
/// congratulations popup.
/// </summary>
public class AdvertisingWelfareViewData
{
    public GameObject discount;
    public bool isGuide;
}
 
/// <summary>
/// 恋爱福利-观看视频
/// </summary>
public class AdvertisingWelfareView : UIWindow
{
    public Button closeBtn;
    public AdvertisingWelfareProgressItem progressItem;
    public Button videoBtn;
    public LoopGridView loopGridView;
    public TMPro.TextMeshProUGUI videoProgressBefore;
    public TMPro.TextMeshProUGUI videoProgress;
    public GameObject discount;
    public GameObject moveMask;

    /// <summary>
    /// Per-row background widths and text colours; row 0 keeps the template's own look, so only
    /// entries 1 and 2 are applied.
    /// </summary>
    float[] bgWidths = new float[] { 435, 468, 536 };
    string[] bgColors = new string[] { "#25ffc9", "#48d6ff", "#ffde25" };
    /// <summary>
    /// Rows in stage order; filled once and then reused on later refreshes.
    /// </summary>
    List<AdvertisingWelfareProgressItem> _progressItems = new List<AdvertisingWelfareProgressItem>(3);
    private AdvertisingWelfareModel _model;
    private AdvertisingWelfareViewData _viewData;
    protected override void OnCreate()
    {
        _model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        moveMask.gameObject.SetActive(false);
        UIUtility.BindButtonClick(closeBtn.gameObject, ClosePanel,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(videoBtn.gameObject, OnVideoBtnClick,"bgm_tongyongdianji",true);
        // Starts empty; OnRefresh sets the real item count.
        loopGridView.InitGridView(0,OnGetItemByRowColumn);
    }

    private void OnVideoBtnClick()
    {
        _model.ReqWatchAd();
    }

    /// <summary>
    /// Listeners added here are removed in OnUnbind with the same names and handlers, so the two
    /// lists must stay in step.
    /// </summary>
    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("GetWelfareReward",RefreshInfo);
        EventMgr.AddEventListener("CloseGXHD",OnGXHDClose);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("GetWelfareReward",RefreshInfo);
        EventMgr.RemoveEventListener("CloseGXHD",OnGXHDClose);
    }

    /// <summary>
    /// Reads UserData, which may be null, and builds the rows on first use. It then sizes the cover
    /// grid and runs the discount and guide effects when asked. Finally it either shows the video
    /// progress or hides the video button.
    /// </summary>
    protected override void OnRefresh()
    {
        base.OnRefresh();
        
        _viewData = (AdvertisingWelfareViewData)UserData;
        
        if (_progressItems.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                // Row i reads list i+2 and uses its first entry, so each of those lists must hold
                // at least one entry.
                List<HotUpdateScripts.TLoveWelfareData> loveWelfareList = _model.GetLoveWelfareList(i+2);

                AdvertisingWelfareProgressItem item = null;
                // Row 0 is the template in the scene. Rows 1 and 2 are clones under the same
                // parent, widened and recoloured from the arrays.
                if (i == 0)
                {
                    item = progressItem;

                }
                else
                {
                    item = Instantiate(progressItem.gameObject, progressItem.transform.parent).GetComponent<AdvertisingWelfareProgressItem>();
                    item.bg.sizeDelta = new Vector2(bgWidths[i], item.bg.sizeDelta.y);
                    ColorUtility.TryParseHtmlString(bgColors[i], out var color);
                    item.progressText.color = color;
                    item.titleText.color = color;
                    item.progressConText.color = color;
                    item.progressConText1.color = color;
                }
                _progressItems.Add(item);
                // A discount object in UserData makes every row start from the normal requirement,
                // so the belts can roll to the discounted one.
                item.SetData(loveWelfareList[0],i,_viewData != null && _viewData.discount != null);
            }
        }
        
        // Grid size comes from the data manager; items themselves are built on demand in
        // OnGetItemByRowColumn.
        var itemCount = Singleton<TLoveWelfareDataManager>.Instance.GetItemCount();
        loopGridView.SetListItemCount(itemCount,false);

        if (_viewData != null)
        {
            if (_viewData.discount != null)
            {
                // The discount object is moved under the mask, centred and made 4000 units square.
                // The mask then shrinks to 1x1 over one second so the object looks clipped away.
                // Only after that is the discount window hidden and the belts started.
                moveMask.gameObject.SetActive(true);
                var rectTransform = _viewData.discount.GetComponent<RectTransform>();
                _viewData.discount.transform.SetParent(moveMask.transform);
                rectTransform.anchorMin = new Vector2(0.5f,0.5f);
                rectTransform.anchorMax = new Vector2(0.5f,0.5f);
                rectTransform.sizeDelta = Vector2.one * 4000;
                Sequence seq = DOTween.Sequence();
                seq.Append(moveMask.GetComponent<RectTransform>().DOSizeDelta(Vector2.one, 1));
                
                seq.AppendCallback(() =>
                {
                    UIManager.Instance.Hide<AdvertisingWelfareDiscountView>(true);
                    for (int i = 0; i < _progressItems.Count; i++)
                    {
                        _progressItems[i].ShowScroll();
                    }
                }); 

            }

            // With the guide flag, a congratulations popup opens one second later, through a timer
            // attached to this window.
            if (_viewData.isGuide)
            {
                this.AttachTimer(1, () =>
                {
                    UIManager.Instance.Show<CongratulationsOnWinningView>(new CongratulationsOnWinningViewData(){desc = "福利视频",icon = "TY_BT"});
                });
            }
            
           
        }

        // A positive third reward flag means the third row's reward is marked claimed, so the
        // video button is hidden. Otherwise the progress text is refreshed.
        if (_model.advertisingWelfareData.rewardGet[2] > 0)
        {
            videoBtn.gameObject.SetActive(false);
        }
        else
        {
            UpdateProgress();
        }
    }

    /// <summary>
    /// On "CloseGXHD", plays the entry returned by GetItem(1, true) in PlayVideoView.
    /// </summary>
    private void OnGXHDClose()
    {
        var item = Singleton<TLoveWelfareDataManager>.Instance.GetItem(1, true);
            UIManager.Instance.Show<PlayVideoView>(new VideoData()
            {
                id = item.Id,
                love_name = item.VideoTitle,
                videotype = "女友福利",
                videoName = item.VideoPath
            });
        
        
    }

    /// <summary>
    /// Handles "GetWelfareReward". It redraws each row by its index and hides the video button once
    /// the third reward is marked. It also refreshes the visible covers and, in every case, the
    /// progress text.
    /// </summary>
    private void RefreshInfo()
    {
        for (int i = 0; i < _progressItems.Count; i++)
        {
            _progressItems[i].Refresh(i);
        }

        if (_model.advertisingWelfareData.rewardGet[2] > 0)
        {
            videoBtn.gameObject.SetActive(false);
        }
        //list循环刷新
        loopGridView.RefreshAllShownItem();

        UpdateProgress();
    }
    
    /// <summary>
    /// Shows progress for the current stage using list stage+2. With a discount, both counts show:
    /// e.g. 3 watched, normal 10 and discount 6 give "原价3/10" above "3/6". Without a discount, only
    /// the normal count shows.
    /// </summary>
    private void UpdateProgress()
    {
        var loveWelfareList = _model.GetLoveWelfareList(_model.advertisingWelfareData.stage+2);
        if (_model.advertisingWelfareData.isDiscount)
        {
            discount.gameObject.SetActive(true);
            videoProgressBefore.text = $"原价{_model.advertisingWelfareData.rewardVideos[_model.advertisingWelfareData.stage]}/{loveWelfareList[0].UnlockingCondition}";
            videoProgress.text = $"{_model.advertisingWelfareData.rewardVideos[_model.advertisingWelfareData.stage]}/{loveWelfareList[0].DiscountUnlocking}";
            videoProgressBefore.gameObject.SetActive(true);
        }
        else
        {
            discount.gameObject.SetActive(false);
            videoProgressBefore.gameObject.SetActive(false);
            videoProgress.text = $"{_model.advertisingWelfareData.rewardVideos[_model.advertisingWelfareData.stage]}/{loveWelfareList[0].UnlockingCondition}";
        }

    }
    
    /// <summary>
    /// Grid callback: returns null past the data range, otherwise takes a pooled "CoverItem" and
    /// fills it. Grid index n reads manager item n+1.
    /// </summary>
    private LoopGridViewItem OnGetItemByRowColumn(LoopGridView gridView, int index, int row, int column)
    {
        if (index < 0 || index >= Singleton<TLoveWelfareDataManager>.Instance.GetItemCount())
        {
            return null;
        }
        
        LoopGridViewItem item = gridView.NewListViewItem("CoverItem");
        var comp = item.GetComponent<AdvertisingWelfareCoverItem>();
        
        comp.SetData( Singleton<TLoveWelfareDataManager>.Instance.GetItem(index+1,true),index);
        return item;
    }
}
