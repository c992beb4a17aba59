/// <summary>
/// Interface for implementing profiles
/// </summary>
public interface IProfile : Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction
{
	/// <summary>
	/// Status of the history in this profile
	/// </summary>
	ProfileHistoryStatus HistoryStatus { get; set; }
    
    int ProfileTypeId { get; }
    int ClientTypeId { get; }

	EvidenceCenter.Base.HistoryType HistoryType { get; }
    System.Collections.Generic.IEnumerable<string> GetRelatedFiles();
	#region Case

	int CaseId { get; }

	IHistoryRecord Case { get; }

	#endregion Case

	IProfileSearchStrategy GetAnalyzerOptions();

	IProfileOperation GetAnalyzer();

	string Comments { get; set; }

	bool HasHistory { get; }

	SortKind EncryptedDataStatus { get; set; }

	bool IsCarved { get; }

	bool IsPredefined { get; }

	System.TimeZoneInfo TimeZone { get; set; }

	TimeZoneConverter TimeConvertor { get; }

	string LastExtractionLog { get; set; }

	bool Locked { get; set; }

	#region Disk

	int DiskId { get; }

	IVolume Disk { get; }

	#endregion Disk

	#region LogicalVolume

	/// <summary>
	/// The Volume, Partition and Disk regions pair an id with an object whose interface type
	/// differs from the region name; use the types as declared.
	/// </summary>
	int VolumePartitionId { get; set; }

	IPartition VolumePartition { get; }

	#endregion

	#region Partition

	int PartitionId { get; set; }

	IDisk Partition { get; }

	#endregion

	#region Encoding

	System.Text.Encoding Encoding { get; }

	/// <summary>
	/// Returns the profile to use afterwards through updatedProfile; callers should continue with
	/// that reference.
	/// </summary>
	SignalingAction SetEncoding(System.Text.Encoding newEncoding, out IProfile updatedProfile);

	/// <summary>
	/// Check this before calling SetEncoding.
	/// </summary>
	bool CanSetEncoding { get; }

	#endregion

	/// <summary>
	/// Deletes profile
	/// </summary>
	void Delete();

	/// <summary>
	/// Updates profile
	/// </summary>
	void Update();

	/// <summary>
	///  To save performance retrieving previous profile value from DB, use this further.
	///  For example saving profile state value with this method will not cause extensive DB query.
	///  This is important if you need to save frequently and fast.
	/// </summary>
	void Update(System.Collections.Generic.IEnumerable<string> fields, System.Collections.Generic.IEnumerable<object> values);

	/// <summary>
	/// Saves profile to DB
	/// </summary>
	void Save();

	/// <summary>
	/// Progress of the removal is reported to the given sink.
	/// </summary>
	void DeleteAllData(IProgressSink taskProgressHolder);
	
	bool ExistsOnDisk();

	void SaveHistory(IProgressSink taskProgressBinder);
	
	/// <summary>
	/// Runs before Delete so dependent data can be released first.
	/// </summary>
	void BeforeDelete();

    /// <summary>
    /// Returns the existing database record for the file or creates one, so repeated calls do not
    /// add duplicates.
    /// </summary>
    EvidenceCenter.Base.IDbFile GetOrAddOriginFile(Fennetor.IO.FileInfo file);
}
