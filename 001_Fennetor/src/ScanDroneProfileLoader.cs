/*
 * Yields one drone profile for each scanned folder holding a file name matched by the
 * serial_number search pattern, with no further name filtering.
 */
using System.Collections.Generic;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using Fennetor.IO;
using System.Linq;

class ScanDroneProfileLoader : ProfileProviderRoot
{
	internal static readonly string SearchPattern = "serial_number";

	protected override IEnumerable<DroneProfile> EnumerateProfiles2( IVolume context, DirectoryInfo folder, IList<string> pathMarkers, int level, IList<IProfile> applicationProfiles, ITaskLogger progressContext )
	{
		if( folder.GetFileNames( SearchPattern ).Any() )
		{
			// The profile records the folder's path under a fixed application type.
			yield return new DroneProfile( ApplicationType.DJIGo, this, folder.FullName, DisplayName );
		}
	}
}
