/*
 * Maps a RoleInfo row with Name, HeadIcon, ChatCount and two rank-type ints, and a manager that
 * points TNinoManager at "d_RoleInfo.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TRoleInfoData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public string HeadIcon;
        [NinoMember(4)]
        public int ChatCount;
        /// <summary>
        /// WeekRankType and TotalRankType are plain ints; this class does not resolve them to any
        /// other row.
        /// </summary>
        [NinoMember(5)]
        public int WeekRankType;
        [NinoMember(6)]
        public int TotalRankType;

        public virtual int Key() { return Id; }
    }

    public class TRoleInfoDataManager : TNinoManager<TRoleInfoData, TRoleInfoDataManager>
    {
        public override string TableName() { return "d_RoleInfo.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
