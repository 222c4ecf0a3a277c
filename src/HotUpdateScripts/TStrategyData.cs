/*
 * Describes a Strategy row of Title and Content text keyed by Id, and a manager subclass whose
 * TableName and TablePath overrides point TNinoManager at "d_Strategy.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TStrategyData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Title;
        [NinoMember(3)]
        public string Content;

        public virtual int Key() { return Id; }
    }

    public class TStrategyDataManager : TNinoManager<TStrategyData, TStrategyDataManager>
    {
        public override string TableName() { return "d_Strategy.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
