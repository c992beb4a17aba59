using System;
using System.Linq;

namespace Fennetor.Core.Helpers
{
    /// <summary>
    /// Reads the switches the process was started with. A switch is matched as a whole argument,
    /// ignoring case, and written exactly as the caller names it (with or without its dashes); a
    /// value is the argument that follows its switch, or follows '=' in the same argument.
    /// </summary>
    public static class CommandLineHelper
    {
        /// <summary>
        /// The first entry of the command line is the program itself, so it is skipped.
        /// </summary>
        private static string[] Arguments => Environment.GetCommandLineArgs().Skip(1).ToArray();

        public static bool IsDebugConsoleVisible => HasParameter("debug_console");

        public static bool HasParameter(string name)
        {
            return Arguments.Any(argument => string.Equals(argument, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The value is also taken from one argument written "switch=value" (the launcher passes
        /// "--launch_event_name=..." so). Returns null when the switch is missing or is the last
        /// argument.
        /// </summary>
        public static string GetParameterValue(string name)
        {
            var arguments = Arguments;
            for (int i = 0; i < arguments.Length; i++)
            {
                if (arguments[i].StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return arguments[i].Substring(name.Length + 1);
                }

                if (i < arguments.Length - 1 && string.Equals(arguments[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return arguments[i + 1];
                }
            }

            return null;
        }
    }
}
