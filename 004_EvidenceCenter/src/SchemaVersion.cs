/*
 * Reads a major.minor.build version out of an upgrade script's file name, then compares and
 * formats such versions. ParseVersion skips the first four-part number and the last part of the
 * second, returning Unknown (all -1) on no match. Compare orders by major, then minor, then build.
 */
using System;
using System.Text.RegularExpressions;

/// <summary>
/// Represents a numeric software version detected from
/// an upgrade script file (*.sql), where the file name
/// has the following general format:
/// UPGRADE__0_0_0_0__NEW_MAJOR_NEW_MINOR_NEW_BUILD_PATCH.SQL
/// </summary>
public sealed class UpgradeScript
{
	public UpgradeScript (string fileName, bool isBaseline = false)
	{
		this.FileName = fileName;
		this.isBaseline = isBaseline;
	}

	public SchemaVersion ParseVersion ()
	{
		// The pattern is anchored and case-sensitive, so the whole name must fit; digits too large
		// for int make int.Parse throw OverflowException.
		Regex regex = new Regex (@"^Upgrade__\d+_\d+_\d+_\d+__(?<major>\d+)_(?<minor>\d+)_(?<build>\d+)_\d+\.sql$");
		var match = regex.Match (this.FileName);
		
		if (!match.Success)
		    return SchemaVersion.Unknown;
		
		return new SchemaVersion
		{
			Major = int.Parse(match.Groups["major"].Value),
			Minor = int.Parse(match.Groups["minor"].Value),
			Build = int.Parse(match.Groups["build"].Value)
		};
	}

	public bool IsBaseline ()
	{
		return this.isBaseline;
	}

	public readonly string FileName;
	readonly bool isBaseline;
}

/// <summary>
/// Represents a numeric software version
/// </summary>
public struct SchemaVersion : IFormattable
{
	public int Major;
	public int Minor;
	public int Build;
	
	/// <summary>
	/// True only when this version is strictly newer than the argument; equal versions give false.
	/// </summary>
	public bool Matches (SchemaVersion anotherVersion)
	{
		return Compare (this, anotherVersion);
	}

	public bool IsUnknown ()
	{
		return this.Major == Unknown.Major &&
			   this.Minor == Unknown.Minor &&
			   this.Build == Unknown.Build;
	}

	/// <summary>
	/// Example: 2.1.0 against 2.0.5 differs at minor, 1 &gt; 0, so true; the build is never looked
	/// at.
	/// </summary>
	public static bool Compare (SchemaVersion a, SchemaVersion b)
	{
		if (a.Major != b.Major)
			return a.Major > b.Major;
		
		if (a.Minor != b.Minor)
			return a.Minor > b.Minor;
		
		return a.Build > b.Build;
	}

	public override string ToString ()
	{
		return this.ToString (null, null);
	}

	public string ToString (string format, IFormatProvider formatProvider = null)
	{
		if (string.IsNullOrEmpty (format))
			return string.Format ("{0}.{1}.{2}", this.Major, this.Minor, this.Build);
		
		if (!"T".Equals (format))
			throw new FormatException ("Only tweaked (\"T\") or empty formats are supported");
		
		if (this.Major <= 9)
			return this.ToString (null, null);
		
		// The loop keeps the numeric parts of "v.1.3", skipping "v", so formatComponents ends as
		// {1, 3}; these cap the shifted major and the minor, so 12.5.7 becomes
		// min(3,1).min(5,3).7, printed "1.3.7".
		int index = 0;
		int [] formatComponents = new int [2];
		string [] lines = "v.1.3".Split ('.');
		
		for (int i = 0; i < lines.Length; ++i)
		{
			int version;
			if (!int.TryParse (lines [i], out version))
				continue;
			
			formatComponents [index++] = version;
			
			if (index >= formatComponents.Length)
				break;
		}
		
		var tweakedVersion = new SchemaVersion
		{
			Major = Math.Min (Major - 9, formatComponents [0]),
			Minor = Math.Min (Minor, formatComponents [1]),
			Build = this.Build
		};
		
		return tweakedVersion.ToString (null, null);
	}
	
	public static SchemaVersion Unknown = new SchemaVersion {Major = -1, Minor = -1, Build = -1};
	public static SchemaVersion Zero = new SchemaVersion {Major = 0, Minor = 0, Build = 0};
}
