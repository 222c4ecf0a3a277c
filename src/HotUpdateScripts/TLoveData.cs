/*
 * Holds a Love row that ties a RoleId, TabIndex and ItemId to display text, a CoverName, ADTimes
 * and a VideoName, along with the manager subclass that names "d_Love.py.data" in "table". Nino
 * collects only the ten NinoMember fields, in index order.
 */
using System;
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TLoveData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int RoleId;
        [NinoMember(3)]
        public int TabIndex;
        [NinoMember(4)]
        public int ItemId;
        [NinoMember(5)]
        public string TabName;
        [NinoMember(6)]
        public int Type;
        [NinoMember(7)]
        public string Title;
        [NinoMember(8)]
        public string CoverName;
        [NinoMember(9)]
        public int ADTimes;
        [NinoMember(10)]
        public string VideoName;

        /// <summary>
        /// Key returns Id, not RoleId or TabIndex.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TLoveDataManager : TNinoManager<TLoveData, TLoveDataManager>
    {
        public override string TableName() { return "d_Love.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
