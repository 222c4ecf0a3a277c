/*
 * Carries a single integer, newLv, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFramework;
using TMPro;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.EventSystems;
using UnityEngine.U2D;

public class RoleUpgradeViewData 
{
    public int newLv;
}
