/// <summary>
/// Wraps an IProfile so it can be used as a ProfileEntry and exposes it read-only. DecodeString
/// splits each character into two bytes, XORs each byte with a key that is derived from seed and
/// grows by one per byte, swaps the two bytes and returns the interned string.
/// </summary>
public class ProfileHolder : ProfileEntry
{
    private readonly IProfile _profile;

    public IProfile Profile
    {
        get { return _profile; }
    }

    public ProfileHolder(IProfile profile)
    {
        _profile = profile;
    }

    internal static string DecodeString(string value, int seed)
    {
        char[] chars = value.ToCharArray();
        int key = 2076432256 + seed + 63 + 3 + 99;
        for (int i = 0; i < chars.Length; i++)
        {
            short code = (short)chars[i];
            byte low = (byte)(((code) & 0xFF) ^ key++);
            byte high = (byte)(((code >> 8) & 0xFF) ^ key++);
            byte swap = high;
            high = low;
            low = swap;
            chars[i] = (char)((high << 8) | low);
        }
            
        return string.Intern(new string(chars));
    }
}
