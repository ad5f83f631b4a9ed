/*
 * Serializable enum of seven follow modes: four plain and three ending in 2D.
 */
using System;

[Serializable]
public enum FollowType
{
    Simple,
    Facing,
    SmoothFacing,
    SmoothDamping,
    Simple2D,
    Facing2D,
    SmoothFacing2D
}
