/*
 * Tab items report their index to a shared callback, either from a toggle turning on or from a
 * plain click object. TabItemsComponent sizes its pooled item list to the data and gives each item
 * either the data's itemIndex or its list position. It then drives selection in two ways: through
 * the toggle or through the background and check mark visuals.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Laya;

public class TabSelectData
{
    public bool isSelect = false;
    public string tabName = "";

    //对应的Items筛选索引
    public int itemIndex = -1;
}


public class TabSelectItem : AItemBase
{
    public AsToggle asToggle;
    public GameObject clickObj;
    //控制enable
    public GameObject backGround;
    public GameObject checkMark;

    public List<TextMeshProUGUI> tabNames;

    private Action<int> clickBack;

    public override void Init()
    {
        base.Init();

        if (asToggle != null)
        {
            UIUtility.BindToggleClick(asToggle, OnTabClick, "bgm_tongyongdianji");
        }

        if (clickObj != null)
        {
            UIUtility.BindButtonClick(clickObj, OnItemClick, "bgm_tongyongdianji", true);
        }
    }


    public void SetItemData(TabSelectData selectData, Action<int> clickBack, int index)
    {
        this.index = index;
        this.clickBack = clickBack;
        SetSelect(selectData.isSelect);
        if (tabNames != null)
        {
            for (var i = 0; i < tabNames.Count; i++)
            {
                tabNames[i].text = selectData.tabName;
            }
        }
    }


    public void SetSelect(bool isSelect)
    {
        if (backGround)
        {
            // The background and the check mark are shown inversely, so only one of them is
            // visible for a given state.
            backGround.SetActiveEX(!isSelect);
        }

        if (checkMark)
        {
            checkMark.SetActiveEX(isSelect);
        }
    }

    #region 点击事件

    private void OnItemClick()
    {
        if (clickBack != null)
        {
            clickBack(index);
        }
    }

    private void OnTabClick(bool isOn)
    {
        // Toggles also fire when they turn off, so only the tab that becomes selected reports its
        // index.
        if (!isOn)
            return;
        if (clickBack != null)
        {
            clickBack(index);
        }
    }

    #endregion
}


public class TabItemsComponent : ItemListComponent<TabSelectItem>
{
    public void RefreshAllItem(List<TabSelectData> datas, Action<int> clickBack)
    {
        InitItemList(datas.Count);
        for (int i = 0; i < datas.Count; i++)
        {
            allItems[i].SetActive(true);
            // A negative itemIndex falls back to the position, so data at position 2 with
            // itemIndex -1 reports 2, and data with itemIndex 5 reports 5.
            int index = datas[i].itemIndex >= 0 ? datas[i].itemIndex : i;
            allItems[i].SetItemData(datas[i], clickBack, index);
        }
    }

    public void SelectTog(int togIndex)
    {
        for (int i = 0; i < allItems.Count; i++)
        {
            if (i == togIndex)
            {
                // Setting the toggle off first means the value always changes to on, even if it
                // was already on, so a listener that reacts to changes still sees the selection.
                allItems[i].asToggle.isOn = false;
                allItems[i].asToggle.isOn = true;
            }
        }
    }

    public void SelectItem(int index)
    {
        for (int i = 0; i < allItems.Count; i++)
        {
            // Positions are compared here, not the index stored in each item, so this only matches
            // clicks when itemIndex was left at -1.
            allItems[i].SetSelect(i == index);
        }
    }
}
