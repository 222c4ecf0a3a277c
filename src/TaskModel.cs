/*
 * Builds the list of requirements for the current friend's next level and reports progress on
 * them. GetTaskDatas reads the friend's level, experience and gift count from PlayerModel, and the
 * rules for lvl + 1 from two config lookups plus a TTaskData row. Each requirement greater than 0
 * becomes a TaskData with current and needed amounts. Ten events re-run CheckUpgradeTaskComplete,
 * which always announces "TaskProgressUpdate" and adds "TaskComplete" once every requirement is
 * met. GetPhysicalExerciseData rebuilds the capability requirements keyed 1 to 5.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;

/// <summary>
/// gotoId stays 0 unless a requirement sets it; the amounts are floats, so fractional progress such
/// as exp divided by 10 fits.
/// </summary>
public class TaskData
{
    public int gotoId;
    public string desc;
    public float completeNum;
    public float needNum;

    /// <summary>
    /// Complete once the current amount reaches the needed one: 12.5 of 30 is not complete, while
    /// 30 of 30 is.
    /// </summary>
    public bool isComplete => completeNum >= needNum;
}

public class TaskModel : AModelBase
{
    /// <summary>
    /// Rebuilt from scratch by SetPhysicalExerciseData on each GetPhysicalExerciseData call; the
    /// keys are capability numbers 1 to 5.
    /// </summary>
    Dictionary<int, TaskData> physicalExerciseDic = new Dictionary<int, TaskData>();
    public override void OnInit()
    {
        // Each of these events triggers a full recount of the task list; OnClear must remove
        // exactly the same event and handler pairs.
        EventMgr.AddEventListener("S2CGetFriendData", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("ChangeGf", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("GFUpgrade", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("UpdateFrdExp", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("UpdateMoneyLvl", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("UpdateSendGiftTimes", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("S2CAddSecretary", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("UpdateLikabilityLvl", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("UpdateClipTimes", CheckUpgradeTaskComplete);
        EventMgr.AddEventListener("S2CUpdateFrdCapData", CheckUpgradeTaskComplete);
    }

    public override void OnClear()
    {
        EventMgr.RemoveEventListener("S2CGetFriendData", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("ChangeGf", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("GFUpgrade", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("UpdateFrdExp", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("UpdateMoneyLvl", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("UpdateSendGiftTimes", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("S2CAddSecretary", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("UpdateLikabilityLvl", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("UpdateClipTimes", CheckUpgradeTaskComplete);
        EventMgr.RemoveEventListener("S2CUpdateFrdCapData", CheckUpgradeTaskComplete);
    }

    /// <summary>
    /// 获取任务数据
    /// </summary>
    /// <returns></returns>
    public List<TaskData> GetTaskDatas()
    {
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        SprotoType.frd_info frdInfo = playerModel.GetFrdData();
        // With no friend data, or no config for the next level, the method returns null rather
        // than an empty list, and IsUpgradeTaskComplete treats that as not complete.
        if (frdInfo == null) return null;

        // Requirements are looked up for lvl + 1, the level being worked toward; for example, a
        // friend at level 4 is checked against level 5 rows.
        TRoleUpgradeData roleUpCfgData = playerModel.GetUpgradeCfg((int)frdInfo.lvl + 1);
        TRoleLevelData roleLvCfgData = playerModel.GetRoleLvCfg((int)frdInfo.lvl + 1);
        if (roleUpCfgData == null || roleLvCfgData == null) return null;
        List<TaskData> taskDataList = new List<TaskData>();
        if (roleUpCfgData.HeartRate > 0)
        {
            TaskData data = new TaskData();
            // Both values are divided by 10 as floats, and the text truncates them. Example: exp
            // 125 against HeartRate 300 gives 12.5 of 30 and shows "Popularity: 12/30". This row
            // keeps gotoId 0.
            data.completeNum = (float)frdInfo.exp / 10;
            data.needNum = (float)roleUpCfgData.HeartRate / 10;
            data.desc = $"Popularity: {(int)data.completeNum}/{(int)data.needNum}";
            taskDataList.Add(data);
        }
        if (roleUpCfgData.MakeMoneyLv > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 100;
            data.completeNum = playerModel.Getearnlvl();
            data.needNum = roleUpCfgData.MakeMoneyLv;
            data.desc = $"大展宏图等级达到{data.needNum}";
            taskDataList.Add(data);
        }
        if (roleUpCfgData.FemaleConfidant > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 101;
            var secretaryList = ModelRegister.GetModel<SecretaryModel>().Getsecretaryinfo();
            // Counts the unlocked secretaries; a null list counts as 0.
            data.completeNum = (secretaryList == null ? 0 : secretaryList.Count);
            data.needNum = roleUpCfgData.FemaleConfidant;
            data.desc = $"秘书解锁{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (roleUpCfgData.LikabilityLv > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 200;
            data.completeNum = playerModel.GetLikabilityLvl();
            data.needNum = roleUpCfgData.LikabilityLv;
            data.desc = $"心动加倍等级达到{data.needNum}";
            taskDataList.Add(data);
        }

        // The gift and capability rows come from the TTaskData row named by the level config's
        // TaskId.
        TTaskData taskData = Singleton<TTaskDataManager>.Instance.GetItem(roleLvCfgData.TaskId, true);
        if (taskData.SendGift > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 300;
            // Progress is derived from a remaining amount: with SendGiftNum 5, SendGift 8 and
            // gift_times 6, completeNum is 5 - (8 - 6) = 3, shown as 3/5.
            data.completeNum = taskData.SendGiftNum - (taskData.SendGift - frdInfo.gift_times);
            data.needNum = taskData.SendGiftNum;
            data.desc = $"赠送专属礼物{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (taskData.Appearance > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 400;
            // Capability numbers 1 to 5 map to Appearance, Emotion, Strength, Patience and Love in
            // turn; a missing capability record counts as 0.
            var capInfo = playerModel.GetFrdCapInfoByFrdId(1);
            data.completeNum = capInfo?.num ?? 0;
            data.needNum = taskData.Appearance;
            data.desc = $"形象达到{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (taskData.Emotion > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 400;
            var capInfo = playerModel.GetFrdCapInfoByFrdId(2);
            data.completeNum = capInfo?.num ?? 0;
            data.needNum = taskData.Emotion;
            data.desc = $"情商达到{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (taskData.Strength > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 400;
            var capInfo = playerModel.GetFrdCapInfoByFrdId(3);
            data.completeNum = capInfo?.num ?? 0;
            data.needNum = taskData.Strength;
            data.desc = $"体力达到{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (taskData.Patience > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 400;
            var capInfo = playerModel.GetFrdCapInfoByFrdId(4);
            data.completeNum = capInfo?.num ?? 0;
            data.needNum = taskData.Patience;
            data.desc = $"耐心达到{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        if (taskData.Love > 0)
        {
            TaskData data = new TaskData();
            data.gotoId = 400;
            var capInfo = playerModel.GetFrdCapInfoByFrdId(5);
            data.completeNum = capInfo?.num ?? 0;
            data.needNum = taskData.Love;
            data.desc = $"爱心达到{data.completeNum}/{data.needNum}";
            taskDataList.Add(data);
        }
        return taskDataList;
    }

    /// <summary>
    /// 任务是否全部完成
    /// </summary>
    /// <returns></returns>
    public bool IsUpgradeTaskComplete()
    {
        // An empty list, with nothing configured for the next level, passes the loop and counts as
        // complete; a null list does not.
        List<TaskData> taskDataList = GetTaskDatas();
        if (taskDataList == null) return false;
        for (int i = 0; i < taskDataList.Count; i++)
        {
            if (!taskDataList[i].isComplete)
            {
                return false;
            }
        }
        return true;
    }

    private void CheckUpgradeTaskComplete()
    {
        // Sent on every triggering event, before and regardless of the completion check, so
        // listeners hear of progress even when tasks remain.
        EventMgr.Dispatch("TaskProgressUpdate");

        if (!IsUpgradeTaskComplete())
        {
            return;
        }
        EventMgr.Dispatch("TaskComplete");
    }

    /// <summary>
    /// 设置体能针对当前闺友的
    /// </summary>
    private void SetPhysicalExerciseData()
    {
        // Cleared first so rows from an earlier level do not linger; with a null friend or missing
        // config the dictionary is left empty.
        physicalExerciseDic.Clear();
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        SprotoType.frd_info frdInfo = playerModel.GetFrdData();
        if (frdInfo == null) return;

        TRoleUpgradeData roleUpCfgData = playerModel.GetUpgradeCfg((int)frdInfo.lvl + 1);
        TRoleLevelData roleLvCfgData = playerModel.GetRoleLvCfg((int)frdInfo.lvl + 1);
        if (roleUpCfgData == null || roleLvCfgData == null) return;

        TTaskData taskData = Singleton<TTaskDataManager>.Instance.GetItem(roleLvCfgData.TaskId, true);
        if (taskData.Appearance > 0)
        {
            var capInfo = playerModel.GetFrdCapInfoByFrdId(1);
            // Holds the same amounts as the matching GetTaskDatas rows, without desc or gotoId.
            physicalExerciseDic.Add(1, new TaskData() { completeNum = capInfo?.num ?? 0, needNum = taskData.Appearance });
        }
        if (taskData.Emotion > 0)
        {
            var capInfo = playerModel.GetFrdCapInfoByFrdId(2);
            physicalExerciseDic.Add(2, new TaskData() { completeNum = capInfo?.num ?? 0, needNum = taskData.Emotion });
        }
        if (taskData.Strength > 0)
        {
            var capInfo = playerModel.GetFrdCapInfoByFrdId(3);
            physicalExerciseDic.Add(3, new TaskData() { completeNum = capInfo?.num ?? 0, needNum = taskData.Strength });
        }
        if (taskData.Patience > 0)
        {
            var capInfo = playerModel.GetFrdCapInfoByFrdId(4);
            physicalExerciseDic.Add(4, new TaskData() { completeNum = capInfo?.num ?? 0, needNum = taskData.Patience });
        }
        if (taskData.Love > 0)
        {
            var capInfo = playerModel.GetFrdCapInfoByFrdId(5);
            physicalExerciseDic.Add(5, new TaskData() { completeNum = capInfo?.num ?? 0, needNum = taskData.Love });
        }
    }

    public Dictionary<int, TaskData> GetPhysicalExerciseData()
    {
        // Returns the same dictionary instance each time, refilled in place, so a reference kept
        // by a caller changes on the next call.
        SetPhysicalExerciseData();
        return physicalExerciseDic;
    }
}
