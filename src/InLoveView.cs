/*
 * Window that lists love content for the player's gfId in tabs. Tab 0 is a fixed process tab whose
 * grid shows TLoveVideoData through InLoveProcessItem. Each later tab is one group of TLoveData
 * from InLoveModel, shown as InLoveCoverItem cells. RefreshTabItem switches between the two parts
 * and fills the matching grid, and the grid callbacks bind items lazily from coverGridData or
 * loveVideoDatas. Guide completion events chain love_game_guide to love_game_guide_1 on a tab, and
 * then to love_game_guide_2 on the close button.
 */
using System;
using System.Collections.Generic;
using HotUpdateScripts;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class InLoveView : UIWindow
{
    public GameObject closeBtn;
    
    public GameObject coverPart;
    public LoopGridView coverGridView;
    public LoopListView2 tabListView;

    public GameObject processPart;
    public LoopGridView processGridView;
    
    private List<TabSelectData> _selectDatas = new List<TabSelectData>();
    private List<TLoveVideoData> loveVideoDatas;
    private List<TLoveData> coverGridData;
    private InLoveModel _inLoveModel;
    private PlayerModel _playerModel;
    /// <summary>
    /// Index into _selectDatas. 0 is the process tab; for cover tabs the same number is passed to
    /// GetLoves and to the items as their tab type.
    /// </summary>
    private int curSelectIndex;

    protected override void OnCreate()
    {
        base.OnCreate();
        _inLoveModel = ModelRegister.GetModel<InLoveModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        // Tab data must exist before InitListView, which takes its count.
        InitTabDatas();
        tabListView.InitListView(_selectDatas.Count, OnGetItemByIndex);
        // Both grids start empty; RefreshTabItem sets their counts.
        coverGridView.InitGridView(0, OnGetItemByRowColumn);
        processGridView.InitGridView(0, OnGetProcessItemByRowColumn);
        UIUtility.BindButtonClick(closeBtn, OnCloseBtn, "bgm_tongyongdianji", true);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("UpdateClipTimes", OnUpdateTimes);
        EventMgr.AddEventListener<int>("GuideComplete", OnGuideComplete);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("UpdateClipTimes", OnUpdateTimes);
        EventMgr.RemoveEventListener<int>("GuideComplete", OnGuideComplete);
    }

    private void OnUpdateTimes()
    {
        // Only the cover grid is rebound, so its blur and counters show the new clip times.
        coverGridView.RefreshAllShownItem();
    }
    
    private void InitTabDatas()
    {
        TabSelectData main = new TabSelectData
        {
            tabName = "恋爱历程",
        };
        _selectDatas.Add(main);
        
        int gfId = _playerModel.GetGfId();
        var tabDict = _inLoveModel.GetLoveDatas(gfId);
        // One tab per dictionary value, in enumeration order, named from the value's first entry,
        // so each list needs at least one item.
        foreach (List<TLoveData> list in tabDict.Values)
        {
            TabSelectData tabData = new TabSelectData
            {
                tabName = list[0].TabName,
            };
            _selectDatas.Add(tabData);
        }
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // Forcing the selection re-runs it even though the index is already 0, so reopening the
        // window always reloads tab 0.
        curSelectIndex = 0;
        RefreshTabItem(curSelectIndex, true);
    }

    private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= _selectDatas.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("TabItem");
        TabSelectItem itemScript = item.GetComponent<TabSelectItem>();
        // Items are pooled and reused. The flag makes Init run once per item, while SetItemData
        // runs every time an item is shown.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(_selectDatas[index], OnSelectClick , index);
        return item;
    }

    private void OnSelectClick(int index)
    {
        RefreshTabItem(index,false);
    }

    private void RefreshTabItem(int index,bool force=false)
    {
        // Clicking the tab that is already selected does nothing unless forced.
        if (index == curSelectIndex && !force)
        {
            return;
        }
        // Every flag is cleared before one is set, so only one tab shows as selected.
        foreach (TabSelectData tabSelectData in _selectDatas)
        {
            tabSelectData.isSelect = false;
        }
        _selectDatas[index].isSelect = true;
        tabListView.RefreshAllShownItem();
        curSelectIndex = index;
        // Index 0 shows the process part; any other index shows the cover part.
        coverPart.SetActive(index > 0);
        processPart.SetActive(index <= 0);
        if (index > 0)
        {
            RefreshCover(index);
        }
        else
        {
            RefreshProcess();
        }
    }
    private void RefreshCover(int tabIndex)
    {
        int gfId = _playerModel.GetGfId();
        coverGridData = _inLoveModel.GetLoves(gfId, tabIndex);
        coverGridView.SetListItemCount(coverGridData.Count);
        // Rebinds the cells already on screen to the new tab's data, since they may have been
        // built for the previous tab.
        coverGridView.RefreshAllShownItem();
    }

    private void RefreshProcess()
    {
        loveVideoDatas = _inLoveModel.GetLoveVideoDatas();
        // A null list is treated as empty, so the item callback's Count check still works.
        if (loveVideoDatas == null)
        {
            loveVideoDatas = new List<TLoveVideoData>();
        }
        processGridView.SetListItemCount(loveVideoDatas.Count);
    }

    private LoopGridViewItem OnGetItemByRowColumn(LoopGridView gridView, int index, int row, int column)
    {
        if (index < 0 || index >= coverGridData.Count)
        {
            return null;
        }
        LoopGridViewItem item = gridView.NewListViewItem("CoverItem");
        InLoveCoverItem itemScript = item.GetComponent<InLoveCoverItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        // curSelectIndex is passed as the tab index, which InLoveCoverItem casts to InLoveTabType.
        itemScript.SetItemData(coverGridData[index], curSelectIndex, index);
        return item;
    }
    private LoopGridViewItem OnGetProcessItemByRowColumn(LoopGridView gridView, int index, int row, int column)
    {
        if (index < 0 || index >= loveVideoDatas.Count)
        {
            return null;
        }
        LoopGridViewItem item = gridView.NewListViewItem("ProcessItem");
        InLoveProcessItem itemScript = item.GetComponent<InLoveProcessItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(loveVideoDatas[index], index);
        return item;
    }

    private void OnGuideComplete(int guideId)
    {
        // Completing love_game_guide, which the first process cell starts, leads to
        // love_game_guide_1; completing that leads to the close-button guide.
        if (guideId == (int)GuideType.love_game_guide)
        {
            StartGuide();
        }
        else if (guideId == (int)GuideType.love_game_guide_1)
        {
            StartCloseGuide();
        }
    }

    private void StartGuide()
    {
        GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if (guideHandler.CheckGuideComplete((int)GuideType.love_game_guide_1))
        {
            return;
        }
        // Takes position 2 among the tab items currently shown, so that tab has to be on screen
        // when the guide starts.
        TabSelectItem itemScript = tabListView.GetShownItemByIndex(2).GetComponent<TabSelectItem>();
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = (int)GuideType.love_game_guide_1,
            targetBtn = itemScript.clickObj,
            createBtn = true,
        });
    }

    private void StartCloseGuide()
    {
        GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // Runs only when step 1 is done and step 2 is not.
        if (!guideHandler.CheckGuideComplete((int)GuideType.love_game_guide_1) || guideHandler.CheckGuideComplete((int)GuideType.love_game_guide_2))
        {
            return;
        }
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = (int)GuideType.love_game_guide_2,
            targetBtn = closeBtn,
            createBtn = true,
        });
    }

    #region Button Callback

    public void OnCloseBtn()
    {
        ClosePanel();
    }

    #endregion
}
