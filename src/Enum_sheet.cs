/*
 * Declares AI state and navigation mode enums, plus an empty marker class.
 */
using UnityEngine;

public enum AIState
{
    Idle,
    Patrol,
    Attacking,
    TurnPosition
}

public enum NavMode
{
    Third,
    Cockpit,
    None
}

internal class EmptyMarker
{
}
