/// <summary>
/// Holds one public integer constant, fixed at compile time at 196.
/// </summary>
public class FixedLimits
{
    public const int Limit = sizeof(int) * 49; // 4 * 49 = 196
}
