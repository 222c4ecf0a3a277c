/*
 * Holds a MainGameplay row whose five non-key fields, Obtain, UpgradeCost, BackgroundPicture,
 * RoleImage and HeadPortrait, are all strings, and the manager that names "d_MainGameplay.py.data"
 * in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TMainGameplayData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Obtain;
        [NinoMember(3)]
        public string UpgradeCost;
        [NinoMember(4)]
        public string BackgroundPicture;
        [NinoMember(5)]
        public string RoleImage;
        [NinoMember(6)]
        public string HeadPortrait;

        /// <summary>
        /// Key returns Id, the only int in the row.
        /// </summary>
        public virtual int Key() { return Id; }
    }

    public class TMainGameplayDataManager : TNinoManager<TMainGameplayData, TMainGameplayDataManager>
    {
        public override string TableName() { return "d_MainGameplay.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
