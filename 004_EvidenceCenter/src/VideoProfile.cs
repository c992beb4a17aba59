/*
 * Manages a video profile whose files are DbFile rows keyed by ProfileId. Top-level rows with
 * ParentId 0 are counted as videos. Key frames are rows whose ParentId points at a video. History
 * deletion removes key frames and their MetaPropertyValue rows in one transaction, while
 * BeforeDelete removes every DbFile row of the profile. BuildSessionFilter makes an unsaved
 * profile with Id -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.Video;
using EvidenceCenter.DataModel.Video.View;

public class VideoProfile : FileProfileBase<global::EvidenceCenter.DataModel.Video.Video>, IVideoProfile, IProfile
{
	public const int UnsetId = -1;

	public override bool HasHistory
	{
		get
		{
			// Runs a count query against the database on each access.
			return FilesCount > 0;
		}
	}

	public override int ProfileTypeId
	{
		get
		{
			return 9;
		}
	}

	public override HistoryType HistoryType
	{
		get
		{
			return HistoryType.Video;
		}
	}

	internal VideoProfile()
	{
	}

	public VideoProfile(string folder) : base((IProfileSearchStrategy)null, folder, folder)
	{
	}

	public override bool ExistsOnDisk()
	{
		return true;
	}

	public override void BeforeDelete()
	{
		base.BeforeDelete();
		// Runs after the base cleanup and deletes every DbFile row whose ProfileId equals this
		// profile's Id.
		Profile.DeleteItemsByKey("DbFile", new VideoProfile[] { this }, "ProfileId");
	}

	private string FilesSliceCriterion
	{
		get
		{
			// ParentId 0 keeps only top-level rows, so key frames, whose ParentId holds their
			// video's id, are not counted.
			return SqlExpression.And(ProfileFileQueries.BuildProfileFilter(Id, true), SqlExpression.Equal("ParentId", 0, null));
		}
	}

	public override int FilesCount
	{
		get
		{
			return ModelHelper.CountWithQuery<DbFile>(FilesSliceCriterion, null);
		}
	}

	public static VideoProfile BuildSessionFilter(string displayName = null)
	{
		if (displayName == null)
		{
			displayName = "Properties_Terms_Videos";
		}

		VideoProfile profile = new VideoProfile();
		profile.Id = UnsetId;
		profile.DisplayName = displayName;
		profile.HistoryStatus = ProfileHistoryStatus.InProcess;
		return profile;
	}

	public override void DeleteAllData(IProgressSink taskProgressHolder)
	{
		// Removes key frames and their metadata only. The video rows themselves go in
		// BeforeDelete.
		DeleteProfileHistory(taskProgressHolder);
	}

	private void DeleteProfileHistory(IProgressSink taskProgressHolder)
	{
		ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
		// With Id 7, this selects rows whose ParentId is any DbFile id with ProfileId 7, which are
		// the key frames of this profile's videos.
		string keyFrameIds = string.Format("SELECT KeyFrames.Id FROM DbFile as KeyFrames WHERE KeyFrames.ParentId IN (Select VideoFile.id from DbFile as VideoFile where VideoFile.ProfileId = {0})", Id);
		string condition = string.Concat(CatalogItem.GetFileIdColumn(AppServices.Services.Engine), " in (", keyFrameIds, ")");
		// Metadata is deleted first because its condition reads key-frame ids from DbFile. If
		// DbFile went first, the subquery would be empty and the metadata rows would stay.
		DbInstance.RunWithTransaction(transaction =>
		{
			ModelHelper.DeleteWhere(transaction, "MetaPropertyValue", condition);
			ModelHelper.DeleteWhere(transaction, "DbFile", string.Format("Id IN ({0})", keyFrameIds));
		});
		ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
	}

	public void ContainsItem(IEnumerable<IVideo> videos)
	{
		// For videos 3 and 8, videoIds becomes "3, 8". With no videos the method returns before
		// building an empty IN list.
		if (!videos.Any())
		{
			return;
		}

		string videoIds = string.Join(", ", videos.Select(video => video.Id));
		string keyFrameIds = "SELECT KeyFrames.Id FROM DbFile as KeyFrames WHERE KeyFrames.ParentId IN (" + videoIds + ")";
		string condition = CatalogItem.GetFileIdColumn(AppServices.Services.Engine) + " in (" + keyFrameIds + ")";
		DbInstance.RunWithTransaction(transaction =>
		{
			ModelHelper.DeleteWhere(transaction, "MetaPropertyValue", condition);
			ModelHelper.DeleteWhere(transaction, "DbFile", string.Format("Id IN ({0})", keyFrameIds));
		});
	}

	public bool ContainsItem(FileInfo fileInfo)
	{
		// Wraps the file in a Video bound to this profile and checks it through the base lookup.
		return ContainsItem(new global::EvidenceCenter.DataModel.Video.Video((IProfile)this, fileInfo));
	}

	public bool ContainsItem(global::EvidenceCenter.DataModel.Video.Video video)
	{
		return base.ContainsItem(video);
	}

	public override void SaveHistory(IProgressSink taskProgressHolder)
	{
		// The pager is reset before the base save runs.
		base.ResetPager();
		base.SaveHistory(taskProgressHolder);
	}

	int IProfile.DiskId
	{
		get
		{
			return this.GetDiskId();
		}
	}
}
