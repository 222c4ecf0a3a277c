/*
 * Shows one secretary card: name, level, income per second, upgrade cost, and which of the unlock
 * and upgrade buttons apply. Init fetches the player model and binds the buttons once. SetItemData
 * must set MSname.text before GetinfoSecretary, because both the rank lookup and the unlock lookup
 * match table rows by that name. Unlocking goes through a reward ad, and upgrading sends the next
 * level with the cost read from the rank table.
 */
using System.Globalization;
using HotUpdateScripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SecretaryContentItem : AItemBase
{
    public TextMeshProUGUI MSname;
    public TextMeshProUGUI level;
    public TextMeshProUGUI coinnum;
    public TextMeshProUGUI UpLevelCost;
    public long NeedCostCoin;
    public Image gilrphoto;
    public int id;
    public long levelnum;
    public GameObject UpBtn;
    public GameObject UnLockBtn;
    private SecretaryModel _secretaryModel;
    private PlayerModel _playerModel;
    public TextMeshProUGUI UnlockCondition;
    public TSecretaryData dataPicture;
    public long GoldNum;
    public GameObject MaxLevelObj;
    private bool isMaxLevel = false;

    public override void Init()
    {
        base.Init();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(UpBtn, OnUpBtn);
        UIUtility.BindButtonClick(UnLockBtn, OnUnLockBtn);
    }

    public void SetItemData(TSecretaryData secretaryData, int index)
    {
        _secretaryModel = ModelRegister.GetModel<SecretaryModel>();
        // List index 0 maps to secretary id 1.
        id = index + 1;
        this.MSname.text = secretaryData.Name;
        dataPicture = secretaryData;
        GetinfoSecretary();
    }

    public void OnUpBtn()
    {
        if (isMaxLevel)
        {
            CommonHelper.ShowPop("已满级");
            return;
        }

        // NeedCostCoin and GoldNum both hold the UpgradeCost of the current level, read in
        // GetinfoSecretary.
        if (_playerModel.GetGold() < NeedCostCoin)
        {
            CommonHelper.ShowPop("金币不足");
            return;
        }

        // levelnum is raised before the request and is reread from the model only when
        // GetinfoSecretary runs again.
        levelnum = levelnum + 1;
        NetMgr.GetHandler<SecretaryHandler>().Req_SetSecretarylevel(id, this.levelnum, GoldNum);
    }

    public void OnUnLockBtn()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "秘书解锁", 1014);
    }
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        NetMgr.GetHandler<SecretaryHandler>().Req_UnlockSecretay(id);
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    public void GetinfoSecretary()
    {
        var info = _secretaryModel.GetinfoSecretary(id);
        // No model entry means the secretary is not unlocked: level 0, the generic picture, and
        // only the unlock button.
        if (info != null)
        {
            UpBtn.gameObject.SetActive(true);
            UnLockBtn.gameObject.SetActive(false);
            level.text = "Lv." + info.lvl;
            this.levelnum = info.lvl;
            SpriteMgr.SetSprite(gilrphoto, "secretary", dataPicture.Picture);
        }
        else
        {
            UpBtn.gameObject.SetActive(false);
            UnLockBtn.gameObject.SetActive(true);
            this.level.text = "Lv." + 0;
            this.levelnum = 0;
            SpriteMgr.SetSprite(gilrphoto, "secretary", "MS_ZP_TY");
        }

        var alldata = Singleton<TSecretaryRankDataManager>.Instance.GetAllItem();
        for (int i = 0; i < alldata.Length; i++)
        {
            if (alldata[i].Name == this.MSname.text)
            {
                // At level 0, the first rank row with this name supplies the income text, and the
                // cost fields keep whatever they held.
                if (this.levelnum == 0)
                {
                    this.coinnum.text = "+" + StringUtility.ToMoney(long.Parse(alldata[i].Produce)) + "/s";
                    break;
                }

                if (alldata[i].Level == this.levelnum)
                {
                    this.coinnum.text = "+" + StringUtility.ToMoney(long.Parse(alldata[i].Produce)) + "/s";
                    long real;
                    // A numeric UpgradeCost such as "5000" sets both cost fields to 5000. Any text
                    // that does not parse as an invariant-culture integer is shown as it is and
                    // marks the card as max level.
                    if (long.TryParse(alldata[i].UpgradeCost, NumberStyles.Integer, CultureInfo.InvariantCulture,
                            out real))
                    {
                        this.UpLevelCost.text = StringUtility.ToMoney(long.Parse(alldata[i].UpgradeCost));
                        this.NeedCostCoin = long.Parse(alldata[i].UpgradeCost);
                        this.GoldNum = long.Parse(alldata[i].UpgradeCost);
                        isMaxLevel = false;
                    }
                    else
                    {
                        this.UpLevelCost.text = alldata[i].UpgradeCost;
                        isMaxLevel = true;
                    }

                    break;
                }
            }
        }

        var CanShow = false;
        var infodata = Singleton<TSecretaryDataManager>.Instance.GetAllItem();
        for (int i = 0; i < infodata.Length; i++)
        {
            if (infodata[i].Name == this.MSname.text)
            {
                // A player earn level below UnlockLevel overrides the states above: condition
                // text, generic picture, and both buttons hidden. If no row matches the name,
                // CanShow stays false.
                if (infodata[i].UnlockLevel > _playerModel.Getearnlvl())
                {
                    this.UnlockCondition.text = "大展宏图达到" + infodata[i].UnlockLevel + "级解锁";
                    SpriteMgr.SetSprite(gilrphoto, "secretary", "MS_ZP_TY");
                    this.UnlockCondition.gameObject.SetActive(true);
                    UpBtn.SetActive(false);
                    UnLockBtn.SetActive(false);
                    CanShow = false;
                }
                else
                {
                    CanShow = true;
                    this.UnlockCondition.gameObject.SetActive(false);
                }
            }
        }

        MaxLevelObj.SetActive(isMaxLevel);
        // The upgrade button needs all three: not max level, the level requirement met, and a
        // model entry.
        UpBtn.SetActive(!isMaxLevel && CanShow && info != null);
    }
}
