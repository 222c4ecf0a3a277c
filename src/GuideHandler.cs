/*
 * Tracks which tutorial guide steps the player has finished, with the server as the record.
 * GuideConst holds the guide ids, numbered in blocks of one hundred. GuideHandler keeps the
 * finished ids in guideIds. ReqGetGuideData replaces that list with the server's list.
 * ReqSetGuideData appends the id the server confirms and dispatches GuideComplete.
 * CheckGuideComplete answers from the list alone, without a request.
 */
using System.Collections.Generic;
using GameNetwork;
using SprotoType;
using Sproto;

public class GuideConst
{
    public const int AddHeart1 = 100;           //新增,增加心动值1    
    public const int AddHeart2 = 101;           //新增,增加心动值2    
    public const int ShowGirlWelfare = 102;     //拿到前2个宝箱开启界面,女生福利2次引导    
    public const int HeartMul1 = 200;           //获得女生福利2个以后打开
    public const int CompleteTask = 300;        //领取成就界面2次任务奖励引导
    public const int Love1 = 400;               //选座,选中第一个座位引导
    public const int Love2 = 401;               //选座,选中第2个座位引导
    public const int Love3 = 402;               //选座,选中第3个座位引导
    public const int Love4 = 403;               //选座,选中第4个座位引导
    public const int StartLove = 404;           //确认开始放映引导
    public const int Chat1 = 500;               //新增,撩妹界面引导
    public const int Suite1 = 600;              //新增,装修界面引导一
    public const int Suite2 = 601;              //新增,装修界面引导二
    public const int Gift1 = 700;               //新增,赠送界面引导一
    public const int Gift2 = 701;               //新增,赠送界面引导二
    public const int Gift3 = 702;               //新增,赠送界面引导三
    public const int MakeMoney1 = 800;          //新增,赚钱界面引导一
    public const int MakeMoney2 = 801;          //新增,赚钱界面引导二
    public const int MakeMoney3 = 802;          //新增,赚钱界面引导三
    public const int LimitTask = 900;           //新增,限时任务引导
}

public class GuideHandler : ATcpHandler
{
    /// <summary>
    /// Stays null until a get or set response succeeds; null is read as no guides finished.
    /// </summary>
    private List<long> guideIds;
    public override void OnRegister()
    {
        
    }

    public bool CheckGuideComplete(int guideId)
    {
        if (guideIds == null)
        {
            return false;
        }
        for (int i = 0; i < guideIds.Count; i++)
        {
            // Each stored long is cast to int before being compared with the int guide id.
            int id = (int)guideIds[i];
            if (id == guideId)
            {
                return true;
            }
        }
        return false;
    }

    #region 请求引导数据
    public void ReqGetGuideData()
    {
        void C2S_ReqData(req_get_guide_data.request req) { }
        NetMgr.Instance.SendTo<req_get_guide_data.request, req_get_guide_data>(C2S_ReqData, S2C_GetGuideData);
    }
    
    private void S2C_GetGuideData(SprotoTypeBase data)
    {
        req_get_guide_data.response ret = data as req_get_guide_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        // The server list replaces any ids added earlier by set responses.
        guideIds = ret.guide_id;
    }
    #endregion
    
    #region 设置引导数据
    public void ReqSetGuideData(int guideId)
    {
        void C2S_ReqSet(req_set_guide_data.request req)
        {
            req.guide_id = guideId;
        }
        NetMgr.Instance.SendTo<req_set_guide_data.request, req_set_guide_data>(C2S_ReqSet, S2C_SetGuideData);
    }
    
    private void S2C_SetGuideData(SprotoTypeBase data)
    {
        req_set_guide_data.response ret = data as req_set_guide_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }

        if (guideIds == null)
        {
            guideIds = new List<long>();
        }
        // Appended without a duplicate check, so confirming the same guide twice stores it twice;
        // CheckGuideComplete returns true either way.
        guideIds.Add(ret.guide_id);
        EventMgr.Dispatch("GuideComplete", (int)ret.guide_id);
    }
    #endregion
}
