/*
 * Yields at most one drone profile per searched directory when the subclass accepts it, built from
 * the subclass's application type, the directory's full path and the display name.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal abstract class BaseProfileProvider : ProfileProviderRoot
{
	protected BaseProfileProvider()
	{
	}

	protected abstract ApplicationType GetApplicationType();

	protected abstract bool IsMissionDirectory(DirectoryInfo info);

	/// <summary>
	/// Only rootDir decides the result; the other arguments go unused here.
	/// </summary>
	protected override IEnumerable<DroneProfile> EnumerateProfiles2(IVolume context, DirectoryInfo rootDir, IList<string> rootNames, int totalMagicsCount, IList<IProfile> parentProfiles, ITaskLogger options)
	{
		if (this.IsMissionDirectory(rootDir))
		{
			yield return new DroneProfile(this.GetApplicationType(), this, rootDir.FullName, this.DisplayName);
		}
	}
}
