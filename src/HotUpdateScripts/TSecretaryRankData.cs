/*
 * Describes a SecretaryRank row, a Name, CorrespondID and Level together with Produce and
 * UpgradeCost strings, and names "d_SecretaryRank.py.data" in "table" for TNinoManager.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TSecretaryRankData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        /// <summary>
        /// CorrespondID is a plain int; nothing in this class looks up the row it refers to.
        /// </summary>
        [NinoMember(3)]
        public int CorrespondID;
        [NinoMember(4)]
        public int Level;
        [NinoMember(5)]
        public string Produce;
        [NinoMember(6)]
        public string UpgradeCost;

        public virtual int Key() { return Id; }
    }

    public class TSecretaryRankDataManager : TNinoManager<TSecretaryRankData, TSecretaryRankDataManager>
    {
        public override string TableName() { return "d_SecretaryRank.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
