/*
 * Decides, file by file during a volume walk, whether a file counts as a data source, and if so
 * yields one small profile for it. EnumerateFileProfiles first drops files by allocation type,
 * then asks TryGetDeviceType for a device type. On a container-type volume that type is used
 * outright; otherwise the type detected from the file is kept only if the matching constructor
 * switch (special or regular) is on. An accepted file is traced to the logger and yielded as a
 * ProfileWrapper around a nested DataSourceProfile. That profile holds the file's path, native
 * address and device type, and its persistence and analyzer operations throw
 * NotSupportedException.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Handles;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class ProfileSource : NonFolderProfileBase
{
	/// <summary>
	/// Volume device type that bypasses file detection: on such a volume every file that passes the
	/// allocation filter is accepted with this type, whatever either switch says.
	/// </summary>
	private const DeviceType ContainerDeviceType = (DeviceType)56;

	/// <summary>
	/// A detected type equal to this rejects the file before either switch is consulted.
	/// </summary>
	private const DeviceType UnsupportedDeviceType = (DeviceType)5;

	/// <summary>
	/// This and SecondSpecialDeviceType are the only detected types routed to the special-sources
	/// switch; every other supported type goes to the regular switch.
	/// </summary>
	private const DeviceType FirstSpecialDeviceType = (DeviceType)55;

	private const DeviceType SecondSpecialDeviceType = (DeviceType)45;

	private const FileAllocationType ExcludedAllocationType = (FileAllocationType)128;

	/// <summary>
	/// Both switches default to false, so a ProfileSource built without arguments yields profiles
	/// only on container-type volumes.
	/// </summary>
	private readonly bool analyzeRegularSources;

	private readonly bool analyzeSpecialSources;

	public ProfileSource(bool analyzeRegularSources = false, bool analyzeSpecialSources = false)
	{
		this.analyzeRegularSources = analyzeRegularSources;
		this.analyzeSpecialSources = analyzeSpecialSources;
	}

	private bool AnalyzeRegularSources
	{
		get
		{
			return this.analyzeRegularSources;
		}
	}

	private bool AnalyzeSpecialSources
	{
		get
		{
			return this.analyzeSpecialSources;
		}
	}

	/// <summary>
	/// Iterator, so the checks run only when the caller enumerates, and at most one entry comes out
	/// per file. Of the parameters, only context, file and options are read.
	/// </summary>
	public override IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> stopList, int level, IList<IProfile> parentProfiles, ITaskLogger options)
	{
		// Files whose allocation type matches ExcludedAllocationType under EnumExtensions.HasFlag
		// yield nothing, before any device detection runs.
		if (EnumExtensions.HasFlag(ExcludedAllocationType, file.AllocationType))
		{
			yield break;
		}
		DeviceType deviceType;
		// The trace comes only after acceptance, so rejected files are not logged.
		if (!this.TryGetDeviceType(context, file, out deviceType))
		{
			yield break;
		}
		((IBasicLogger)options).Trace("Analyze FileSystem '{0}' {1}", new object[]
		{
			deviceType,
			file.FullName
		});
		yield return new ProfileWrapper(new ProfileSource.DataSourceProfile(file, deviceType));
	}

	/// <summary>
	/// The order of checks matters. The volume check comes first, so container volumes skip
	/// detection and both switches. The unsupported-type test runs before the special test.
	/// Example: a file detected as SecondSpecialDeviceType returns true when analyzeSpecialSources
	/// is set, and false when only analyzeRegularSources is set.
	/// </summary>
	private bool TryGetDeviceType(IVolume context, FileInfo file, out DeviceType deviceType)
	{
		if (context.DeviceType() == ContainerDeviceType)
		{
			deviceType = ContainerDeviceType;
			return true;
		}
		deviceType = FileTypeDetector2.GetDeviceTypeForFile(file);
		if (deviceType == UnsupportedDeviceType)
		{
			return false;
		}
		if (ProfileSource.IsSpecialDeviceType(deviceType))
		{
			return this.AnalyzeSpecialSources;
		}
		return this.AnalyzeRegularSources;
	}

	private static bool IsSpecialDeviceType(DeviceType deviceType)
	{
		return deviceType == FirstSpecialDeviceType || deviceType == SecondSpecialDeviceType;
	}

	/// <summary>
	/// Profile for one accepted file. Only path, native address and device type come from the
	/// constructor; other fields keep their default values unless a setter assigns them, and the
	/// settable properties simply store what callers give.
	/// </summary>
	private sealed class DataSourceProfile : IProfile, Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction
	{
		/// <summary>
		/// Every instance reports this ProfileType, whatever device type ProfileTypeId holds.
		/// </summary>
		private const Fennetor.Core.DataModel.Profile.ProfileType DataSourceProfileType = (Fennetor.Core.DataModel.Profile.ProfileType)500;

		private readonly int profileTypeId;

		private readonly int caseId;

		private readonly IHistoryRecord caseInfo;

		private readonly DateTime addedAt;

		private string comments;

		private readonly string hash;

		private readonly bool hasHistory;

		private readonly int diskId;

		private readonly IVolume disk;

		private int volumePartitionId;

		private readonly IPartition volumePartition;

		private int partitionId;

		private readonly IDisk partition;

		private TimeZoneInfo timeZone;

		private readonly TimeZoneConverter timeConvertor;

		private string lastExtractionLog;

		private bool locked;

		private readonly string path;

		private readonly ulong fileNativeAddress;

		private ProfileHistoryStatus historyStatus;

		private SortKind encryptedDataStatus;

		public DataSourceProfile(FileInfo file, DeviceType deviceType)
		{
			this.path = file.FullName;
			this.fileNativeAddress = file.NativeAddress;
			// The device type is stored as its integer value and returned by ProfileTypeId.
			this.profileTypeId = (int)deviceType;
		}

		public KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.LiveSource;
			}
		}

		/// <summary>
		/// Constant across instances, like DataTypeInfoId, so Id cannot tell two of these profiles
		/// apart.
		/// </summary>
		public int Id
		{
			get
			{
				return -1;
			}
		}

		/// <summary>
		/// The setter discards its value; the getter always returns an empty string.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		public int ProfileTypeId
		{
			get
			{
				return this.profileTypeId;
			}
		}

		public Fennetor.Core.DataModel.Profile.ProfileType ProfileType
		{
			get
			{
				return DataSourceProfileType;
			}
		}

		public int DataTypeInfoId
		{
			get
			{
				return -1;
			}
		}

		public IEnumerable<string> GetRelatedFiles()
		{
			yield break;
		}

		public int CaseId
		{
			get
			{
				return this.caseId;
			}
		}

		public IHistoryRecord Case
		{
			get
			{
				return this.caseInfo;
			}
		}

		public DateTime AddedAt
		{
			get
			{
				return this.addedAt;
			}
		}

		/// <summary>
		/// Returns null rather than throwing, unlike GetAnalyzer, so callers must check for null.
		/// </summary>
		public IProfileSearchStrategy GetAnalyzerOptions()
		{
			return null;
		}

		public IProfileOperation GetAnalyzer()
		{
			throw new NotSupportedException();
		}

		public string Comments
		{
			get
			{
				return this.comments;
			}
			set
			{
				this.comments = value;
			}
		}

		public bool IsPredefined
		{
			get
			{
				return false;
			}
		}

		public string Hash
		{
			get
			{
				return this.hash;
			}
		}

		public bool HasHistory
		{
			get
			{
				return this.hasHistory;
			}
		}

		public int DiskId
		{
			get
			{
				return this.diskId;
			}
		}

		public IVolume Disk
		{
			get
			{
				return this.disk;
			}
		}

		public int VolumePartitionId
		{
			get
			{
				return this.volumePartitionId;
			}
			set
			{
				this.volumePartitionId = value;
			}
		}

		public IPartition VolumePartition
		{
			get
			{
				return this.volumePartition;
			}
		}

		public int PartitionId
		{
			get
			{
				return this.partitionId;
			}
			set
			{
				this.partitionId = value;
			}
		}

		public IDisk Partition
		{
			get
			{
				return this.partition;
			}
		}

		/// <summary>
		/// Always Encoding.Default; CanSetEncoding is false and SetEncoding changes nothing.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				return Encoding.Default;
			}
		}

		public TimeZoneInfo TimeZone
		{
			get
			{
				return this.timeZone;
			}
			set
			{
				this.timeZone = value;
			}
		}

		public TimeZoneConverter TimeConvertor
		{
			get
			{
				return this.timeConvertor;
			}
		}

		public string LastExtractionLog
		{
			get
			{
				return this.lastExtractionLog;
			}
			set
			{
				this.lastExtractionLog = value;
			}
		}

		public bool Locked
		{
			get
			{
				return this.locked;
			}
			set
			{
				this.locked = value;
			}
		}

		/// <summary>
		/// Returns null and sets the out profile to null, so callers get neither an action nor a
		/// new profile.
		/// </summary>
		public SignalingAction SetEncoding(Encoding encoding, out IProfile profile)
		{
			profile = null;
			return null;
		}

		public bool CanSetEncoding
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Every persistence and lifecycle method from here through GetOrAddOriginFile throws
		/// NotSupportedException, so callers must not treat this profile as a stored one.
		/// </summary>
		public void Delete()
		{
			throw new NotSupportedException();
		}

		public void Update()
		{
			throw new NotSupportedException();
		}

		public void Update(IEnumerable<string> fields, IEnumerable<object> values)
		{
			throw new NotSupportedException();
		}

		public void Save()
		{
			throw new NotSupportedException();
		}

		public void DeleteAllData(IProgressSink taskProgressHolder)
		{
			throw new NotSupportedException();
		}

		public bool ExistsOnDisk()
		{
			throw new NotSupportedException();
		}

		public void SaveHistory(IProgressSink taskProgressBinder)
		{
			throw new NotSupportedException();
		}

		public void BeforeDelete()
		{
			throw new NotSupportedException();
		}

		public IDbFile GetOrAddOriginFile(FileInfo filepath)
		{
			throw new NotSupportedException();
		}

		public bool IsCarved
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Path and FileNativeAddress are the only file details kept from the FileInfo at
		/// construction.
		/// </summary>
		public string Path
		{
			get
			{
				return this.path;
			}
		}

		public ulong FileNativeAddress
		{
			get
			{
				return this.fileNativeAddress;
			}
		}

		public ProfileHistoryStatus HistoryStatus
		{
			get
			{
				return this.historyStatus;
			}
			set
			{
				this.historyStatus = value;
			}
		}

		/// <summary>
		/// ClientTypeId and HistoryType return fixed values that no caller can change.
		/// </summary>
		public int ClientTypeId
		{
			get
			{
				return 0;
			}
		}

		public HistoryType HistoryType
		{
			get
			{
				return HistoryType.All;
			}
		}

		public SortKind EncryptedDataStatus
		{
			get
			{
				return this.encryptedDataStatus;
			}
			set
			{
				this.encryptedDataStatus = value;
			}
		}
	}
}
