/*
 * Flags one database file by exact name match and reports itself as a WeChat analyzer with a fixed
 * version.
 */
using System;
using System.Collections.Generic;

namespace Fennetor
{
    internal sealed class WeChatDatabaseAnalyzer : MessengerSearcherAltBase
    {
        private const string DatabaseFileName = "EnMicroMsg.db";

        protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, IO.DirectoryInfo folder, IO.FileInfo file, IList<string> names, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
        {
            // The whole name must match, ignoring the prefix and suffix rules used by
            // MessengerAnalyzerBase.
            if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 15)))
            {
                // The profile is built from the full path and bare file name, not from the file
                // object.
                var profile = ImProfileFactory.CreateFromStrings(this, file.FullName, file.Name, context);
                profile.EncryptedDataStatus = SortKind.Encrypted;
                yield return profile;
            }
        }

        /// <summary>
        /// Each read creates a new AnalyzerVersion instance.
        /// </summary>
        public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion { Major = 7, Minor = 0, Build = 3, Version = 1 };

        public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType() => EvidenceCenter.Base.Analyzers.Messenger.MessengerType.WeChat;
    }
}
