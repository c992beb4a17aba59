// ReSharper disable once CheckNamespace
public interface IKeyAbstraction
{
	/// <summary>
	/// IProfile extends this, so every profile carries this type and Id.
	/// </summary>
	KeyAbstractionType KeyAbstractionType { get; }
	int Id { get; }
}
