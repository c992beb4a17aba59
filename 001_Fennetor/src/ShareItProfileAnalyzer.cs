/*
 * Recognizes a directory named SHAREit, matched case-insensitively, that directly holds a Buddy.db
 * file, and yields one P2P user profile per subdirectory. Each profile takes the subdirectory's
 * full path and uses its name as the display name. It is added to the shared profiles list before
 * it is yielded.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;

internal sealed class ShareItProfileAnalyzer : ProfileSearcherBase<P2PArtifactProfile>
{
    private const string accountFileString = "SHAREit";
    private const string buddyFileString = "Buddy.db";

    protected override IEnumerable<P2PArtifactProfile> EnumerateProfiles2(IVolume evidenceSource, DirectoryInfo sourceDir, IList<string> sourceFileIds, int depth, IList<IProfile> profiles, ITaskLogger context)
    {
        if (!NameMatcher.EqualsIgnoreCase(sourceDir.Name, accountFileString))
            yield break;

        // Without Buddy.db, the SHAREit folder yields nothing and its subdirectories are never
        // listed.
        if (!sourceDir.GetFileNames(buddyFileString).Any())
            yield break;

        foreach (DirectoryInfo accountDir in sourceDir.GetDirectories("*"))
        {
            // Each subdirectory handle is disposed only when enumeration resumes past its yield or
            // stops.
            using (accountDir)
            {
                P2PArtifactProfile account = new P2PArtifactProfile(accountDir.FullName, this, ArtifactKind.P2PUser);
                account.DisplayName = accountDir.Name;
                profiles.Add(account);

                yield return account;
            }
        }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 1,
                Minor = 0,
                Build = 1,
                Version = 1
            };
        }
    }
}
