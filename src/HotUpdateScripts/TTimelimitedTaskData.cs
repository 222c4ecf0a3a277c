/*
 * Defines a row of d_TimelimitedTask.py.data and a manager that supplies that file name and the
 * table folder. Rows are keyed by Id through INinoItem.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    /// <summary>
    /// With NinoSerialize(false), only the fields marked NinoMember are serialized.
    /// </summary>
    [NinoSerialize(false)]
    public class TTimelimitedTaskData : INinoItem
    {
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public int RoleLvStart;
        [NinoMember(3)] public int Duration;
        [NinoMember(4)] public int RoleLvEnd;
        /// <summary>
        /// VideoCover is the only string field; the other seven are ints.
        /// </summary>
        [NinoMember(5)] public string VideoCover;
        [NinoMember(6)] public int LoveId;
        [NinoMember(7)] public int ItemId;
        [NinoMember(8)] public int ItemNum;
        
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TTimelimitedTaskDataManager : TNinoManager<TTimelimitedTaskData, TTimelimitedTaskDataManager>
    {
        public override string TableName()
        {
            return "d_TimelimitedTask.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
