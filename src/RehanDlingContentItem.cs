/*
 * Shows one outfit card of the dress-up list: its picture, its name, its fragment progress and
 * which buttons apply, using the model's clothing-status list for the current girlfriend. The list
 * view calls Init once per pooled item and SetItemData on every bind. SetItemData fetches the
 * models that the button handlers use, so a click before the first bind would find them unset.
 * Unlocking spends the outfit's own fragments first and tops up with item 48. When the two
 * together fall short, it dispatches "Openturntable", which RehanDlingView answers by opening its
 * turntable panel.
 */
using HotUpdateScripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RehanDlingContentItem : AItemBase
{
    public GameObject guideObj;
    public TextMeshProUGUI ClothingNmae;
    public GameObject GetDressedBtn;
    public GameObject UnlockBtn;
    public GameObject Markt;
    private RehanDlingModel _rehanDlingModel;
    private PlayerModel _playerModel;
    private BagModel _bagModel;
    private long ClothingId;
    private int SPid;
    public GameObject mask;
    public Image Clothing;
    public long totalSp;
    /// <summary>
    /// Fragments still missing before unlock, set in InitItemInfo: UnlockingCondition minus the
    /// server-reported count, or the whole condition when the outfit has no server entry.
    /// </summary>
    public long NeedNum;
    public TextMeshProUGUI schedule;
    public TextMeshProUGUI needSchedule;
    public GameObject TurntablePanel;

    public override void Init()
    {
        base.Init();
        UIUtility.BindButtonClick(GetDressedBtn, OnGetDressedBtn);
        UIUtility.BindButtonClick(UnlockBtn, OnUnLockBtn);
    }

    public void SetItemData(TChangeClothesData data, int index)
    {
        _rehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _bagModel = ModelRegister.GetModel<BagModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        ClothingId = data.Id;
        SPid = data.Fragment;
        InitItemInfo(data);
    }

    public void OnGetDressedBtn()
    {
        NetMgr.GetHandler<RehanDlingHandler>().Req_UpdateFrdCloData(_playerModel.GetGfId(), ClothingId);
    }

    public void OnUnLockBtn()
    {
        // Example: NeedNum 18, 10 own fragments and 10 of item 48. The first test fails (18 > 10)
        // and the second passes (18 <= 20), so all 10 own fragments are sent, with 8 of item 48 as
        // the shortfall.
        if (NeedNum <= _bagModel.GetItemNum(SPid))
        {
            NetMgr.GetHandler<RehanDlingHandler>()
                .Req_FrdCloFragmentData(_playerModel.GetGfId(), ClothingId,
                    SPid, NeedNum, 1, 48, 0);
        }
        else if (NeedNum <= _bagModel.GetItemNum(48) + _bagModel.GetItemNum(SPid))
        {
            NetMgr.GetHandler<RehanDlingHandler>()
                .Req_FrdCloFragmentData(_playerModel.GetGfId(), ClothingId,
                    SPid, _bagModel.GetItemNum(SPid), 1, 48, NeedNum - _bagModel.GetItemNum(SPid));
        }
        else
        {
            CommonHelper.ShowPop("请先获取服装碎片");
            EventMgr.Dispatch("Openturntable");
        }
    }

    public void InitItemInfo(TChangeClothesData data)
    {
        SpriteMgr.SetTextureSprite(Clothing, "RehanDling/" + data.PictureName);

        var clothingInfo = _rehanDlingModel.GetGirlFriendClothingInfo();

        var isFind = false;
        // A null list is treated like a list without this outfit, so the card falls into the
        // locked, zero-progress state below.
        for (int i = 0; clothingInfo != null && i < clothingInfo.Count; i++)
        {
            if (clothingInfo[i].clo_id == data.Id)
            {
                isFind = true;
                this.needSchedule.text = "/" + data.UnlockingCondition;
                this.ClothingNmae.text = data.ClothingName;
                // Status 2 shows the mark and hides both the dress button and the mask. Status 1
                // hides the mask and shows the dress button. Any other status keeps the mask and
                // shows progress: num 12 of condition 30 reads "12" and "/30", with NeedNum 18.
                if (clothingInfo[i].status == 2)
                {
                    Markt.SetActive(true);
                    GetDressedBtn.SetActive(false);
                    mask.SetActive(false);
                }
                else
                {
                    NeedNum = data.UnlockingCondition - clothingInfo[i].num;
                    if (clothingInfo[i].status == 1)
                    {
                        this.mask.SetActive(false);
                        GetDressedBtn.SetActive(true);
                    }
                    else
                    {
                        GetDressedBtn.SetActive(false);
                        this.mask.SetActive(true);
                        this.schedule.text = clothingInfo[i].num.ToString();
                    }

                    Markt.SetActive(false);
                }

                break;
            }
        }

        if (!isFind)
        {
            Markt.SetActive(false);
            GetDressedBtn.SetActive(false);
            this.mask.SetActive(true);
            NeedNum = data.UnlockingCondition;
            this.schedule.text = "0";
            this.needSchedule.text = "/" + data.UnlockingCondition;
            this.ClothingNmae.text = data.ClothingName;
        }
    }
}
