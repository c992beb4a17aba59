/*
 * Chooses the icon file name the UI shows for browser data. One overload maps a browser kind to a
 * per-browser icon, and another maps a kind of browser record (link, cookie, password and so on)
 * to an IcoHelper icon. The other two overloads translate overview categories and key abstraction
 * kinds into that record kind, then call the record overload, so each record kind's icon is
 * decided in one place. Every overload ends in a default that returns IcoHelper.BrowsersIco.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;

namespace Fennetor.Ui.Icons
{
	public static class BrowserIcons
	{
		/// <summary>
		/// Several variants of one browser family share a file. For example, Opera, OperaMini and
		/// Opera55 all give Opera.ico, and IE, IEMobile, Trident and EdgeMobile all give
		/// InternetExplorer.ico. Any browser kind not listed falls through to
		/// IcoHelper.BrowsersIco. The names are returned exactly as written, with mixed letter case
		/// such as Opera.ico beside maxthon.ico.
		/// </summary>
		public static string GetIconName(BrowserType browserType)
		{
			switch (browserType)
			{
				case BrowserType.Opera:
				case BrowserType.OperaMini:
				case BrowserType.Opera55:

					return "Opera.ico";

				case BrowserType.Chrome:

					return "Chrome.ico";

				case BrowserType.Safari:

					return "Safari.ico";

				case BrowserType.FireFox:
				case BrowserType.FireFoxMobile:
				case BrowserType.GeckoBased:
				case BrowserType.Cyberfox:

					return "Firefox.ico";

				case BrowserType.DefaultAndroid:

					return "Androidbrowser.ico";

				case BrowserType.AndroidWebView:

					return "android.ico";

				case BrowserType.IE:

					return "InternetExplorer.ico";

				case BrowserType.IEMobile:
				case BrowserType.Trident:

					return "InternetExplorer.ico";

				case BrowserType.EdgeMobile:

					return "InternetExplorer.ico";

				case BrowserType.Flash:

					return "flash.ico";

				case BrowserType.Avant:

					return "Avant.ico";

				case BrowserType.TorBrowser:

					return "tor_browser.ico";

				case BrowserType.TorBrowserV8:

					return "tor_browser.ico";

				case BrowserType.Maxthon:
				case BrowserType.MaxthonPc:

					return "maxthon.ico";

				case BrowserType.MaxthonCloud:

					return "maxthon.ico";

				case BrowserType.Yandex:

					return "yandexbrowser.ico";

				case BrowserType.Dolphin:
				case BrowserType.DolphinAndroid:

					return "dolphin.ico";

				case BrowserType.Browser360ext:

					return "360extremeexplorer.ico";

				case BrowserType.MercuryBrowser:
				case BrowserType.MercuryBrowserIncognitoMode:

					return "mercurybrowser.ico";

				case BrowserType.Baidu:

					return "baidu.ico";

				case BrowserType.UC:

					return "ucbrowser.ico";

				case BrowserType.UCGlobalUMode:

					return "ucbrowser.ico";

				case BrowserType.Puffin:
				case BrowserType.PuffinIncognito:
				case BrowserType.PuffinPro:

					return "puffin.ico";

				case BrowserType.Downloads:

					return "downloads.ico";

				case BrowserType.SamsungBrowser:

					return "samsungbrowser.ico";

				default:

					return IcoHelper.BrowsersIco;
			}
		}

		/// <summary>
		/// Maps a kind of browser record to its icon. History returns the same BrowsersIco as the
		/// default branch, so history records and unlisted kinds get the same icon. Picture and
		/// PaymentCard use PicturesIco and PaymentCardsIco rather than a Browsers-named icon.
		/// </summary>
		public static string GetIconName(BrowserArtifactType browserArtifactType)
		{
			switch (browserArtifactType)
			{
				case BrowserArtifactType.Link:
					{
						return IcoHelper.BrowsersLinkIco;
					}
				case BrowserArtifactType.History:
					{
						return IcoHelper.BrowsersIco;
					}
				case BrowserArtifactType.Password:
					{
						return IcoHelper.BrowsersPasswordIco;
					}
				case BrowserArtifactType.Session:
					{
						return IcoHelper.BrowsersSessionIco;
					}
				case BrowserArtifactType.Favorites:
					{
						return IcoHelper.BrowsersFavoriterIco;
					}
				case BrowserArtifactType.Cookie:
					{
						return IcoHelper.BrowsersCookiesIco;
					}
				case BrowserArtifactType.HandWrittenComment:
					{
						return IcoHelper.BrowsersHandIco;
					}
				case BrowserArtifactType.FormValue:
					{
						return IcoHelper.BrowsersFormIco;
					}
				case BrowserArtifactType.Download:
					{
						return IcoHelper.BrowsersDownloadIco;
					}
				case BrowserArtifactType.Picture:
					{
						return IcoHelper.PicturesIco;
					}
				case BrowserArtifactType.PaymentCard:
					{
						return IcoHelper.PaymentCardsIco;
					}
				case BrowserArtifactType.TopVisitedSites:
					{
						return IcoHelper.BrowsersTopIco;
					}
				default:
					{
						return IcoHelper.BrowsersIco;
					}
			}
		}

		/// <summary>
		/// Converts an overview category to a record kind and passes it to the record overload, so
		/// both overloads give the same icon for a kind. For example, InternetCookie becomes Cookie
		/// and yields IcoHelper.BrowsersCookiesIco. Categories with no case here leave the kind
		/// null.
		/// </summary>
		public static string GetIconName(OverviewType overviewType)
		{
			BrowserArtifactType? browserArtifactType;
			switch (overviewType)
			{
				case OverviewType.InternetLink:
					{
						browserArtifactType = BrowserArtifactType.Link;
						break;
					}
				case OverviewType.InternetCookie:
					{
						browserArtifactType = BrowserArtifactType.Cookie;
						break;
					}
				case OverviewType.InternetHistory:
					{
						browserArtifactType = BrowserArtifactType.History;
						break;
					}
				case OverviewType.InternetPassword:
					{
						browserArtifactType = BrowserArtifactType.Password;
						break;
					}
				case OverviewType.InternetFavorite:
					{
						browserArtifactType = BrowserArtifactType.Favorites;
						break;
					}
				case OverviewType.InternetForm:
					{
						browserArtifactType = BrowserArtifactType.FormValue;
						break;
					}
				case OverviewType.InternetDownload:
					{
						browserArtifactType = BrowserArtifactType.Download;
						break;
					}
				case OverviewType.InternetTopVisitedSites:
					{
						browserArtifactType = BrowserArtifactType.TopVisitedSites;
						break;
					}
				case OverviewType.InternetWriten:
					{
						browserArtifactType = BrowserArtifactType.HandWrittenComment;
						break;
					}
				case OverviewType.InternetSession:
					{
						browserArtifactType = BrowserArtifactType.Session;
						break;
					}
				default:
					{
						browserArtifactType = null;
						break;
					}
			}
			// Null means no record kind matched. With no value to pass on, the method returns the
			// general browsers icon directly.
			if (!browserArtifactType.HasValue)
			{
				return IcoHelper.BrowsersIco;
			}
			return GetIconName(browserArtifactType.Value);
		}

		/// <summary>
		/// Does the same translation as the overview overload, for key abstraction kinds; Writen
		/// becomes HandWrittenComment and Form becomes FormValue. Neither translating overload
		/// produces Picture or PaymentCard, so those two icons come only from calling the record
		/// overload directly.
		/// </summary>
		public static string GetIconName(KeyAbstractionType keyAbstractionType)
		{
			BrowserArtifactType? browserArtifactType;
			switch (keyAbstractionType)
			{
				case KeyAbstractionType.Link:
					{
						browserArtifactType = BrowserArtifactType.Link;
						break;
					}
				case KeyAbstractionType.Password:
					{
						browserArtifactType = BrowserArtifactType.Password;
						break;
					}
				case KeyAbstractionType.Cookie:
					{
						browserArtifactType = BrowserArtifactType.Cookie;
						break;
					}
				case KeyAbstractionType.Favorite:
					{
						browserArtifactType = BrowserArtifactType.Favorites;
						break;
					}
				case KeyAbstractionType.Writen:
					{
						browserArtifactType = BrowserArtifactType.HandWrittenComment;
						break;
					}
				case KeyAbstractionType.Form:
					{
						browserArtifactType = BrowserArtifactType.FormValue;
						break;
					}
				case KeyAbstractionType.History:
					{
						browserArtifactType = BrowserArtifactType.History;
						break;
					}
				case KeyAbstractionType.Download:
					{
						browserArtifactType = BrowserArtifactType.Download;
						break;
					}
				case KeyAbstractionType.TopVisitedSites:
					{
						browserArtifactType = BrowserArtifactType.TopVisitedSites;
						break;
					}
				case KeyAbstractionType.Session:
					{
						browserArtifactType = BrowserArtifactType.Session;
						break;
					}
				default:
					{
						browserArtifactType = null;
						break;
					}
			}
			// Unmatched kinds get the general browsers icon, the same result the record overload
			// gives for History.
			if (!browserArtifactType.HasValue)
			{
				return IcoHelper.BrowsersIco;
			}
			return GetIconName(browserArtifactType.Value);
		}
	}
}
