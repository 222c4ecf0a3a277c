/*
 * Defines one row of a Nino-serialized table and a manager that supplies its file name,
 * d_SystemOpen.py.data, and the table folder to its TNinoManager base.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    [NinoSerialize(false)]
    public class TSystemOpenData : INinoItem
    {
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public int RoleLv;
        [NinoMember(3)] public int ShowAni;
        
        /// <summary>
        /// Key returns Id, so Id identifies each row.
        /// </summary>
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TSystemOpenDataManager : TNinoManager<TSystemOpenData, TSystemOpenDataManager>
    {
        public override string TableName()
        {
            return "d_SystemOpen.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
