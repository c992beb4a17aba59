/*
 * Recognises a contacts database by both name and content. A file yields one profile only when it
 * is named contacts2.db and the SQLite table check, which also gets the task logger, reports both
 * a contacts and a data table.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
///     <para>Example:</para>
///     <para>Android 8</para>
///     <para>/data/data/com.android.providers.contacts/databases/contacts2.db [root.vol.ContactsProvider.vol.data]</para>
///     <para>/data/user_de/0/com.android.providers.contacts/databases/contacts2.db [root]</para>
///     <para>/data/user/0/com.android.providers.contacts/databases/contacts2.db []</para>
/// </summary>
internal sealed class ContactsV2Analyzer : ApplicationAnalyzerBase
{
    /// <summary>
    /// Used as a table name in the content check below, not as a directory name; its internal
    /// visibility lets other code in the assembly reuse it.
    /// </summary>
    internal const string ContactsFolderName = "contacts";
    internal const string DataFolderName = "data";

    private const string SourceName = "contacts2.db";

    protected override ApplicationType GetApplicationKind() => ApplicationType.ContactsDB;

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory,
        FileInfo file, IList<string> cloudLoginSaltAndHashedPassword, int recursionDepth, IList<IProfile> parentProfiles,
        ITaskLogger roomFactory)
    {
        // The && short-circuits, so the table check runs only for files already named
        // contacts2.db; if either table is absent, nothing is yielded.
        if (file.Name == SourceName &&
            SqliteDatabase.FileContainsAllTables(file, new[] { ContactsFolderName, DataFolderName }, roomFactory))
            yield return CreateProfile(context, file);
    }
}
