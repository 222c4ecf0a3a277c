/*
 * Describes a LoveWelfare row grouped by BelongingStage, with VideoPath, VideoTitle, Cover and two
 * unlock ints, and names "d_LoveWelfare.py.data" in "table" for TNinoManager.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TLoveWelfareData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int BelongingStage;
        [NinoMember(3)]
        public string VideoPath;
        [NinoMember(4)]
        public string VideoTitle;
        [NinoMember(5)]
        public string Cover;
        [NinoMember(6)]
        public int UnlockingCondition;
        /// <summary>
        /// DiscountUnlocking is a separate int from UnlockingCondition; this class computes nothing
        /// from either.
        /// </summary>
        [NinoMember(7)]
        public int DiscountUnlocking;

        public virtual int Key() { return Id; }
    }

    public class TLoveWelfareDataManager : TNinoManager<TLoveWelfareData, TLoveWelfareDataManager>
    {
        public override string TableName() { return "d_LoveWelfare.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
