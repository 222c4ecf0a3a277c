/*
 * Holds a folder name, a file name and an id that one caller stores before a picture view opens
 * and that can be read back together as a tuple.
 */
using UnityEngine;

public class MagnifyPictureModel : AModelBase
{
    public string Foldername;
    public string Name;
    public long Id;
    public override void OnInit()
    {
    }

    public override void OnClear()
    {
    }

    public void SetStringName(string foldername,string name,long id)
    {
        Foldername = foldername;
        Name = name; 
        Id = id;
    }
    public (string, string,long) GetStringName()
    {
        return (Foldername, Name, Id);
    }

}
