/// <summary>
/// 自动赚钱：AutomaticEarningView 只声明了这个模型的字段，没有用到任何成员；
/// 自动赚钱的时长在 MakemoneyModel 里
/// </summary>
public class AutomaticEarningModel : AModelBase
{
    public override void OnInit()
    {
    }

    public override void OnClear()
    {
    }
}
