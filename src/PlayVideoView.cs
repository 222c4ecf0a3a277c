/*
 * Wraps a fullscreen VideoView. Opening dispatches EnterMakeMoney false, mutes background music,
 * turns on the video layer and passes its VideoData on with onEnd pointed at ClosePanel, so the
 * clip's end or a skip closes this window. Closing undoes those steps and, when the player has no
 * companion (GfId 0 or less), opens the companion chooser with its exit hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;

public class PlayVideoView : UIWindow
{
    public GameObject closeBtn;

    VideoData _viewData;

    private class FormData
    {
        public int love_id;
        public string love_name;
        public string videotype;
        public bool has_play;
        public string game_id;
        public string chanal;
        public string uid;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(closeBtn, ClosePanel, "bgm_tongyongdianji");
        EventMgr.Dispatch(EventIDs.EnterMakeMoney, false);
        closeBtn.SetActive(false);
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        _viewData = (VideoData)UserData;
        SoundMgr.Instance.SetBgmShow(false);
        UIFramework.UIManager.Instance.ShowVideo(true);
        _viewData.onEnd = ClosePanel;
        UIFramework.UIManager.Instance.Show<VideoView>(_viewData);
        // The close button stays hidden for the first ten seconds.
        this.AttachTimer(10f, () => { closeBtn.SetActive(true); });
    }
    protected override void OnHide()
    {
        base.OnHide();
        SoundMgr.Instance.SetBgmShow(true);
        EventMgr.Dispatch(EventIDs.EnterMakeMoney, true);
        UIFramework.UIManager.Instance.ShowVideo(false);
        if (ModelRegister.GetModel<PlayerModel>().GetGfId() <= 0)
        {
            var viewData = new ChooseGirlFriendViewData();
            viewData.showExit = false;
            UIFramework.UIManager.Instance.Show<ChooseGirlFriendView>(viewData);
        }
    }

    protected override void OnDied()
    {
        base.OnDied();
    }
}
