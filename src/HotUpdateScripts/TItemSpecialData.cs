/*
 * Maps an ItemSpecial row, just Id and Name, keyed by Id through Key, and names
 * "d_ItemSpecial.py.data" in "table" through TNinoManager's TableName and TablePath overrides.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TItemSpecialData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;

        public virtual int Key() { return Id; }
    }

    public class TItemSpecialDataManager : TNinoManager<TItemSpecialData, TItemSpecialDataManager>
    {
        public override string TableName() { return "d_ItemSpecial.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
