/*
 * Sends the login request once the network is connected and applies the result. On success it
 * saves the returned openid and token locally, hands the user info to PlayerModel and switches the
 * game to CityStage. isLogin blocks repeat requests while one is pending or after success, and is
 * cleared by LoginOut or a failed response. loginNum counts attempts, and after three no request
 * is sent. For fast-login accounts the saved openid and token are read back, and
 * GameConst.IsFristLogin picks between a first-login and a reconnect extra payload. DeviceInfo is
 * the record serialised to JSON in the request.
 */
using GameNetwork;
using SprotoType;
using Sproto;

using HotUpdateScripts;
using UnityEngine;

[TcpMsgHandle]
public class LoginHandler : ATcpHandler
{
    /// <summary>
    /// Incremented on every call that passes the connection and isLogin checks; nothing in this
    /// class resets it.
    /// </summary>
    public int loginNum = 0; // 重连次数
    private bool isLogin = false; //是否已经登录
    public override void OnRegister() {}
    
    public void LoginOut()
    {
        isLogin = false;
    }
    
    /// <summary> 用户登录信息 </summary>
    public void ReqLogin()
    {
        if (!NetMgr.Instance.IsConnected)
        {
            return;
        }
        if (isLogin)
        {
            Debuger.LogError("已经登录了，请不要重复登录游戏");
            return;
        }
        
        DeviceInfo deviceInfo = new DeviceInfo();
        deviceInfo.deviceName = SystemInfo.deviceName;
        deviceInfo.os_version = SystemInfo.operatingSystem;  //返回操作系统名称和版本的字符串
        deviceInfo.operatingSystem = SystemInfo.operatingSystem;
        deviceInfo.deviceModel = SystemInfo.deviceModel;

        // For example, the fourth call that reaches here makes loginNum 4, shows the popup and
        // sends nothing, so isLogin stays false.
        loginNum++;
        if (loginNum > 3)
        {
            CommonHelper.ShowPop("登录异常，请重新登录！");
        }
        else
        {
            isLogin = true;
            void C2S_ReqData(login.request req) 
            {
                req.account_type = Boot.Config.GameConfig.ChanalName;

                // Set before the ToJson call below, so the channel id is part of the serialised
                // device info.
                deviceInfo.ChannelId = Boot.Config.GameConfig.ChanalId;
                
                //快速登录参数
                if (req.account_type == "fastlogin")
                {
                    req.openid = "";
                    req.token = "";
                    if (LocalDataMgr.HasKey("SaveAccountInfo"))
                    {
                        // The saved value is openid and token joined by a semicolon, as
                        // S2C_RetLogin writes it. A value with no semicolon would make index 1
                        // throw.
                        string[] openidtoken = LocalDataMgr.GetStr("SaveAccountInfo").Split(";");
                        req.openid = openidtoken[0];
                        req.token = openidtoken[1];
                    }
                }
                
                req.device_info = JsonUtility.ToJson(deviceInfo);
                req.appver = "1.1.1.0990_TEST";

                // First logins send only the game id; later calls also mark the request as a
                // reconnect.
                req.extra = GameConst.IsFristLogin
                    ? "{\"gameid\":\"" +  Boot.Config.GameName + "\"}"
                    : "{\"reconnect\":\"true\",\"gameid\":\"" + Boot.Config.GameName + "\"}";
                
                Debug.Log("=========req.account_type:" + req.account_type);
                Debug.Log("=========deviceInfo.ChannelId:" + deviceInfo.ChannelId);
            }
            NetMgr.Instance.SendTo<login.request, login>(C2S_ReqData, S2C_RetLogin);

            if (GameConst.IsFristLogin)
            {
                CommonHelper.ShowWaitCircle(true);
            }
        }
    }
    
    /// <summary>用户登录返回</summary>
    private void S2C_RetLogin(SprotoTypeBase data)
    {
        // The wait circle is hidden on every response, success or failure, even when it was never
        // shown.
        CommonHelper.ShowWaitCircle(false);
        login.response ret = data as login.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            // Clearing the flag lets ReqLogin send again after a failure, within the loginNum
            // limit.
            isLogin = false;
            return;
        }
        isLogin = true;
        Debuger.LogError(ret.user_info + "");
        //存储用户登录信息
        LocalDataMgr.SetStr("SaveAccountInfo", string.Format("{0};{1}", ret.openid, ret.token));
       
        SDKMgr.Instance.SetOpenId(ret.openid);
        
        ModelRegister.GetModel<PlayerModel>().SetUserData(ret.user_info);
        if (GameConst.IsFristLogin)
        {
            CommonHelper.ShowPop("Login successful");
        }
        // IsFristLogin is cleared only after this point, so the success popup above appears only
        // on the first successful login.
        GameStageMachine.ChangeState<CityStage>();

        GameConst.IsFristLogin = false;
        EventMgr.Dispatch("LoginInSuc");
    }
}

/// <summary>
/// Serialised with JsonUtility, which writes these public fields; any field that ReqLogin does not
/// set keeps the default shown here.
/// </summary>
public class DeviceInfo
{
    public string IMEI = "";    //IMEI
    public string deviceName = "";    //设备名称
    public int os_type = 3;       //3代表win(根据端的类型:0 webgl 1 android 2 ios 3 windows)
    public string ChannelId = "GFWLN10000";    //***渠道id
    public string IMEI2 = "";    //IMEI2
    public string os_version = "";    //系统版本
    public string idfa = "";    //idfa
    public string operatingSystem = "";   //操作系统信息
    public string deviceModel = "";
    public string nickname = "";    //昵称
    public string img_url = "";    //头像
    public string unionId = "";    //用户唯一标识
    public string requestId = "";    //广告侧投放请求id
    public string clickId = "";    //广告侧点击发生的相关id
}
