/*
 * A chat window with two modes sharing one panel, a conversation list and a single friend's
 * thread, switched by ShowChatChatList. Both LoopListView2 lists read their data from ChatModel in
 * their item callbacks. Server replies arrive as EventMgr events that reset item counts and
 * refresh rows. When a thread loads, TriggerNextChat looks at the NextId entries of the newest
 * shown chat. Two ids, or one line spoken by the main role, show reply choices. A single line from
 * the other role is requested from the server after one second, together with any heart-rate
 * experience it grants. curChatFrdId tracks the open thread, and show or read events for other
 * friends are ignored.
 */
using System;
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityTimer;

public class ChatViewData
{
    /// <summary>
    /// -1 opens the list only; any other value also opens that friend's thread.
    /// </summary>
    public int frId = -1;
}


public class ChatView : UIWindow
{
    public TextMeshProUGUI title;
    public GameObject chatList;
    public GameObject chatContent;

    public LoopListView2 mChatListView;
    public LoopListView2 mContentListView;

    public GameObject chatChose;
    public ChatChoseItem choseItem;
    public ChatChoseItem choseItem1;
    
    public GameObject backBtn;
    public GameObject closeBtn;

    private ChatModel chatModel;
    private PlayerModel playerModel;

    private int curChatFrdId;
    private ChatViewData _viewData;
    protected override void OnCreate()
    {
        base.OnCreate();
        chatModel = ModelRegister.GetModel<ChatModel>();
        playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(backBtn, OnBackBtnClick,"bgm_tongyongdianji", true);
        UIUtility.BindButtonClick(closeBtn, OnCloseBtnClick,"bgm_tongyongdianji", true);
        // Both lists start empty. Their counts are set when the data events arrive.
        mChatListView.InitListView(0,OnGetChatItemByIndex);
        mContentListView.InitListView(0, OnGetItemByIndex);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        _viewData = (ChatViewData)UserData;
        // Every refresh shows the list and requests fresh list data, then may switch straight to a
        // thread.
        ShowChatChatList(true);
        NetMgr.GetHandler<ChatHandler>().ReqChatListData();
        if (_viewData.frId != -1)
        {
            GotoFriendChat(_viewData.frId);
        }
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2CGetChatListData", GetChatList);
        EventMgr.AddEventListener<int>("S2CGetFrdChatData", GetFrdChatData);
        EventMgr.AddEventListener<int,int>("S2CShowFrdChatData", ShowFrdChatData);
        EventMgr.AddEventListener<int,int>("S2CReadFrdChatData", ReadFrdChat);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CGetChatListData", GetChatList);
        EventMgr.RemoveEventListener<int>("S2CGetFrdChatData", GetFrdChatData);
        EventMgr.RemoveEventListener<int,int>("S2CShowFrdChatData", ShowFrdChatData);
        EventMgr.RemoveEventListener<int,int>("S2CReadFrdChatData", ReadFrdChat);
    }

    private void GetChatList()
    {
        var list = chatModel.GetChatList();
        if (list == null) list = new List<frd_brief_info>();
        mChatListView.SetListItemCount(list.Count);
        mChatListView.RefreshAllShownItem();
    }

    public void GotoFriendChat(int frId)
    {
        // Must be set first, because ShowChatChatList(false) reads it for the title and the
        // content callback reads it for data.
        curChatFrdId = frId;
        MsgRegister.GetHandle<ChatHandler>().ReqChatData(frId);
        // The thread stays empty until S2CGetFrdChatData supplies the real count.
        mContentListView.SetListItemCount(0);
        ShowChatChatList(false);
    }

    private void GetFrdChatData(int frdId)
    {
        var frdChatData = chatModel.GetFrdChatData(frdId);
        var count = frdChatData.showIds.Count;
        mContentListView.SetListItemCount(count);
        mContentListView.MovePanelToItemIndex(count - 1, 0);
        // With no shown chats there is no newest chat to continue from.
        if (count <= 0) return;
        var showIndex = frdChatData.showIds.Count;
        
        // With 6 shown ids, index 5, the newest, drives the next step.
        var showChatId = (int)frdChatData.showIds[showIndex - 1];
        TriggerNextChat(showChatId, frdId);
    }

    private void ShowFrdChatData(int frdId, int chatId)
    {
        if(curChatFrdId != frdId) return;
        GetFrdChatData(frdId);
    }

    /// <summary>
    /// A read update only rebinds the visible rows so they redraw as read, without scrolling or
    /// triggering the next chat.
    /// </summary>
    private void ReadFrdChat(int frdId, int chatId)
    {
        if(curChatFrdId != frdId) return;
        var frdChatData = chatModel.GetFrdChatData(frdId);
        var count = frdChatData.showIds.Count;
        mContentListView.SetListItemCount(count);
        mContentListView.RefreshAllShownItem();
    }

