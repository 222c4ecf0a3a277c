/*
 * Collects a feedback form of four category toggles and free text, then POSTs it as JSON to the
 * web API. OnSubmitBtn joins the chosen category names with commas and checks that a category and
 * text are present. It then fills FeedBackJsonData with the SDK's player identity and starts the
 * upload coroutine. The panel closes only when the server answers code 200, after its message is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;

/// <summary>
/// Field names become the JSON keys through JsonUtility.ToJson.
/// </summary>
public class FeedBackJsonData
{
    public int productId;
    public string openid;
    public string avatar;
    public string nickname;
    public string types;
    public string content;
}

/// <summary>
/// Parsed from the server reply. Code 200 in the body marks an accepted submission.
/// </summary>
public class FeedBackReqBack
{
    public string msg;
    public int code;
}

public class FeedbackComplaintView : UIWindow
{

    #region 脚本工具生成的代码
    public GameObject CloseBtn;
    public GameObject SubmitBtn;
    public Toggle toggle1;
    public Toggle toggle2;
    public Toggle toggle3;
    public Toggle toggle4;
    public TMP_InputField TextField;
    private Coroutine requestUrlCoroutine;
    #endregion
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(SubmitBtn, OnSubmitBtn,"bgm_tongyongdianji");
    }
    IEnumerator RequestUrl(string jsonData)
    {
        string url = Boot.Config.WebPath+ "/api/game/feedback";
        using UnityWebRequest webRequest = new UnityWebRequest(url, "POST");
        byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(jsonData);
        webRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
        webRequest.downloadHandler = new DownloadHandlerBuffer();
        webRequest.SetRequestHeader("Content-Type", "application/json");
        yield return webRequest.SendWebRequest();
        // Both the transport result and HTTP 200 must succeed before the body is parsed. Any
        // failure leaves the panel open with no message.
        if (webRequest.result == UnityWebRequest.Result.Success &&
            webRequest.responseCode == 200)
        {
            FeedBackReqBack result = JsonUtility.FromJson<FeedBackReqBack>(webRequest.downloadHandler.text);
            if (result.code == 200)
            {
                CommonHelper.ShowPop(result.msg);
                OnCloseBtn();
            }
        }
    }
    #region 按钮事件

    public void OnCloseBtn()
    {
        ClosePanel();
    }
    #endregion
    

    /// <summary>
    /// Reused across submissions and cleared before each build of the types string.
    /// </summary>
    private System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder();
    public  void  OnSubmitBtn()
    {
       // Category names are added in toggle order, so toggles 1 and 3 give "虚假宣传,游戏卡死".
       List<string> typeNames=new List<string>(4);
       if (toggle1.isOn)
       {
           typeNames.Add("虚假宣传");
       }
        if (toggle2.isOn)
        {
            typeNames.Add("数据丢失");
        }
        if (toggle3.isOn)
        {
            typeNames.Add("游戏卡死");
        }
        if (toggle4.isOn)
        {
            typeNames.Add("无法看广告");
        }

        // Submission stops with a prompt when no category is chosen.
        if (typeNames.Count <= 0)
        {
            CommonHelper.ShowPop("请选择反馈类型");
            return;
        }
        _stringBuilder.Clear();
        for (int i = 0; i < typeNames.Count; i++)
        {
            if (i != 0)
            {
                _stringBuilder.Append(",");
            }
            _stringBuilder.Append(typeNames[i]);
        }
        string  types = _stringBuilder.ToString();
        string  content = TextField.text;
        // Only an exactly empty string is rejected, so text that is only whitespace passes.
        if (content == "")
        {
            CommonHelper.ShowPop("请输入反馈内容");
            return;
        }
        FeedBackJsonData jsonData = new FeedBackJsonData();
        jsonData.productId = 100001;
        jsonData.openid = SDKMgr.Instance.GetOpenId();
        jsonData.avatar = SDKMgr.Instance.GetAvatarUrl();
        jsonData.nickname = SDKMgr.Instance.GetNickName();
        jsonData.types = types;
        jsonData.content = content;
        // A resubmit stops the earlier upload coroutine before starting a new one.
        if (requestUrlCoroutine != null)
        {
            StopCoroutine(requestUrlCoroutine);
        }

        requestUrlCoroutine = StartCoroutine(RequestUrl(JsonUtility.ToJson(jsonData)));

    }
}
