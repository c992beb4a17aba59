/*
 * Maps a fixed set of property names to Resource entries built once by the static constructor. The
 * names cover drive and volume details, target file paths, sizes and times, and run times. Unlike
 * the document registry, the table is a plain Dictionary with ordinal, case-sensitive keys and
 * exactly one entry per name. Nothing outside the constructor adds to it. Find returns the entry
 * for an exact name, and All exposes every entry.
 */
using System.Collections.Generic;
using System.IO;

public static class ShellPropertyRegistry
{
	/// <summary>
	/// Written only in the static constructor, which runs before All or Find can read the table;
	/// after that the table is only read.
	/// </summary>
	private static readonly IDictionary<string, Resource> properties;
	/// <summary>
	/// These constants spell the dictionary keys, but the static constructor repeats the literals
	/// instead of using them. Changing a constant's value therefore does not change the key it
	/// names.
	/// </summary>
	public const string DriveType = "DriveType";
	public const string DriveSerialNumber = "DriveSerialNumber";
	public const string VolumeLabel = "VolumeLabel";
	public const string FullPath = "FullPath";
	public const string NetName = "NetName";
	public const string DeviceName = "DeviceName";
	public const string NetworkProviderType = "NetworkProviderType";
	public const string NameString = "NameString";
	public const string RelativePath = "RelativePath";
	public const string WorkingDirectory = "WorkingDirectory";
	public const string DroidVolume = "DroidVolume";
	public const string BirthDroidVolume = "BirthDroidVolume";
	public const string DroidFile = "DroidFile";
	public const string BirthDroidFile = "BirthDroidFile";
	public const string FileAttribute = "FileAttribute";
	public const string TargetFileAccessTimeUtc = "TargetFileAccessTimeUtc";
	public const string TargetFileCreationTimeUtc = "TargetFileCreationTimeUtc";
	public const string TargetFileModificationTimeUtc = "TargetFileModificationTimeUtc";
	public const string HeaderFlags = "HeaderFlags";
	public const string MacVendor = "MacVendor";
	public const string TimeTrackerCreated = "TimeTrackerCreated";
	public const string CommonPath = "CommonPath";
	public const string TargetPath = "TargetPath";
	public const string TargetPathFromDestList = "TargetPathFromDestList";
	public const string TargetMftEntryNumber = "TargetMftEntryNumber";
	public const string TargetMftSequenceNumber = "TargetMftSequenceNumber";
	public const string CommandLineArguments = "CommandLineArguments";
	public const string TargetFileSize = "TargetFileSize";
	public const string LastRunTime1 = "LastRunTime1";
	public const string LastRunTime2 = "LastRunTime2";
	public const string LastRunTime3 = "LastRunTime3";
	public const string LastRunTime4 = "LastRunTime4";
	public const string LastRunTime5 = "LastRunTime5";
	public const string LastRunTime6 = "LastRunTime6";
	public const string LastRunTime7 = "LastRunTime7";

