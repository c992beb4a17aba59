/*
 * Serves as the base for mail providers that each handle one client type. Profiles are created
 * tagged with the subclass's client type, and the filter keeps only profiles of that type. Each
 * file that passes the base class's match check gets a MIME file created on the profile.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.Base;

internal abstract class ProfileProviderBase : ExtensionMatchedProfile<MailProfile> {
    protected ProfileProviderBase(ExtensionListBase owner) : base(owner) {
    }

    [NonSerialized]
    private string cachedValue;

    protected abstract MailClientType GetClientType();

    protected sealed override Func<MailProfile, bool> CreateFilter() {
        return IsOwnClientProfile;
    }

    protected sealed override bool MatchesFile(FileInfo dbFile, ITaskLogger isms) {
        return base.IsMatchingFile(dbFile);
    }

    /// <summary>
    /// Returns 1 when the file matches and a MIME file was created, otherwise 0. It rechecks the
    /// match itself rather than relying on MatchesFile.
    /// </summary>
    protected sealed override int ProcessFile(MailProfile profile, FileInfo file, ITaskLogger context) {
        if (base.IsMatchingFile(file)) {
            profile.CreateMimeFile(file);
            return 1;
        }

        return 0;
    }

    protected sealed override IProfile CreateProfile(string p) {
        return new MailProfile(GetClientType(), this, p, DisplayName);
    }

    /// <summary>
    /// GetClientType is called again here, so it must return the same value CreateProfile used, or
    /// the profiles it created would be filtered out.
    /// </summary>
    private bool IsOwnClientProfile(MailProfile profile) {
        return profile.MailClientType == this.GetClientType();
    }
}
