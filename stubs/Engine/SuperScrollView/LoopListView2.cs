// Stand-in for SuperScrollView's LoopListView2: a list that holds an item for every index (no viewport,
// nothing is drawn), built through the onGetItemByIndex callback as in the real view.
using System;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListView2 : MonoBehaviour
    {
        private LoopItemBuilder<LoopListViewItem2> _items;
        private Func<LoopListView2, int, LoopListViewItem2> _onGetItemByIndex;

        private LoopItemBuilder<LoopListViewItem2> Items => _items ??= new LoopItemBuilder<LoopListViewItem2>(transform);

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            _onGetItemByIndex = onGetItemByIndex;
            Items.Count = itemTotalCount;
            RefreshAllShownItem();
        }

        public LoopListViewItem2 NewListViewItem(string itemPrefabName) => Items.New(itemPrefabName);

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            Items.Count = itemCount;
            RefreshAllShownItem();
        }

        public void RefreshAllShownItem()
        {
            if (_onGetItemByIndex != null)
            {
                Items.Rebuild(GetItem);
            }
        }

        public void RefreshItemByItemIndex(int itemIndex)
        {
            if (_onGetItemByIndex != null)
            {
                Items.RebuildOne(itemIndex, GetItem);
            }
        }

        public LoopListViewItem2 GetShownItemByIndex(int index) => Items.GetShown(index);

        /// <summary>Every item is already shown, so there is nothing to scroll.</summary>
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
        }

        private LoopListViewItem2 GetItem(int index) => _onGetItemByIndex(this, index);
    }
}
