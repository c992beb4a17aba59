/*
 * Keeps a profile of encrypted documents: AddFile wraps each file with its encryption info,
 * SaveHistory resets paging between the 0 and 100 progress reports before the base save, and
 * deletion also clears the profile's DbFile rows.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Files;
using EvidenceCenter.DataModel.Profiles;

public class PasswordProfile : FileProfileBase<EncryptedDocument>
{
    /// <summary>
    /// Marked NonSerialized, so the password is left out of serialized copies of the profile.
    /// </summary>
    [NonSerialized]
    internal string Password;

    internal PasswordProfile()
    {
    }

    public PasswordProfile(string filePath) : base((IProfileSearchStrategy)null, filePath, filePath)
    {
    }

    public override int ProfileTypeId => 11;

    public override HistoryType HistoryType => HistoryType.Generic;

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        if (taskProgressHolder != null)
        {
            taskProgressHolder.FireProgress("SavingData", 0);
        }

        ResetPager();

        if (taskProgressHolder != null)
        {
            taskProgressHolder.FireProgress("SavingData", 100);
        }

        base.SaveHistory(taskProgressHolder);
    }

    public override void BeforeDelete()
    {
        base.BeforeDelete();
        // Runs after base cleanup, deleting DbFile rows whose ProfileId matches this profile.
        Profile.DeleteItemsByKey("DbFile", new PasswordProfile[] { this }, "ProfileId");
    }

    public void AddFile(FileInfo file, IEncryptedFileInfo encryptedFileInfo)
    {
        ContainsItem(new EncryptedDocument(this, file, encryptedFileInfo));
    }
}
