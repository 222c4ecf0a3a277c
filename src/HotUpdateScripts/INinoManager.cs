/*
 * Declares paired contracts for table managers and their rows in Nino, JSON and generic forms.
 * Each manager exposes a table name and untyped TableData, and each row exposes an int Key.
 */
using Cysharp.Threading.Tasks;

namespace HotUpdateScripts
{
    public interface INinoManager
    {
        string TableName();
        string TablePath();

        object TableData { get; }
        /// <summary>
        /// UniTaskVoid cannot be awaited, so callers cannot wait for this load to finish.
        /// </summary>
        UniTaskVoid LoadAsync();
        void OnDispose();
    }
    
    //Nino表驱动支持
    public interface INinoItem
    {
        int Key();
    }

    public interface IJsonManager
    {
        string TableName();
        string TablePath();

        object TableData { get; }
    }

    public interface IJsonItem
    {
        int Key();
    }

    public interface ITableManager
    {
        string TableName();

        object TableData { get; }
    }

    public interface ITableItem
    {
        int Key();
    }
}
