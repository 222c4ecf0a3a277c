/*
 * Fetches a group QR code address from the web API each time the panel is refreshed and shows it
 * in the WxMa image. The request runs as a coroutine, and any earlier one is stopped first, so
 * only the latest response sets the image. Close simply closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using HotUpdateScripts;
using UnityEngine;
using YooAsset;
using Debug = UnityEngine.Debug;

public class CommunityView : UIWindow
{
    #region 脚本工具生成的代码
    public GameObject CloseBtn;
    public UnityEngine.UI.Image WxMa;
    #endregion

    private Coroutine requestUrlCoroutine;

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn,"bgm_tongyongdianji");
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // Stopping the running request keeps a late response from an earlier refresh from
        // overwriting the newer one.
        if (requestUrlCoroutine != null)
        {
            StopCoroutine(requestUrlCoroutine);
        }
        requestUrlCoroutine = StartCoroutine(RequestUrl());
    }



    IEnumerator RequestUrl()
    {
        // The query uses a fixed product id joined to the configured web path.
        string url = Boot.Config.WebPath+"/api/game/getWechatGroupQrcode?productId="+ 100001;
        using UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log("结果1:"+www.responseCode);
            Debug.Log("结果2:" +www.error);
        }
        else
        {
            Debug.Log("结果3:" +www.responseCode);
            Debug.Log("结果4:" +www.downloadHandler.text);
            WechatGroupQrcode jsonData= JsonUtility.FromJson<WechatGroupQrcode>(www.downloadHandler.text);
            // The image is set only when the JSON body reports code 200. Other codes and network
            // errors are only logged.
            if (jsonData.code == 200)
            {
                TextureMgr.Instance.Set(WxMa, jsonData.data.qrcode);
            }
        }
       
        
    }
    
    public class WechatGroupQrcode
    {
        public string msg;
        public int code;
        public DataInfo data;
    }
    /// <summary>
    /// Marked Serializable so JsonUtility fills the nested data field when parsing the response.
    /// </summary>
    [System.Serializable]
    public class DataInfo
    {
        public string qrcode;
    }
    #region 按钮事件

    public void OnCloseBtn()
    {
        ClosePanel();
    }
    #endregion
}
