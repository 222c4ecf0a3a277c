/*
 * Maps a character id and outfit id to runs of consecutive video clip ids. The ids are laid out in
 * blocks of nine per outfit, with five outfits per character and forty-five ids per character. The
 * first three ids of a block come from GetZjmVideoIdS and the next six from GetIntercationIds.
 * Both methods pick a start id from a fixed table and fill an array of count ascending ids from
 * it.
 */
using UnityEngine;

/// <summary>
/// 视频路径
/// </summary>
public static class VideoPathCost
{
    /// <summary>
    /// 获取制胜蛋id
    /// </summary>
    /// <param name="frdId">角色id</param>
    /// <param name="suitId">装扮id</param>
    /// <returns></returns>
    public static int[] GetZjmVideoIdS(int frdId,int suitId)
    {
        // Start id and array length; a character or outfit outside the table keeps beginId 1, so
        // the result is 1, 2, 3.
        int beginId = 1;
        int count = 3;
        // Each character's starts step by 9 per outfit, for example character 201 with outfit 3
        // gives 64.
        if(frdId == 200)
        {
            if(suitId == 1)
            {
                beginId = 1;
            }
            else if(suitId == 2)
            {
                beginId = 10;
            }
            else if(suitId == 3)
            {
                beginId = 19;
            }
            else if(suitId == 4)
            {
                beginId = 28;
            }
            else if(suitId == 5)
            {
                beginId = 37;
            }
        }
        else if(frdId == 201)
        {
            if(suitId == 1)
            {
                beginId = 46;
            }
            else if(suitId == 2)
            {
                beginId = 55;
            }
            else if(suitId == 3)
            {
                beginId = 64;
            }
            else if(suitId == 4)
            {
                beginId = 73;
            }
            else if(suitId == 5)
            {
                beginId = 82;
            }
        }
        else if(frdId == 202)
        {
            if(suitId == 1)
            {
                beginId = 91;
            }
            else if(suitId == 2)
            {
                beginId = 100;
            }
            else if(suitId == 3)
            {
                beginId = 109;
            }
            else if(suitId == 4)
            {
                beginId = 118;
            }
            else if(suitId == 5)
            {
                beginId = 127;
            }
        }

        // Fills beginId, beginId + 1, and so on; for 201 with outfit 3 this yields 64, 65, 66.
        int[] a = new int[count];
        for (int i = 0; i < a.Length; i++)
        {
            a[i] = beginId + i;
        }
        return a;
    }
    /// <summary>
    /// Returns the six ids that follow the three from GetZjmVideoIdS for the same character and
    /// outfit, for example 201 with outfit 3 gives 67 to 72; an unknown pair keeps beginId 1 and
    /// gives 1 to 6.
    /// </summary>
    public static int[] GetIntercationIds(int frdId, int suitId)
    {
        int beginId = 1;
        int count = 6;
        // Each start here is the matching GetZjmVideoIdS start plus 3.
        if (frdId == 200)
        {
            if (suitId == 1)
            {
                beginId = 4;
            }
            else if (suitId == 2)
            {
                beginId = 13;
            }
            else if (suitId == 3)
            {
                beginId = 22;
            }
            else if (suitId == 4)
            {
                beginId = 31;
            }
            else if (suitId == 5)
            {
                beginId = 40;
            }
        }
        else if (frdId == 201)
        {
            if (suitId == 1)
            {
                beginId = 49;
            }
            else if (suitId == 2)
            {
                beginId = 58;
            }
            else if (suitId == 3)
            {
                beginId = 67;
            }
            else if (suitId == 4)
            {
                beginId = 76;
            }
            else if (suitId == 5)
            {
                beginId = 85;
            }
        }
        else if (frdId == 202)
        {
            if (suitId == 1)
            {
                beginId = 94;
            }
            else if (suitId == 2)
            {
                beginId = 103;
            }
            else if (suitId == 3)
            {
                beginId = 112;
            }
            else if (suitId == 4)
            {
                beginId = 121;
            }
            else if (suitId == 5)
            {
                beginId = 130;
            }
        }

        // Same fill as above, six ids long.
        int[] a = new int[count];
        for (int i = 0; i < a.Length; i++)
        {
            a[i] = beginId + i;
        }
        return a;
    }
}