	static ShellPropertyRegistry()
	{
		// Add throws on a duplicate key, so listing a name twice here would make the static
		// constructor fail and leave the type unusable.
		properties = new Dictionary<string, Resource>();
		// Most entries pass the key as both string arguments. NameString is the one exception.
		properties.Add("DriveType", new Resource("DriveType", "DriveType", AcquisitionMode.Mode5));
		properties.Add("DriveSerialNumber", new Resource("DriveSerialNumber", "DriveSerialNumber", AcquisitionMode.Mode5));
		properties.Add("VolumeLabel", new Resource("VolumeLabel", "VolumeLabel", AcquisitionMode.Mode5));
		properties.Add("FullPath", new Resource("FullPath", "FullPath", AcquisitionMode.Mode5));
		properties.Add("NetName", new Resource("NetName", "NetName", AcquisitionMode.Mode5));
		properties.Add("DeviceName", new Resource("DeviceName", "DeviceName", AcquisitionMode.Mode5));
		properties.Add("NetworkProviderType", new Resource("NetworkProviderType", "NetworkProviderType", AcquisitionMode.Mode5));
		// The second argument differs from the key here: lookups use "NameString", while the entry
		// carries "LnkFileName".
		properties.Add("NameString", new Resource("NameString", "LnkFileName", AcquisitionMode.Mode5));
		properties.Add("RelativePath", new Resource("RelativePath", "RelativePath", AcquisitionMode.Mode5));
		properties.Add("WorkingDirectory", new Resource("WorkingDirectory", "WorkingDirectory", AcquisitionMode.Mode5));
		properties.Add("CommandLineArguments", new Resource("CommandLineArguments", "CommandLineArguments", AcquisitionMode.Mode5));
		properties.Add("TargetFileSize", new Resource("TargetFileSize", "TargetFileSize", AcquisitionMode.Mode5));
		properties.Add("DroidVolume", new Resource("DroidVolume", "DroidVolume", AcquisitionMode.Mode5));
		properties.Add("BirthDroidVolume", new Resource("BirthDroidVolume", "BirthDroidVolume", AcquisitionMode.Mode5));
		properties.Add("DroidFile", new Resource("DroidFile", "DroidFile", AcquisitionMode.Mode5));
		properties.Add("BirthDroidFile", new Resource("BirthDroidFile", "BirthDroidFile", AcquisitionMode.Mode5));
		properties.Add("FileAttribute", new Resource("FileAttribute", "FileAttribute", AcquisitionMode.Mode5));
		// The three target file times, TimeTrackerCreated and the seven LastRunTime entries use
		// AcquisitionMode.Mode2. Every other entry uses Mode5.
		properties.Add("TargetFileAccessTimeUtc", new Resource("TargetFileAccessTimeUtc", "TargetFileAccessTimeUtc", AcquisitionMode.Mode2));
		properties.Add("TargetFileCreationTimeUtc", new Resource("TargetFileCreationTimeUtc", "TargetFileCreationTimeUtc", AcquisitionMode.Mode2));
		properties.Add("TargetFileModificationTimeUtc", new Resource("TargetFileModificationTimeUtc", "TargetFileModificationTimeUtc", AcquisitionMode.Mode2));
		properties.Add("HeaderFlags", new Resource("HeaderFlags", "HeaderFlags", AcquisitionMode.Mode5));
		properties.Add("MacVendor", new Resource("MacVendor", "MacVendor", AcquisitionMode.Mode5));
		properties.Add("TimeTrackerCreated", new Resource("TimeTrackerCreated", "TimeTrackerCreated", AcquisitionMode.Mode2));
		properties.Add("CommonPath", new Resource("CommonPath", "CommonPath", AcquisitionMode.Mode5));
		properties.Add("TargetPath", new Resource("TargetPath", "TargetPath", AcquisitionMode.Mode5));
		properties.Add("TargetPathFromDestList", new Resource("TargetPathFromDestList", "TargetPathFromDestList", AcquisitionMode.Mode5));
		properties.Add("TargetMftEntryNumber", new Resource("TargetMftEntryNumber", "TargetMftEntryNumber", AcquisitionMode.Mode5));
		properties.Add("TargetMftSequenceNumber", new Resource("TargetMftSequenceNumber", "TargetMftSequenceNumber", AcquisitionMode.Mode5));
		// LastRunTime1 through LastRunTime7 are seven separate keys, each with its own instance,
		// so All yields every one of them.
		properties.Add("LastRunTime1", new Resource("LastRunTime1", "LastRunTime1", AcquisitionMode.Mode2));
		properties.Add("LastRunTime2", new Resource("LastRunTime2", "LastRunTime2", AcquisitionMode.Mode2));
		properties.Add("LastRunTime3", new Resource("LastRunTime3", "LastRunTime3", AcquisitionMode.Mode2));
		properties.Add("LastRunTime4", new Resource("LastRunTime4", "LastRunTime4", AcquisitionMode.Mode2));
		properties.Add("LastRunTime5", new Resource("LastRunTime5", "LastRunTime5", AcquisitionMode.Mode2));
		properties.Add("LastRunTime6", new Resource("LastRunTime6", "LastRunTime6", AcquisitionMode.Mode2));
		properties.Add("LastRunTime7", new Resource("LastRunTime7", "LastRunTime7", AcquisitionMode.Mode2));
	}

	public static IEnumerable<Resource> All()
	{
		// Returns the dictionary's live value collection rather than a copy. It holds 35 entries,
		// one per key.
		return properties.Values;
	}

	public static Resource Find(string name)
	{
		// The comparison is ordinal and case-sensitive: Find("drivetype") returns null, while
		// Find("DriveType") returns the entry. A missing key leaves value at null, and a null name
		// makes TryGetValue throw ArgumentNullException.
		properties.TryGetValue(name, out var value);
		return value;
	}
}
