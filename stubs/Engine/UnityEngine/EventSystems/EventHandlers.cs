// Stand-in for Unity's UnityEngine.EventSystems handler interfaces, EventTrigger and ExecuteEvents,
// plus the stand-in-only SimulatedPointer that the host uses to click and drag like a pointer.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4,
        Drag = 5,
        Drop = 6,
        Scroll = 7,
        UpdateSelected = 8,
        Select = 9,
        Deselect = 10,
        Move = 11,
        InitializePotentialDrag = 12,
        BeginDrag = 13,
        EndDrag = 14,
        Submit = 15,
        Cancel = 16
    }

    // Forwards the pointer events it receives to the callbacks registered per event type.
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> _triggers;

        public List<Entry> triggers => _triggers ??= new List<Entry>();

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            if (_triggers == null)
            {
                return;
            }
            foreach (var entry in _triggers.ToArray())
            {
                if (entry.eventID == id && entry.callback != null)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }

        /// <summary>
        /// These six are the only events this class receives, so entries for PointerEnter,
        /// PointerExit, Drop, Scroll, Select, Submit and the other types never fire. Unity's
        /// EventTrigger implements a handler for every EventTriggerType.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
    }

    // Sends an event to the handlers on a GameObject (active and enabled components only).
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if (data is T t)
            {
                return t;
            }
            throw new ArgumentException($"Invalid type: {data?.GetType()} passed to event expecting {typeof(T)}");
        }

        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));

        private static List<T> GetHandlers<T>(GameObject go) where T : IEventSystemHandler
        {
            var list = new List<T>();
            if (go == null || !go.activeInHierarchy)
            {
                return list;
            }
            foreach (var component in go.GetComponents<Component>())
            {
                if (component is T handler && (!(component is Behaviour b) || b.enabled))
                {
                    list.Add(handler);
                }
            }
            return list;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return GetHandlers<T>(go).Count > 0;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = GetHandlers<T>(target);
            foreach (var handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        // The nearest object from root upwards that can handle T.
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            var handlerObject = GetEventHandler<T>(root);
            if (handlerObject != null)
            {
                Execute(handlerObject, eventData, callbackFunction);
            }
            return handlerObject;
        }
    }

    // Stand-in only: what a pointer would do to an object, in the order Unity's input module sends it.
    public static class SimulatedPointer
    {
        private static PointerEventData NewData(GameObject go)
        {
            Vector3 p = go.transform.position;
            return new PointerEventData
            {
                position = new Vector2(p.x, p.y),
                rawPointerPress = go
            };
        }

        // Press and release over go: PointerDown, PointerUp and PointerClick, each to the nearest
        // handler upwards (Button and Toggle handle PointerClick). Returns false when nothing handled it.
        public static bool Click(GameObject go)
        {
            var d = Press(go);
            return d != null && Release(d);
        }

        // Press over go and keep it down (a long press): PointerDown to the nearest handler upwards. Null when go is inactive.
        public static PointerEventData Press(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return null;
            }
            var data = NewData(go);
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            return data;
        }

        // Let go of a press: PointerUp to what took the press (else to the click handler), then PointerClick
        // to the nearest handler upwards.
        public static bool Release(PointerEventData data)
        {
            // PointerClick goes to the nearest click handler above rawPointerPress even when a
            // different object took the press. Unity's input module sends the click only when that
            // click handler is the same object that received the press.
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(data.rawPointerPress);
            bool pressed = data.pointerPress != null;
            data.pointerPress = data.pointerPress ?? clickHandler;
            if (data.pointerPress != null)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            }
            if (clickHandler != null)
            {
                ExecuteEvents.Execute(clickHandler, data, ExecuteEvents.pointerClickHandler);
            }
            return pressed || clickHandler != null;
        }

        // Press over go, drag by delta in one step, release: PointerDown, BeginDrag, Drag, EndDrag, PointerUp.
        public static bool Drag(GameObject go, Vector2 delta)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return false;
            }
            var data = NewData(go);
            var pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            data.pointerPress = pressed;
            // No drag threshold and no InitializePotentialDrag: BeginDrag is sent at once whenever
            // a drag handler exists above go. Unity sends InitializePotentialDrag on press and
            // begins the drag only after the pointer moves past the EventSystem's drag threshold.
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (data.pointerDrag != null)
            {
                data.dragging = true;
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.delta = delta;
                data.position = data.position + delta;
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
                // EndDrag goes before PointerUp here, and no Drop is sent. Unity's standalone
                // input module sends PointerUp to the pressed object first, then Drop, then
                // EndDrag.
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
                data.dragging = false;
            }
            if (pressed != null)
            {
                ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            }
            return pressed != null || data.pointerDrag != null;
        }
    }
}
