using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// 
    /// This enum represents how does the ItemPool item's default arrange order.
    /// For example the UIListItem has both preItem and nextItem, when we get
    /// the item from itempool, we will give the item a default arrange order,
    /// this arrange type is suitable for time when  vertical scrolling,which means
    /// the scrollrect content's height is dynamic and width is static. So we can calculate the 
    /// item's Y position by one by one, so we call it's type is TopToBottom.
    /// 列表元素的办认排列规则
    /// </summary>
    public enum ListItemArrangeType
    {
        //TopToBottom-> preItem is the upper one and nextItem is the lower one
        TopToBottom,

        //BottomToTop -> preItem is the lower one and nextItem is the upper one
        BottomToTop,

        //LeftToRight->preItem is the left one and the nextItem is the right one
        LeftToRight,

        //RightToLeft->preItem is the right one and the nextItem is the left one
        RightToLeft,
    };
}
