/*
 * Turns an application type into the file name of the icon the UI shows for it, using one static
 * lookup table built when the class is first used. GetIconName reads that table and falls back to
 * the general applications icon for any type the table lacks, so callers get a name for every
 * type. Many types share an icon; for example, the contact lists of Viber, WhatsApp, Facebook and
 * Ok all map to contact.ico.
 */
using System.Collections.Generic;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Helpers;

namespace Fennetor.Ui.Icons
{
	public static class ApplicationIcons
	{
		/// <summary>
		/// Keyed by application type, this table is filled once by the static initializer and is
		/// not changed afterwards. The collection initializer calls Add for each entry, so listing
		/// the same type twice throws while the type is being initialized, and every later use of
		/// the class then fails. List each type once only. Some values are plain file names and
		/// others come from IcoHelper fields or other calls. The EmptyData entry holds an empty
		/// string.
		/// </summary>
		private static readonly IReadOnlyDictionary<ApplicationType, string> applicationTypeToIconName =
			new Dictionary<ApplicationType, string>
			{
				{ ApplicationType.Qiwi, "qiwi.ico" },
				{ ApplicationType.VkontakteContact, az.h() },
				{ ApplicationType.EverNote, "evernote.ico" },
				{ ApplicationType.Any, "anydo.ico" },
				{ ApplicationType.Uber, az.w() },
				{ ApplicationType.Uber_InDrive, az.w() },
				{ ApplicationType.DeprecatedGps, az.lr() },
				{ ApplicationType.EventsInfo, az.lr() },
				{ ApplicationType.Username, az.ly() },
				{ ApplicationType.Net, az.ly() },
				{ ApplicationType.NetHistory, az.s() },
				{ ApplicationType.IpBehaviorInfo, az.n() },
				{ ApplicationType.ViberContact, "contact.ico" },
				{ ApplicationType.WhatsAppContact, "contact.ico" },
				{ ApplicationType.Linkedin, "linkedin.ico" },
				{ ApplicationType.GoogleDuo, "googleduo.ico" },
				{ ApplicationType.Foursquare, "foursquare.ico" },
				{ ApplicationType.Translator, az.lr() },
				{ ApplicationType.TelegramChat, az.ly() },
				{ ApplicationType.FacebookContact, "contact.ico" },
				{ ApplicationType.Viber, az.w() },
				{ ApplicationType.WhatsApp, az.h() },
				{ ApplicationType.Tinder, "tinder.ico" },
				{ ApplicationType.SinaWeibo, "sinaweibo.ico" },
				{ ApplicationType.Whisper, "whisper.ico" },
				{ ApplicationType.Zello, "zello.ico" },
				{ ApplicationType.TinderContact, "tinder.ico" },
				{ ApplicationType.ZelloContact, "zello.ico" },
				{ ApplicationType.WhisperContact, "whisper.ico" },
				{ ApplicationType.Pinterest, "pinterest.ico" },
				{ ApplicationType.Instagram, "instagram.ico" },
				{ ApplicationType.WhatsApp_Beta, az.o() },
				{ ApplicationType.Facebook, az.h() },
				{ ApplicationType.FacebookMessages, az.k() },
				{ ApplicationType.ProxyConnections, EvidenceCenter.Helpers.IcoHelper.IpConnecions },
				{ ApplicationType.FacebookMessages_MessengerLite, az.k() },
				{ ApplicationType.Pokemonwp, "pokemongo.ico" },
				{ ApplicationType.Uber_Eats, "uber.ico" },
				{ ApplicationType.Notepad, "evernote.ico" },
				{ ApplicationType.OkContact, "contact.ico" },
				{ ApplicationType.AnyDo, "anydo.ico" },
				{ ApplicationType.Zalo, "zalo.ico" },
				{ ApplicationType.EverNote_Notebook, "evernote.ico" },
				{ ApplicationType.Vkontakte, az.u() },
				{ ApplicationType.OkMessages, az.u() },
				{ ApplicationType.Gettaxi, "gettaxi.ico" },
				{ ApplicationType.OkGifts, az.u() },
				{ ApplicationType.ProfileInfo, az.u() },
				{ ApplicationType.Badoo, az.q() },
				{ ApplicationType.GooglePlus, az.h() },
				{ ApplicationType.GPS, az.lc() },
				{ ApplicationType.EmptyData, string.Empty },
				{ ApplicationType.UberDriver, "uber.ico" },
				{ ApplicationType.UserDict, az.n() },
				{ ApplicationType.Yandex_Taxi_Contact, "contact.ico" },
				{ ApplicationType.SystemDict, az.n() },
				{ ApplicationType.KateMobile, "katemobile.ico" },
				{ ApplicationType.Yandex_Taxi, "yandextaxi.ico" },
				{ ApplicationType.Telegram, "telegram.ico" },
				{ ApplicationType.Snapchat, "Snapchat.ico" },
				{ ApplicationType.FacebookMessages_FacebookLite, az.k() },
				{ ApplicationType.YoutubeSearchHistory, az.h() },
				{ ApplicationType.MailRuMessenger, az.lr() },
				{ ApplicationType.MailRugo, az.lr() },
				{ ApplicationType.SamsungStickers, az.o() },
				{ ApplicationType.SamsungStickers_Ugc, az.h() },
				{ ApplicationType.SecurityGps, az.lc() },
				{ ApplicationType.Windows10Maps, "windows10maps.ico" },
				{ ApplicationType.Gettaxi_Driver, "gettaxi.ico" },
				{ ApplicationType.Official_maps_me, az.lc() },
				{ ApplicationType.Mifit, "mifit.ico" },
				{ ApplicationType.Fitbit, "fitbit.ico" },
				{ ApplicationType.Contacts, "contact.ico" },
				{ ApplicationType.WeatherData, az.i() },
				{ ApplicationType.GeolocationData, EvidenceCenter.Helpers.IcoHelper.GeolocationDataIco },
				{ ApplicationType.Ctrip, "ctrip.ico" },
				{ ApplicationType.Historymap, az.w() },
				{ ApplicationType.GoogleTranslate, EvidenceCenter.Helpers.IcoHelper.GoogleTranslateIco },
				{ ApplicationType.Instagram_Stories, "instagram.ico" },
				{ ApplicationType.FacebookMessenger_Stories, "facebookmessenger.ico" },
				{ ApplicationType.PaymentSystem, az.h() },
				{ ApplicationType.Skout, EvidenceCenter.Helpers.IcoHelper.SkoutIco },
				{ ApplicationType.GoogleKeep, EvidenceCenter.Helpers.IcoHelper.GoogleKeepIco },
				{ ApplicationType.Notes, "evernote.ico" },
				{ ApplicationType.LinkedinMessages, "linkedin.ico" },
			};

		/// <summary>
		/// Returns the stored name as is, even when it is empty. EmptyData is a key in the table,
		/// so it yields string.Empty rather than the fallback. Only types with no entry, such as
		/// any ApplicationType value not listed above, reach the last line.
		/// </summary>
		public static string GetIconName(ApplicationType type)
		{
			if (applicationTypeToIconName.TryGetValue(type, out var iconName))
			{
				return iconName;
			}

			// This is the shared default for every type without an entry. Adding an entry for a
			// type moves it off this default.
			return EvidenceCenter.Helpers.IcoHelper.ApplicationsIco;
		}
	}
}
