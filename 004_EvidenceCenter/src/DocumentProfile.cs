/*
 * Groups Document items under one profile and queues them through the FileProfileBase cache,
 * flushing that queue before the base history save. Clearing its data removes metadata values and
 * child file rows, both found through a subquery over this profile's DbFile ids. It then saves the
 * profile again through a logging wrapper. Embedded files come from a shared registry, not from
 * profile state.
 */
using System;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Document.View;
using EvidenceCenter.DataModel.Profiles;
using Document = EvidenceCenter.DataModel.Document.Document;

public class DocumentProfile : FileProfileBase<Document>, IDocumentProfile, IProfile, Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction
{
    [NonSerialized] internal string TransientTitle;

    internal DocumentProfile()
    {
    }

    public DocumentProfile(string name) : base(name)
    {
    }

    public override HistoryType HistoryType => HistoryType.DocumentArtifactsProfile;
    public override int ProfileTypeId => 12;

    public override bool ExistsOnDisk()
    {
        return true;
    }

    public override void BeforeDelete()
    {
        base.BeforeDelete();
        Profile.DeleteItemsByKey("DbFile", new DocumentProfile[] { this }, "ProfileId");
    }

    public override void DeleteAllData(IProgressSink taskProgressHolder)
    {
        this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);

        // For Id 7 the filter reads "<fileIdColumn> in (Select FileInst.Id from DbFile as FileInst
        // where FileInst.ProfileId = 7)". Metadata is deleted first: if child files share this
        // ProfileId, deleting them first would drop their ids from this subquery and leave their
        // metadata behind.
        var ccPropertyCondition = BuildSessionFilter(CatalogItem.GetFileIdColumn(AppServices.Services.Engine));
        ModelHelper.DeleteWhere("MetaPropertyValue", ccPropertyCondition);

        // Matches DbFile rows whose ParentId is one of this profile's file ids.
        var parentPropertyCondition = BuildSessionFilter("ParentId");
        ModelHelper.DeleteWhere("DbFile", parentPropertyCondition);

        // Runs the profile save through SafeInvoker, giving it the logger from
        // AppServices.SecondaryStore.
        SafeInvoker.RunFilteredWithLogger((IBasicLogger) AppServices.SecondaryStore, new Action(SaveMeta_docs), null, null, false);

        this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
    }

    /// <summary>
    /// Save the history - go through all objects and save them to the database, while counting progress and giving feedback by reporting it to taskProgressHolder
    /// </summary>
    /// <param name="taskProgressHolder"></param>
    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        this.ReportProgress(taskProgressHolder, "SavingData", 0);
        // Writes out any queued documents before the base save runs.
        base.ResetPager();
        this.ReportProgress(taskProgressHolder, "SavingData", 100);

        base.SaveHistory(taskProgressHolder);
    }

    public Resource GetEmbeddedFile(string path)
    {
        // Uses only the path, so the result does not depend on which profile is asked.
        return DocumentPropertyRegistry.Resolve(path);
    }

    public void ContainsItem(FileInfo documentFile)
    {
        var doc = new Document(this, documentFile);
        ContainsItem(doc);
    }

    public void ContainsItem(Document document)
    {
        base.ContainsItem(document);
    }

    int IProfile.DiskId => this.GetDiskId();

    private void SaveMeta_docs()
    {
        EvidenceWriter.SaveProfile(this);
    }
}
