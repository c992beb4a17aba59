/*
 * Lists the categories a URL can be given, from None through fixed site kinds to Custom and Other.
 */
namespace EvidenceCenter.Base
{
	public enum UrlCategory
	{
		None,
		AdultSites,
		CloudApplications,
		DatingSites,
		P2PApplications,
		SocialNetworks,
		Custom,
		Other
	}
}
