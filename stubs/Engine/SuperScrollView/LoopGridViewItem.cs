// Stand-in for SuperScrollView's LoopGridViewItem: the marker component of a grid cell.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopGridViewItem : MonoBehaviour
    {
        public bool IsInitHandlerCalled { get; set; }
    }
}
