/*
 * Keeps the unlocked secretaries with their levels and derives the extra currency they produce.
 * SetSecretaryMoneyAddition sums the Produce values from TSecretaryRankData for each secretary's
 * current level. It then scales the sum by the TLevelOfAgreementData bonus for PlayerModel's
 * secretary_mq_lvl, stores the result in SecretaryCoinAddition and broadcasts "SecretaryMoney".
 */
using HotUpdateScripts;
using SprotoType;
using System.Collections.Generic;


public class SecretaryModel : AModelBase
{
    public override void OnInit()
    {
    }

    public override void OnClear()
    {
        this.secretary_infoData = null;
    }

    private List<secretary_info> secretary_infoData;

    private List<int> _secretaryDataMaxlevel;

    public int Maxlevel;

    public void SetScretaryinfo(List<secretary_info> data)
    {
        this.secretary_infoData = data;
    }

    /// <summary>
    /// New entries start at level 1; the list must already have been set by SetScretaryinfo.
    /// </summary>
    public void AddScretaryinfo(long id)
    {
        var info = new secretary_info();
        info.id = id;
        info.lvl = 1;
        this.secretary_infoData.Add(info);
    }

    /// <summary>
    /// Updates only the first entry with that id; an unknown id changes nothing.
    /// </summary>
    public void ReFreshSecretaryInfo(long id,long lvl)
    {
        for (int i=0; i < this.secretary_infoData.Count; i++)
        {
            if (this.secretary_infoData[i].id == id)
            {
                this.secretary_infoData[i].lvl = lvl;
                return;
            }
        }
    }

    public List<secretary_info> Getsecretaryinfo()
    {
        return this.secretary_infoData;
    }


    public secretary_info GetinfoSecretary(long id)
    {
        for (int i=0; i < this.secretary_infoData.Count; i++)
        {
            if (this.secretary_infoData[i].id == id)
            {
                return this.secretary_infoData[i];
            }
        }

        return null;
    }

    public List<int> GetSecretaryMaxlevel()
    {
        return _secretaryDataMaxlevel;
    }

    /// <summary>
    /// 设置角色加成货币
    /// </summary>
    public long SecretaryCoinAddition = 0;//角色词条产出额外货币
    PlayerModel _playerModel;
    public void SetSecretaryMoneyAddition()
    {
        // Reset first, so each call rebuilds the total rather than adding to the previous one.
        this.SecretaryCoinAddition = 0;
        TSecretaryRankData[] data = Singleton<TSecretaryRankDataManager>.Instance.GetAllItem();
        for (int i = 0; i < secretary_infoData.Count; i++)
        {
            for (int j = 0; j < data.Length; j++)
            {
                if (data[j].CorrespondID == secretary_infoData[i].id)
                {
                    if (data[j].Level == secretary_infoData[i].lvl)
                    {
                        // Produce is stored as text and parsed with long.Parse, so every matching
                        // row must hold a whole number.
                        this.SecretaryCoinAddition += long.Parse(data[j].Produce);
                    }
                }
            }
        }

        _playerModel = ModelRegister.GetModel<PlayerModel>();
        long lvl = _playerModel.Getsecretary_mq_lvl();
        long addition = 0;
        if (lvl!=0)
        {
            TLevelOfAgreementData[] dataAgreement = Singleton<TLevelOfAgreementDataManager>.Instance.GetAllItem();
            for (int i = 0; i < dataAgreement.Length; i++)
            {
                if (lvl == dataAgreement[i].Leved)
                {
                    addition += dataAgreement[i].TacitAddition;
                }
            }

            // The bonus is a percentage applied with integer division: a base of 95 with addition
            // 5 gives 95 + 475/100 = 95 + 4 = 99. When lvl is 0, the base is kept unchanged.
            SecretaryCoinAddition += (SecretaryCoinAddition*addition)/100;
        }
       
        
        EventMgr.Dispatch("SecretaryMoney");
    }
    /// <summary>
    /// 获取角色加成货币
    /// </summary>
    /// <returns></returns>
    public long GetSecretaryMoneyAddition()
    {
        return this.SecretaryCoinAddition;
    }
}
