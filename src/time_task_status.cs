/// <summary>
/// Status of a limited-time task (time_task_data.status): 0 running, 1 finished and not claimed,
/// 2 claimed.
/// </summary>
public enum time_task_status
{
    doing = 0,      //进行中
    finish = 1,     //已完成，未领取
    claim = 2,      //已领取
}
