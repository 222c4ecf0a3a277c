/*
 * Maps an OnlineRewards row with Time, ItemId, SpecialItem and ItemNum ints plus Icon and Describe
 * strings, and a manager that points TNinoManager at "d_OnlineRewards.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TOnlineRewardsData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Time;
        [NinoMember(3)]
        public int ItemId;
        /// <summary>
        /// SpecialItem and ItemId are independent ints; this class does not relate them.
        /// </summary>
        [NinoMember(4)]
        public int SpecialItem;
        [NinoMember(5)]
        public int ItemNum;
        [NinoMember(6)]
        public string Icon;
        [NinoMember(7)]
        public string Describe;

        public virtual int Key() { return Id; }
    }

    public class TOnlineRewardsDataManager : TNinoManager<TOnlineRewardsData, TOnlineRewardsDataManager>
    {
        public override string TableName() { return "d_OnlineRewards.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
