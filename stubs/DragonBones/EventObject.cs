/*
 * Stand-in for DragonBones' EventObject: the event an armature's proxy hands its listeners, with
 * the event type and the armature it came from.
 */
namespace DragonBones
{
    public class EventObject
    {
        public const string LOOP_COMPLETE = "loopComplete";
        public const string COMPLETE = "complete";

        public string type;
        public Armature armature;
    }
}
