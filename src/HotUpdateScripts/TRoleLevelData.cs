/*
 * Holds a RoleLevel row that links RoleId and Rolelv to a TaskId, TriggerId and Title, and names
 * "d_RoleLevel.py.data" in "table" for TNinoManager.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TRoleLevelData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int RoleId;
        [NinoMember(3)]
        public int Rolelv;
        [NinoMember(4)]
        public int TaskId;
        [NinoMember(5)]
        public int TriggerId;
        [NinoMember(6)]
        public string Title;

        /// <summary>
        /// Key returns Id, so the RoleId and Rolelv pair is not itself the key.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TRoleLevelDataManager : TNinoManager<TRoleLevelData, TRoleLevelDataManager>
    {
        public override string TableName() { return "d_RoleLevel.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
