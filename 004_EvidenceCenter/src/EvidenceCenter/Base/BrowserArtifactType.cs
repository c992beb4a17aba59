/*
 * Browser artifact kinds start at 1, so the default value 0 matches no member.
 */
namespace EvidenceCenter.Base
{
	public enum BrowserArtifactType
	{
		Url = 1,
		Cookie = 2,
		Password = 3,
		Cache = 4,
		Favorite = 5,
		TypedUrl = 6,
		FormValue = 7,
		Download = 8,
		TopSites = 9,
		CreditCard = 10,
		Session = 11,
		Screenshot = 12,
		Link = 13,
		History = 14,
		/// <summary>
		/// Favorites aliases Favorite (both 5), so a switch cannot list both as case labels.
		/// </summary>
		Favorites = Favorite,
		HandWrittenComment = 15,
		Picture = 16,
		PaymentCard = 17,
		TopVisitedSites = 18
	}
}
