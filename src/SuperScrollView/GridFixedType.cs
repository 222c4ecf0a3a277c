/*
 * Chooses whether a grid fixes its column count or its row count. GridItemArrangeType gives four
 * fill orders, each starting at one corner and filling row by row toward the opposite corner.
 */
using UnityEngine;


namespace SuperScrollView
{
    public enum GridFixedType
    {
        ColumnCountFixed,
        RowCountFixed,
    } 

    public enum GridItemArrangeType
    {
        //Top-left->Top-right->Bottom-left->Bottom-right
        TopLeftToBottomRight,
        //Bottom-left->Bottom-right->Top-left->Top-right
        BottomLeftToTopRight,
        //Top-right->Top-left->Bottom-right->Bottom-left
        TopRightToBottomLeft,
        //Bottom-right->Bottom-left->Top-right->Top-left
        BottomRightToTopLeft,
    }
}
