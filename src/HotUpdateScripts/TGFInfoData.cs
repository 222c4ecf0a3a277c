/*
 * Holds one GFInfo row of mostly text profile fields, with UnlockingLevel, HighestGrade and Age as
 * ints, and a manager subclass that names "d_GFInfo.py.data" in "table". Nino serializes the
 * thirteen NinoMember fields in index order.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TGFInfoData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public string Hobby;
        [NinoMember(4)]
        public string Experience;
        [NinoMember(5)]
        public string VideoName;
        [NinoMember(6)]
        public int UnlockingLevel;
        [NinoMember(7)]
        public int HighestGrade;
        [NinoMember(8)]
        public int Age;
        [NinoMember(9)]
        public string Occupation;
        [NinoMember(10)]
        public string Birthday;
        [NinoMember(11)]
        public string Interest;
        [NinoMember(12)]
        public string HeightWeight;
        [NinoMember(13)]
        public string Bust;

        /// <summary>
        /// Key returns Id; the other twelve fields play no part in identifying a row.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TGFInfoDataManager : TNinoManager<TGFInfoData, TGFInfoDataManager>
    {
        public override string TableName() { return "d_GFInfo.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
