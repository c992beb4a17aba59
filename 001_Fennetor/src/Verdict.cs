/// <summary>
/// Which of two things a check held for.
/// </summary>
public enum Verdict
{
    Neither,
    First,
    Second,
    Both
}
