// Stand-in helper for the SuperScrollView list views: there is no viewport, so every index gets an item. Items
// are instantiated from a placeholder template named after the prefab name, parented under the view's own
// transform in index order, and reused per prefab name when the list is rebuilt; unused ones are deactivated.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SuperScrollView
{
    internal sealed class LoopItemBuilder<TItem> where TItem : MonoBehaviour, new()
    {
        private readonly Transform _container;
        private readonly Dictionary<string, GameObject> _templates = new Dictionary<string, GameObject>();
        private readonly Dictionary<string, Queue<TItem>> _pool = new Dictionary<string, Queue<TItem>>();
        private readonly Dictionary<TItem, string> _prefabNames = new Dictionary<TItem, string>();
        private readonly List<TItem> _shown = new List<TItem>();

        public LoopItemBuilder(Transform container)
        {
            _container = container;
        }

        public int Count { get; set; }

        public TItem GetShown(int index) => index >= 0 && index < _shown.Count ? _shown[index] : null;

        public TItem New(string prefabName)
        {
            if (_pool.TryGetValue(prefabName, out Queue<TItem> free))
            {
                while (free.Count > 0)
                {
                    TItem reused = free.Dequeue();
                    if (reused != null)
                    {
                        reused.gameObject.SetActive(true);
                        return reused;
                    }
                }
            }
            if (!_templates.TryGetValue(prefabName, out GameObject template))
            {
                template = GameObject.CreatePlaceholderPrefab(prefabName);
                _templates[prefabName] = template;
            }
            GameObject go = Object.Instantiate(template, _container);
            TItem item = go.GetComponent<TItem>();
            if (item == null)
            {
                item = go.AddComponent<TItem>();
            }
            _prefabNames[item] = prefabName;
            return item;
        }

        /// <summary>Asks for the item of every index from 0 to Count-1; a null answer ends the list.</summary>
        public void Rebuild(Func<int, TItem> getItem)
        {
            foreach (TItem item in _shown)
            {
                Recycle(item);
            }
            _shown.Clear();
            for (int i = 0; i < Count; i++)
            {
                TItem item = getItem(i);
                if (item == null)
                {
                    break;
                }
                _shown.Add(item);
            }
            Arrange();
        }

        public void RebuildOne(int index, Func<int, TItem> getItem)
        {
            if (index < 0 || index >= _shown.Count)
            {
                return;
            }
            Recycle(_shown[index]);
            _shown[index] = getItem(index);
            _shown.RemoveAll(item => item == null);
            Arrange();
        }

        private void Recycle(TItem item)
        {
            if (item == null || !_prefabNames.TryGetValue(item, out string prefabName))
            {
                return;
            }
            if (!_pool.TryGetValue(prefabName, out Queue<TItem> free))
            {
                free = new Queue<TItem>();
                _pool[prefabName] = free;
            }
            free.Enqueue(item);
        }

        /// <summary>Puts the shown items in index order and hides the pooled ones.</summary>
        private void Arrange()
        {
            foreach (TItem item in _shown)
            {
                item.transform.SetAsLastSibling();
            }
            foreach (Queue<TItem> free in _pool.Values)
            {
                foreach (TItem item in free)
                {
                    if (item != null && item.gameObject.activeSelf)
                    {
                        item.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
