/*
 * Calls Init on every item in a list assigned in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseHorizontalItemList : MonoBehaviour {
    
    public List<AItemBase> mItemList;

    public void Init()
    {
        foreach (var item in mItemList)
        {
            item.Init();
        }
    }
}
