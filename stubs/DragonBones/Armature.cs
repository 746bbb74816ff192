/*
 * Stand-in for DragonBones' Armature: a named skeleton with its Animation and the proxy (the
 * UnityArmatureComponent) that dispatches its events. No bones, slots, mesh or texture data.
 */
namespace DragonBones
{
    public class Armature
    {
        /// <summary>
        /// The armature's name (GameStatus.animName).
        /// </summary>
        public string name;
        /// <summary>
        /// The name of the DragonBones data it was built from (GameStatus.animPath).
        /// </summary>
        public string dragonBonesName;
        public readonly Animation animation;
        public IArmatureProxy proxy;

        public Armature()
        {
            animation = new Animation(this);
        }
    }
}
