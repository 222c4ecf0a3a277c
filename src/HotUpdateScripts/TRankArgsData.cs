/*
 * Describes a RankArgs row that uses snake_case field names, with start_date and end_date held as
 * strings, rank_s, rank_e and the delay fields as ints, and args as free text; the manager names
 * "d_RankArgs.py.data" in "table". Nino serializes the fourteen NinoMember fields in index order.
 */
using Nino.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
namespace HotUpdateScripts
{
    [NinoSerialize(false)]
    public class TRankArgsData : INinoItem
    {
        [NinoMember(1)]
        public int Id;
        [NinoMember(2)]
        public string name;
        [NinoMember(3)]
        public int channel_id;
        /// <summary>
        /// The dates stay as strings here; nothing in this class parses or compares them.
        /// </summary>
        [NinoMember(4)]
        public string start_date;
        [NinoMember(5)]
        public string end_date;
        [NinoMember(6)]
        public int cycle;
        [NinoMember(7)]
        public int rank_s;
        [NinoMember(8)]
        public int rank_e;
        [NinoMember(9)]
        public int refresh_t;
        [NinoMember(10)]
        public int can_award;
        [NinoMember(11)]
        public int award_delay;
        [NinoMember(12)]
        public int del_delay;
        [NinoMember(13)]
        public string args;
        [NinoMember(14)]
        public int last;

        public virtual int Key() { return Id; }
    }

    public class TRankArgsDataManager : TNinoManager<TRankArgsData, TRankArgsDataManager>
    {
        public override string TableName() { return "d_RankArgs.py.data"; }
        public override string TablePath() { return "table"; }
    }
}
