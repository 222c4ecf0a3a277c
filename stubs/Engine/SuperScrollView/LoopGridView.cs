// Stand-in for SuperScrollView's LoopGridView: like the list stand-in, one item per index (single column,
// so row == index and column == 0), built through the onGetItemByRowColumn callback.
using System;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopGridView : MonoBehaviour
    {
        private LoopItemBuilder<LoopGridViewItem> _items;
        private Func<LoopGridView, int, int, int, LoopGridViewItem> _onGetItemByRowColumn;

        private LoopItemBuilder<LoopGridViewItem> Items => _items ??= new LoopItemBuilder<LoopGridViewItem>(transform);

        public void InitGridView(int itemTotalCount, Func<LoopGridView, int, int, int, LoopGridViewItem> onGetItemByRowColumn)
        {
            _onGetItemByRowColumn = onGetItemByRowColumn;
            Items.Count = itemTotalCount;
            RefreshAllShownItem();
        }

        public LoopGridViewItem NewListViewItem(string itemPrefabName) => Items.New(itemPrefabName);

        /// <summary>
        /// The resetPos argument is ignored in this stub, since it has no scroll position; the real
        /// grid view moves its content back to the start when resetPos is true.
        /// </summary>
        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            Items.Count = itemCount;
            RefreshAllShownItem();
        }

        public void RefreshAllShownItem()
        {
            if (_onGetItemByRowColumn != null)
            {
                Items.Rebuild(index => _onGetItemByRowColumn(this, index, index, 0));
            }
        }

        public LoopGridViewItem GetShownItemByItemIndex(int itemIndex) => Items.GetShown(itemIndex);
    }
}
