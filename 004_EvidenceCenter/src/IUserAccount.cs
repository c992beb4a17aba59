/// <summary>
/// User account with its rank and department.
/// </summary>
public interface IUserAccount
{
	int Id { get; }
	string DisplayName { get; }
	int Rank { get; }
	string Department { get; }
	string Office { get; }
	bool IsActive { get; }
}
