using System;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Bitness of the running process, as shown in product names.
    /// </summary>
    public static class EnvironmentInfo
    {
        public enum Architecture
        {
            X86,
            X64
        }

        public static Architecture GetArchitecture()
        {
            return Environment.Is64BitProcess ? Architecture.X64 : Architecture.X86;
        }

        /// <summary>
        /// "x86" for a 32-bit process, "x64" for a 64-bit one.
        /// </summary>
        public static string GetBitnessSuffix()
        {
            return GetArchitecture() == Architecture.X86 ? "x86" : "x64";
        }
    }
}
