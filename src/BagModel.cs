/*
 * Keeps item counts by id, each stored as the server's total and announced with BagItemChanged
 * carrying that id. Item lists come from the TItemData table, filtered by type and girlfriend.
 */
using System.Collections.Generic;
using HotUpdateScripts;

/// <summary>
/// 背包：道具数量（来自背包数据、背包变化推送和加道具的回包）
/// </summary>
public class BagModel : AModelBase
{
    private readonly Dictionary<int, long> _itemNums = new Dictionary<int, long>();

    public override void OnInit()
    {
    }

    public override void OnClear()
    {
        _itemNums.Clear();
    }

    /// <summary>
    /// 设置道具数量（服务器给的是总数）
    /// </summary>
    public void RefreshItemNum(int itemId, long num)
    {
        // Overwrites rather than adds, so repeating the same total is harmless.
        _itemNums[itemId] = num;
        EventMgr.Dispatch("BagItemChanged", itemId);
    }

    public long GetItemNum(int itemId)
    {
        // Ids never stored read as 0.
        return _itemNums.TryGetValue(itemId, out long num) ? num : 0;
    }

    /// <summary>
    /// 某个女友的某类道具（按表顺序）
    /// </summary>
    public List<TItemData> GetItemDatas(ItemType itemType, int gfId)
    {
        // Casts the enum and uses the int overload, so both give the same table-ordered list.
        return GetItemDatas((int)itemType, gfId);
    }

    public List<TItemData> GetItemDatas(int itemType, int gfId)
    {
        List<TItemData> list = new List<TItemData>();
        TItemData[] items = Singleton<TItemDataManager>.Instance.GetAllItem();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].Type == itemType && items[i].GFId == gfId)
            {
                list.Add(items[i]);
            }
        }
        return list;
    }
}
