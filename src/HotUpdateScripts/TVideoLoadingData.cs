/*
 * Defines a row of d_VideoLoading.py.data, keyed by Id, and a manager that supplies that file name
 * and the table folder to TNinoManager.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    [NinoSerialize(false)]
    public class TVideoLoadingData : INinoItem
    {
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public int RoleID;
        [NinoMember(3)] public string VideoPath;
        
        /// <summary>
        /// Key is virtual, so a subclass could key rows by something other than Id.
        /// </summary>
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TVideoLoadingDataManager : TNinoManager<TVideoLoadingData, TVideoLoadingDataManager>
    {
        public override string TableName()
        {
            return "d_VideoLoading.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
