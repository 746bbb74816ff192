/*
 * Stand-in for DragonBones' UnitySlot, named by CombineMeshInfo. The stand-in armatures have no
 * slots, so it holds nothing.
 */
namespace DragonBones
{
    public class UnitySlot
    {
    }
}
