/*
 * Lobby daily-task row. SetItemData stores the TaskData, tints the description when the task is
 * complete and toggles the completion marker. A click on the row opens the view that matches the
 * task's gotoId.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UIFramework;

/// <summary>
/// 大厅每日任务item
/// </summary>
public class HallTaskItem : MonoBehaviour
{
    #region 脚本工具生成的代码
    public TextMeshProUGUI taskDesc;
    public GameObject completeObj;
    #endregion

    TaskData taskData;
    void Start()
    {
        // The click is bound in Start. Clicks that arrive before SetItemData has run hit the null
        // check and are ignored.
        UIUtility.BindButtonClick(gameObject, OnTaskClick);
    }


    public void SetItemData(TaskData taskData)
    {
        this.taskData = taskData;
        bool isComplete = taskData.isComplete;
        if (isComplete)
        {
            taskDesc.text = "<color=#FFBDD9>" + taskData.desc + "</color>";

        }
        else
        {
            taskDesc.text = taskData.desc;
        }
        completeObj.SetActive(isComplete);
    }

    void OnTaskClick()
    {
        if (taskData == null) return;
        if (taskData.gotoId <= 0) return;
        // Completion is read from the marker's visibility, which SetItemData sets, so a click on a
        // completed task does nothing.
        if (completeObj.activeSelf) return;
        // gotoId 100 opens MakeMoneyView. 101 opens MakeMoneyView and then SecretaryView. 200, 300
        // and 400 each open a single view. Any other positive id does nothing.
        if (taskData.gotoId == 100)
        {
            UIManager.Instance.Show<MakeMoneyView>();
        }
        else if (taskData.gotoId == 101)
        {
            UIManager.Instance.Show<MakeMoneyView>();
            UIManager.Instance.Show<SecretaryView>();
        }
        else if (taskData.gotoId == 200)
        {
            UIManager.Instance.Show<GoodOpinionView>();
        }
        else if (taskData.gotoId == 300)
        {
            UIManager.Instance.Show<SendGiftView>();
        }
        else if (taskData.gotoId == 400)
        {
            UIManager.Instance.Show<PhysicalExerciseView>();
        }
    }
}
