/*
 * Maps one row of the Chat table and names its data file for the TNinoManager base. Only fields
 * tagged NinoMember take part in Nino serialization, ordered by their indexes.
 */
using System;
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TChatData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int RoleID;
        [NinoMember(3)]
        public int TargetRoleID;
        /// <summary>
        /// NextId is the only array field here, so one row can list several ids.
        /// </summary>
        [NinoMember(4)]
        public int[] NextId;
        [NinoMember(5)]
        public int Type;
        [NinoMember(6)]
        public int NeedAD;
        [NinoMember(7)]
        public string Content;
        [NinoMember(8)]
        public string PhotoName;
        [NinoMember(9)]
        public int PhotoHeight;
        [NinoMember(10)]
        public int VoiceDuration;
        [NinoMember(11)]
        public string VoiceName;
        [NinoMember(12)]
        public int AddCoin;
        [NinoMember(13)]
        public int GetHeartRate;

        /// <summary>
        /// Key returns Id, so Id alone identifies a row through INinoItem.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TChatDataManager : TNinoManager<TChatData, TChatDataManager>
    {
        public override string TableName() { return "d_Chat.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
