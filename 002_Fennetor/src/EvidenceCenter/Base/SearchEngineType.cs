/*
 * Identifies search engines by fixed numbers; the last three names are alternate spellings that
 * share the values of existing members.
 */
namespace EvidenceCenter.Base
{
	/// <summary>
	/// Поисковые системы
	/// </summary>
	public enum SearchEngineType
	{
		None = 0,
		Google = 1,
		Yandex = 2,
		MailRu = 3,
		Rambler = 4,
		Bing = 5,
		Yahoo = 6,
		QipSearch = 7,
		ICQSearch = 8,
		Aport = 9,
		Baidu = 10,
		Blekko = 11,
		DuckDuckGo = 12,
		Soso = 13,
		Yebol = 14,
		Youdao = 15,
		Ask = 16,
		Aol = 17,
		ICQ = 18,
		QIP = 19,
		Sogou = 20,
		Mail = 21,
		Unknown = 22,
		YouDao = Youdao,
		AOL = Aol,
		YeBol = Yebol
	}

}
