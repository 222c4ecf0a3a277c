/*
 * Declares UIType with None as zero, and HudImageRenderOrder, whose values skip one.
 */
namespace  UIFramework
{
    public enum UIType
    {
        None = 0,
        Window = 1,
        Widget = 2
    }
}

//UGUI渲染优先级、根据使用的UILayer赋值
public enum HudImageRenderOrder
{
    Back = 0,
    //普通层
    Normal = 2,   //UGUI
    Front = 3,      //其他UGUI，如：伤害飘字，新手提示
}
