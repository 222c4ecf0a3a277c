/*
 * Generic message box. The caller passes an AlterViewData as UserData, and OnRefresh copies its
 * texts and callbacks onto the window. Either button runs its callback, if any, then closes the
 * window. Hiding or destroying the window clears the stored callbacks.
 */
using System;
using UIFramework;
using TMPro;
using UnityEngine;

public class AlterViewData
{
    public string msg;
    public AlterType alterType;
    public Action okEvent;
    public Action cancalEvent;
    public string tittle;
    public string okName;
    public string cancelName;
}
public class AlterView : UIWindow
{
    public GameObject btn_ok;
    public GameObject btn_cancel;
    public TextMeshProUGUI lb_title;
    public TextMeshProUGUI lb_content;
    public TextMeshProUGUI lb_ok;
    public TextMeshProUGUI lb_cancel;

    private System.Action OkEvent;
    private System.Action CancelEvent;


    private AlterViewData _viewData;
    protected override void OnCreate()
    {
       base.OnCreate();
       UIUtility.BindButtonClick(btn_ok,OnOkBtnClick,"bgm_tongyongdianji",true);
       UIUtility.BindButtonClick(btn_cancel, OnCancelBtnClick, "bgm_tongyongdianji", true);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // _viewData is read right away, so UserData must be set before the window refreshes.
        _viewData = (AlterViewData)UserData;

        lb_content.text =  _viewData.msg;

        // The cancel button shows only for AlterType.Ok_Cancel; any other type leaves OK alone.
        btn_cancel.SetActive(_viewData.alterType == AlterType.Ok_Cancel);

        OkEvent = _viewData.okEvent;
        CancelEvent = _viewData.cancalEvent;
        lb_title.text = _viewData.tittle;
        lb_ok.text = _viewData.okName;
        lb_cancel.text = _viewData.cancelName;

    }


    /// <summary>
    /// The callback runs before ClosePanel is called.
    /// </summary>
    private void OnOkBtnClick()
    {
        OkEvent?.Invoke();
        ClosePanel();
    }

    private void OnCancelBtnClick()
    {
        CancelEvent?.Invoke();
        ClosePanel();
    }

    protected override void OnHide()
    {
        OkEvent = null;
        CancelEvent = null;
    }

    public void OnDestroy()
    {
        OkEvent = null;
        CancelEvent = null;
    }


}
