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

    public override bool ExistsOnDisk()
    {
        return true;
    }

    /// <summary>
    /// Rows that depend on the profile, meaning metadata values, geolocation data and clusters, are
    /// removed in a single transaction before the profile's files.
    /// </summary>
    public override void DeleteAllData(IProgressSink taskProgressHolder)
    {
        LocalizedString progress = l("DeletingProfileHistory");
        NotifyTaskProgressChanged(taskProgressHolder, progress, 0);

        DbProvider db = DbProvider.FromCurrentThread();
        string mpvTableName = DBModelStructure.Instance().ResolveDbTableName(Named<MetaPropertyValue>.Item);
        string geoTableName = DBModelStructure.Instance().ResolveDbTableName(Named<GeolocationData>.Item);
        // The cluster target name is the resolved cluster table name followed by "Id".
        string clusterId = $@"{DBModelStructure.Instance().ResolveDbTableName(Named<PictureCluster>.Item)}Id";
        // Matching metadata rows are fetched before the transaction and then deleted as models
        // rather than by condition.
        var mpvModels = db.GetSqlExpressionModels(mpvTableName,
            SqlExpression.Equal("ProfileId", Id));

        db.ExecuteInTransaction((transaction) =>
        {
            db.DeleteSqlExpressionModels(transaction, mpvTableName, mpvModels);

            db.DeleteSqlExpressionModels(transaction, geoTableName,
                SqlExpression.Equal("ProfileId", Id));

            db.DeleteSqlExpressionModels(transaction, clusterId,
                SqlExpression.Equal("ProfileId", Id), null);
        });

        // The file rows are deleted outside the transaction, under the retry helper, so a failure
        // here does not undo the deletions above.
        QueryHelper.ExecuteWithRetryIf(ApplicationHelper.Instance,
            () =>
            {
                db.DeleteSqlExpressionModels(typeof(DbFile),
                    SqlExpression.Equal("ProfileId", Id));
            });
        NotifyTaskProgressChanged(taskProgressHolder, progress, 100);
    }


    public override void BeforeDelete()
    {
        base.BeforeDelete();
        // Cached DbFile entries keyed by this profile's ProfileId are invalidated before the
        // profile is removed.
        Profile.InvalidateAll("DbFile", new[] { this }, "ProfileId");
    }

    #region profiles operations
    public IPicture GetPicture(FileInfo fileSystemObject)
    {
        return ContainsItem(new Picture(this, fileSystemObject));
    }

    /// <summary>
    /// The picture passed in is returned after it is registered with the profile.
    /// </summary>
    public IPicture ContainsItem(Picture profileItem)
    {
        base.ContainsItem(profileItem);
        return profileItem;
    }
    #endregion

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        // The pager is reset before the base save runs.
        ResetPager();
        base.SaveHistory(taskProgressHolder);
    }
}
