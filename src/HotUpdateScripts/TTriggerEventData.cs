/*
 * Defines a row of d_TriggerEvent.py.data, deserialized with Nino, and a manager that supplies
 * that file name and the table folder. Key exposes Id.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    [NinoSerialize(false)]
    public class TTriggerEventData : INinoItem
    {
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public int Type;
        /// <summary>
        /// ChatId is an int array, so one row can list several ids.
        /// </summary>
        [NinoMember(3)] public int[] ChatId;
        
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TTriggerEventDataManager : TNinoManager<TTriggerEventData, TTriggerEventDataManager>
    {
        public override string TableName()
        {
            return "d_TriggerEvent.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
