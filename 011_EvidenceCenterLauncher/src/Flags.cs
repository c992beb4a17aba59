/*
 * Holds the command-line switch name that carries a launch event name.
 */
namespace EvidenceCenter.Launcher
{
    public static class Flags
    {
        public const string LaunchEventParam = "--launch_event_name";
    }
}
