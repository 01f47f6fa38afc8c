using UnityEngine;

namespace SelleLix
{
    /// <summary>
    /// Component alignment on the screen
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// None is the first member and so the default value of the enum.
        /// </summary>
        None,
        LeftTop,
        RightTop,
        LeftBot,
        RightBot,
        MiddleTop,
        MiddleBot,
    }
}
