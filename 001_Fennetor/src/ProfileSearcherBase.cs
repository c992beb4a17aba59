/*
 * Base for profile sources that exist as whole folders. It reports that its profiles are folders
 * and returns nothing when offered a single file. It wraps each typed profile from the subclass's
 * EnumerateProfiles2 in a ProfileWrapper, so callers receive ProfileEntry values.
 */
using System.Collections.Generic;
using System.Linq;

using Fennetor.Core;
using Fennetor.IO;

internal abstract class ProfileSearcherBase<TProfile> : ProfileSearchBase, IProfileEnumerable<TProfile> where TProfile : IProfile
{
	public sealed override bool ProfileIsFolder() => true;

	/// <summary>
	/// A folder source is offered folders only; a single file holds none of its profiles.
	/// </summary>
	public sealed override IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options) => Enumerable.Empty<ProfileEntry>();

	/// <summary>
	/// Select wraps lazily, so EnumerateProfiles2 runs only as the result is enumerated, and it
	/// runs again on each new enumeration.
	/// </summary>
	public sealed override IEnumerable<ProfileEntry> EnumerateProfiles(IVolume context, DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options) => this.EnumerateProfiles2(context, directory, names, level, profiles, options).Select(profile => new ProfileWrapper(profile));

	protected abstract IEnumerable<TProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options);
}
