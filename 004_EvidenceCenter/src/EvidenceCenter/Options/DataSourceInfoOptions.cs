using System;
using Fennetor.IO.Handles;

namespace EvidenceCenter.Options;

/// <summary>
///     Group of options pertaining to current data source.
/// </summary>
[Serializable]
public class DataSourceInfoOptions
{
	public Guid Guid { get; set; }

	/// <summary>
	///     Physical path or other device identification
	/// </summary>
	public string Path { get; set; }

	/// <summary>
	///     The type of the device the data source resides on
	/// </summary>
	public DeviceType DiskType { get; set; }

	/// <summary>
	///     How many artifacts -- visited files and folders -- there are in the core database.
	/// </summary>
	public int ArtifactCount { get; set; }
}
