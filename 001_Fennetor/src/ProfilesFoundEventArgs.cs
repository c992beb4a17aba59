using System;
using System.Collections.Generic;

/// <summary>
/// A batch of profiles a search found.
/// </summary>
public sealed class ProfilesFoundEventArgs : EventArgs
{
    public ProfilesFoundEventArgs(IReadOnlyCollection<ProfileEntry> profiles)
    {
        Profiles = profiles;
    }

    public IReadOnlyCollection<ProfileEntry> Profiles { get; }
}
