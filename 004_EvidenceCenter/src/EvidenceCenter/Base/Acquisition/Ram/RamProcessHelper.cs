/*
 * Builds the path and quoted argument for launching a bundled RAM capture executable, and reads
 * capture progress from its console output. The normal path picks the x64 or x86 build from
 * EnvironmentInfo's reported architecture. The triage path always uses the 64-bit copy under the
 * Ram folder. Both paths are relative to the application folder.
 */
using System;

using Fennetor.IO;

namespace EvidenceCenter.Base.Acquisition.Ram
{
    public static class RamProcessHelper
    {
        private const string RamCapture64 = @"RamCapture\x64\RamCapture64.exe";
        private const string RamCapture = @"RamCapture\x86\RamCapture.exe";

        private const string TriageRamCaptureLocation = @"Ram\RamCapture64.exe";

        private static bool Is64Bit => EnvironmentInfo.GetArchitecture() == EnvironmentInfo.Architecture.X64;

        public static string GetTriageExecuteCaptureFile() => Path.Combine(Path.ApplicationFolder, TriageRamCaptureLocation);

        public static string GetExecuteCaptureFile() => Path.Combine(Path.ApplicationFolder, Is64Bit ? RamCapture64 : RamCapture);

        public static string GetExecutionArguments(string filename)
        {
            // Wraps the file name in quotes so a path with spaces stays one argument. Quotes
            // already inside the name are not escaped.
            return "\"" + filename + "\"";
        }

        public static long GetPercentAcquisitionFromConsole(string data, long prevLCountValue)
        {
            try
            {
                double totalPercentagePrev;
                // Only the text before the first '%' is parsed, so "45.5% done" gives "45.5". If
                // '%' is missing or comes first, the whole string is tried.
                var totalPercentagePrevString = !string.IsNullOrEmpty(data) && data.IndexOf('%') > 0 ? data.Substring(0, data.IndexOf('%')) : data;

                // A failed parse keeps the previous value. Fractions are truncated by the int
                // cast, so 45.5 returns 45.
                if (!NumericHelpers.TryParseDouble(totalPercentagePrevString, out totalPercentagePrev))
                {
                    totalPercentagePrev = prevLCountValue;
                }

                return (int)totalPercentagePrev;
            }
            catch (Exception)
            {
                // Any exception also falls back to the previous value, so a malformed line leaves
                // progress unchanged.
                return prevLCountValue;
            }
        }
    }
}
