using EvidenceCenter.Base.Search;

/// <summary>
/// Location record that holds a region, locality, district and Okato value.
/// </summary>
public interface IOkatoLocation : IKeyAbstraction, ILocationItem, IDatabaseItem2, IAttachmentHolder
{
	int Level { get; }
	string Region { get; }
	string Locality { get; set; }
	string District { get; set; }
	/// <summary>
	/// Code is typed as ItemState, not as a string code.
	/// </summary>
	ItemState Code { get; set; }
	Okato Okato { get; set; }
}
