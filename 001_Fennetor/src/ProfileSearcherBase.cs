using System.Collections.Generic;
using System.Linq;

using Fennetor.Core;
using Fennetor.IO;

internal abstract class ProfileSearcherBase<TProfile> : ProfileSearchBase, IProfileEnumerable<TProfile> where TProfile : IProfile
{
	public sealed override bool ProfileIsFolder() => true;

	public sealed override IEnumerable<ProfileEntry> EnumerateProfiles(IVolume context, DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options) => this.EnumerateProfiles2(context, directory, names, level, profiles, options).Select(profile => new ProfileWrapper(profile));

	protected abstract IEnumerable<TProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options);
}
