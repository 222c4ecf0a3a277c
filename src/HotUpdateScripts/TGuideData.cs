/*
 * Defines a Guide row with its GuideDesc text and its ShowMask and UnlockingCondition ints, and
 * the manager subclass that names "d_Guide.py.data" in folder "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TGuideData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string GuideDesc;
        [NinoMember(3)]
        public int ShowMask;
        [NinoMember(4)]
        public int UnlockingCondition;

        /// <summary>
        /// Key is virtual, so a subclass can key rows by something other than Id.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TGuideDataManager : TNinoManager<TGuideData, TGuideDataManager>
    {
        public override string TableName() { return "d_Guide.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
