/*
 * Holds a SigninForm row, keyed by Id, with Fate, item and gold ints and Icon and Describe
 * strings, and the manager subclass that points TNinoManager at "d_SigninForm.py.data" in "table".
 * Nino collects only the nine NinoMember fields.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TSigninFormData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Fate;
        [NinoMember(3)]
        public int ItemId;
        [NinoMember(4)]
        public int SpecialItem;
        [NinoMember(5)]
        public int ItemNum;
        [NinoMember(6)]
        public string Icon;
        [NinoMember(7)]
        public string Describe;
        /// <summary>
        /// ReceiveAgain and GoldQuantity take indexes 8 and 9, after the item fields.
        /// </summary>
        [NinoMember(8)]
        public int ReceiveAgain;
        [NinoMember(9)]
        public int GoldQuantity;

        public virtual int Key() { return Id; }
    }

    public class TSigninFormDataManager : TNinoManager<TSigninFormData, TSigninFormDataManager>
    {
        public override string TableName() { return "d_SigninForm.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
