/*
 * Stand-in for DragonBones' WorldClock, named by IAnimatable.clock. Nothing is driven through it
 * here: each UnityArmatureComponent advances its own animation every frame.
 */
namespace DragonBones
{
    public class WorldClock
    {
    }
}
