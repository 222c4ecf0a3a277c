/*
 * Stores five player profile values under fixed string keys. SetPlayerinfo rebuilds the
 * dictionary, and ChangePlayerInfo overwrites through the indexer, adding any key that is absent.
 * GetPlayerinfo returns the live dictionary, so holders see later changes.
 */
using System.Collections.Generic;

public class PlayerInfoModel : AModelBase
{
    private Dictionary<string, long> info = new Dictionary<string, long>();

    public override void OnInit()
    {
    }

    public override void OnClear()
    {
        info.Clear();
    }

    public void SetPlayerinfo(long career, long birthday, long hw, long measurements, long hobby)
    {
        // Clearing first lets Add succeed on a repeated call, since Add throws on a key that
        // already exists.
        info.Clear();
        info.Add("occupation", career);
        info.Add("birthday", birthday);
        info.Add("hobby", hobby);
        info.Add("heightandweight", hw);
        info.Add("BWH", measurements);
    }

    public void ChangePlayerInfo(long career, long birthday, long hw, long measurements, long hobby)
    {
        info["occupation"] = career;
        info["birthday"] = birthday;
        info["hobby"] = hobby;
        info["heightandweight"] = hw;
        info["BWH"] = measurements;
    }


    public Dictionary<string, long> GetPlayerinfo()
    {
        return info;
    }

    public void AddPlayerinfo()
    {
    }
}
