/*
 * Runs the registrations nothing else calls: models, message handlers, the battle prefab
 * factories and the quality level. They run once per process, since the model and handler tables
 * refuse a second registration; a later start only makes sure the pool root exists again.
 */

///<summary>
///注册模块、消息处理和对象工厂
///</summary>
public class StartRegisterNode : AStateNode
{
    private static bool _isRegistered = false;

    protected override void Begin()
    {
        if (!_isRegistered)
        {
            _isRegistered = true;
            ModelRegister.OnRegister();
            MsgRegister.OnRegister();
            FactoryRegister.Initialize();
            GraphicMgr.InitQualityLv();
        }

        GameObjectFactory.initialize();
        IsComplete = true;
    }
}
