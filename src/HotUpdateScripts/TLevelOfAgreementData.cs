/*
 * Describes a LevelOfAgreement row whose four fields are all ints: Id, Leved, TacitAddition and
 * UnlockingCondition. The manager points TNinoManager at "d_LevelOfAgreement.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TLevelOfAgreementData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Leved;
        [NinoMember(3)]
        public int TacitAddition;
        [NinoMember(4)]
        public int UnlockingCondition;

        /// <summary>
        /// Key uses Id, not Leved, as the row key.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TLevelOfAgreementDataManager : TNinoManager<TLevelOfAgreementData, TLevelOfAgreementDataManager>
    {
        public override string TableName() { return "d_LevelOfAgreement.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
