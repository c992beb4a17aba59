/// <summary>
/// An analyzer that reads one profile and hands back the store it filled from it.
/// </summary>
internal interface IProfileFactory<out TStore, in TProfile>
{
    TStore CreateLegacy2(TProfile profile, ITaskLogger options);
}
