/*
 * Finds and loads the Android acquisition resources: an XML catalogue that is deserialized into
 * programmer and firmware lists, and a zip archive that holds its own version file. LoadResources
 * reads the catalogue and points each child list back at the loaded object. IsVersionCurrent then
 * compares the catalogue's version with the archive's version numerically through
 * ResourcesVersionInfo. All paths are relative and are handed to FileLocator.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EvidenceCenter.MobileAcquisition.Android.Qualcomm.Programmers;
using EvidenceCenter.MobileAcquisition.Android.Spreadtrum;

namespace EvidenceCenter.MobileAcquisition.Android
{
    [Serializable]
    public class AndroidResources
    {
        /// <summary>
        /// Relative folder for the catalogue, the archive and the images; every relative path here
        /// is built from it.
        /// </summary>
        private const string EdlResourcesRelativePath = @"Resources\android";
        private const string VersionXmlFileName = "VersionInfo.xml";

        public static string AndroidResourcesZipRelativePath
        {
            get
            {
                return Path.Combine(EdlResourcesRelativePath,"dalriria-android-resources.zip");
            }
        }

        private static string AndroidResourcesListRelativePath
        {
            get
            {
                return Path.Combine(EdlResourcesRelativePath,"dalriria-android-resources.xml");
            }
        }

        
        public ProgrammersList ProgrammersList { get; set; }
        public SpdFirmwareList SpdFirmwareList { get; set; }
        public ResourcesVersionInfo Version { get; set; }

		public static string LoadImage(string name)
		{
			// Appends ".png" to the name, so "foo" becomes Resources\android\foo.png, and returns
			// whatever FileLocator finds for that path.
			return FileLocator.FindExistingFile(Path.Combine(EdlResourcesRelativePath,name+".png"));
		}

        public static AndroidResources LoadResources()
        {
			// Stays null unless the stream callback assigns it, so callers must handle a null
			// result.
			AndroidResources result = null;
			SafeInvoker.RunFiltered(delegate
			{
				FileLocator.ReadFileStream(AndroidResourcesListRelativePath, delegate(Stream stream)
				{
					result = FileLocator.DeserializeStream<AndroidResources>(stream);
					if (result == null)
					{
						return;
					}
					if (result.SpdFirmwareList != null)
					{
						// The back-references let each child list reach the object that owns it; a
						// list missing from the catalogue is skipped.
						result.SpdFirmwareList.AndroidRes = result;
					}
					if (result.ProgrammersList != null)
					{
						result.ProgrammersList.AndroidRes = result;
					}
				});
			}, null, null);
            return result;
        }

        public static bool IsAndroidResourcesInstalled
        {
            get
            {
                return FileLocator.HasFileInSearchFolders(AndroidResourcesZipRelativePath);
            }
        }

        public bool IsVersionCurrent()
        {
            // With no archive installed there is nothing to compare against, so the resources
            // count as current.
            if (!IsAndroidResourcesInstalled)
            {
                return true;
            }
            if (Version == null)
            {
                return false;
            }
            // Stays false if the archive callback never runs or deserialization fails before
            // assignment.
            bool result = false;
            FileLocator.UseArchiveStream(AndroidResourcesZipRelativePath, VersionXmlFileName, delegate(Stream stream)
            {
                SafeInvoker.RunFiltered(delegate
                {
                    ResourcesVersionInfo resourcesVersionInfo = (ResourcesVersionInfo)new XmlSerializer(typeof(ResourcesVersionInfo)).Deserialize(stream);
                    // True unless the catalogue version is numerically greater than the one in
                    // the archive. For example, catalogue "12" against archive "10" gives false,
                    // and "10" against "10" gives true.
                    result = !Version.IsNewerThan(resourcesVersionInfo);
                }, null, null);
            }, false);
            return result;
        }
    }
	[Serializable]
	public class ResourcesVersionInfo
	{
		private string version;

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

		public ResourcesVersionInfo()
		{

		}

		public ResourcesVersionInfo(string version)
		{
			Version = version;
		}

		/// <summary>
		/// Parses both versions as integers, and any parse failure yields false. For example, "12"
		/// against "10" gives true, and "abc" against "10" gives false.
		/// </summary>
		public bool IsNewerThan(ResourcesVersionInfo other)
		{
			int thisVersion = default(int);
			if (!int.TryParse(Version, out thisVersion))
			{
				return false;
			}
			int result = default(int);
			if (!int.TryParse(other.Version, out result))
			{
				return false;
			}
			return result < thisVersion;
		}
	}
}
