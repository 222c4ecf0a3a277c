/*
 * Base of the table managers: one instance per table class, holding the rows of the table file
 * Assets/GameRes/<TablePath>/<TableName> in file order and by Key(). LoadAsync reads the file
 * through YooAsset and deserializes it with Nino; TableData stays null until the rows are in.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Nino.Serialization;
using UnityEngine;
using YooAsset;

namespace HotUpdateScripts
{
    public abstract class TNinoManager<T, TSelf> : Singleton<TSelf>, INinoManager
        where T : class, INinoItem
        where TSelf : TNinoManager<T, TSelf>, new()
    {
        private T[] _items;
        private readonly Dictionary<int, T> _itemDict = new Dictionary<int, T>();

        public abstract string TableName();

        public abstract string TablePath();

        public object TableData => _items;

        public async UniTaskVoid LoadAsync()
        {
            RawFileHandle handle = YooAssets.LoadRawFileAsync($"Assets/GameRes/{TablePath()}/{TableName()}");
            await handle.ToUniTask();
            byte[] bytes = handle.GetRawFileData();
            handle.Release();
            if (bytes == null)
            {
                Debug.LogError("配置表加载失败：" + TableName());
                return;
            }

            List<T> rows = Deserializer.Deserialize<List<T>>(bytes);
            _itemDict.Clear();
            foreach (T row in rows)
            {
                _itemDict[row.Key()] = row;
            }

            _items = rows.ToArray();
        }

        /// <summary>
        /// 按主键获取配置
        /// </summary>
        /// <param name="isLog">找不到时是否输出错误</param>
        public T GetItem(int key, bool isLog = false)
        {
            if (_itemDict.TryGetValue(key, out T item))
            {
                return item;
            }

            if (isLog)
            {
                Debug.LogError($"{TableName()} 没有配置 id={key}");
            }

            return null;
        }

        public T[] GetAllItem()
        {
            return _items;
        }

        public int GetItemCount()
        {
            return _items == null ? 0 : _items.Length;
        }

        public void OnDispose()
        {
            _items = null;
            _itemDict.Clear();
        }
    }
}
