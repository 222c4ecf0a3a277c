/*
 * The project's toggle for tab items; UIUtility.BindToggleClick binds its value changes.
 */
using UnityEngine.UI;

public class AsToggle : Toggle
{
}
