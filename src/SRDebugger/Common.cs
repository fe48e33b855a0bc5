using SRF;
using SRF.Service;
using UnityEngine;
using UnityEngine.UI;

namespace SRDebugger
{
    /// <summary>
    /// The default tabs.
    /// </summary>
    public enum DefaultTabs
    {
        /// <summary>
        /// Values are explicit, so reordering keeps each tab's int; changing a number breaks stored
        /// tab choices.
        /// </summary>
        SystemInformation = 0,
        Options = 1,
        Console = 2,
        Profiler = 3,
        BugReporter = 4,
    }

    /// <summary>
    /// Alignment position for console dock.
    /// </summary>
    public enum ConsoleAlignment
    {
        /// <summary>
        /// Dock at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Dock at the bottom of the screen.
        /// </summary>
        Bottom
    }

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

namespace SRDebugger.Services
{
    using System.Collections.Generic;
    using Internal;
    using UI.Controls;

    /// <summary>
    /// Progress callback.
    /// </summary>
    /// <param name="progress">Current progress 0-1.</param>
    public delegate void BugReportProgressCallback(float progress);

    /// <summary>
    /// Callback for when bug report has been submitted.
    /// </summary>
    /// <param name="didSucceed">If the report was submitted successfully.</param>
    /// <param name="errorMessage">Error message. Null if successful.</param>
    public delegate void BugReportCompleteCallback(bool didSucceed, string errorMessage);

    /// <summary>
    /// Callback for when the console has been updated.
    /// </summary>
    /// <param name="console">The console service.</param>
    public delegate void ConsoleUpdatedEventHandler(IConsoleService console);

    /// <summary>
    /// Handles submission of bug reports to developer's custom handler.
    /// </summary>
    public interface IBugReportService
    {
        /// <summary>
        /// Submit the bug report.
        /// </summary>
        /// <param name="report">The bug report object.</param>
        /// <param name="completeHandler">Required callback for when the report has been submitted.</param>
        /// <param name="progressCallback">Optional callback progress submitting the report.</param>
        void SendBugReport(BugReport report, BugReportCompleteCallback completeHandler, BugReportProgressCallback progressCallback = null);
    }

    /// <summary>
    /// Service for integration with an external debug camera.
    /// Enables the disabling of flybys and allows the debug panel
    /// to access the current raycast position in world-space.
    /// </summary>
    public interface IDebugCameraService
    {
        /// <summary>
        /// Gets the debug camera.
        /// </summary>
        /// <value>The camera.</value>
        Camera Camera { get; }
    }

    /// <summary>
    /// Primary interface for the debug panel service.
    /// </summary>
    public interface IDebugPanelService
    {
        /// <summary>
        /// Gets a value indicating if the debug panel is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
        bool IsLoaded { get; }

        /// <summary>
        /// Gets or sets a value indicating if the debug panel is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets the current active tab, or Null if it the debug panel is not loaded.
        /// </summary>
        DefaultTabs? ActiveTab { get; }

        /// <summary>
        /// Event that is fired when visibility changes.
        /// </summary>
        event System.Action<IDebugPanelService, bool> VisibilityChanged;

        /// <summary>
        /// Unloads and destroys the debug panel, if visible.
        /// </summary>
        void Unload();

        /// <summary>
        /// Opens a specific tab on the debug panel
        /// </summary>
        /// <param name="tab">The tab to open</param>
        void OpenTab(DefaultTabs tab);
    }

    /// <summary>
    /// Service which controlls the debug trigger.
    /// </summary>
    public interface IDebugTriggerService
    {
        /// <summary>
        /// Gets or sets a value indicating whether the debug trigger is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the position of the debug trigger.
        /// </summary>
        /// <value>The position.</value>
        PinAlignment Position { get; set; }
    }

    /// <summary>
    /// Allows controlling the console dock / overlay.
    /// </summary>
    public interface IDockConsoleService
    {
        /// <summary>
        /// Gets or sets a value indicating if the console dock is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the console dock is expanded.
        /// </summary>
        /// <value><c>true</c> if this instance is expanded; otherwise, <c>false</c>.</value>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets the console alignment position.
        /// </summary>
        /// <value>The alignment.</value>
        ConsoleAlignment Alignment { get; set; }
    }

    /// <summary>
    /// Service for controling elements pinned to the main screen.
    /// </summary>
    public interface IPinnedUIService
    {
        /// <summary>
        /// Event consumed when options are pinned or unpinned.
        /// </summary>
        event System.Action<OptionDefinition, bool> OptionPinStateChanged;

        /// <summary>
        /// Event consumed when the pinned options canvas has been created.
        /// </summary>
        event System.Action<RectTransform> OptionsCanvasCreated;

