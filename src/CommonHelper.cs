/*
 * Offers static shortcuts for common UI and session actions: bubble pop-ups, confirm dialogs, a
 * wait spinner, error-code checks, returning to login and quitting. Each UI helper fills a
 * view-data object and passes it to UIManager.Instance.Show with the matching view type. The error
 * checks treat 100000 as the only success code, and turn any other code into pop-up text looked up
 * in the error-code table.
 */
using System;
using HotUpdateScripts;

using Object = UnityEngine.Object;
using UIFramework;

public class CommonHelper
{
    #region 弹窗类

    /// <summary>
    /// 气泡提示
    /// </summary>
    /// <param name="popContent"></param>
    public static void ShowPop(string popContent)
    {
        PopViewData popViewData = new PopViewData();
        popViewData.content = popContent;
        UIManager.Instance.Show<PopView>(popViewData);
    }

    /// <summary>
    /// 显示确认框
    /// </summary>
    /// <param name="msg">消息内容</param>
    /// <param name="alterType">弹框样式</param>
    /// <param name="okEvent">确认回调</param>
    /// <param name="cancalEvent">取消回调</param>
    /// <param name="okName">确认按钮名称</param>
    /// <param name="cancelName">取消按钮名称</param>
    /// <param name="tittle">标题名称</param>
    public static void ShowAlter(string msg, AlterType alterType = AlterType.Ok_Cancel, Action okEvent = null,
        Action cancalEvent = null, string tittle = "", string okName = "", string cancelName = "")
    {
        // A null or empty title or button label falls back to the built-in text, so callers may
        // pass only msg.
        if (string.IsNullOrEmpty(tittle))
        {
            tittle = "提示";
        }

        if (string.IsNullOrEmpty(okName))
        {
            okName = "确定";
        }

        if (string.IsNullOrEmpty(cancelName))
        {
            cancelName = "取消";
        }

        AlterViewData alterViewData = new AlterViewData();
        alterViewData.msg = msg;
        alterViewData.alterType = alterType;
        alterViewData.okEvent = okEvent;
        alterViewData.cancalEvent = cancalEvent;
        alterViewData.tittle = tittle;
        alterViewData.okName = okName;
        alterViewData.cancelName = cancelName;
        UIManager.Instance.Show<AlterView>(alterViewData);
    }

    /// <summary>
    /// 是否显示等待转圈界面
    /// </summary>
    /// <param name="isShow"></param>
    public static void ShowWaitCircle(bool isShow)
    {
        // Hiding also goes through Show, with isShow set to false in the data.
        WaitCircleViewData waitCircleViewData = new WaitCircleViewData();
        waitCircleViewData.isShow = isShow;
        UIManager.Instance.Show<WaitCircleView>(waitCircleViewData);
    }

    public static bool CheckErrorCode(long codeId, bool showPop = true)
    {
        if (codeId != (long)ERROR_CODE.SUCCESS)
        {
            if (showPop)
            {
                // The code is cast to int for the table lookup. A code with no entry shows the
                // unknown-error text with the number, so 100005 gives "未知错误：100005".
                TErrorCodeMsgData errMsgData = Singleton<TErrorCodeMsgDataManager>.Instance.GetItem((int)codeId);
                if (errMsgData != null)
                {
                    ShowPop(errMsgData.Msg);
                }
                else
                {
                    ShowPop("未知错误：" + codeId);
                }
            }
        }

        return codeId == (long)ERROR_CODE.SUCCESS;
    }
    
    public static bool CheckErrorCodeRank(long codeId, bool showPop = true)
    {
        if (codeId != (long)ERROR_CODE.SUCCESS)
        {
            // Works like CheckErrorCode, except that 100017 never shows a pop-up, although it
            // still returns false.
            if (showPop && codeId != (long)ERROR_CODE.RANK_NO_DATA)
            {
                TErrorCodeMsgData errMsgData = Singleton<TErrorCodeMsgDataManager>.Instance.GetItem((int)codeId);
                if (errMsgData != null)
                {
                    ShowPop(errMsgData.Msg);
                }
                else
                {
                    ShowPop("未知错误：" + codeId);
                }
            }
        }

        return codeId == (long)ERROR_CODE.SUCCESS;
    }

    #endregion

    public static void BackToLogin()
    {
        // The steps run in this order: all UI is hidden, logout is issued before the network is
        // closed, the open id is reset to "0", and then the login stage is entered.
        UIManager.Instance.HideAll();
        NetMgr.GetHandler<LoginHandler>().LoginOut();
        SDKMgr.Instance.SetOpenId("0");
        NetMgr.Instance.Close();
        GameStageMachine.ChangeState<LoginStage>();
    }

    public static void Quit()
    {
        UnityEngine.Application.Quit();
    }
}
