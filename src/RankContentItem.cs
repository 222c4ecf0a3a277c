/*
 * Fills one leaderboard row: the nickname with a fallback, the avatar from a URL or a default
 * sprite, the formatted score, the rank and a background sprite per rank. For ranks 1 to 3 it
 * reads the companion data in RankModel and shows the tribute marker MobaiShow when that place's
 * flag is 0 for companion NeedFrdId. Pressing MobaiBtn sends a tribute request for the row's rank
 * type and rank.
 */
using SprotoType;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RankContentItem : AItemBase
{
    public Image Bg;
    public Image Icon;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI num;
    public TextMeshProUGUI ranknum;
    public GameObject MobaiBtn;
    public GameObject MobaiShow;

    public rank_info Rankdata;
    public long rankType;
    public RankModel _RankModel;


    public override void Init()
    {
        base.Init();
        UIUtility.BindButtonClick(MobaiBtn, ONMobaiBtn, "bgm_tongyongdianji");
    }

    public void SetItemData(rank_info data, int index, long PlayerType, long NeedFrdId)
    {
        _RankModel = ModelRegister.GetModel<RankModel>();
        Name.text = data.user_bio.nickname;
        // An empty or null nickname falls back to a fixed placeholder name.
        if (Name.text == "" || data.user_bio.nickname == null)
        {
            Name.text = "**玩家";
        }
        if (!StringUtility.IsNullOrEmpty(data.user_bio.img_url))
        {
            Singleton<TextureMgr>.Instance.Set(Icon, data.user_bio.img_url);
        }
        else
        {
            SpriteMgr.SetSprite(Icon, "Rank", "PHB_NB_02_1");
        }

        Rankdata = data;
        rankType = PlayerType;
        // The score arrives as a string and must parse as a long, or long.Parse throws.
        num.text = StringUtility.ToRankScore(long.Parse(data.score));
        ranknum.text = data.rank.ToString();
        var rankInfo = _RankModel.GetGirlFrdData();
        // With no companion entry whose frd_id equals NeedFrdId, MobaiShow stays hidden.
        MobaiShow.SetActive(false);
        //设置当前队伍为显示赞和取消赞
        if (data.rank == 1)
        {
            for (int i = 0; i < rankInfo.Count; i++)
            {
                if (rankInfo[i].frd_id == NeedFrdId)
                {
                    if (rankInfo[i].rank_first == 0)
                    {
                        MobaiShow.SetActive(true);
                    }
                    else
                    {
                        MobaiShow.SetActive(false);
                    }
                }
            }
            SpriteMgr.SetSprite(Bg, "Rank", "PHB_NB_011");
        }
        else if (data.rank == 2)
        {
            for (int i = 0; i < rankInfo.Count; i++)
            {
                if (rankInfo[i].frd_id == NeedFrdId)
                {
                    if (rankInfo[i].rank_second == 0)
                    {
                        MobaiShow.SetActive(true);
                    }
                    else
                    {
                        MobaiShow.SetActive(false);
                    }
                }
            }
            SpriteMgr.SetSprite(Bg, "Rank", "PHB_NB_022");
        }
        else if (data.rank == 3)
        {
            for (int i = 0; i < rankInfo.Count; i++)
            {
                if (rankInfo[i].frd_id == NeedFrdId)
                {
                    if (rankInfo[i].rank_third == 0)
                    {
                        MobaiShow.SetActive(true);
                    }
                    else
                    {
                        MobaiShow.SetActive(false);
                    }
                }
            }
            SpriteMgr.SetSprite(Bg, "Rank", "PHB_NB_033");
        }
        else
        {
            // Rows below third place never show the marker.
            MobaiShow.SetActive(false);
            SpriteMgr.SetSprite(Bg, "Rank", "PHB_NB_044");
        }
    }

    public void ONMobaiBtn()
    {
        // The reward view shows when the tribute is granted; RankView then fetches the companion
        // data again, which hides the marker.
        NetMgr.GetHandler<RankHandler>().Req_WorshipFrdData(rankType, Rankdata.rank);
    }
}
