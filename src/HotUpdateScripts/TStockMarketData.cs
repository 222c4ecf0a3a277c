/*
 * Maps a StockMarket row whose Name, PhotoName, BuyingRate and Income are all strings, keyed by
 * Id, and names "d_StockMarket.py.data" in "table" for TNinoManager.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TStockMarketData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string Name;
        [NinoMember(3)]
        public string PhotoName;
        /// <summary>
        /// BuyingRate and Income are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        [NinoMember(4)]
        public string BuyingRate;
        [NinoMember(5)]
        public string Income;

        public virtual int Key() { return Id; }
    }

    public class TStockMarketDataManager : TNinoManager<TStockMarketData, TStockMarketDataManager>
    {
        public override string TableName() { return "d_StockMarket.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
