/*
 * Location entry with a level and region, and a locality, district, state code and Okato value,
 * each read and set through method pairs.
 */
using EvidenceCenter.Base.Search;

public interface IOkatoLocation : IKeyAbstraction, ILocationItem, IDatabaseItem2, IAttachmentHolder
{
	int Level();
	string Region();
	string Locality();
	void SetLocality(string value);
	string District();
	void SetDistrict(string value);
	ItemState Code();
	void SetCode(ItemState value);
	Okato Okato();
	void SetOkato(Okato value);
}
