/*
 * Collects thumbnail DbFile records for this profile in a batching queue and writes them in
 * batches. ContainsItem only enqueues a thumbnail, and SaveHistory flushes the queue before the
 * base save runs. DeleteAllData removes this profile's thumbnail rows before the base cleanup
 * runs.
 */
using Fennetor.Core.DataModel.Profile;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

public sealed class ThumbnailProfile : ImageProfile
{
	private readonly ProfileCache.ICacheQueue<DbFile> batchThumbnailsSaver;

	public override int ProfileTypeId
	{
		get
		{
			return 15;
		}
	}

	internal ThumbnailProfile() : base()
	{
		// Each queued thumbnail is resolved through CarvedArtifacts.ResolveDbFile and written in
		// groups of BatchSize. Both constructors set up the same queue, so every instance can
		// accept items.
		batchThumbnailsSaver = new ProfileCache(this).CreateQueue<DbFile>(BatchSize, (volume, thumbnail) => CarvedArtifacts.ResolveDbFile(thumbnail), null, true);
	}

	public ThumbnailProfile(string folder) : base(folder)
	{
		batchThumbnailsSaver = new ProfileCache(this).CreateQueue<DbFile>(BatchSize, (volume, thumbnail) => CarvedArtifacts.ResolveDbFile(thumbnail), null, true);
	}

	public override HistoryType HistoryType
	{
		get
		{
			return HistoryType.Thumbnail;
		}
	}

	public void ContainsItem(DbFile thumbnail)
	{
		batchThumbnailsSaver.TryEnqueue(thumbnail);
	}

	public override void DeleteAllData(IProgressSink taskProgressHolder)
	{
		string profileThumbnailCriteria = SqlExpression.Equal("ProfileId", Id, null);
		// The FileTypeId term limits the delete to thumbnail-category rows, so the profile's other
		// DbFile rows are kept.
		profileThumbnailCriteria = SqlExpression.And(profileThumbnailCriteria, SqlExpression.Equal("FileTypeId", (int)ArtifactCategory.Option11, null));
		ModelHelper.DeleteWhere("DbFile", profileThumbnailCriteria);
		base.DeleteAllData(taskProgressHolder);
	}

	public override void SaveHistory(IProgressSink taskProgressHolder)
	{
		// Flushing first writes thumbnails that are still queued before the base history save
		// runs.
		batchThumbnailsSaver.Flush();
		base.SaveHistory(taskProgressHolder);
	}
}
