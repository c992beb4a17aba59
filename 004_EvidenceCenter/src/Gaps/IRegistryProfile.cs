/// <summary>The profile of a registry hive; its files are stored under it.</summary>
public interface IRegistryProfile : IProfile
{
}
