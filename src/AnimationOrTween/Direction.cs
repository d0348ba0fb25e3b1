/*
 * Serializable three-value direction: Reverse and Forward are -1 and 1, Toggle is 0.
 */
using System;

namespace AnimationOrTween
{
    [Serializable]
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
