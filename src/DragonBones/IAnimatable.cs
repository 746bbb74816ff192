/*
 * Declares two skeletal-animation contracts. IAnimatable is for anything a WorldClock drives
 * through AdvanceTime with the time that has passed. IArmatureProxy is also an event dispatcher
 * for EventObject and exposes a wrapped Armature and its Animation. Its DBInit, DBUpdate and
 * DBClear hooks are internal, and Dispose takes a flag that decides whether the proxy itself is
 * disposed as well as the armature.
 */
using UnityEngine;

namespace DragonBones
{
/// <summary>
/// - The interface of the animation player. 
/// @see dragonBones.IArmature
/// @see dragonBones.WorldClock
/// </summary>
    public interface IAnimatable
    {
/// <summary>
/// - Advance the time. 
/// - <br/>Before using the armature, you need to unified clock is responsible for the regular update the Armature instances time.
/// - Armature instance or the IAnimateble instance need to join WorldClock instance to receive uniform clock pulse.
/// - <br/>时间周期可以使用负数来减速播放，使用 0 来暂停播放。
/// - <br/>骨架创建完成后，需要统一的时钟负责定时更新骨架实例的时间。
/// - <br/>骨架实例或 IAnimateble 实例需要加入 WorldClock 实例才能接收统一的时钟脉冲。
/// - The cycle time can use a negative number to slow play, use 0 to pause play.
/// </summary>
/// <param name="passedTime"></param>
/// <version>DragonBones 3.0</version>
/// <language>en_US</language>
        void AdvanceTime(float passedTime);
        /// <summary>
        /// Has a setter, so the clock that drives an instance can be assigned from outside.
        /// </summary>
        WorldClock clock { get; set; }
    }

    /// <summary>
    /// - The interface of the armature proxy.
    /// </summary>
    /// <remarks>
    /// - All implementations should dispatch some animation state events defined in the {@link dragonBones.EventObject} instance.
    /// </remarks>
    public interface IArmatureProxy : IEventDispatcher<EventObject>
    {
        /// <summary>
        /// - [Internal use]
        /// </summary>
        /// <param name="armature"></param>
        /// <internal/>
        void DBInit(Armature armature);
        /// <summary>
        /// - [Internal use]
        /// </summary>
        /// <internal/>
        void DBClear();
        /// <summary>
        /// - [Internal use]
        /// </summary>
        /// <internal/>
        void DBUpdate();
        /// <summary>
        /// - Dispose the instance and the Armature instance. (The Armature instance will return to the object pool)
        /// </summary>
        /// <param name="disposeProxy">- Whether to dispose proxy.</param>
        void Dispose(bool disposeProxy);
        /// <summary>
        /// Read-only here: callers can reach the armature and its animation but cannot replace them
        /// through this interface.
        /// </summary>
        Armature armature { get; }
        Animation animation { get; }
    }
}
