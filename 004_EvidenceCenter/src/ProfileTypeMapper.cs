/*
 * Picks an artifact id for a profile type: a positive id the profile already carries wins, Type7
 * always forces 198, and a fixed per-type table is used only as a fallback.
 */
using Fennetor.Core.DataModel.Profile;

public static class ProfileTypeMapper
{
	public static int MapProfileType(ProfileType profileType, int previousArtifactId)
	{
		int artifactId = previousArtifactId;
		// Type7 overrides any previous id, even a positive one.
		if (profileType == ProfileType.Type7)
		{
			artifactId = 198;
		}

		// A positive id is returned as is: previous 5 with Type8 gives 5, not 40000.
		if (artifactId > 0)
		{
			return artifactId;
		}

		switch (profileType)
		{
			case ProfileType.Type8:
				artifactId = 40000;
				break;
			case ProfileType.Type9:
				artifactId = 30000;
				break;
			case ProfileType.Type11:
				artifactId = 414;
				break;
			case ProfileType.Type12:
				artifactId = 415;
				break;
			case ProfileType.Type14:
				artifactId = 473;
				break;
			case ProfileType.Type15:
				artifactId = 429;
				break;
			case ProfileType.Type16:
				artifactId = 428;
				break;
			case ProfileType.Type21:
				artifactId = 426;
				break;
			case ProfileType.Type23:
				artifactId = 493;
				break;
			case ProfileType.Type26:
				artifactId = 100000;
				break;
			case ProfileType.Type27:
				artifactId = 50000;
				break;
			case ProfileType.Type30:
				artifactId = 574;
				break;
		}

		// Types missing from the switch keep the non-positive previous value, so -1 stays -1.
		return artifactId;
	}

	public static int MapProfile(IProfile profile)
	{
		return ProfileTypeMapper.MapProfileType(profile.ProfileType, profile.DataTypeInfoId);
	}
}
