/*
 * Holds animation curves that are edited through CurveDisplay and mirrored into the hidden Curve
 * array, which OnCurveDisplayValueChange resizes and refills from the display entries. The
 * instance comes from the SettingRegister cache on first access.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;


[CreateAssetMenu(menuName = "Settings/Dotween")]
public class TweenCurveSetting : ScriptableObject
{
    [SerializeField]
    [HideInInspector]
    public AnimationCurve[] Curve;

    [SerializeField]
    private TweenCurveData[] CurveDisplay;


    private static TweenCurveSetting _instance;

    public static TweenCurveSetting Instance
    {
        get
        {
            // Only a non-null result is cached, so while the setting is not loaded, every access
            // repeats the lookup.
            if (_instance == null)
            {
                _instance = SettingRegister.GetObject(PathConst.GetSettingPath(nameof(TweenCurveSetting))) as TweenCurveSetting;
            }

            return _instance;
        }
    }


    private void OnCurveDisplayValueChange()
    {
        if (CurveDisplay == null)
        {
            CurveDisplay = Array.Empty<TweenCurveData>();
        }

        // Array.Resize creates the array when Curve is null and truncates or pads it, so Curve[i]
        // always matches CurveDisplay[i]; the Index field plays no part in where a curve is
        // placed.
        Array.Resize(ref Curve, CurveDisplay.Length);

        for (int i = 0; i < Curve.Length; i++)
        {
            Curve[i] = CurveDisplay[i].Curve;
        }
    }

    [Serializable]
    public class TweenCurveData
    {
        public int Index;

        public AnimationCurve Curve;

        void OnCurveDisplayValueChange()
        {
            TweenCurveSetting.Instance.OnCurveDisplayValueChange();
        }
    }
}
