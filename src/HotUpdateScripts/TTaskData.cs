/*
 * Describes one row of the d_Task.py.data table, read with Nino. A manager passes that file name
 * and the table folder to its TNinoManager base.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    [NinoSerialize(false)]
    public class TTaskData : INinoItem
    {
        /// <summary>
        /// The NinoMember numbers fix each field's slot in the binary data, so renumbering breaks
        /// reading existing files.
        /// </summary>
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public int SendGift;
        [NinoMember(3)] public int SendGiftNum;
        [NinoMember(4)] public int Appearance;
        [NinoMember(5)] public int Emotion;
        [NinoMember(6)] public int Strength;
        [NinoMember(7)] public int Patience;
        [NinoMember(8)] public int Love;
        
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TTaskDataManager : TNinoManager<TTaskData, TTaskDataManager>
    {
        public override string TableName()
        {
            return "d_Task.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
