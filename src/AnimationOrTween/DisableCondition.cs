/*
 * Serializable disable choice with values -1, 0 and 1, where 0 is DoNotDisable.
 */
using System;

namespace AnimationOrTween
{
    [Serializable]
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
