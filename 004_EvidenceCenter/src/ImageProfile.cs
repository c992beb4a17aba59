/*
 * Manages a picture profile: it wraps files in Picture items, registers them with the base
 * profile, and removes the profile's stored data. DeleteAllData clears the catalog, geolocation
 * and cluster rows inside one transaction, then deletes the profile's DbFile rows separately,
 * reporting progress only at the start and the end. BeforeDelete also removes the DbFile rows
 * keyed by ProfileId.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.DataModel.Images;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Document;

public class ImageProfile : FileProfileBase<Picture>, IImageProfile
{
    override public int ProfileTypeId { get { return 8; } }
    internal ImageProfile() { }
    public ImageProfile(string caption) : base(caption) { }
    public override HistoryType HistoryType
    { get { return HistoryType.MediaUsage; } }

    /// <summary>
    /// Always returns true; no disk check is made.
    /// </summary>
    public override bool ExistsOnDisk()
    {
        return true;
    }

    public override void DeleteAllData(IProgressSink taskProgressHolder)
    {
        ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);

        // All three tables cleared below are filtered by ProfileId equal to this profile's Id.
        string mpvTableName = CatalogItem.TableNameValue;
        string geoTableName = "GeolocationData";
        // The cluster target name is the cluster table name followed by "Id".
        string clusterId = $@"{new PictureCluster().TableName}Id";

        DbInstance.RunWithTransaction((transaction) =>
        {
            ModelHelper.DeleteWhere(transaction, mpvTableName, SqlExpression.Equal("ProfileId", Id, null));

            ModelHelper.DeleteWhere(transaction, geoTableName,
                SqlExpression.Equal("ProfileId", Id, null));

            ModelHelper.DeleteWhere(transaction, clusterId,
                SqlExpression.Equal("ProfileId", Id, null));
        });

        // The file rows are deleted outside the transaction, so a failure here does not undo the
        // deletions above.
        ModelHelper.DeleteWhere("DbFile", SqlExpression.Equal("ProfileId", Id, null));
        // Progress goes straight from 0 to 100, with no intermediate steps reported.
        ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
    }


    public override void BeforeDelete()
    {
        base.BeforeDelete();
        // This profile's DbFile rows are deleted by ProfileId before the profile is removed.
        Profile.DeleteItemsByKey("DbFile", new[] { this }, "ProfileId");
    }

    #region profiles operations
    public IPicture GetPicture(FileInfo fileSystemObject)
    {
        // Wraps the file in a new Picture owned by this profile and returns that same instance
        // after registering it.
        return ContainsItem(new Picture(this, fileSystemObject));
    }

    public IPicture ContainsItem(Picture profileItem)
    {
        // The base call's result is ignored; the argument itself is always returned.
        base.ContainsItem(profileItem);
        return profileItem;
    }
    #endregion

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        ResetPager();
        base.SaveHistory(taskProgressHolder);
    }
}
