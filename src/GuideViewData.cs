/*
 * Holds the data for one guide step: its id, the target button and position, and two button flags.
 */
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using float2 = System.ValueTuple<float,float>;
public class GuideViewData
{
    public int guideId;
    public GameObject targetBtn;
    public Vector3 btnPos;
    public bool createBtn;
    public bool fullBtn;
}
