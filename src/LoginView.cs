/*
 * The login window: the login button sends the login request (LoginHandler.ReqLogin, which reuses
 * the account saved by an earlier login for the fast login).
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

    private void OnLoginBtnClick()
    {
        NetMgr.GetHandler<LoginHandler>().ReqLogin();
    }
}
