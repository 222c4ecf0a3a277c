/*
 * Describes one ClothingTurntable row of five int fields tagged NinoMember 1 to 5, plus the
 * manager subclass that points TNinoManager at "d_ClothingTurntable.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TClothingTurntableData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int CorrespondID;
        [NinoMember(3)]
        public int Fragment;
        [NinoMember(4)]
        public int UnlockingCondition;
        [NinoMember(5)]
        public int Quantity;

        /// <summary>
        /// Key returns Id unchanged; a subclass may override it because it is virtual.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TClothingTurntableDataManager : TNinoManager<TClothingTurntableData, TClothingTurntableDataManager>
    {
        public override string TableName() { return "d_ClothingTurntable.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
