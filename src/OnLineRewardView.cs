/*
 * Window listing the online rewards in a recycling LoopListView2. OnRefresh sets the row count
 * from TOnlineRewardsDataManager, and OnGetItemByRowColumn builds a row from the table entry at
 * each index. A repeating one-second timer re-runs SetData on the visible rows so their countdowns
 * tick.
 */
using HotUpdateScripts;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityTimer;


public class OnLineRewardView : UIWindow
{
	public GameObject closeBtn;

	public LoopListView2 mLoopListView2;

    protected override void OnCreate()
    {
        UIUtility.BindButtonClick(closeBtn, OnClickCloseBtn);
        mLoopListView2.InitListView(0, OnGetItemByRowColumn);
        // Repeats every second for the window's life and drives the countdown text in each visible
        // row.
        this.AttachTimer(1, RefreshItems, null, true);
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        mLoopListView2.SetListItemCount(Singleton<TOnlineRewardsDataManager>.Instance.GetItemCount());
    }
    protected override void OnDied()
    {
        base.OnDied();
    }
    LoopListViewItem2 OnGetItemByRowColumn(LoopListView2 loopListView, int index)
    {
        // Indices outside the table return null so the list view creates no row.
        if (index < 0 || index >= Singleton<TOnlineRewardsDataManager>.Instance.GetAllItem().Length)
        {
            return null;
        }

        TOnlineRewardsData itemData = Singleton<TOnlineRewardsDataManager>.Instance.GetAllItem()[index];
        LoopListViewItem2 item = loopListView.NewListViewItem("OnLineRewardItem");
        item.GetComponent<OnLineRewardItem>().SetData(itemData);
        return item;
    }

    private void RefreshItems()
    {
        mLoopListView2.RefreshAllShownItem();
    }

    private void OnClickCloseBtn()
    {
        ClosePanel();
    }
}
