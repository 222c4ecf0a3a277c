/*
 * Profile and settings window for the current girlfriend. OnCreate caches the models, binds the
 * buttons and starts a 60-second timer that clears the query-button counter. It also reads the
 * love level, requests profile data from the server, hooks the two volume sliders and fills the
 * title chart. ChangeGirlinfo runs on the "InitGFData", "ReflashData" and "GFUpgrade" events and
 * fills five profile fields from the TGFInfo table row matching GirlID. A field whose table text
 * contains "a" stays hidden until its flag in PlayerInfoModel's dictionary is non-zero. For a zero
 * flag, OnShowinfo routes through ShowAdSucc, which sets the flag to 1 and sends all five flags to
 * the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UIFramework;
using TMPro;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using UnityTimer;

public class PlayerInfoView : UIWindow
{
    PlayerModel _playerModel;

    public GameObject CloseBtn;

    public GameObject ChartBg;

    /// <summary>
    /// Girlfriend level from frd_info.lvl, or 0 when no data; used only by ChoseImageShow.
    /// </summary>
    long LoveLevel;

    /// <summary>
    /// Set once in OnCreate; ChangeGirlinfo and ShowAdSucc match table rows against it.
    /// </summary>
    long GirlID;

    public TextMeshProUGUI name;

    public TextMeshProUGUI Agetext;

    public TextMeshProUGUI occupationtext;
    public TextMeshProUGUI Birthdaytext;
    public TextMeshProUGUI Hobbytext;
    public TextMeshProUGUI HeightWeighttext;
    public TextMeshProUGUI BWHtext;

    public GameObject shipin1;
    public GameObject shipin2;
    public GameObject shipin3;
    public GameObject shipin4;
    public GameObject shipin5;
    public GameObject Info;      
    /// <summary>
    /// Key last passed to OnShowinfo; ShowAdSucc reads it to know which flag to set.
    /// </summary>
    public string nameinfo;
    public Slider BackGroundSound;
    public Slider GameSound;
    private PlayerInfoModel _playerInfoModel;
    public Image Photo;
    public GameObject gMBTN;
    public GameObject DHMbtn;
    public GameObject querybtn;
    /// <summary>
    /// Counts presses of the query button; cleared at ten presses or by the 60-second timer.
    /// </summary>
    private int clickNum;
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _playerInfoModel = ModelRegister.GetModel<PlayerInfoModel>();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn);
        UIUtility.BindButtonClick(gMBTN, ongMBTN);
        UIUtility.BindButtonClick(DHMbtn, OnDHMbtn);
        UIUtility.BindButtonClick(querybtn, onQueryBTN);
        clickNum = 0;
        // The timer fires on a fixed period, not from the first press, so all ten presses must
        // fall between two resets.
        this.AttachTimer(60, clickNumClear, null, true);
        GirlID = _playerModel.GetGfId();
        frd_info _frd_Info = _playerModel.GetFrdData();
        // Missing girlfriend data leaves the level at 0, so no chart range whose lowest grade is 0
        // or more lights up.
        if (_frd_Info == null)
            LoveLevel = 0;
        else
            LoveLevel = _frd_Info.lvl;
        //请求数据
        NetMgr.GetHandler<PlayerInfoHandler>().Req_ReqGetFrdPersonalPofileData(_playerModel.GetGfId());

        // Listeners are added once here; any later change to a slider's value writes straight to
        // SoundMgr.
        BackGroundSound.onValueChanged.AddListener(OnBackGroundSound);
        GameSound.onValueChanged.AddListener(OnGameSound);
        ChoseImageShow();
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // The GM button is visible in every environment except Publish.
        gMBTN.SetActive(Boot.Config.environmentType != GameConfigSetting.EnvironmentType.Publish);
        // The photo sprite name is built from the girlfriend id, e.g. id 3 gives "GRXX_ZP_3".
        SpriteMgr.SetSprite(Photo, "PlayerInfo", "GRXX_ZP_"+_playerModel.GetGfId(),false);
        // Setting the slider values fires the listeners added in OnCreate when the value changes,
        // writing the same volume back to SoundMgr.
        initMusic();
    }

    public void OnBackGroundSound(float valua)
    {
        // "BgmVal" and "UI" are the same keys initMusic reads, so the sliders and stored volumes
        // stay in step.
        SoundMgr.Instance.SetAudioValue("BgmVal", valua);
    }

    public void OnGameSound(float valua)
    {
        SoundMgr.Instance.SetAudioValue("UI", valua);
    }
    public void initMusic()
    {
       
        BackGroundSound.value = SoundMgr.Instance.GetVolumeVal("BgmVal");
        GameSound.value = SoundMgr.Instance.GetVolumeVal("UI");
    }

    public void OnCloseBtn()
    {
        ClosePanel();
    }
    public void ongMBTN()
    {
        NetMgr.GetHandler<PlayerHandler>().Reqgm();
    }
    public void OnDHMbtn()
    {
        UIManager.Instance.Show<RedeemCodeView>();
        
    }

    public void onQueryBTN()
    {
        clickNum += 1;
        // The tenth press within one timer period shows SDK test text and restarts the count.
        if(clickNum == 10)
        {
            clickNum = 0;
            CommonHelper.ShowPop(SDKMgr.Instance.GetTestMsg());
        } 
    }
    public void clickNumClear()
    {
        clickNum = 0;
    }
    protected override void OnBind()
    {
        base.OnBind();
        // All three events share one handler; OnUnbind removes the same three.
        EventMgr.AddEventListener("InitGFData", ChangeGirlinfo);
        EventMgr.AddEventListener("ReflashData", ChangeGirlinfo);
        EventMgr.AddEventListener("GFUpgrade", ChangeGirlinfo);
    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("ReflashData", ChangeGirlinfo);
        EventMgr.RemoveEventListener("InitGFData", ChangeGirlinfo);
        EventMgr.RemoveEventListener("GFUpgrade", ChangeGirlinfo);
    }

    public void ChangeGirlinfo()
    {
        // Unlock flags keyed by field name; a missing key counts as locked because TryGetValue
        // leaves 0.
        Dictionary<string,long> playerinfo = _playerInfoModel.GetPlayerinfo();
        var TGFInfoJSonList = Singleton<HotUpdateScripts.TGFInfoDataManager>.Instance.GetAllItem();
        for (int i = 0; i < TGFInfoJSonList.Length; i++)
        {
            // Only the row whose Id equals GirlID is written; if none matches, the texts stay
            // unchanged.
            if (TGFInfoJSonList[i].Id == GirlID)
            {
                Agetext.text = TGFInfoJSonList[i].Age.ToString();
                this.name.text =TGFInfoJSonList[i].Name;
                string occuStr = TGFInfoJSonList[i].Occupation;
                string BirthdayStr = TGFInfoJSonList[i].Birthday;
                string HobbyStr = TGFInfoJSonList[i].Hobby;
                string HeightWeightStr = TGFInfoJSonList[i].HeightWeight;
                string BWHStr = TGFInfoJSonList[i].Bust;

                // The check ignores case, but the displayed text only strips lowercase "a", and
                // Replace removes every lowercase "a" in the string, not just the marker.
                string matching = "a";
                bool occupation = occuStr.ToLower().Contains(matching.ToLower());
                bool birthday = BirthdayStr.ToLower().Contains(matching.ToLower());
                bool hobby = HobbyStr.ToLower().Contains(matching.ToLower());
                bool heightandweight = HeightWeightStr.ToLower().Contains(matching.ToLower());
                bool BWH = BWHStr.ToLower().Contains(matching.ToLower());

                if (occupation)
                {
                    long occupationStates;
                    playerinfo.TryGetValue("occupation", out occupationStates);

                    if(occupationStates != 0)
                    {
                        occupationtext.text = TGFInfoJSonList[i].Occupation.Replace("a", "");
                        shipin1.SetActive(false);
                    }
                    else
                    {
                        // A locked field is unlocked at once: OnShowinfo sets the flag through
                        // ShowAdSucc and sends it, but the text still shows "???" until
                        // ChangeGirlinfo runs again.
                        OnShowinfo("occupation");
                        // Info needs a child named exactly like the key; Transform.Find returns
                        // null otherwise and the gameObject access fails.
                        UIUtility.BindButtonClick(Info.transform.Find("occupation").gameObject, OnShowinfo, "occupation");
                        occupationtext.text = "???";
                        shipin1.SetActive(true);
                    }

                }
                else
                {
                    occupationtext.text = TGFInfoJSonList[i].Occupation.Replace("a", "");
                    shipin1.SetActive(false);
                }

                if (birthday)
                {
                    long birthdayStates;
                    playerinfo.TryGetValue("birthday", out birthdayStates);

                    if (birthdayStates != 0)
                    {
                        Birthdaytext.text = TGFInfoJSonList[i].Birthday.Replace("a", "");
                        shipin2.SetActive(false);
                    }
                    else
                    {
                        OnShowinfo("birthday");
                        UIUtility.BindButtonClick(Info.transform.Find("birthday").gameObject, OnShowinfo, "birthday");
                        Birthdaytext.text = "???";
                        shipin2.SetActive(true);
                    }
                }
                else
                {
                    Birthdaytext.text = TGFInfoJSonList[i].Birthday.Replace("a", "");
                    shipin2.SetActive(false);
                }

                //爱好
                if (hobby)
                {
                    long hobbyStates;
                    playerinfo.TryGetValue("hobby", out hobbyStates);

                    if (hobbyStates != 0)
                    {
                        Hobbytext.text = TGFInfoJSonList[i].Hobby.Replace("a", "");
                        shipin3.SetActive(false);
                    }
                    else
                    {
                        // Unlike occupation and birthday, a locked hobby only triggers the unlock;
                        // its text and shipin3 are left untouched.
                        OnShowinfo("hobby");
                    }

                }
                else
                {
                    // Without the marker, the hobby label is filled from the Interest column
                    // instead of Hobby.
                    Hobbytext.text = TGFInfoJSonList[i].Interest.Replace("a", "");
                    shipin3.SetActive(false);
                }

                if (heightandweight)
                {
                    long heightandweightStates;
                    playerinfo.TryGetValue("heightandweight", out heightandweightStates);
                    if (heightandweightStates != 0)
                    {
                        HeightWeighttext.text = TGFInfoJSonList[i].HeightWeight.Replace("a", "");
                        shipin4.SetActive(false);
                    }
                    else
                    {
                        // Like the hobby branch, a locked height and weight only triggers the
                        // unlock and leaves the text and shipin4 as they were.
                        OnShowinfo("heightandweight");
                    }
                }
                else
                {
                    HeightWeighttext.text = TGFInfoJSonList[i].HeightWeight.Replace("a", "");
                    shipin4.SetActive(false);
                }

                if (BWH)
                {
                    long BWHStates;
                    playerinfo.TryGetValue("BWH", out BWHStates);
                    if (BWHStates != 0)
                    {
                        BWHtext.text = TGFInfoJSonList[i].Bust.Replace("a", "");
                        shipin5.SetActive(false);
                    }
                    else
                    {
                        // Same pattern for "BWH": the unlock request is sent, but BWHtext and
                        // shipin5 are not changed here.
                        OnShowinfo("BWH");
                    }
                }
                else
                {
                    BWHtext.text = TGFInfoJSonList[i].Bust.Replace("a", "");
                    shipin5.SetActive(false);
                }
            }
        }
        
    }

    public void OnShowinfo(string Btnname)
    {
        nameinfo = Btnname;
        // Calls the success path directly, so the flag is set without any ad being shown.
        ShowAdSucc();
    }
    public void ShowAdSucc()
    {

        Dictionary<string, long> playerinfo = _playerInfoModel.GetPlayerinfo();

        // The indexer adds the key or overwrites it, so repeated unlocks keep the flag at 1.
        playerinfo[nameinfo] = 1;
        var TGFInfoJSonList = Singleton<HotUpdateScripts.TGFInfoDataManager>.Instance.GetAllItem();
        // One request is sent per matching table row; with no match the flag is still set locally
        // but nothing is sent.
        for (int i = 0; i < TGFInfoJSonList.Length; i++)
        {
            if (TGFInfoJSonList[i].Id == GirlID)
            {
                long occupationStates;
                playerinfo.TryGetValue("occupation", out occupationStates);
                long birthdayStates;
                playerinfo.TryGetValue("birthday", out birthdayStates);
                long hobbyStates;
                playerinfo.TryGetValue("hobby", out hobbyStates);
                long heightandweightStates;
                playerinfo.TryGetValue("heightandweight", out heightandweightStates);
                long BWHStates;
                playerinfo.TryGetValue("BWH", out BWHStates);
                // Arguments go in the order occupation, birthday, heightandweight, BWH, hobby,
                // which differs from the order they are read above.
                NetMgr.GetHandler<PlayerInfoHandler>().Req_ReqSetFrdPersonalPofileData(_playerModel.GetGfId(), occupationStates, birthdayStates,
                    heightandweightStates,BWHStates,hobbyStates);
            }
        }
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    public void ChoseImageShow()
    {
        var alltitle = Singleton<TGirlfriendTitleDataManager>.Instance.GetAllItem();
        for (int i = 0; i < alltitle.Length; i++)
        {
            // The chart children follow the naming pattern level{n}, name{n} and item{n}, with n
            // starting at 1 for the first title.
            TextMeshProUGUI HightLeve = ChartBg.transform.Find("level" + (i + 1).ToString()).GetComponent<TextMeshProUGUI>();
            ChartBg.transform.Find("name" + (i + 1).ToString()).GetComponent<TextMeshProUGUI>().text = alltitle[i].Title;
            HightLeve.text = alltitle[i].HighestGrade.ToString();
            // A title is highlighted when the level falls in (LowestGrade, HighestGrade], e.g. 10
            // and 20 cover levels 11 to 20; items are never switched off here.
            if (this.LoveLevel <= alltitle[i].HighestGrade && this.LoveLevel > alltitle[i].LowestGrade)
            {
                ChartBg.transform.Find("item" + (i + 1).ToString()).gameObject.gameObject.SetActive(true);
            }
            // Level 1 always lights item1, whatever the first title's range.
            if (this.LoveLevel == 1)
            {
                ChartBg.transform.Find("item" + 1.ToString()).gameObject.gameObject.SetActive(true);
            }
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
       
      
    }
}
