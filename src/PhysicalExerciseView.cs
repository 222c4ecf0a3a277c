/*
 * Window showing the five ability totals and the exercise list. OnCreate binds the close button,
 * initialises the list and runs SetExerciseInfo. That method fills the totals from PlayerModel's
 * cap info and sets the item count. While bound, "ClickExerciseItem" records the clicked row
 * index. "S2CUpdateFrdCapData" reruns SetExerciseInfo and refreshes only that row, or every shown
 * row if no row has been clicked yet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFramework;
using TMPro;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
public class PhysicalExerciseView : UIWindow
{
    public GameObject Closebtn;

    public TextMeshProUGUI qingshangText;
    public TextMeshProUGUI xingxiangText;
    public TextMeshProUGUI tiliText;
    public TextMeshProUGUI naixinText;
    public TextMeshProUGUI aixinText;
    public SuperScrollView.LoopListView2 mLoopListView2;
    

    /// <summary>
    /// -1 means no row clicked; once set by a click the index is kept, not cleared.
    /// </summary>
    int curSelectIndex = -1;
    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2CUpdateFrdCapData", RefreshItem);
        EventMgr.AddEventListener<int>("ClickExerciseItem", OnClickExerciseItem);

    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CUpdateFrdCapData", RefreshItem);
        EventMgr.RemoveEventListener<int>("ClickExerciseItem", OnClickExerciseItem);
    }
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(Closebtn, OnClosebtn);
        mLoopListView2.InitListView(0, OnGetItemByRowColumn);
        SetExerciseInfo();
    }
    public void OnClosebtn()
    {
        ClosePanel();
    }

    SuperScrollView.LoopListViewItem2 OnGetItemByRowColumn(SuperScrollView.LoopListView2 listView, int index)
    {
        SuperScrollView.LoopListViewItem2 item = listView.NewListViewItem("item");
      
        // Table ids start at 1 while list indices start at 0, so index 0 reads item 1.
        var itemData = Singleton<TExerciseDataManager>.Instance.GetItem(index+1);
        var itemScript = item.GetComponent<PhysicalExerciseContentItem>();
        // Pooled items are initialised once; reused items only get new data, so Init's bindings
        // and timer are not added twice.
        if (item.IsInitHandlerCalled == false)
        {
            itemScript.gameObject.name = "item_" + index.ToString();
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        
        itemScript.SetItemData(itemData, index);
        return item;
    }

    public void SetExerciseInfo()
    {
        // Reset to "0" first so abilities with no cap entry still show zero.
        xingxiangText.text = "0";
        qingshangText.text = "0";
        tiliText.text = "0";
        naixinText.text = "0";
        aixinText.text = "0";


        var gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        List<frd_cap_info> frdCapInfoList = ModelRegister.GetModel<PlayerModel>().GetFrdCapInfo(gfId);
        if (frdCapInfoList != null)
        {
            foreach (var capInfo in frdCapInfoList)
            {
                // Cap ids map to labels: 1 xingxiang, 2 qingshang, 3 tili, 4 naixin, 5 aixin;
                // other ids are ignored.
                if (capInfo.id == 1)
                {
                    xingxiangText.text = capInfo.num.ToString();
                }
                else if (capInfo.id == 2)
                {
                    qingshangText.text = capInfo.num.ToString();
                }
                else if (capInfo.id == 3)
                {
                    tiliText.text = capInfo.num.ToString();
                }
                else if (capInfo.id == 4)
                {
                    naixinText.text = capInfo.num.ToString();
                }
                else if (capInfo.id == 5)
                {
                    aixinText.text = capInfo.num.ToString();
                }
            }
        }

        var itemTotalCount = Singleton<TExerciseDataManager>.Instance.GetItemCount();//item的总数量
        mLoopListView2.SetListItemCount(itemTotalCount,false);        
    }

    public void RefreshItem()
    {
        SetExerciseInfo();
        if (curSelectIndex == -1)
        {
            mLoopListView2.RefreshAllShownItem();
        }
        else
        {
            // Refreshes only the row last clicked, since the update event follows that row's
            // request.
            mLoopListView2.RefreshItemByItemIndex(curSelectIndex);
        }
    }

    public void OnClickExerciseItem(int index)
    {
        curSelectIndex = index;
    }
}
