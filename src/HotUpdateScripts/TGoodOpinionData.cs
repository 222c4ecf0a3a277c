/*
 * Maps a GoodOpinion row and names its data file for TNinoManager; Level, AddExp and
 * GradeRequirement are ints, while CostGold and UpgradeCost are strings.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TGoodOpinionData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Level;
        [NinoMember(3)]
        public int AddExp;
        [NinoMember(4)]
        public string CostGold;
        [NinoMember(5)]
        public string UpgradeCost;
        [NinoMember(6)]
        public int GradeRequirement;

        /// <summary>
        /// Key returns Id rather than Level, so rows are identified by Id.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TGoodOpinionDataManager : TNinoManager<TGoodOpinionData, TGoodOpinionDataManager>
    {
        public override string TableName() { return "d_GoodOpinion.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
