/*
 * Stand-in for DragonBones' UnityArmatureComponent: the MonoBehaviour that holds an Armature,
 * advances its Animation by Time.deltaTime every frame and dispatches its events to the listeners
 * added for each type. It draws nothing. Added with AddComponent and no other setup, it holds an
 * empty armature that can play any animation name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public class UnityArmatureComponent : MonoBehaviour, IArmatureProxy
    {
        private Armature _armature;
        private Dictionary<string, ListenerDelegate<EventObject>> _listeners = new Dictionary<string, ListenerDelegate<EventObject>>();

        public Armature armature
        {
            get
            {
                // A component that has no armature gets an empty Armature here the first time it
                // is read, so armature and animation are never null; in DragonBones'
                // UnityArmatureComponent both return null until an armature is built into it.
                if (_armature == null)
                {
                    DBInit(new Armature());
                }
                return _armature;
            }
        }

        public Animation animation
        {
            get { return armature.animation; }
        }

        public void DBInit(Armature armature)
        {
            _armature = armature;
            _armature.proxy = this;
        }

        public void DBClear()
        {
            _armature = null;
            _listeners.Clear();
        }

        public void DBUpdate()
        {
        }

        public void Dispose(bool disposeProxy)
        {
            DBClear();
            if (disposeProxy)
            {
                Destroy(gameObject);
            }
        }

        void Update()
        {
            animation.AdvanceTime(Time.deltaTime);
        }

        public bool HasDBEventListener(string type)
        {
            return _listeners.ContainsKey(type);
        }

        public void DispatchDBEvent(string type, EventObject eventObject)
        {
            ListenerDelegate<EventObject> listener;
            if (_listeners.TryGetValue(type, out listener))
            {
                listener(type, eventObject);
            }
        }

        public void AddDBEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            ListenerDelegate<EventObject> listeners;
            _listeners.TryGetValue(type, out listeners);
            _listeners[type] = listeners + listener;
        }

        public void RemoveDBEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            ListenerDelegate<EventObject> listeners;
            if (_listeners.TryGetValue(type, out listeners))
            {
                listeners -= listener;
                if (listeners == null)
                {
                    _listeners.Remove(type);
                }
                else
                {
                    _listeners[type] = listeners;
                }
            }
        }
    }
}
