/*
 * One selectable reply in a friend chat. SetItemData stores the friend id and chat entry, and a
 * click sends the choice to the server. For entries with a heart rate, the click also requests
 * friend experience.
 */
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
public class ChatChoseItem : MonoBehaviour {
    private int frdId = 0;
    public TMPro.TextMeshProUGUI showContent;

    public GameObject clickObg;

    private TChatData _chatData;
    
    void Start() {
        UIUtility.BindButtonClick(clickObg,OnItemClick,"bgm_tongyongdianji",false);
    }
    public void SetItemData(int frdId, TChatData chatData) {
        this.frdId = frdId;
        _chatData = chatData;
        showContent.text = chatData.Content;
    }

    private void OnItemClick()
    {
        // Entries of type Msg are sent as read (1); others are sent as 0.
        var isRead = _chatData.Type == (int)TChatType.Msg ? 1 : 0;
        NetMgr.GetHandler<ChatHandler>().ReqShowFriendChat(frdId,_chatData.Id,isRead);
        
        if (_chatData.GetHeartRate > 0)
        {
            var experienceNeed = ModelRegister.GetModel<PlayerModel>().GetNeedExp();
            // Ten experience per heart point, capped at what the player still needs; e.g. 3 points
            // gives 30, cut to 20 if only 20 are needed.
            var addExp = Mathf.Min(_chatData.GetHeartRate * 10,experienceNeed);
            MsgRegister.GetHandle<PlayerHandler>().ReqAddFrdExp(frdId,addExp, 0);
        }
    }
}
