// Stand-in for SuperScrollView's LoopListViewItem2: the marker component of a list row.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        public bool IsInitHandlerCalled { get; set; }
    }
}
