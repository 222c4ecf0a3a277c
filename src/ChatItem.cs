/*
 * One row in the conversation list. SetItemData fills it from a friend's brief info: it looks up
 * the friend's last chat to show a type-based preview, plus the avatar and name of that chat's
 * target role. Tapping the row asks the owning ChatView to open that friend's thread. Init must
 * run before the first SetItemData so the click is bound.
 */
using HotUpdateScripts;
using SprotoType;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatItem : AItemBase
{
    private ChatView _chatView;
    public Image headIcon;
    public TextMeshProUGUI name;
    public TextMeshProUGUI content;
    public GameObject redObj;
    public GameObject clickBtn;
    private frd_brief_info chatData;
    public override void Init()
    {
        base.Init();
        UIUtility.BindButtonClick(clickBtn, OnClick, "bgm_tongyongdianji", true);
    }

    public void SetItemData(ChatView chatView, frd_brief_info chatData, int itemIndex)
    {
        _chatView = chatView;
        this.chatData = chatData;
        index = itemIndex;

        gameObject.name = itemIndex.ToString();
        var lastChat = TChatDataManager.Instance.GetItem((int)chatData.end_chat_id);
        // If the last chat id has no config entry, the row keeps whatever text, avatar and red dot
        // an earlier binding left.
        if (lastChat != null)
        {
            // The red dot shows only when has_red equals 1.
            redObj.SetActive(chatData.has_red == 1);
            if (lastChat.Type == (int)TChatType.Msg)
            {
                content.text = lastChat.Content;
            }
            else if (lastChat.Type == (int)TChatType.Red)
            {
                content.text = "[红包]";
            }
            else if (lastChat.Type == (int)TChatType.Photo)
            {
                content.text = "[照片]";
            }
            else if (lastChat.Type == (int)TChatType.Voice)
            {
                content.text = "[语音]";
            }
            // The name and avatar come from the last chat's TargetRoleID, not from the friend id.
            var roleData = TRoleInfoDataManager.Instance.GetItem(lastChat.TargetRoleID);
            name.text = roleData.Name;
            SpriteMgr.SetSprite(headIcon, "IconHead", roleData.HeadIcon);
        }
    }

    private void OnClick()
    {
        // The friend id is cast to int for GotoFriendChat.
        _chatView.GotoFriendChat((int)chatData.id);
    }
}
