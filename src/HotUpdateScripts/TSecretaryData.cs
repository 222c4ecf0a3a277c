/*
 * Maps a Secretary row with Name, Picture, UnlockLevel, MaxLevel and Recruit, and a manager that
 * points TNinoManager at "d_Secretary.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TSecretaryData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public string Picture;
        [NinoMember(4)]
        public int UnlockLevel;
        [NinoMember(5)]
        public int MaxLevel;
        /// <summary>
        /// Recruit is a string rather than a number; this class does not interpret it.
        /// </summary>
        [NinoMember(6)]
        public string Recruit;

        public virtual int Key() { return Id; }
    }

    public class TSecretaryDataManager : TNinoManager<TSecretaryData, TSecretaryDataManager>
    {
        public override string TableName() { return "d_Secretary.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
