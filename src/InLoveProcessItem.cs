/*
 * Shows one video cell on the love view's first tab, locked until the player's level reaches the
 * video's UnlockingCondition. SetItemData also asks InLoveModel to unlock a video the level
 * already allows. The first cell starts the love game guide, which InLoveView continues.
 */
using HotUpdateScripts;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;

public class InLoveProcessItem : AItemBase
{
    public GameObject clickBtn;
    public GameObject blurObj;
    public Image icon;
    public TextMeshProUGUI title;
    public TextMeshProUGUI unLockTips;
    private TLoveVideoData _data;
    private PlayerModel _playerModel;
    private InLoveModel _inLoveModel;

    public override void Init()
    {
        base.Init();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _inLoveModel = ModelRegister.GetModel<InLoveModel>();
        UIUtility.BindButtonClick(clickBtn, OnBtnClick, "bgm_tongyongdianji", false);
    }

    public void SetItemData(TLoveVideoData data, int index)
    {
        _data = data;
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        string path = $"InLoveLA{gfId}";
        SpriteMgr.SetSprite(icon, path, data.Cover);
        var playerData = _playerModel.GetFrdData();
        // With no player record the method stops after setting the sprite, leaving the blur, title
        // and tips from the cell's last data.
        if (playerData == null)
        {
            return;
        }
        bool isUnlock = playerData.lvl >= data.UnlockingCondition;
        bool isVideoUnlock = _inLoveModel.IsVideoUnlock(InLoveTabType.MainLine, data.Id);
        // Reaching the level is enough: at level 5, a video with condition 4 shows unlocked, and
        // an unlock request is sent if the model does not yet list it.
        if (isUnlock && !isVideoUnlock)
        {
            _inLoveModel.ReqAddTimes(InLoveTabType.MainLine, data.Id, 1);
        }
        blurObj.SetActive(!isUnlock);
        title.text = data.VideoTitle;
        unLockTips.text = $"Reach Heart Level {data.UnlockingCondition}";

        if (index == 0)
        {
            StartGuide();
        }
    }

    private void OnBtnClick()
    {
        // Locked cells ignore clicks.
        if (blurObj.activeSelf) return;
        UIManager.Instance.Show<PlayVideoView>(new VideoData
        {
            id = _data.Id,
            love_name = _data.VideoTitle,
            videotype = "恋爱经历",
            videoName = _data.VideoPath
        });
    }

    private void StartGuide()
    {
        // Skipped once love_game_guide is complete; otherwise the guide points at this cell's
        // button at its current position.
        GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if (guideHandler.CheckGuideComplete((int)GuideType.love_game_guide))
        {
            return;
        }
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = (int)GuideType.love_game_guide,
            targetBtn = clickBtn,
            fullBtn = true,
            btnPos = clickBtn.transform.position,
        });
    }
}
