public interface ITriageProfileSearchersManager : IProfilesProvider
{
}
