namespace DragonBones
{
    /// <summary>
    /// - The delegate of EventDispatcher instance event.
    /// @param type - The event type.
    /// @param eventObject - The instance of EventData.EventData.
    /// @version DragonBones 3.0
    /// @language en_US
    /// </summary>
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    /// <summary>
    /// - The interface of the event dispatcher.
    /// @see dragonBones.EventObject
    /// </summary>
    public interface IEventDispatcher<T>
    {
        /// <summary>
        /// - Check whether a specific type of event listener has been added.
        /// @param type - The event type.
        /// @version DragonBones 3.0
        /// @language en_US
        /// </summary>
        /// <returns></returns>
        bool HasDBEventListener(string type);
        /// <summary>
        /// - Dispatch a specific type of event.
        /// @param type - The event type.
        /// @param eventObject - The event data.
        /// @version DragonBones 3.0
        /// @language en_US
        /// </summary>
        /// <param name="type"></param>
        /// <param name="eventObject"></param>
        void DispatchDBEvent(string type, T eventObject);
        /// <summary>
        /// - Add an event listener for a specific type of event.
        /// @param type - The event type.
        /// @param listener - The delegate of listener.
        /// @version DragonBones 3.0
        /// @language en_US
        /// </summary>
        /// <param name="type"></param>
        /// <param name="listener"></param>
        void AddDBEventListener(string type, ListenerDelegate<T> listener);
        /// <summary>
        /// - Removes the event listener for a specific type of event.
        /// @param type - The event type.
        /// @param listener - The delegate of listener.
        /// @version DragonBones 3.0
        /// @language en_US
        /// </summary>
        /// <param name="type"></param>
        /// <param name="listener"></param>
        void RemoveDBEventListener(string type, ListenerDelegate<T> listener);
    }
}
