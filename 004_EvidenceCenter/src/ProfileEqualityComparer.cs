/*
 * Lets hashed collections treat two profile entries as the same key whenever their Profile values
 * are equal under the default comparer for IProfile.
 */
using System.Collections.Generic;

/// <summary>
/// Сравнивает записи по их профилю.
/// </summary>
public class ProfileEqualityComparer : IEqualityComparer<ProfileEntry>
{
    public static ProfileEqualityComparer Instance = new ProfileEqualityComparer();

    private static EqualityComparer<IProfile> profileComparer = EqualityComparer<IProfile>.Default;

    public bool Equals(ProfileEntry x, ProfileEntry y)
    {
        // When both Profile values are null, the default comparer counts them as equal.
        return profileComparer.Equals(x.Profile, y.Profile);
    }

    public int GetHashCode(ProfileEntry obj)
    {
        return profileComparer.GetHashCode(obj.Profile);
    }
}
