// ReSharper disable InconsistentNaming
namespace SRDebugger
{
    using UnityEngine;

    /// <summary>
    /// Delegate for visibility changed event handler.
    /// </summary>
    /// <param name="isVisible">If set to <c>true</c> is visible.</param>
    public delegate void VisibilityChangedDelegate(bool isVisible);

    /// <summary>
    /// Delegate for pinned canvas created event handler.
    /// </summary>
    /// <param name="canvasTransform">Canvas transform.</param>
    public delegate void PinnedUiCanvasCreated(RectTransform canvasTransform);
}
