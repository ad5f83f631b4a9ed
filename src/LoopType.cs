/*
 * Serializable enum of four loop modes: Once, Cycled, PingPong and SeveralTimes.
 */
using System;

[Serializable]
public enum LoopType
{
    Once,
    Cycled,
    PingPong,
    SeveralTimes
}
