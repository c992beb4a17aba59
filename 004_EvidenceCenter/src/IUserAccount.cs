/// <summary>
/// User account with id, display name, rank, department, office and active flag.
/// </summary>
public interface IUserAccount
{
	int Id { get; }
	string DisplayName();
	int Rank();
	string Department();
	string Office();
	bool IsActive();
}
