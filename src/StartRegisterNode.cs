/*
 * Runs the registrations nothing else calls: models, message handlers, the battle prefab
 * factories and the quality level, then makes the pool root.
 */

///<summary>
///注册模块、消息处理和对象工厂
///</summary>
public class StartRegisterNode : AStateNode
{
    protected override void Begin()
    {
        ModelRegister.OnRegister();
        MsgRegister.OnRegister();
        FactoryRegister.Initialize();
        GraphicMgr.InitQualityLv();
        GameObjectFactory.initialize();
        IsComplete = true;
    }
}
