/// <summary>
/// Declares plain enumerations for extraction stages, compression, system event log kinds, artifact
/// categories, task subjects, report status, parse mode, task kinds and device operation states,
/// plus string constants that name metadata groups. None of these types has behavior. The explicit
/// integer values are what gets stored and compared, so renumbering a member can change the meaning
/// of values that are already stored.
/// </summary>
public enum ExtractionStage
{
	Pending = 0,
	Running = 1,
	Paused = 2,
	Completed = 3,
	Failed = 4,
	Cancelled = 5,
	Skipped = 6,
	Queued = 7,
	Retrying = 8,
	Validating = 9,
	Indexing = 10,
	Archived = 11
}

/// <summary>
/// None is 0, so an unset CompressionMode2 field reads as None.
/// </summary>
public enum CompressionMode2
{
	None = 0,
	Compressed = 1
}

/// <summary>
/// Unknown is 0 and is the value an unset field holds; ISystemEventLogProfile exposes this type.
/// </summary>
public enum SystemEventLogKind
{
	Unknown = 0,
	Boot = 1,
	Shutdown = 2,
	Crash = 3
}

/// <summary>
/// Values 0 to 62 are contiguous, but Unsupported jumps to 65534, so code must not loop or
/// range-check over this type as if it had no gaps.
/// </summary>
public enum ArtifactCategory3
{
	Unknown = 0,
	Contacts = 1,
	Calls = 2,
	Messages = 3,
	Photos = 4,
	Videos = 5,
	Audio = 6,
	Documents = 7,
	Location = 8,
	Calendar = 9,
	Notes = 10,
	Browser = 11,
	Cookies = 12,
	Passwords = 13,
	Downloads = 14,
	Bookmarks = 15,
	History = 16,
	Wifi = 17,
	Bluetooth = 18,
	Accounts = 19,
	Keychain = 20,
	Voicemail = 21,
	Sms = 22,
	Emails = 23,
	Applications = 24,
	Settings = 25,
	Backups = 26,
	Logs = 27,
	CacheFiles = 28,
	Thumbnails = 29,
	Databases = 30,
	Geodata = 31,
	Health = 32,
	Fitness = 33,
	Wallet = 34,
	Payments = 35,
	Notifications = 36,
	Reminders = 37,
	Tasks = 38,
	Clipboard = 39,
	Searches = 40,
	Sessions = 41,
	Keys = 42,
	Certificates = 43,
	Rules = 44,
	Routes = 45,
	Trips = 46,
	Sensors = 47,
	Camera = 48,
	Microphone = 49,
	Screen = 50,
	Printers = 51,
	Devices = 52,
	Network = 53,
	Vpn = 54,
	Dns = 55,
	Proxies = 56,
	Drives = 57,
	Partitions = 58,
	Volumes = 59,
	Archives = 60,
	Encrypted = 61,
	Other = 62,
	/// <summary>
	/// Because Unsupported lies far above Other (62), a check such as value &lt;= Other leaves it
	/// out.
	/// </summary>
	Unsupported = 65534
}

/// <summary>
/// Unspecified is -1, so an uninitialized field holds 0, which is Device, not Unspecified.
/// </summary>
public enum TaskSubjectKind
{
	Unspecified = -1,
	Device = 0,
	Account = 1,
	Case = 2,
	Person = 3,
	Folder = 4,
	File = 5,
	Message = 6,
	Call = 7,
	Contact = 8,
	Event = 9,
	Photo = 10,
	Video = 11,
	Audio = 12,
	Document = 13,
	Location = 14,
	Route = 15,
	Wallet = 16,
	Transaction = 17,
	Keychain = 18,
	Session = 19,
	Browser = 20,
	Search = 21,
	Download = 22,
	Bookmark = 23,
	Cookie = 24,
	Password = 25,
	Certificate = 26,
	Key = 27,
	Network = 28,
	Wifi = 29,
	Bluetooth = 30,
	Sensor = 31,
	Camera = 32,
	Microphone = 33,
	Printer = 34,
	Backup = 35,
	Volume = 36,
	Partition = 37,
	Archive = 38,
	Database = 39,
	Log = 40,
	Cache = 41,
	Thumbnail = 42,
	Setting = 43,
	Application = 44,
	Process = 45,
	Service = 46,
	Driver = 47,
	Registry = 48
}

/// <summary>
/// Completed is 2 here but 3 in ExtractionStage, so an integer cast between the two types changes
/// the state.
/// </summary>
public enum ReportStatus
{
	Pending = 0,
	Running = 1,
	Completed = 2,
	Failed = 3,
	Cancelled = 4
}

public enum ParseMode
{
	Auto = 0,
	Strict = 1,
	Lenient = 2
}

public enum TaskKind
{
	Scan = 0,
	Extraction = 1,
	Parsing = 2,
	Indexing = 3,
	Export = 4,
	Import = 5,
	ProcessImage = 6
}

/// <summary>
/// Lifecycle states and severity-like names share one numbering; Pending is 27 here but 0 in
/// ExtractionStage.
/// </summary>
public enum DeviceOperationState
{
	Ready = 0,
	Busy = 1,
	Idle = 2,
	Offline = 3,
	Online = 4,
	Syncing = 5,
	Synced = 6,
	Failed = 7,
	Retry = 8,
	Timeout = 9,
	Cancelled = 10,
	Paused = 11,
	Resumed = 12,
	Queued = 13,
	Started = 14,
	Stopped = 15,
	Finished = 16,
	Skipped = 17,
	Warning = 18,
	Error = 19,
	Info = 20,
	Debug = 21,
	Trace = 22,
	Notice = 23,
	Critical = 24,
	Alert = 25,
	Emergency = 26,
	Pending = 27,
	Accepted = 28,
	Rejected = 29,
	Expired = 30,
	Renewed = 31,
	Revoked = 32,
	Suspended = 33
}

/// <summary>
/// These are const strings, so their values are inlined into each caller at compile time, and
/// changing one means rebuilding every assembly that uses it.
/// </summary>
public static class MetadataGroups
{
	public const string ExifGroup = "Exif";
	public const string ImageGroup = "Image";
	public const string FileGroup = "File";
	public const string AnalysisGroup = "Analysis";
	public const string GeneralGroup = "General";
	public const string MetadataGroup = "Metadata";
	public const string SystemGroup = "System";
}
