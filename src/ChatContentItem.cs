/*
 * Renders one message row in a friend conversation. SetItemData shows one of four bodies (text,
 * red packet, photo or voice), chosen by the chat type, then sets the row's height to fit that
 * body. When the message grants heart rate, it adds a heart-rate line under the body. Init must
 * run once before SetItemData, because it caches the models and RectTransforms and binds the three
 * click handlers. Read state comes from ChatModel. An unread text is reported as read as soon as
 * it is shown. An unread photo, voice or red packet goes through an ad request instead, and photo
 * and voice make that request as soon as they are displayed unread.
 */
using HotUpdateScripts;
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatContentItem : AItemBase
{
    /// <summary>
    /// Values saved under the serialized name "name" still load into nameText.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("name")]
    public TextMeshProUGUI nameText;
    public Image headIcon;
    public GameObject chatMsgObj;
    public TextMeshProUGUI showChatMsg;
    public GameObject redBag;
    public TextMeshProUGUI redBagNum;
    public GameObject getBagBtn;
    public GameObject getBag;
    public GameObject redAd;
    
    // 心动值
    public GameObject addHR;
    public TextMeshProUGUI addHRNum;
    
    public GameObject photo;
    public Image photoIcon;
    public GameObject photoBlur;
    
    public GameObject voice;
    public GameObject voiceNot;
    public GameObject voiceHead;
    public TextMeshProUGUI voiceNum;
    
    public MagnifyPictureModel _MagnifyPictureModel;
    private ChatModel _chatModel;
    private PlayerModel _playerModel;
    private RectTransform tf;

    private RectTransform redBgTf;
    private RectTransform photoTf;

    private int frdId;
    private TChatData chatData;
    private bool isRead = false;

    /// <summary>
    /// Delayed reveal of the heart-rate line. It is killed on every SetItemData, so a recycled row
    /// cannot show a reveal that was queued for its previous message.
    /// </summary>
    private DG.Tweening.Sequence showHeartRateSeq;
    public override void Init()
    {
        base.Init();
        _MagnifyPictureModel = ModelRegister.GetModel<MagnifyPictureModel>();
        _chatModel = ModelRegister.GetModel<ChatModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        tf = gameObject.GetComponent<RectTransform>();
        redBgTf = redBag.GetComponent<RectTransform>();
        photoTf = photo.GetComponent<RectTransform>();
        // The three handlers share one click sound. OnClickRed does nothing once the packet has
        // been claimed.
        UIUtility.BindButtonClick(getBagBtn, OnClickRed, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(photo, OnClickPhoto, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(voice, OnClickVoice, "bgm_tongyongdianji");
    }

    /// <summary>
    /// Rows are recycled by the list, so every body is hidden first and only the one matching the
    /// type is turned back on. The index is the row's position among the friend's shown chat ids.
    /// </summary>
    public void SetItemData(TChatData chatData, int frdId, int index)
    {
        chatMsgObj.gameObject.SetActive(false);
        redBag.SetActive(false);
        photo.SetActive(false);
        voice.SetActive(false);
        this.frdId = frdId;
        this.chatData = chatData;
        var roleData = TRoleInfoDataManager.Instance.GetItem(this.chatData.RoleID);
        nameText.text = roleData.Name;
        SpriteMgr.SetSprite(headIcon, "IconHead", roleData.HeadIcon);
        isRead = _chatModel.CheckIsRead(frdId, chatData.Id);
        if (chatData.Type == (int)TChatType.Msg)
        {
            var msg = chatData.Content;
            chatMsgObj.gameObject.SetActive(true);
            showChatMsg.text = msg;
            var height = showChatMsg.preferredHeight + 90;
            tf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Max(140, height));
            // Plain text needs no ad, so an unread message is reported as read as soon as it is
            // displayed.
            if (!isRead) ReqReadChat();
        }
        else if (chatData.Type == (int)TChatType.Red)
        {
            redBag.SetActive(true);
            getBagBtn.SetActive(!isRead);
            getBag.SetActive(isRead);
            // The ad marker shows only while the packet is unclaimed and the chat data requires an
            // ad.
            redAd.SetActive(!isRead && chatData.NeedAD > 0);
            if (isRead)
            {
                redBagNum.text = "已收款";
            }else redBagNum.text = chatData.AddCoin.ToString();
            tf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, redBgTf.sizeDelta.y + 70);
        }
        else if (chatData.Type == (int)TChatType.Photo)
        {
            photo.SetActive(true);
            photoBlur.SetActive(false);
            SpriteMgr.SetTextureSprite(photoIcon, $"Chat/{chatData.PhotoName}");
            tf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, chatData.PhotoHeight + 120);
            // Showing an unread photo calls OnClickPhoto at once, which takes the unread branch
            // and asks for an ad.
            if (!isRead) OnClickPhoto();
        }
        else if (chatData.Type == (int)TChatType.Voice)
        {
            voice.SetActive(true);
            voiceNot.SetActive(false);
            // A duration of 12 displays as 12'.
            voiceNum.text = $"{chatData.VoiceDuration}\'";
            tf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, voice.GetComponent<RectTransform>().sizeDelta.y + 70);
            // Like the photo, an unread voice requests its ad at once through OnClickVoice.
            if (!isRead) OnClickVoice();
        }

        // 心动值
        addHR.gameObject.SetActive(false);
        if (showHeartRateSeq != null)
        {
            showHeartRateSeq.Kill();
        }
        if (chatData.GetHeartRate > 0)
        {
            addHRNum.text = $"获得心动值+{chatData.GetHeartRate}";
            // The 33 is added on top of the height the body branch has just set.
            var height = tf.sizeDelta.y + 33;
            tf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            var count = ModelRegister.GetModel<ChatModel>().GetFrdChatData(frdId).showIds.Count;
            int lastChatId = LocalDataMgr.GetInt("LastChatId", 0);
            // 做一个延时显示
            if (index == count-1 && lastChatId!=chatData.Id)
            {
                LocalDataMgr.SetInt("LastChatId", chatData.Id);
                showHeartRateSeq = DG.Tweening.DOTween.Sequence();
                showHeartRateSeq.AppendInterval(0.5f).AppendCallback(()=>
                {
                    addHR.gameObject.SetActive(true);
                }).Play();
            }
            else
            {
                addHR.gameObject.SetActive(true);
            }
        }
    }

    private void ReqReadChat()
    {
        // Sends the friend id, the chat id and the chat's coin amount.
        MsgRegister.GetHandle<ChatHandler>().ReqReadFriendChat(frdId, chatData.Id, chatData.AddCoin);
    }

    /// <summary>
    /// While unread, tapping asks ChatModel for an ad with this chat's id and coin amount and
    /// returns without playing. Only a read voice plays its clip.
    /// </summary>
    private void OnClickVoice()
    {
        if (!isRead)
        {
            _chatModel.ReqShowAd(frdId, chatData.Id, chatData.AddCoin, "聊天语音", 1005);
            return;
        }
        SoundMgr.Instance.PlayAudioAsync(chatData.VoiceName, SoundType.Sence);
    }

    private void OnClickRed()
    {
        if (!isRead)
        {
            _chatModel.ReqShowAd(frdId, chatData.Id, chatData.AddCoin, "聊天红包", 1006);
        }
    }

    /// <summary>
    /// A read photo opens the magnified view on the same Chat/ texture path used for the thumbnail.
    /// An unread one requests an ad instead.
    /// </summary>
    private void OnClickPhoto()
    {
        if (!isRead)
        {
            _chatModel.ReqShowAd(frdId, chatData.Id, chatData.AddCoin, "聊天照片", 1007);
        }
        else
        {
            _MagnifyPictureModel.SetStringName("1", $"Chat/{chatData.PhotoName}", 1);
            UIFramework.UIManager.Instance.Show<MagnifyPictureView>();
        }
    }
}
