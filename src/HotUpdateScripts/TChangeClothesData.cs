/*
 * Holds one row of the changeClothes table and a manager subclass that names the file for those
 * rows. NinoSerialize(false) turns off automatic field collection, so only NinoMember fields are
 * serialized, in index order, and Key returns Id as the row key.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TChangeClothesData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int CorrespondID;
        [NinoMember(3)]
        public int DressID;
        [NinoMember(4)]
        public string ClothingName;
        [NinoMember(5)]
        public string PictureName;
        [NinoMember(6)]
        public int Fragment;
        [NinoMember(7)]
        public int UnlockingCondition;
        [NinoMember(8)]
        public string CorrespondingVideo;

        public virtual int Key() { return Id; }
    }

    public class TChangeClothesDataManager : TNinoManager<TChangeClothesData, TChangeClothesDataManager>
    {
        /// <summary>
        /// These two overrides are all this subclass adds to TNinoManager.
        /// </summary>
        public override string TableName() { return "d_changeClothes.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
