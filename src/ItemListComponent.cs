/*
 * Pools items cloned from a template; the template itself is element 0 and is the first item
 * reused. InitItemList grows the pool to the requested count and deactivates surplus items without
 * destroying them, so callers activate the first count items themselves.
 */
using UnityEngine;
using UIFramework;

public abstract class ItemListComponent<T> : MonoBehaviour where T:AItemBase
{
    public T mItemPrefab;
    protected System.Collections.Generic.List<T> allItems;
    private void Awake()
    {
        // With a count of 0, this creates the pool holding only the template and hides the
        // template.
        InitItemList(0);
    }

    public virtual void InitItemList(int itemCount)
    {
        if (mItemPrefab == null)
        {
            return;
        }
        if (allItems == null)
        {
            allItems = new System.Collections.Generic.List<T>();
            mItemPrefab.Init();
            allItems.Add(mItemPrefab);
        }

        if (allItems.Count > itemCount)
        {
            // Example: a pool of 5 with a count of 3 deactivates items 3 and 4 and keeps them for
            // later reuse.
            for (int i = itemCount; i < allItems.Count; i++)
            {
                allItems[i].SetActive(false);
            }
        }
        for (int i = 0; i < itemCount; i++)
        {
            if (i >= allItems.Count)
            {
                T item = UIUtility.CreateItem<T>(mItemPrefab.gameObject, mItemPrefab.transform.parent);
                allItems.Add(item);
            }
        }
        
    }

    public void OnDestroy()
    {
        if (allItems != null && allItems.Count > 0)
        {
            for (int i = 0; i < allItems.Count; i++)
            {
                // The template is also destroyed here, because it is element 0 of the pool.
                allItems[i].Destory();
            }
            allItems.Clear();
            allItems = null;
        }
    }
}
