/*
 * Represents a FreeCoins row with level bounds Minlevel and Maxlevel as ints, and the manager that
 * names "d_FreeCoins.py.data" in "table".
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TFreeCoinsData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public int Minlevel;
        [NinoMember(3)]
        public int Maxlevel;
        /// <summary>
        /// Amount is a string, unlike the int level bounds beside it.
        /// </summary>
        [NinoMember(4)]
        public string Amount;

        public virtual int Key() { return Id; }
    }

    public class TFreeCoinsDataManager : TNinoManager<TFreeCoinsData, TFreeCoinsDataManager>
    {
        public override string TableName() { return "d_FreeCoins.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
