/*
 * Defines a two-field row of d_VideoPath.py.data, keyed by Id. Its manager supplies that file name
 * and the table folder to TNinoManager.
 */
using Nino.Serialization;
namespace HotUpdateScripts 
{
    [NinoSerialize(false)]
    public class TVideoPathData : INinoItem
    {
        [NinoMember(1)] public int Id;
        [NinoMember(2)] public string VideoPath;
        
        public virtual int Key()
        {
            return Id;
        }
    }
    
    public class TVideoPathDataManager : TNinoManager<TVideoPathData, TVideoPathDataManager>
    {
        public override string TableName()
        {
            return "d_VideoPath.py.data";
        }
        
        public override string TablePath()
        {
            return "table";
        }
    }
}
