internal sealed class ProfileWrapper3 : ProfileWrapper, IEnabledItem, ProfileItem
{
	public bool IsEnabled()
	{
		return this.enabled;
	}

	/// <summary>
	/// The enabled flag is fixed for the wrapper's lifetime.
	/// </summary>
	public ProfileWrapper3(ProfileItem item, bool enabled) : base(item.e5())
	{
		this.enabled = enabled;
	}

	private readonly bool enabled;
}
