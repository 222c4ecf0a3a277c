/*
 * Describes a Channle row with an Id key and one channels string, and names file
 * "d_Channle.py.data" under "table" through TNinoManager's TableName and TablePath overrides.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TChannleData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string channels;

        public virtual int Key() { return Id; }
    }

    public class TChannleDataManager : TNinoManager<TChannleData, TChannleDataManager>
    {
        public override string TableName() { return "d_Channle.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
