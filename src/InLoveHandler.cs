/*
 * Fetches and updates per-friend clip counts in InLoveModel, given as id and num pairs. A fetch
 * clears the model's clip data and refills it from the response list. An update overwrites only
 * the single id the server echoes back.
 */
using GameNetwork;
using SprotoType;
using Sproto;

public class InLoveHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    #region 请求拉取入戏次数信息

    public void ReqClipTimes(long frdId)
    {
        void C2S_ReqData(req_get_clip_times_info_data.request req)
        {
            req.frd_id = frdId;
        }

        NetMgr.Instance.SendTo<req_get_clip_times_info_data.request, req_get_clip_times_info_data>(C2S_ReqData,
            S2C_ClipTimes);
    }

    private void S2C_ClipTimes(SprotoTypeBase data)
    {
        req_get_clip_times_info_data.response ret = data as req_get_clip_times_info_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }

        InLoveModel inLoveModel = ModelRegister.GetModel<InLoveModel>();
        // Clearing first drops ids the server no longer lists; an empty info list leaves the model
        // empty.
        inLoveModel.ClearClipTimesData();
        for (int i = 0; i < ret.info.Count; i++)
        {
            inLoveModel.SetClipTimesData((int)ret.info[i].id, (int)ret.info[i].num);
        }
    }

    #endregion

    #region 请求更新入戏次数信息

    public void ReqUpdateClipTimes(int frdId, int id, int num)
    {
        void C2S_ReqData(req_update_clip_times_data.request req)
        {
            req.frd_id = frdId;
            req.id = id;
            req.num = num;
        }

        NetMgr.Instance.SendTo<req_update_clip_times_data.request, req_update_clip_times_data>(C2S_ReqData,
            S2C_UpdateClipTimes);
    }

    private void S2C_UpdateClipTimes(SprotoTypeBase data)
    {
        req_update_clip_times_data.response ret = data as req_update_clip_times_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }

        InLoveModel inLoveModel = ModelRegister.GetModel<InLoveModel>();
        // Other ids already in the model are kept as they are.
        inLoveModel.SetClipTimesData((int)ret.id, (int)ret.num);
    }

    #endregion
}
