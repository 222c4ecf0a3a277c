/*
 * Shortcuts to GameObjectFactory: Recycle ignores a null object, and a path string gets or creates
 * its object, or returns null when the path is empty or null.
 */
using UnityEngine;

public static class GameObjectEx
{
    public static void Recycle(this GameObject go)
    {
        if (go == null)
        {
            return;
        }

        GameObjectFactory.Recycle(go);
    }

    public static GameObject GetOrCreateGameObject(this string path)
    {
        if (!string.IsNullOrEmpty(path))
            return GameObjectFactory.GetOrCreate(path);
        return null;
    }
}