    /// <summary>
    /// 触发rol3.0下一条聊天
    /// </summary>
    private void TriggerNextChat(int chatId, int frdId)
    {
        chatChose.SetActive(false);
        var curChatData = TChatDataManager.Instance.GetItem(chatId);
        if(curChatData == null) return;
        var count = curChatData.NextId.Length;
        // A missing NextId, or a first id of zero or less, ends the chain with no choices.
        if (count <= 0 || curChatData.NextId[0] <= 0) return;
        var nextChatData1 = TChatDataManager.Instance.GetItem(curChatData.NextId[0]);
        // Two or more next ids show two choice items, and only the first two ids are used.
        if (count > 1)
        {
            choseItem1.gameObject.SetActive(true);
            var nextChatData2 = TChatDataManager.Instance.GetItem(curChatData.NextId[1]);
            choseItem.SetItemData(frdId, nextChatData1);
            choseItem1.SetItemData(frdId, nextChatData2);
            chatChose.SetActive(true);
        }
        else
        {
            // A single next line spoken by the main role still waits for the player to tap it.
            if (playerModel.IsMainRole(nextChatData1.RoleID))
            {
                choseItem.SetItemData(frdId, nextChatData1);
                choseItem1.gameObject.SetActive(false);
                chatChose.SetActive(true);
            }
            else
            {
                // 0 for red packets and for any non-text chat with NeedAD nonzero, otherwise 1. A
                // photo with NeedAD 0 gives 1, a red packet gives 0, and text with NeedAD 1 gives
                // 1.
                int isRead = (nextChatData1.Type != (int)TChatType.Msg && (nextChatData1.Type == (int)TChatType.Red || nextChatData1.NeedAD != 0))?0:1;
                this.AttachTimer(1,()=>
                {
                    NetMgr.GetHandler<ChatHandler>().ReqShowFriendChat(frdId, nextChatData1.Id,isRead);
                    // 心动值等级上涨
                    if (nextChatData1.GetHeartRate>0)
                    {
                        var needEx = ModelRegister.GetModel<PlayerModel>().GetNeedExp();
                        // Experience is ten times the heart rate, capped at the amount still
                        // needed. A heart rate of 3 gives 30, and with 20 needed it sends 20.
                        var exp = Mathf.Min(nextChatData1.GetHeartRate * 10, needEx);
                        MsgRegister.GetHandle<PlayerHandler>().ReqAddFrdExp(frdId, exp, 0);
                    }
                });
            }
        }
    }

    private void ShowChatChatList(bool isShow)
    {
        chatList.SetActive(isShow);
        chatContent.SetActive(!isShow);
        if (isShow)
        {
            title.text = $"消息";
        }
        else
        {
            var otherRoleData = TRoleInfoDataManager.Instance.GetItem(curChatFrdId);
            title.text = otherRoleData.Name;
        }
    }
    
    LoopListViewItem2 OnGetChatItemByIndex(LoopListView2 listView, int index)
    {
        var list = chatModel.GetChatList();
        // Indexes outside the list return null, so the list shows nothing there.
        if (index < 0 || index >= list.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
        ChatItem itemScript = item.GetComponent<ChatItem>();
        // Pooled items run Init only once, the first time they are used.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(this, list[index], index);
        return item;
    }
    
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        var frdChatData = chatModel.GetFrdChatData(curChatFrdId);
        var count = frdChatData.showIds.Count;
        if (index < 0 || index >= count)
        {
            return null;
        }
        var chatData = TChatDataManager.Instance.GetItem((int)frdChatData.showIds[index]);
        if (chatData == null)
        {
            return null;
        }
        LoopListViewItem2 item = null;
        // The main role's messages use ItemPrefab2; everyone else's use ItemPrefab1.
        if (playerModel.IsMainRole(chatData.RoleID))
        {
            item = listView.NewListViewItem("ItemPrefab2");
        }
        else
        {
            item = listView.NewListViewItem("ItemPrefab1");
        }
        ChatContentItem itemScript = item.GetComponent<ChatContentItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(chatData, curChatFrdId, index);
        return item;
    }

    private void OnBackBtnClick()
    {
        ShowChatChatList(true);
        // Going back fetches the list again, so previews and red dots reflect the thread just
        // left.
        NetMgr.GetHandler<ChatHandler>().ReqChatListData();
    }
    private void OnCloseBtnClick()
    {
        ClosePanel();
    }
}
