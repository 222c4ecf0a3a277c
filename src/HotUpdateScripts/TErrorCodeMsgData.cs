/*
 * Maps one ErrorCodeMsg row to its Name and Msg strings, keyed by Id through Key, and names file
 * "d_ErrorCodeMsg.py.data" in folder "table" for the TNinoManager base.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TErrorCodeMsgData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public string Msg;

        public virtual int Key() { return Id; }
    }

    public class TErrorCodeMsgDataManager : TNinoManager<TErrorCodeMsgData, TErrorCodeMsgDataManager>
    {
        public override string TableName() { return "d_ErrorCodeMsg.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
