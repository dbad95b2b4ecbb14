// Stand-in for the Unity engine's UI, event system and ad service: the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Component { }

    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { public void Use() { } }

    public enum EventTriggerType { PointerDown, PointerUp }

    public class EventTrigger : Component
    {
        public List<Entry> triggers = new();

        public class TriggerEvent : List<Action<BaseEventData>> { public void AddListener(Action<BaseEventData> call) => Add(call); }
        public class Entry { public EventTriggerType eventID; public TriggerEvent callback; }

        public void OnPointerDown() => Run(EventTriggerType.PointerDown);
        public void OnPointerUp() => Run(EventTriggerType.PointerUp);
        /// <summary>
        /// Unity passes the caller's event data to each listener; this stub gives each one a new,
        /// empty BaseEventData.
        /// </summary>
        void Run(EventTriggerType type) => triggers.FindAll(e => e.eventID == type).ForEach(e => e.callback.ForEach(call => call(new BaseEventData())));
    }
}

namespace UnityEngine.Advertisements { }
