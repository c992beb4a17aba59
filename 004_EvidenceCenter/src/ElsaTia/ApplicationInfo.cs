/*
 * Describes one installed application as a flat record: each public property is an [XmlAttribute]
 * over a private field, so XmlSerializer writes the whole object as attributes of a single
 * element. The properties cover identity (uid, name, package name), version name and version code,
 * two data directory paths and two timestamps for first install and last update.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
	[Serializable]
	public class ApplicationInfo
	{
		private int uid;

		private string name;

		private string packageName;

		private string version;

		private string dataDirectory;

		private string deviceProtectedDataDirectory;

		private int versionCode;

		private long firstTimeInstalledTimestamp;

		private long lastTimeUpdatedTimestamp;

		[NonSerialized]
		internal string scratchName;

		[XmlAttribute]
		public int Uid
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}

		[XmlAttribute]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[XmlAttribute]
		public string PackageName
		{
			get
			{
				return packageName;
			}
			set
			{
				packageName = value;
			}
		}

		[XmlAttribute]
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		[XmlAttribute]
		public string DataDirectory
		{
			get
			{
				return dataDirectory;
			}
			set
			{
				dataDirectory = value;
			}
		}

		[XmlAttribute]
		public string DeviceProtectedDataDirectory
		{
			get
			{
				return deviceProtectedDataDirectory;
			}
			set
			{
				deviceProtectedDataDirectory = value;
			}
		}

		[XmlAttribute]
		public int VersionCode
		{
			get
			{
				return versionCode;
			}
			set
			{
				versionCode = value;
			}
		}

		[XmlAttribute]
		public long FirstTimeInstalledTimestamp
		{
			get
			{
				return firstTimeInstalledTimestamp;
			}
			set
			{
				firstTimeInstalledTimestamp = value;
			}
		}

		[XmlAttribute]
		public long LastTimeUpdatedTimestamp
		{
			get
			{
				return lastTimeUpdatedTimestamp;
			}
			set
			{
				lastTimeUpdatedTimestamp = value;
			}
		}

		public ApplicationInfo()
		{
			// Name, package name, version and data directory start as empty strings, so their
			// getters return non-null on a new instance; DeviceProtectedDataDirectory stays null
			// and the numeric fields stay zero.
			name = string.Empty;
			packageName = string.Empty;
			version = string.Empty;
			dataDirectory = string.Empty;
		}
	}
}
