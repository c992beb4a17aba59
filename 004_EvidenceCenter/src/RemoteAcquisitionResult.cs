/*
 * Holds the settings and state of one acquisition task on a remote device, and maps them to and
 * from rows of the RemoteAcquisitionResult table. The copy constructor takes its values from any
 * ITaskSettings. For writing, GetFieldsToStore and GetValuesToStore supply parallel arrays of
 * column names and values. InitializeByReader fills the instance back from a data reader, using
 * the same pairing of columns and properties. Id is never written, but it is added to the load
 * list and matched in SliceCriterion to select a single row.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Stores information about acquisition task from remote device.
/// </summary>
public class RemoteAcquisitionResult : ITaskSettings, IKeyAbstraction, IDbRecord, IRecordInitializer<RemoteAcquisitionResult>
{
	private int id;

	private int remoteConnectedClientId;

	private TaskStatus acquisitionStatus;

	private int progress;

	private int retryCount;

	private string label;

	private bool isEnabled;

	private string description;

	private string sourcePath;

	private Fennetor.Core.Analyzers.HashAlgorithmType hashAlgorithm;

	private long length;

	private bool isCompressed;

	private DiskImageWriteFormat imageFormat;

	private bool verifyHash;

	private bool isSplit;

	private DateTime startTime;

	private bool isPaused;

	private DateTime endTime;

	/// <summary>
	/// These are the table's column names; after Id, GetFieldsToStore lists them in the same order
	/// as declared here.
	/// </summary>
	public const string IdColumn = "Id";

	public const string RemoteConnectedClientIdColumn = "RemoteConnectedClientId";

	public const string AcquisitionStatusColumn = "AcquisitionStatus";

	public const string RemoteAcquisitionTypeColumn = "RemoteAcquisitionType";

	public const string AcquisitionTypeColumn = "AcquisitionType";

	public const string SourceDriveColumn = "SourceDrive";

	public const string IsPhysicalColumn = "IsPhysical";

	public const string DestinationImageFilePathColumn = "DestinationImageFilePath";

	public const string LocalFolderPathColumn = "LocalFolderPath";

	public const string HashTypeColumn = "HashType";

	public const string SplitPartSizeBytesColumn = "SplitPartSizeBytes";

	public const string HashAndVerifyOutputColumn = "HashAndVerifyOutput";

	public const string ImageFormatColumn = "ImageFormat";

	public const string SplitOutputColumn = "SplitOutput";

	public const string IsStartImagingImmediatelyColumn = "IsStartImagingImmediately";

	public const string StartImagingTimeColumn = "StartImagingTime";

	public const string IsUploadImageImmediatelyColumn = "IsUploadImageImmediately";

	public const string StartUploadTimeColumn = "StartUploadTime";

	[NonSerialized]
	internal string scratchText;

	public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.RemoteAcquisitionResult;

	public int Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	/// <summary>
	/// Priority reads the remoteConnectedClientId field, which only the RemoteConnectedClientId
	/// setter writes, so ITaskSettings consumers see the client id as the priority.
	/// </summary>
	public int Priority
	{
		get
		{
			return remoteConnectedClientId;
		}
	}

	public int RemoteConnectedClientId
	{
		set
		{
			remoteConnectedClientId = value;
		}
	}

	/// <summary>
	/// Status and AcquisitionStatus share acquisitionStatus: Status is the read side,
	/// AcquisitionStatus the write side.
	/// </summary>
	public TaskStatus Status
	{
		get
		{
			return acquisitionStatus;
		}
	}

	public TaskStatus AcquisitionStatus
	{
		set
		{
			acquisitionStatus = value;
		}
	}

	public int Progress
	{
		get
		{
			return progress;
		}
		set
		{
			progress = value;
		}
	}

	public int RetryCount
	{
		get
		{
			return retryCount;
		}
		set
		{
			retryCount = value;
		}
	}

	public string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
		}
	}

	public bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			isEnabled = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	public string SourcePath
	{
		get
		{
			return sourcePath;
		}
		set
		{
			sourcePath = value;
		}
	}

	public Fennetor.Core.Analyzers.HashAlgorithmType HashAlgorithm
	{
		get
		{
			return hashAlgorithm;
		}
		set
		{
			hashAlgorithm = value;
		}
	}

	public long Length
	{
		get
		{
			return length;
		}
		set
		{
			length = value;
		}
	}

	public bool IsCompressed
	{
		get
		{
			return isCompressed;
		}
		set
		{
			isCompressed = value;
		}
	}

	public DiskImageWriteFormat ImageFormat
	{
		get
		{
			return imageFormat;
		}
		set
		{
			imageFormat = value;
		}
	}

	public bool VerifyHash
	{
		get
		{
			return verifyHash;
		}
		set
		{
			verifyHash = value;
		}
	}

	public bool IsSplit
	{
		get
		{
			return isSplit;
		}
		set
		{
			isSplit = value;
		}
	}

	public DateTime StartTime
	{
		get
		{
			return startTime;
		}
		set
		{
			startTime = value;
		}
	}

	public bool IsPaused
	{
		get
		{
			return isPaused;
		}
		set
		{
			isPaused = value;
		}
	}

	public DateTime EndTime
	{
		get
		{
			return endTime;
		}
		set
		{
			endTime = value;
		}
	}

	/// <summary>
	/// Leaves every field at its default until the setters or InitializeByReader fill it.
	/// </summary>
	public RemoteAcquisitionResult()
	{
	}

	public RemoteAcquisitionResult(ITaskSettings settings)
	{
		// Copies each ITaskSettings member in turn; settings.Priority lands in the client id
		// field, so reading Priority afterwards returns the same number.
		Id = settings.Id;
		RemoteConnectedClientId = settings.Priority;
		AcquisitionStatus = settings.Status;
		Progress = settings.Progress;
		RetryCount = settings.RetryCount;
		Label = settings.Label;
		IsEnabled = settings.IsEnabled;
		Description = settings.Description;
		SourcePath = settings.SourcePath;
		HashAlgorithm = settings.HashAlgorithm;
		Length = settings.Length;
		IsCompressed = settings.IsCompressed;
		ImageFormat = settings.ImageFormat;
		VerifyHash = settings.VerifyHash;
		IsSplit = settings.IsSplit;
		StartTime = settings.StartTime;
		IsPaused = settings.IsPaused;
		EndTime = settings.EndTime;
	}

	public string SliceCriterion => "Id = @Id";

	/// <summary>
	/// Yields "RemoteAcquisitionResult.Id", the key qualified by table name for use in joined
	/// queries.
	/// </summary>
	public string IdNameQualified => string.Concat(TableName, ".Id");

	public string TableName => "RemoteAcquisitionResult";

	public IList<string> GetFieldsToLoad(DbEngine dbEngine)
	{
		// Appends Id after the 17 stored columns, giving 18 names, with Id last.
		return EnumerableExtensions.AppendToArray<string>(GetFieldsToStore(dbEngine), "Id");
	}

	public IList<string> GetFieldsToStore(DbEngine dbEngine)
	{
		// Name i in this array is the column for value i in GetValuesToStore; reordering one array
		// without the other shifts values into other columns.
		return new string[17]
		{
			"RemoteConnectedClientId", "AcquisitionStatus", "RemoteAcquisitionType", "AcquisitionType", "SourceDrive", "IsPhysical", "DestinationImageFilePath", "LocalFolderPath", "HashType", "SplitPartSizeBytes",
			"HashAndVerifyOutput", "ImageFormat", "SplitOutput", "IsStartImagingImmediately", "StartImagingTime", "IsUploadImageImmediately", "StartUploadTime"
		};
	}

	public IList<object> GetValuesToStore(DbEngine dbEngine)
	{
		// Values pair with columns by position only. For example, index 0 sends Priority to
		// RemoteConnectedClientId, index 2 sends Progress to RemoteAcquisitionType, index 9 sends
		// Length to SplitPartSizeBytes, and index 16 sends EndTime to StartUploadTime.
		return new object[17]
		{
			Priority, Status, Progress, RetryCount, Label, IsEnabled, Description, SourcePath, HashAlgorithm, Length,
			IsCompressed, ImageFormat, VerifyHash, IsSplit, StartTime, IsPaused, EndTime
		};
	}

	public RemoteAcquisitionResult InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// Each property is read from the same column that GetValuesToStore writes it to, so
		// storing and loading use one pairing; Status, HashAlgorithm and ImageFormat are read as
		// ints and cast back to their enums.
		Id = DataReaderExtensions2.GetInt(reader, "Id");
		RemoteConnectedClientId = DataReaderExtensions2.GetInt(reader, "RemoteConnectedClientId");
		AcquisitionStatus = (TaskStatus)DataReaderExtensions2.GetInt(reader, "AcquisitionStatus");
		Progress = DataReaderExtensions2.GetInt(reader, "RemoteAcquisitionType");
		RetryCount = DataReaderExtensions2.GetInt(reader, "AcquisitionType");
		Label = DataReaderExtensions2.GetString(reader, "SourceDrive");
		IsEnabled = DataReaderExtensions2.GetBool(reader, "IsPhysical");
		Description = DataReaderExtensions2.GetString(reader, "DestinationImageFilePath");
		SourcePath = DataReaderExtensions2.GetString(reader, "LocalFolderPath");
		HashAlgorithm = (Fennetor.Core.Analyzers.HashAlgorithmType)DataReaderExtensions2.GetInt(reader, "HashType");
		Length = DataReaderExtensions2.GetLong(reader, "SplitPartSizeBytes");
		IsCompressed = DataReaderExtensions2.GetBool(reader, "HashAndVerifyOutput");
		ImageFormat = (DiskImageWriteFormat)DataReaderExtensions2.GetInt(reader, "ImageFormat");
		VerifyHash = DataReaderExtensions2.GetBool(reader, "SplitOutput");
		IsSplit = DataReaderExtensions2.GetBool(reader, "IsStartImagingImmediately");
		StartTime = DataReaderExtensions2.GetDateTime(reader, "StartImagingTime");
		IsPaused = DataReaderExtensions2.GetBool(reader, "IsUploadImageImmediately");
		EndTime = DataReaderExtensions2.GetDateTime(reader, "StartUploadTime");
		// Returns this same instance, so the call can follow construction directly in one
		// expression.
		return this;
	}
}
