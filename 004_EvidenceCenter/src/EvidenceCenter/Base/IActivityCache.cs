using System;
using ElsaTia;
using ElsaTia.Xiaomi;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents Windows ActivityCache.db, which is actually an sqlite database.
	/// Each row is one activity record.
	/// </summary>
	public interface IActivityCache : IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable
	{
		/// <summary>
		/// Each row is one activity record; the remaining members expose its columns as read-only
		/// values.
		/// </summary>
		string ActivityId { get; }

		string Platform { get; }

		string PackageName { get; }

		DateTime PackageExpirationTimeUtc { get; }

		string AppId { get; }

		string PackageHash { get; }

		string AppActivityId { get; }

		DateTime LastModifiedTimeUtc { get; }

		DateTime ExpirationTimeUtc { get; }

		/// <summary>
		/// Identifies the origin device that created the data.
		/// </summary>
		string PlatformDeviceId { get; }

		/// <summary>
		/// The date/time (UTC) that the data was synced to the cloud
		/// </summary>
		DateTime CreateInCloudUtc { get; }

		/// <summary>
		/// Start of activity
		/// </summary>
		DateTime StartTimeUtc { get; }

		/// <summary>
		/// End of activity
		/// </summary>
		DateTime EndTimeUtc { get; }

		/// <summary>
		/// Timestamp indicates last modification of row (local client timestamp).
		/// </summary>
		DateTime LastModifiedOnClientUtc { get; }

		int ActiveDurationSeconds { get; }

		/// <summary>
		/// The actual json of the app activity. Depends on the activity type.
		/// </summary>
		string Content { get; }

		/// <summary>
		/// Typically a name of the song, the title of the document, or some summary text for the user to identify the activity
		/// </summary>
		string DisplayText { get; }

		string ActivationUri { get; }

		string AppDisplayName { get; }

		/// <summary>
		/// format is #RRGGBB 
		/// </summary>
		string BackgroundColor { get; }

		/// <summary>
		/// Type is a string here, not an enum, so unknown activity types pass through unchanged.
		/// </summary>
		string Type { get; }

		string ReportingApp { get; }

		/// <summary>
		/// User timezone for time displaying
		/// </summary>
		string UserTimezone { get; }

		string Description { get; }

		string ShellContentDescription { get; }

		int MergedGap { get; }

		string Applications { get; }

		string Platforms { get; }

		int ETag { get; }
	}

	public interface IApplicationProfile : IProfile
	{
		ApplicationType ApplicationType { get; }
	}

	/// <summary>
	/// Unlike IActivityCache, every member is settable so records can be filled in while parsing.
	/// </summary>
	public interface IAutorunApplication : IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable
	{
		string ApplicationName { get; set; }

		string ApplicationPath { get; set; }

		string Arguments { get; set; }

		bool IsAutorunModeOn { get; set; }

		DateTime CreationTimeUtc { get; set; }

		DateTime ModificationTimeUtc { get; set; }

		string ScheduleRule { get; set; }

		string ScriptText { get; set; }

		string User { get; set; }
	}
}
