/// <summary>
/// Kinds of chat lines (TChatData.Type).
/// </summary>
public enum TChatType
{
    Msg = 1,    //文字
    Red = 2,    //红包
    Photo = 3,  //图片
    Voice = 4,  //语音
}
