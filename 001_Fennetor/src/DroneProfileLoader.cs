/*
 * Subclasses supply a search pattern, a name filter and an application type, and each scanned
 * folder then yields at most one drone profile.
 */
using System.Collections.Generic;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using Fennetor.IO;
using System;
using System.Linq;

abstract class DroneProfileLoader : ProfileProviderRoot
{
	internal abstract string GetSearchPattern();
	internal abstract Func<string, bool> GetFileFilter();

	internal abstract ApplicationType GetApplicationType();

	protected override IEnumerable<DroneProfile> EnumerateProfiles2( IVolume context, DirectoryInfo folder, IList<string> pathMarkers, int level, IList<IProfile> applicationProfiles, ITaskLogger progressContext )
	{
		// Any stops at the first matching name that passes the filter, and the profile records the
		// folder path rather than the file.
		if( folder.GetFileNames( GetSearchPattern() ).Any( GetFileFilter() ) )
		{
			yield return new DroneProfile( GetApplicationType(), this, folder.FullName, DisplayName );
		}
	}
}
