/*
 * Turns a pointer click on its GameObject into a call of onClick with the object and the event.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : MonoBehaviour, IPointerClickHandler
{
    public Action<GameObject, PointerEventData> onClick;

    public static EventTriggerListener Get(GameObject go)
    {
        return go.GetOrAddComponent<EventTriggerListener>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick?.Invoke(gameObject, eventData);
    }
}
