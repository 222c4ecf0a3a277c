/// <summary>
/// Holds the single SDK login-success event name, which is separate from GameEvent's LoginInSuc.
/// </summary>
public class SDKEvent
{
    public const string SDK_Login_Succeed = "SDKLoginSucceed"; // SDK登录成功
}
