/*
 * Holds a file's size and its full set of timestamps, read from a Fennetor.IO file info, as a
 * WelrafenFile that also implements the complete, UTC, local and custom-local date-time
 * interfaces. The constructor copies each UTC time, then either copies the matching local time or
 * derives it by passing the UTC value to TimeZoneConverter.ToSpecifiedZone with no zone given. The
 * timestamp fields are readonly, so only Size and displayName can change later.
 * CreateAttributeOverrides supplies the overrides that make a Backup's Files list serialize
 * entries as this type.
 */
using System;
using System.Xml.Serialization;
using ElsaTia;
using Fennetor.IO;

namespace Triage.DataExport;

/// <summary>
/// Binary serialization keeps every field except displayName, while XmlSerializer writes none of
/// these values because private fields are never serialized by it and the public properties are
/// XmlIgnore or get-only.
/// </summary>
[Serializable]
public sealed class TriageFile : WelrafenFile, IFileSystemCompleteDateTimeInfo, IFileSystemUtcDateTimeInfo, IFileSystemLocalDateTimeInfo, IFileSystemCustomLocalDateTimeInfo
{
	private long size;

	private readonly DateTime creationTimeUtc;

	private readonly DateTime creationTime;

	private readonly DateTime lastWriteTimeUtc;

	private readonly DateTime lastWriteTime;

	private readonly DateTime lastAccessTimeUtc;

	private readonly DateTime lastAccessTime;

	private readonly DateTime lastFileMetadataStatusChangeUtc;

	private readonly DateTime lastFileMetadataStatusChange;

	private readonly DateTime mftCreationTimeUtc;

	private readonly DateTime mftCreationTime;

	private readonly DateTime mftLastWriteTimeUtc;

	private readonly DateTime mftLastWriteTime;

	private readonly DateTime mftLastAccessTimeUtc;

	private readonly DateTime mftLastAccessTime;

	private readonly DateTime mftLastFileMetadataStatusChangeUtc;

	private readonly DateTime mftLastFileMetadataStatusChange;

	private readonly DateTime deletionTimeUtc;

	private readonly DateTime deletionTime;

	private readonly DateTime backupTimeUtc;

	private readonly DateTime backupTime;

	private readonly int diskId;

	/// <summary>
	/// Excluded from binary serialization, so it comes back null after a round trip.
	/// </summary>
	[NonSerialized]
	internal string displayName;

	[XmlIgnore]
	public long Size
	{
		get
		{
			return size;
		}
		set
		{
			size = value;
		}
	}

	[XmlIgnore]
	public DateTime CreationTimeUtc => creationTimeUtc;

	[XmlIgnore]
	public DateTime CreationTime => creationTime;

	[XmlIgnore]
	public DateTime LastWriteTimeUtc => lastWriteTimeUtc;

	[XmlIgnore]
	public DateTime LastWriteTime => lastWriteTime;

	[XmlIgnore]
	public DateTime LastAccessTimeUtc => lastAccessTimeUtc;

	[XmlIgnore]
	public DateTime LastAccessTime => lastAccessTime;

	[XmlIgnore]
	public DateTime LastFileMetadataStatusChangeUtc => lastFileMetadataStatusChangeUtc;

	[XmlIgnore]
	public DateTime LastFileMetadataStatusChange => lastFileMetadataStatusChange;

	[XmlIgnore]
	public DateTime MftCreationTimeUtc => mftCreationTimeUtc;

	[XmlIgnore]
	public DateTime MftCreationTime => mftCreationTime;

	[XmlIgnore]
	public DateTime MftLastWriteTimeUtc => mftLastWriteTimeUtc;

	[XmlIgnore]
	public DateTime MftLastWriteTime => mftLastWriteTime;

	[XmlIgnore]
	public DateTime MftLastAccessTimeUtc => mftLastAccessTimeUtc;

	[XmlIgnore]
	public DateTime MftLastAccessTime => mftLastAccessTime;

	[XmlIgnore]
	public DateTime MftLastFileMetadataStatusChangeUtc => mftLastFileMetadataStatusChangeUtc;

	[XmlIgnore]
	public DateTime MftLastFileMetadataStatusChange => mftLastFileMetadataStatusChange;

	[XmlIgnore]
	public DateTime DeletionTimeUtc => deletionTimeUtc;

	[XmlIgnore]
	public DateTime DeletionTime => deletionTime;

