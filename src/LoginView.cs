/*
 * The login window: the login button sends the login request. An account saved by an earlier
 * login ("SaveAccountInfo") logs in at once, as the fast login of LoginHandler.ReqLogin.
 */
using UnityEngine;

public class LoginView : UIWindow
{
    public GameObject btn_login;

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(btn_login, OnLoginBtnClick, "bgm_tongyongdianji", true);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        if (LocalDataMgr.HasKey("SaveAccountInfo"))
        {
            OnLoginBtnClick();
        }
    }

    private void OnLoginBtnClick()
    {
        NetMgr.GetHandler<LoginHandler>().ReqLogin();
    }
}
