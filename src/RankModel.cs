/*
 * Caches paged leaderboard lists for six numeric rank types, the girl_frd_data list, and the
 * player's own score and position. SetAddRank decides on each call whether an incoming page starts
 * a list afresh or extends it, and GetAddRank hands back the accumulated list for the same type
 * code. OnClear drops every list, so the next SetAddRank for a type starts from scratch; MyScore
 * and MyRank are kept.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;


public class RankModel : AModelBase
{
    private List<rank_info> Rank_infoData_SU_ZHOU;
    private List<rank_info> Rank_infoData_SU_ALL;
    private List<rank_info> Rank_infoData_LENG_ZHOU;
    private List<rank_info> Rank_infoData_LENG_ALL;
    private List<rank_info> Rank_infoData_LING_ZHOU;
    private List<rank_info> Rank_infoData_LING_ALL;

    private List<girl_frd_data> Girl_frd_data;
    public string MyScore;
    public long MyRank;

    public override void OnInit()
    {

    }

    public override void OnClear()
    {
        Girl_frd_data = null;
        Rank_infoData_SU_ZHOU = null;
        Rank_infoData_SU_ALL = null;
        Rank_infoData_LENG_ZHOU = null;
        Rank_infoData_LENG_ALL = null;
        Rank_infoData_LING_ZHOU = null;
        Rank_infoData_LING_ALL = null;
    }

    /// <summary>
    /// Type codes 1, 2, 3, 11, 12 and 13 each select one list; any other code is ignored. If
    /// nothing is stored yet, data becomes the list. If the first rank of data differs from the
    /// first stored rank, data is a later page and is appended; if it matches, data replaces the
    /// list. Example: with a stored list beginning at rank 1, a page beginning at rank 21 is
    /// appended, while a new page beginning at rank 1 replaces everything.
    /// </summary>
    public void SetAddRank(List<rank_info> data, long type)
    {
        if (type == 1)
        {
            if (Rank_infoData_LING_ZHOU == null)
            {
                Rank_infoData_LING_ZHOU = data;
            }
            else if (Rank_infoData_LING_ZHOU[0].rank != data[0].rank)
            {
                // AddRange grows the stored list object itself, so the list first passed in, and
                // any reference a caller kept to it, also sees the later pages.
                Rank_infoData_LING_ZHOU.AddRange(data);
            }
            else if (Rank_infoData_LING_ZHOU[0].rank == data[0].rank)
            {
                Rank_infoData_LING_ZHOU = data;
            }
        }
        if (type == 2)
        {
            if (Rank_infoData_SU_ZHOU == null)
            {
                Rank_infoData_SU_ZHOU = data;
            }
            else if (Rank_infoData_SU_ZHOU[0].rank != data[0].rank)
            {
                Rank_infoData_SU_ZHOU.AddRange(data);
            }
            else if (Rank_infoData_SU_ZHOU[0].rank == data[0].rank)
            {
                Rank_infoData_SU_ZHOU = data;
            }
        }
        if (type == 3)
        {
            if (Rank_infoData_LENG_ZHOU == null)
            {
                Rank_infoData_LENG_ZHOU = data;
            }
            else if (Rank_infoData_LENG_ZHOU[0].rank != data[0].rank)
            {
                Rank_infoData_LENG_ZHOU.AddRange(data);
            }
            else if (Rank_infoData_LENG_ZHOU[0].rank == data[0].rank)
            {
                Rank_infoData_LENG_ZHOU = data;
            }
        }
        if (type == 11)
        {
            if (Rank_infoData_LING_ALL == null)
            {
                Rank_infoData_LING_ALL = data;
            }
            else if (Rank_infoData_LING_ALL[0].rank != data[0].rank)
            {
                Rank_infoData_LING_ALL.AddRange(data);
            }
            else if (Rank_infoData_LING_ALL[0].rank == data[0].rank)
            {
                Rank_infoData_LING_ALL = data;
            }
        }
        if (type == 12)
        {
            if (Rank_infoData_SU_ALL == null)
            {
                Rank_infoData_SU_ALL = data;
            }
            else if (Rank_infoData_SU_ALL[0].rank != data[0].rank)
            {
                Rank_infoData_SU_ALL.AddRange(data);
            }
            else if (Rank_infoData_SU_ALL[0].rank == data[0].rank)
            {
                Rank_infoData_SU_ALL = data;
            }
        }
        if (type == 13)
        {
            if (Rank_infoData_LENG_ALL == null)
            {
                Rank_infoData_LENG_ALL = data;
            }
            else if (Rank_infoData_LENG_ALL[0].rank != data[0].rank)
            {
                Rank_infoData_LENG_ALL.AddRange(data);
            }
            else if (Rank_infoData_LENG_ALL[0].rank == data[0].rank)
            {
                Rank_infoData_LENG_ALL = data;
            }
        }
    }

    /// <summary>
    /// Uses the same type codes as SetAddRank. Returns null for an unknown code or a type never
    /// filled, and otherwise the live cached list rather than a copy.
    /// </summary>
    public List<rank_info> GetAddRank(long type)
    {
        if (type == 1)
        {
            return Rank_infoData_LING_ZHOU;
        }

        if (type == 2)
        {
            return Rank_infoData_SU_ZHOU;
        }

        if (type == 3)
        {
            return Rank_infoData_LENG_ZHOU;
        }

        if (type == 11)
        {
            return Rank_infoData_LING_ALL;
        }

        if (type == 12)
        {
            return Rank_infoData_SU_ALL;
        }

        if (type == 13)
        {
            return Rank_infoData_LENG_ALL;
        }

        return null;
    }

    public void SetGirlFrdData(List<girl_frd_data> data)
    {
        Girl_frd_data = data;
    }

    public List<girl_frd_data> GetGirlFrdData()
    {
        return Girl_frd_data;
    }

    public void SetMyRankInfo(string score, long user_rank)
    {
        this.MyScore = score;
        this.MyRank = user_rank;
    }

    /// <summary>
    /// Returns both values as one tuple; before SetMyRankInfo runs they are null and 0.
    /// </summary>
    public (string score, long rank) GetMyRankInfo()
    {
        return (this.MyScore, this.MyRank);
    }
}
