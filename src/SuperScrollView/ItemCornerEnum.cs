/*
 * Four corners numbered clockwise, from LeftBottom at zero to RightBottom at three.
 */
namespace SuperScrollView
{
    /// <summary>
    /// 自定义UI枚举
    /// </summary>
    public enum ItemCornerEnum
    {
        LeftBottom = 0,
        LeftTop = 1,
        RightTop= 2,
        RightBottom = 3
    }
}
