/*
 * Declares GameObject access and setting, enable, disable and destroy callbacks, and Attach taking
 * a Transform.
 */
using UnityEngine;

public interface IGameObject
{
    GameObject GetGameObject();

    void setObj(GameObject gameObject);

    void OnDestroy();
    void OnDisable();
    void OnEnable();

    void Attach(Transform root); 
}
