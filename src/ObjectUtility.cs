/*
 * Small GameObject helpers: SetActiveEX only touches the object when its active flag changes.
 */
using UnityEngine;

public static class ObjectUtility
{
    public static void SetActiveEX(this GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    public static void Destroy(GameObject go)
    {
        if (go != null)
        {
            Object.Destroy(go);
        }
    }

    public static bool IsNull(Object obj)
    {
        return obj == null;
    }
}
