/*
 * Holds one Item row with its Name, Type, Comment, Icon and GFId, and the manager that names
 * "d_Item.py.data" in "table" for TNinoManager.
 */
using System;
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TItemData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public int Type;
        [NinoMember(4)]
        public string Comment;
        [NinoMember(5)]
        public string Icon;
        /// <summary>
        /// GFId has the last Nino index, 6; a new field must take an unused index so the existing
        /// order stays the same.
        /// </summary>
        [NinoMember(6)]
        public int GFId;

        public virtual int Key() { return Id; }
    }

    public class TItemDataManager : TNinoManager<TItemData, TItemDataManager>
    {
        public override string TableName() { return "d_Item.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
