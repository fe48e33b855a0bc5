using System;
using SRF.UI;
using UnityEngine;

namespace SRDebugger
{
    using UI.Controls;

    /// <summary>
    /// Callback for when an action has completed.
    /// </summary>
    /// <param name="success">If the action succeeded.</param>
    public delegate void ActionCompleteCallback(bool success);

    /// <summary>
    /// Version info class.
    /// </summary>
	public static class VersionInfo
	{
	    /// <summary>
	    /// A const, so code in other assemblies bakes this value in when built.
	    /// </summary>
	    public const string Version = "1.8.1";
	}
}
