// Stand-in for SRDebugger (in-game debug console): its settings say enabled, starting it and adding option containers
// is logged; no panel, console or options tab is drawn.
using UnityEngine;

namespace SRDebugger
{
    public enum PinAlignment
    {
    }

    public class BugReport
    {
    }

    public class InfoEntry
    {
    }

    public class Settings
    {
        public static Settings Instance { get; } = new Settings();

        public bool IsEnabled => true;
    }

    public static class SRDebug
    {
        public static Services.IDebugService Instance { get; } = new Services.Implementation.DebugService();

        public static void Init()
        {
            // Only logs here; SRDebugger's Init sets up its services and debug panel.
            Debug.Log("[SRDebugger] Started.");
        }
    }
}

namespace SRDebugger.Internal
{
    public class OptionDefinition
    {
    }
}

namespace SRDebugger.Services
{
    public interface IConsoleService
    {
    }

    public interface IOptionsService
    {
    }

    public interface IDebugService
    {
        void AddOptionContainer(object container);
        void RemoveOptionContainer(object container);
    }
}

namespace SRDebugger.Services.Implementation
{
    public class StandardConsoleService : IConsoleService
    {
    }

    public class DebugService : IDebugService
    {
        public void AddOptionContainer(object container)
        {
            // Only logs here; SRDebugger would list the container's options in its options tab.
            Debug.Log("[SRDebugger] Options added: " + container);
        }

        public void RemoveOptionContainer(object container)
        {
            Debug.Log("[SRDebugger] Options removed: " + container);
        }
    }
}
