using UnityEngine;

namespace HWRcomponent
{
    /// <summary>
    /// Corner and edge anchors, with None for no alignment.
    /// </summary>
    public enum Alignment
    {
        None,
        LeftTop,
        RightTop,
        LeftBot,
        RightBot,
        MiddleTop,
        MiddleBot
    }
}
