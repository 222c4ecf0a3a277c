/*
 * Fills a pooled list of generic items, one for each data entry, and passes each entry to the
 * item's Refresh; a null list leaves the items untouched.
 */
using UIFramework;

public class CommonItems : ItemListComponent<AItemBase>
{
    public void RefreshAllItem<T>(System.Collections.Generic.List<T> datas, UIBase parentView = null)
    {
        if (datas == null)
            return;
        InitItemList(datas.Count);
        for (int i = 0; i < datas.Count; i++)
        {
            allItems[i].SetActive(true);
            // baseView is only overwritten when a parent view is given.
            if (parentView != null)
                allItems[i].baseView = parentView;
            allItems[i].Refresh(datas[i]);
        }
    }
}