        /// <summary>
        /// Gets or sets a value indicating whether is profiler is pinned.
        /// </summary>
        /// <value><c>true</c> if this instance is profiler pinned; otherwise, <c>false</c>.</value>
        bool IsProfilerPinned { get; set; }

        /// <summary>
        /// Pins the specified option to the main screen.
        /// </summary>
        /// <param name="option">Option.</param>
        /// <param name="order">Order.</param>
        void Pin(OptionDefinition option, int order = -1);

        /// <summary>
        /// Unpins the specified option.
        /// </summary>
        /// <param name="option">Option.</param>
        void Unpin(OptionDefinition option);

        /// <summary>
        /// Unpins all options.
        /// </summary>
        void UnpinAll();

        /// <summary>
        /// Determines whether an option is pinned to the main screen.
        /// </summary>
        /// <returns><c>true</c> if the specified option is pinned; otherwise, <c>false</c>.</returns>
        /// <param name="option">Option.</param>
        bool HasPinned(OptionDefinition option);
    }

    /// <summary>
    /// Defined the SRDebugger PIN entry service.
    /// Shows a standard pin entry keypad and informs when the value has changed.
    /// </summary>
    public interface IPinEntryService
    {
        /// <summary>
        /// Gets a value indicating whether the service is currently showing the keypad.
        /// If this value is true, calls to show the keypad are ignored.
        /// </summary>
        bool IsShowingKeypad { get; }

        /// <summary>
        /// Show the PIN entry keypad
        /// </summary>
        /// <param name="requiredPin">PIN.</param>
        /// <param name="message">Message.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="allowCancel">Allow user to cancel the PIN entry.</param>
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback,
            bool allowCancel = true);

        /// <summary>
        /// Show the PIN entry keyboard.
        /// </summary>
        /// <param name="requiredPin">Required pin.</param>
        /// <param name="message">The PIN entry message.</param>
        /// <param name="callback">Method to call when complete.</param>
        /// <param name="blockInput">Obsolete and ignored, will be removed in a future update.</param>
        /// <param name="allowCancel">Allow user to cancel the PIN entry.</param>
        [System.Obsolete("blockInput param is deprecated (and ignored), please use overload without it.")]
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool blockInput, bool allowCancel);
    }

    /// <summary>
    /// Complete callback for PIN entry.
    /// </summary>
    /// <param name="validPinEntered"></param>
    public delegate void PinEntryCompleteCallback(bool validPinEntered);

    /// <summary>
    /// Profiler service.
    /// </summary>
    public interface IProfilerService
    {
        /// <summary>
        /// Gets the average time for the logged frames.
        /// A lower number is better, i.e. a frame time of 10ms is better than 100ms.
        /// </summary>
        float AverageFrameTime { get; }

        /// <summary>
        /// Gets the last frame time.
        /// </summary>
        float LastFrameTime { get; }

        /// <summary>
        /// Gets the frame buffer.
        /// </summary>
        CircularBuffer<ProfilerFrame> FrameBuffer { get; }
    }

    /// <summary>
    /// A struct, so assigning it copies all four times.
    /// </summary>
    public struct ProfilerFrame
    {
        /// <summary>
        /// Time for render.
        /// </summary>
        public double RenderTime;

        /// <summary>
        /// Time for update.
        /// </summary>
        public double UpdateTime;

        /// <summary>
        /// Time for "other" - i.e. time elapasted between frames.
        /// </summary>
        public double OtherTime;

        /// <summary>
        /// Total frame time.
        /// </summary>
        public double FrameTime;
    }

    /// <summary>
    /// Service for supplying information to the system information tab.
    /// </summary>
    public interface ISystemInformationService
    {
        /// <summary>
        /// Gets the categories in the order they should be displayed.
        /// </summary>
        /// <returns>Array of categories.</returns>
        IEnumerable<string> GetCategories();

        /// <summary>
        /// Gets the info entries.
        /// </summary>
        /// <returns>The info.</returns>
        /// <param name="category">Category.</param>
        IList<InfoEntry> GetInfo(string category);

        /// <summary>
        /// Add the specified info entry and category. If entry already exists in another category it will be overwritten.
        /// </summary>
        /// <remarks>
        /// Add this even if a custom tab is being used, so it appears in bug reports
        /// </remarks>
        /// <param name="info">Info.</param>
        /// <param name="category">Category.</param>
        void Add(InfoEntry info, string category = "Default");

        /// <summary>
        /// Create a dictionary report that represents the information in each category.
        /// </summary>
        /// <param name="includePrivate">If private entries should be included.</param>
        /// <returns>Report dictionary.</returns>
        Dictionary<string, Dictionary<string, object>> CreateReport(bool includePrivate = false);
    }
}
