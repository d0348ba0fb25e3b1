/*
 * Serializable enum of three enable options, numbered 0 to 2.
 */
using System;

namespace AnimationOrTween
{
    [Serializable]
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
