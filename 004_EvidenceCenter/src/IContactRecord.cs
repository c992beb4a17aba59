/*
 * Read-only contact entry: name parts, email, phone and address, plus its kind, geolocation and
 * owner key.
 */
using EvidenceCenter.Base.Geolocation;

public interface IContactRecord
{
	int Id { get; }
	string FirstName { get; }
	string LastName { get; }
	string Email { get; }
	string Phone { get; }
	string Address { get; }
	KeyAbstractionType Kind { get; }
	IGeolocationData Geolocation { get; }
	IKeyAbstraction Owner { get; }
}
