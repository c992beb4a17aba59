/// <summary>
/// Re-wraps an entry's profile and adds a fixed enabled flag read through IsEnabled.
/// </summary>
internal sealed class ProfileWrapper3 : ProfileWrapper, IEnabledItem, ProfileEntry
{
	public bool IsEnabled()
	{
		return this.enabled;
	}

	public ProfileWrapper3(ProfileEntry item, bool enabled) : base(item.Profile)
	{
		this.enabled = enabled;
	}

	private readonly bool enabled;
}