	[XmlIgnore]
	public DateTime BackupTimeUtc => backupTimeUtc;

	[XmlIgnore]
	public DateTime BackupTime => backupTime;

	/// <summary>
	/// Leaves every timestamp at default(DateTime) and size at zero; XmlSerializer needs this
	/// public parameterless constructor.
	/// </summary>
	public TriageFile()
	{
	}

	/// <summary>
	/// Creation, last-write and last-access local times come straight from the file info;
	/// metadata-change, MFT, deletion and backup local times are converted from their UTC values.
	/// </summary>
	public TriageFile(FileInfo fileInfo, Guid id)
		: base(((System.IO.FileSystemInfo)fileInfo).FullName, id)
	{
		creationTimeUtc = ((FileSystemInfo)fileInfo).CreationTimeUtc;
		creationTime = ((System.IO.FileSystemInfo)fileInfo).CreationTime;
		lastWriteTimeUtc = ((FileSystemInfo)fileInfo).LastWriteTimeUtc;
		lastWriteTime = ((System.IO.FileSystemInfo)fileInfo).LastWriteTime;
		lastAccessTimeUtc = ((FileSystemInfo)fileInfo).LastAccessTimeUtc;
		lastAccessTime = ((System.IO.FileSystemInfo)fileInfo).LastAccessTime;
		lastFileMetadataStatusChangeUtc = ((FileSystemInfo)fileInfo).LastFileMetadataStatusChangeUtc;
		// Each UTC field must be set before its local time is derived, because the conversion
		// reads the UTC property, which returns the field; converting earlier would turn
		// default(DateTime) into a local time instead of the file's time.
		lastFileMetadataStatusChange = TimeZoneConverter.ToSpecifiedZone(LastFileMetadataStatusChangeUtc, (TimeZoneInfo)null);
		mftCreationTimeUtc = ((FileSystemInfo)fileInfo).MftCreationTimeUtc;
		mftLastWriteTimeUtc = ((FileSystemInfo)fileInfo).MftLastWriteTimeUtc;
		mftLastAccessTimeUtc = ((FileSystemInfo)fileInfo).MftLastAccessTimeUtc;
		mftCreationTime = TimeZoneConverter.ToSpecifiedZone(MftCreationTimeUtc, (TimeZoneInfo)null);
		mftLastWriteTime = TimeZoneConverter.ToSpecifiedZone(MftLastWriteTimeUtc, (TimeZoneInfo)null);
		mftLastAccessTime = TimeZoneConverter.ToSpecifiedZone(MftLastAccessTimeUtc, (TimeZoneInfo)null);
		mftLastFileMetadataStatusChangeUtc = ((FileSystemInfo)fileInfo).MftLastFileMetadataStatusChangeUtc;
		mftLastFileMetadataStatusChange = TimeZoneConverter.ToSpecifiedZone(MftLastFileMetadataStatusChangeUtc, (TimeZoneInfo)null);
		deletionTimeUtc = ((FileSystemInfo)fileInfo).DeletionTimeUtc;
		backupTimeUtc = ((FileSystemInfo)fileInfo).BackupTimeUtc;
		deletionTime = TimeZoneConverter.ToSpecifiedZone(DeletionTimeUtc, (TimeZoneInfo)null);
		backupTime = TimeZoneConverter.ToSpecifiedZone(BackupTimeUtc, (TimeZoneInfo)null);
		// Length is read once here; later changes to the file show only if Size is set again.
		Size = fileInfo.Length;
	}

	/// <summary>
	/// Lets the Files member of Backup serialize items as TriageFile under the element name
	/// WelrafenFile, so the XML keeps the base type's element name.
	/// </summary>
	internal static XmlAttributeOverrides CreateAttributeOverrides()
	{
		XmlAttributes xmlAttributes = new()
		{
			XmlElements = 
			{
				new XmlElementAttribute
				{
					ElementName = "WelrafenFile",
					Type = typeof(TriageFile)
				}
			}
		};
		XmlAttributeOverrides xmlAttributeOverrides = new();
		// Targets only Backup's Files member, and takes effect only when these overrides are
		// passed to the XmlSerializer built for Backup.
		xmlAttributeOverrides.Add(typeof(Backup), "Files", xmlAttributes);
		return xmlAttributeOverrides;
	}

	public int DiskId => diskId;
}
