/*
 * Recognizes Signal backup archives among candidate files: LoadProfiles yields one profile, marked
 * as having encrypted data present, when the key file name starts with "signal" and ends with
 * ".backup", compared case-insensitively, and yields nothing otherwise.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;

internal sealed class SignalBackupAnalyzer : MessengerSearcherAltBase
{
    private const string SignalFilePrefix = "signal";

    private const string BackupArchiveExt = ".backup";

    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume context,
        DirectoryInfo entryDi,
        FileInfo keyFile,
        IList<string> ids_WillBeDelete,
        int appType,
        IList<IProfile> analyzedProfiles,
        ITaskLogger options)
    {
        var fileName = keyFile.Name;

        // Both checks must pass: "SIGNAL-x.Backup" is accepted, while "signal.db" fails the
        // extension check.
        if (!NameMatcher.CaseInsStartsWith(fileName, SignalFilePrefix))
            yield break;

        if (!NameMatcher.CaseInsEndsWith(fileName, BackupArchiveExt))
            yield break;

        var profile = ImProfileFactory.CreateFromFile(this, keyFile, context, "", "", "", "");
        profile.EncryptedDataStatus = SortKind.Present;
        yield return profile;
    }

    public override MessengerType GetMessengerType() => MessengerType.Signal;
}
