/*
 * Full-view picture viewer. Each refresh reads a folder and picture name from MagnifyPictureModel
 * and loads the image either as a texture or as a sprite from that folder. The choice also decides
 * which close button shows. Closing hides the panel, then runs the callback passed in as UserData.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagnifyPictureViewData
{
    /// <summary>
    /// Runs after the viewer closes, if set.
    /// </summary>
    public System.Action callback;
}
public class MagnifyPictureView : UIWindow
{
    public GameObject CloseBtn;
    public GameObject CloseBtnSmall;
    public Image Photo;

    public MagnifyPictureModel _MagnifyPictureModel;
    private MagnifyPictureViewData _viewData;


    protected override void OnCreate()
    {
        base.OnCreate();

        //关闭界面
        UIUtility.BindButtonClick(CloseBtn, onCloseBtn);
        UIUtility.BindButtonClick(CloseBtnSmall, onCloseBtn);
        _MagnifyPictureModel = ModelRegister.GetModel<MagnifyPictureModel>();

    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // UserData may be absent, leaving _viewData null, and onCloseBtn checks for that.
        _viewData = (MagnifyPictureViewData)UserData;
        SetImage();
    }

    public void SetImage()
    {
        var (foldername, pictureName, id) = _MagnifyPictureModel.GetStringName();
        // A folder value of "1" loads the picture as a texture and shows the small close button.
        // Any other value is used as the sprite folder and shows the large one.
        if (foldername == "1")
        {
            CloseBtn.SetActive(false);
            CloseBtnSmall.SetActive(true);
            SpriteMgr.SetTextureSprite(Photo, pictureName);

        }
        else
        {
            CloseBtn.SetActive(true);
            CloseBtnSmall.SetActive(false);
            SpriteMgr.SetSprite(Photo, foldername, pictureName);
        }

    }

    public void onCloseBtn()
    {
        // The panel closes before the callback runs.
        ClosePanel();

        if (_viewData != null)
        {
            _viewData.callback?.Invoke();
        }
    }



}
