/*
 * Maps a GameCommonArgs row whose name, description and value are all strings, keyed by Id, and
 * names "d_GameCommonArgs.py.data" in "table" for TNinoManager.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TGameCommonArgsData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string name;
        [NinoMember(3)]
        public string description;
        /// <summary>
        /// value is a string in every row; this class does no typed reading of it.
        /// </summary>
        [NinoMember(4)]
        public string value;

        public virtual int Key() { return Id; }
    }

    public class TGameCommonArgsDataManager : TNinoManager<TGameCommonArgsData, TGameCommonArgsDataManager>
    {
        public override string TableName() { return "d_GameCommonArgs.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
