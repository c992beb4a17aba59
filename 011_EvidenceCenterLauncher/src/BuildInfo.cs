using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace EvidenceCenter
{
    /// <summary>
    /// Build facts of the running binaries: the build number and the date the assembly was built.
    /// </summary>
    public static class BuildInfo
    {
        private static Assembly BuildAssembly => typeof(BuildInfo).Assembly;

        /// <summary>
        /// The time the assembly file was written by the build.
        /// </summary>
        public static DateTime BuildDate
        {
            get
            {
                var location = BuildAssembly.Location;
                return string.IsNullOrEmpty(location) || !File.Exists(location)
                    ? DateTime.MinValue
                    : File.GetLastWriteTime(location);
            }
        }

        public static string GetBuildVersion()
        {
            return BuildAssembly.GetName().Version.Build.ToString(CultureInfo.InvariantCulture);
        }
    }
}
