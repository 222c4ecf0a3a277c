/*
 * Holds the friend chat list and, per friend, the chat ids shown so far and those still unread. It
 * keeps each list entry's last chat id and red flag in step with them, dispatching ChatRedChange
 * when an entry changes. Between OnInit and OnClear it also listens for GFUpgrade and, when the
 * reached level has a trigger with chats, requests the chat list and opens the chat prompt.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;
using UnityEngine;

/// <summary>
/// 聊天：好友聊天列表、每个好友已显示/未读的聊天，以及升级触发的聊天提示
/// </summary>
public class ChatModel : AModelBase
{
    private List<frd_brief_info> _chatList;
    private readonly Dictionary<int, FrdChatData> _frdChatDatas = new Dictionary<int, FrdChatData>();

    public override void OnInit()
    {
        EventMgr.AddEventListener("GFUpgrade", OnGFUpgrade);
    }

    public override void OnClear()
    {
        EventMgr.RemoveEventListener("GFUpgrade", OnGFUpgrade);
        _chatList = null;
        _frdChatDatas.Clear();
    }

    #region 聊天列表

    public void SetChatList(List<frd_brief_info> chatList)
    {
        _chatList = chatList;
        EventMgr.Dispatch("ChatRedChange");
    }

    public List<frd_brief_info> GetChatList()
    {
        return _chatList;
    }

    /// <summary>
    /// 是否有好友的聊天未读（大厅小红点）
    /// </summary>
    public bool GetIsRed()
    {
        if (_chatList == null)
        {
            return false;
        }
        for (int i = 0; i < _chatList.Count; i++)
        {
            if (_chatList[i].has_red == 1)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region 好友聊天

    public void SetFrdChatData(FrdChatData chatData)
    {
        // Null id lists become empty ones, so the other methods can call Contains and Remove
        // without checks.
        if (chatData.showIds == null)
        {
            chatData.showIds = new List<long>();
        }
        if (chatData.notReadIds == null)
        {
            chatData.notReadIds = new List<long>();
        }
        // Replaces any earlier data for that friend; the key is frdId cast to int, matching the
        // int ids the other methods take.
        _frdChatDatas[(int)chatData.frdId] = chatData;
        RefreshBrief(chatData);
    }

    /// <summary>
    /// 新显示一条聊天：红包和要看广告的条目显示后仍未读（与发送时的 read 标记一致）
    /// </summary>
    public void SetFrdChatData(int frdId, int chatId)
    {
        FrdChatData chatData = GetFrdChatData(frdId);
        // Unknown friends and chats already shown are ignored, so repeating a call adds nothing
        // and dispatches nothing.
        if (chatData == null || chatData.showIds.Contains(chatId))
        {
            return;
        }
        chatData.showIds.Add(chatId);
        TChatData cfg = Singleton<TChatDataManager>.Instance.GetItem(chatId);
        // Only a non-Msg chat that is a red packet or needs an ad is marked unread; a chat id
        // missing from the table is shown but not marked.
        if (cfg != null && cfg.Type != (int)TChatType.Msg && (cfg.Type == (int)TChatType.Red || cfg.NeedAD != 0))
        {
            chatData.notReadIds.Add(chatId);
        }
        RefreshBrief(chatData);
    }

    public FrdChatData GetFrdChatData(int frdId)
    {
        _frdChatDatas.TryGetValue(frdId, out FrdChatData chatData);
        return chatData;
    }

    public void ReadFrdChat(int frdId, int chatId)
    {
        FrdChatData chatData = GetFrdChatData(frdId);
        // Remove returns false for a chat that is not unread, so reading twice changes nothing.
        if (chatData == null || !chatData.notReadIds.Remove(chatId))
        {
            return;
        }
        RefreshBrief(chatData);
    }

    public bool CheckIsRead(int frdId, int chatId)
    {
        FrdChatData chatData = GetFrdChatData(frdId);
        // An unknown friend counts as not read.
        return chatData != null && !chatData.notReadIds.Contains(chatId);
    }

    /// <summary>
    /// 红包/照片/语音：看完广告后设为已读（红包的金币随已读请求发给服务器）
    /// </summary>
    public void ReqShowAd(int frdId, int chatId, int addCoin, string tagName, int adId)
    {
        SDKMgr.Instance.ShowRewardAd(() =>
        {
            // The read request, carrying addCoin, goes out only after a finished ad; a failed ad
            // is only logged.
            MsgRegister.GetHandle<ChatHandler>().ReqReadFriendChat(frdId, chatId, addCoin);
        }, () =>
        {
            Debug.Log("未看完视频");
        }, tagName, adId);
    }

    // 同步列表里这个好友的最后一条和红点
    private void RefreshBrief(FrdChatData chatData)
    {
        if (_chatList == null)
        {
            return;
        }
        // A friend missing from the list leaves it unchanged and sends no ChatRedChange.
        frd_brief_info brief = _chatList.Find(item => item.id == chatData.frdId);
        if (brief == null)
        {
            return;
        }
        if (chatData.showIds.Count > 0)
        {
            // The last id in showIds becomes the entry's last chat.
            brief.end_chat_id = chatData.showIds[chatData.showIds.Count - 1];
        }
        brief.has_red = chatData.notReadIds.Count > 0 ? 1 : 0;
        EventMgr.Dispatch("ChatRedChange");
    }

    #endregion

    #region 升级触发聊天提示

    // 女友升到的等级配置了触发事件（TRoleLevelData.TriggerId）时弹出聊天提示
    private void OnGFUpgrade()
    {
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        frd_info frdData = playerModel.GetFrdData();
        if (frdData == null)
        {
            return;
        }
        TRoleLevelData roleLvData = playerModel.GetRoleLvCfg((int)frdData.lvl);
        if (roleLvData == null || roleLvData.TriggerId <= 0)
        {
            return;
        }
        TTriggerEventData triggerData = Singleton<TTriggerEventDataManager>.Instance.GetItem(roleLvData.TriggerId);
        if (triggerData == null || triggerData.ChatId == null || triggerData.ChatId.Length <= 0)
        {
            return;
        }
        MsgRegister.GetHandle<ChatHandler>().ReqChatListData();
        // Only the trigger's first chat id goes to the prompt.
        UIFramework.UIManager.Instance.Show<ChatPromptView>(new ChatPromptData { chatId = triggerData.ChatId[0] });
    }

    #endregion
}
