/*
 * Describes a RoleUpgrade row of eight int fields, from RoleIndex and Leved through TriggerId,
 * together with the manager subclass that names "d_RoleUpgrade.py.data" in "table". Nino fills
 * only these NinoMember fields, in index order.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TRoleUpgradeData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int RoleIndex;
        [NinoMember(3)]
        public int Leved;
        [NinoMember(4)]
        public int HeartRate;
        [NinoMember(5)]
        public int MakeMoneyLv;
        [NinoMember(6)]
        public int FemaleConfidant;
        [NinoMember(7)]
        public int LikabilityLv;
        [NinoMember(8)]
        public int TriggerId;

        /// <summary>
        /// Key returns Id regardless of RoleIndex or Leved.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TRoleUpgradeDataManager : TNinoManager<TRoleUpgradeData, TRoleUpgradeDataManager>
    {
        public override string TableName() { return "d_RoleUpgrade.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
