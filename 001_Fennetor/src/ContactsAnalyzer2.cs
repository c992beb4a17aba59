/*
 * Recognises a contacts database by file name alone. Profile loading yields one profile for a file
 * named exactly contact.db and nothing for any other file, without checking the file's contents.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
///     Example:
///     /data/data/com.android.providers.contacts/databases/contact.db
/// </summary>
internal sealed class ContactsAnalyzer2 : ApplicationAnalyzerBase
{
    private const string SourceName = "contact.db";

    protected override ApplicationType GetApplicationKind() => ApplicationType.ContactsDB;

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory,
        FileInfo file, IList<string> cloudLoginSaltAndHashedPassword, int recursionDepth, IList<IProfile> parentProfiles,
        ITaskLogger roomFactory)
    {
        // The == comparison is ordinal and case-sensitive, so a file whose name differs only in
        // letter case yields no profile.
        if (file.Name == SourceName) yield return CreateProfile(context, file);
    }
}
