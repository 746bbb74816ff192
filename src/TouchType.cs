/*
 * Names the three touch phases, begin, move and end, numbered from zero.
 */
using UnityEngine;

public enum TouchType
{
    TOUCH_BEGIN,
    TOUCH_MOVE,
    TOUCH_END
}
