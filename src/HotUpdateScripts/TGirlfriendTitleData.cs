/*
 * Describes a GirlfriendTitle row that pairs a Title with LowestGrade and HighestGrade, and a
 * manager subclass that points TNinoManager at "d_GirlfriendTitle.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TGirlfriendTitleData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Title;
        /// <summary>
        /// Nothing in this class checks that LowestGrade does not exceed HighestGrade.
        /// </summary>
        [NinoMember(3)]
        public int LowestGrade;
        [NinoMember(4)]
        public int HighestGrade;

        public virtual int Key() { return Id; }
    }

    public class TGirlfriendTitleDataManager : TNinoManager<TGirlfriendTitleData, TGirlfriendTitleDataManager>
    {
        public override string TableName() { return "d_GirlfriendTitle.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
