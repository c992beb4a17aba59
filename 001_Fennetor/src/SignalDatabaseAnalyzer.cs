/*
 * Recognizes Signal message databases among candidate files. LoadProfiles yields one profile,
 * marked as having encrypted data present, when the key file passes either of two checks, and
 * yields nothing otherwise. The first check accepts a file named messages.db only if the SQLite
 * file holds all three of the sms, mms and recipient_preferences tables. The second accepts any
 * file named signal.db by name alone.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;

internal sealed class SignalDatabaseAnalyzer : MessengerSearcherAltBase
{
    private const string MessengerDbFileName = "messages.db";

    private const string SmsTableName = "sms";

    private const string MmsTableName = "mms";

    private const string RecipientPreferencesTableName = "recipient_preferences";

    internal const string PreferencesFileName = "org.thoughtcrime.securesms_preferences.xml";

    internal const string SignalDbFileName = "signal.db";

    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume context,
        DirectoryInfo entryDi,
        FileInfo keyFile,
        IList<string> ids_WillBeDelete,
        int appType,
        IList<IProfile> analyzedProfiles,
        ITaskLogger options)
    {
        // The name-only check runs only after the table check fails, and both compare names
        // case-insensitively, so a messages.db missing any of the three tables is rejected, since
        // its name is not signal.db.
        if (!IsUnencryptedBackupFile(keyFile, options) && !IsUnencryptedBackupFile(keyFile))
            yield break;

        var profile = ImProfileFactory.CreateFromFile(this, keyFile, context, "", "", "", "");
        profile.EncryptedDataStatus = SortKind.Present;
        yield return profile;
    }

    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 5,
        Minor = 32,
        Build = 15,
        Version = 1
    };

    public override MessengerType GetMessengerType() => MessengerType.Signal;

    private static bool IsUnencryptedBackupFile(FileInfo file, ITaskLogger options)
    {
        if (NameMatcher.CaseInsEquality(file.Name, MessengerDbFileName))
        {
            return SqliteDatabase.FileContainsAllTables(file, new[] { SmsTableName, MmsTableName, RecipientPreferencesTableName }, options);
        }

        return false;
    }

    private bool IsUnencryptedBackupFile(FileInfo file) => NameMatcher.CaseInsEquality(file.Name, SignalDbFileName);
}
