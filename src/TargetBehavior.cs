using UnityEngine;

/// <summary>
/// How a target moves: it stays still, moves, or flies.
/// </summary>
public enum TargetBehavior
{
    Static,
    Moving,
    Flying
}
