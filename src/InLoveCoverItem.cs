/*
 * Shows one cover cell of the love view's cover grid and handles its click. SetItemData picks a
 * sprite path from the tab type and gfId, and derives the blur and counter from the clip times
 * held in InLoveModel. It also keeps the path and cover name for the click. OnBtnClick either
 * explains why a blurred cover is locked, asks for another time, or opens the picture or video
 * view.
 */
using HotUpdateScripts;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;

public class InLoveCoverItem : AItemBase
{
    public GameObject clickBtn;
    public GameObject blurObj;
    public Image icon;
    public GameObject titleObj;
    public GameObject addPart;
    public GameObject disActive;
    public TextMeshProUGUI title;
    public TextMeshProUGUI adNum;
    private InLoveModel _inLoveModel;
    private TLoveData loveData;
    private InLoveTabType _inLoveTabType;
    private MagnifyPictureModel _MagnifyPictureModel; 
    private string picturenam;
    private string lujingtype;
    /// <summary>
    /// Init must run before SetItemData and the click handler, which both read the models stored
    /// here.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _inLoveModel = ModelRegister.GetModel<InLoveModel>();
        _MagnifyPictureModel = ModelRegister.GetModel<MagnifyPictureModel>();
        UIUtility.BindButtonClick(clickBtn, OnBtnClick, "bgm_tongyongdianji", false);
    }

    public void SetItemData(TLoveData loveData, int tabIndex, int index)
    {
        this.loveData = loveData;
        // The tab index is cast straight to InLoveTabType, so the caller's tab order decides the
        // type.
        _inLoveTabType = (InLoveTabType)tabIndex;
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        string path = $"InLoveXZ{gfId}";
        if (_inLoveTabType == InLoveTabType.ExclusiveGift)
        {
            path = $"InLoveLW{gfId}";
        }
        else if (_inLoveTabType == InLoveTabType.Office)
        {
            path = $"InLoveBGS{gfId}";
        }
        lujingtype = path;
        picturenam = loveData.CoverName;
        SpriteMgr.SetSprite(icon, path, loveData.CoverName);

        int clipTimes = _inLoveModel.GetClipTimes(_inLoveTabType, loveData.Id);
        // Office covers with no ADTimes unlock with any clip time. Other covers stay blurred until
        // the clip times reach ADTimes, so 1 of 3 shows blurred with 1/3.
        if (_inLoveTabType == InLoveTabType.Office && loveData.ADTimes <= 0)
        {
            blurObj.SetActive(clipTimes <= 0);
            addPart.SetActive(false);
        }
        else
        {
            blurObj.SetActive(clipTimes < loveData.ADTimes);
            addPart.SetActive(_inLoveTabType != InLoveTabType.ExclusiveGift);
        }
        disActive.SetActive(_inLoveTabType == InLoveTabType.ExclusiveGift);
        adNum.text = string.Format("{0}/{1}", clipTimes, loveData.ADTimes);

        // A title of "0" hides the title row.
        if (loveData.Title == "0")
        {
            titleObj.SetActive(false);
            return;
        }
        titleObj.SetActive(true);
        title.text = loveData.Title;
    }

    private void OnBtnClick()
    {
        // Recorded before any branch, so the magnify view opened below reads this cover's path and
        // name.
        _MagnifyPictureModel.SetStringName(lujingtype, loveData.CoverName, 2);
        if (blurObj.activeSelf)
        {
            if (_inLoveTabType == InLoveTabType.ExclusiveGift)
            {
                CommonHelper.ShowPop("第一次送出礼物后自动解锁");
                return;
            }
            if (_inLoveTabType == InLoveTabType.Office && loveData.ADTimes <= 0)
            {
                CommonHelper.ShowPop("未达到解锁条件");
                return;
            }
            // Any other blurred cover asks InLoveModel for one more time.
            _inLoveModel.ReqAddTimes(_inLoveTabType, loveData.Id , 1, true);
        }
        else
        {
            // The magnify view is used only for portrait covers with a real cover name; everything
            // else plays the video.
            if (picturenam != "0" && _inLoveTabType == InLoveTabType.PortraitPhotography)
            {
                UIManager.Instance.Show<MagnifyPictureView>();
            }
            else
            {
                UIManager.Instance.Show<PlayVideoView>(new VideoData
                {
                    id = loveData.Id,
                    love_name = loveData.Title,
                    videotype = loveData.TabName,
                    videoName = loveData.VideoName
                });
            }
        }
    }
}
