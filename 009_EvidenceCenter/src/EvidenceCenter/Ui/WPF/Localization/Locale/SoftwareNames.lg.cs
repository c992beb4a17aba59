/*
 * Maps many program, artifact and platform labels to display text, each exposed as a static
 * get-only string that calls LocalizationHelper.GetLocalizedStringResource on every read. Every
 * key is "Properties_SoftwareNames_" followed by the exact property name, case included. The
 * entries cover browsers, mail and chat clients, and Windows, iOS, macOS and Linux items, with no
 * shared state between them. No getter caches, validates or falls back, so callers see the
 * helper's result unchanged.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// SoftwareNames.
    /// </summary>
    public static class SoftwareNames
    {
        /// <summary>
        /// FAR.
        /// </summary>
        public static string FAR   
        {
             get
             {
              // FAR shows the key rule at its simplest: the prefix "Properties_SoftwareNames_"
              // plus "FAR", with the all-capital spelling copied letter for letter.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_FAR");
             }
        }
        /// <summary>
        /// InternetExplorer.
        /// </summary>
        public static string InternetExplorer   
        {
             get
             {
              // InternetExplorer and InternetExplorer10 pass two different keys, so their texts
              // can differ. The trailing digits are part of the key string, not a version value
              // handed to the helper.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_InternetExplorer");
             }
        }
        /// <summary>
        /// InternetExplorer10.
        /// </summary>
        public static string InternetExplorer10   
        {
             // There is no backing field behind this accessor. Two reads in a row therefore make
             // two separate calls to the helper.
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_InternetExplorer10");
             }
        }
        /// <summary>
        /// MsnLiveMessenger.
        /// </summary>
        public static string MsnLiveMessenger   
        {
             get
             {
              // Keys are written out as literals rather than built with nameof. Renaming this
              // property leaves the old key in place, so keeping the prefix-plus-name pattern
              // means editing both the name and the literal.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MsnLiveMessenger");
             }
        }
        /// <summary>
        /// MSPaint.
        /// </summary>
        public static string MSPaint   
        {
             get
             {
              // The capital "MS" in MSPaint is kept in the key. A change of case in either the
              // name or the literal would break the pattern the rest of the class follows.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MSPaint");
             }
        }
        /// <summary>
        /// Regedit.
        /// </summary>
        public static string Regedit   
        {
             get
             {
              // Each key is the prefix plus a property name, and C# allows only one member with a
              // given name in a class. As a result, no two getters here ask for the same key.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Regedit");
             }
        }
        /// <summary>
        /// SearchAssistant.
        /// </summary>
        public static string SearchAssistant   
        {
             get
             {
              // The property has only a getter, so an assignment such as
              // SoftwareNames.SearchAssistant = "x" does not compile. The text comes only from
              // what the helper returns for this key.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_SearchAssistant");
             }
        }
        /// <summary>
        /// TerminalClient.
        /// </summary>
        public static string TerminalClient   
        {
             get
             {
              // Like every entry, this getter does no null or empty check on the helper's result
              // and passes it to the caller as is.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_TerminalClient");
             }
        }
        /// <summary>
        /// Windows.
        /// </summary>
        public static string Windows   
        {
             get
             {
              // Windows and WindowsExplorer pass two different literals, each ending in its own
              // full property name.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Windows");
             }
        }
        /// <summary>
        /// WindowsExplorer.
        /// </summary>
        public static string WindowsExplorer   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WindowsExplorer");
             }
        }
        /// <summary>
        /// WordPad.
        /// </summary>
        public static string WordPad   
        {
             get
             {
              // WordPad keeps the capital P in both the property and the key, so they match letter
              // for letter.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WordPad");
             }
        }
        /// <summary>
        /// Common File Dialog.
        /// </summary>
        public static string CommonFileDialog   
        {
             get
             {
              // The summary reads "Common File Dialog." with spaces, but the key follows the
              // property name CommonFileDialog, which has none.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_CommonFileDialog");
             }
        }
        /// <summary>
        /// Microsoft DVD Wizard.
        /// </summary>
        public static string MicrosoftDvdWizard   
        {
             get
             {
              // Dvd is written in mixed case here, so the helper receives
              // "..._MicrosoftDvdWizard". A key spelled with "DVD" would be a different string.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MicrosoftDvdWizard");
             }
        }
        /// <summary>
        /// WindowsMediaPlayer.
        /// </summary>
        public static string WindowsMediaPlayer   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WindowsMediaPlayer");
             }
        }
        /// <summary>
        /// MicrosoftOffice.
        /// </summary>
        public static string MicrosoftOffice   
        {
             get
             {
              // MicrosoftOffice and the three entries after it (MicrosoftExcel,
              // MicrosoftPowerPoint, MicrosoftWord) each pass their own key, so the suite label
              // and the single programs resolve independently.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MicrosoftOffice");
             }
        }
        /// <summary>
        /// MicrosoftExcel.
        /// </summary>
        public static string MicrosoftExcel   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MicrosoftExcel");
             }
        }
        /// <summary>
        /// MicrosoftPowerPoint.
        /// </summary>
        public static string MicrosoftPowerPoint   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MicrosoftPowerPoint");
             }
        }
        /// <summary>
        /// MicrosoftWord.
        /// </summary>
        public static string MicrosoftWord   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MicrosoftWord");
             }
        }
        /// <summary>
        /// WirelessNetwork.
        /// </summary>
        public static string WirelessNetwork   
        {
             get
             {
              // WirelessNetwork and Network use distinct keys. NetworkSettings, NetworkServices
              // and NetworkInterfaces add three more, giving five network-named entries that share
              // no text by construction.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WirelessNetwork");
             }
        }
        /// <summary>
        /// Network.
        /// </summary>
        public static string Network   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Network");
             }
        }
        /// <summary>
        /// Yahoo.
        /// </summary>
        public static string Yahoo   
        {
             get
             {
              // Chat names such as Yahoo, Skype, ICQ and Trillian are spread through the class
              // rather than grouped. The order of declaration has no effect on any lookup.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Yahoo");
             }
        }
        /// <summary>
        /// Skype.
        /// </summary>
        public static string Skype   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Skype");
             }
        }
        /// <summary>
        /// Chrome.
        /// </summary>
        public static string Chrome   
        {
             get
             {
              // Chrome, Firefox, Opera and Safari are declared together here, while Maxthon,
              // Yandex, Tor, Avant and WinPuffin come much later. All use the same prefix rule.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Chrome");
             }
        }
        /// <summary>
        /// Firefox.
        /// </summary>
        public static string Firefox   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Firefox");
             }
        }
        /// <summary>
        /// Firefox3.
        /// </summary>
        public static string Firefox3   
        {
             get
             {
              // A C# identifier may hold digits after its first character, so the 3 belongs to
              // both the name and the key "..._Firefox3". That key is separate from the one used
              // by Firefox.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Firefox3");
             }
        }
        /// <summary>
        /// Opera.
        /// </summary>
        public static string Opera   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Opera");
             }
        }
        /// <summary>
        /// Safari.
        /// </summary>
        public static string Safari   
        {
             get
             {
              // Safari here and SafariHistory further down are different keys, so a caller has to
              // pick the property that matches the label it wants.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Safari");
             }
        }
        /// <summary>
        /// Microsoft Outlook.
        /// </summary>
        public static string Outlook   
        {
             get
             {
              // The summary says "Microsoft Outlook.", yet the property and the key both use just
              // Outlook. The returned wording is whatever the helper gives for "..._Outlook".
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Outlook");
             }
        }
        /// <summary>
        /// Outlook Express.
        /// </summary>
        public static string OutlookExpress   
        {
             get
             {
              // OutlookExpress is its own literal and is not built from Outlook's key.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_OutlookExpress");
             }
        }
        /// <summary>
        /// TheBat.
        /// </summary>
        public static string TheBat   
        {
             get
             {
              // The key keeps the leading "The" because it copies the whole property name TheBat.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_TheBat");
             }
        }
        /// <summary>
        /// Thunderbird.
        /// </summary>
        public static string Thunderbird   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Thunderbird");
             }
        }
        /// <summary>
        /// Windows Live Mail.
        /// </summary>
        public static string WindowsLiveMail   
        {
             get
             {
              // The spaces in the summary ("Windows Live Mail.") never reach the key, which is the
              // prefix plus WindowsLiveMail.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WindowsLiveMail");
             }
        }
        /// <summary>
        /// UserAssist.
        /// </summary>
        public static string UserAssist   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_UserAssist");
             }
        }
        /// <summary>
        /// ApplicationStartup.
        /// </summary>
        public static string ApplicationStartup   
        {
             get
             {
              // UserAssist, ApplicationStartup and RegisteredApplication follow the same prefix
              // rule as the program names above. The prefix does not change with the kind of
              // entry.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ApplicationStartup");
             }
        }
        /// <summary>
        /// RegisteredApplication.
        /// </summary>
        public static string RegisteredApplication   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RegisteredApplication");
             }
        }
        /// <summary>
        /// Acrobat Recent File.
        /// </summary>
        public static string AcrobatRecentFile   
        {
             get
             {
              // The summary has spaces ("Acrobat Recent File."), but the key joins the words as
              // AcrobatRecentFile, matching the property.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_AcrobatRecentFile");
             }
        }
        /// <summary>
        /// ConnectedUsbDevice.
        /// </summary>
        public static string ConnectedUsbDevice   
        {
             get
             {
              // Usb is written in mixed case in both the name and the key. A literal spelled with
              // "USB" would be a different key.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ConnectedUsbDevice");
             }
        }
        /// <summary>
        /// Time Zone.
        /// </summary>
        public static string TimeZone   
        {
             get
             {
              // The summary says "Time Zone.", while the key joins the words as TimeZone, matching
              // the property.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_TimeZone");
             }
        }
        /// <summary>
        /// MountedDevice.
        /// </summary>
        public static string MountedDevice   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MountedDevice");
             }
        }
        /// <summary>
        /// ShutDownTime.
        /// </summary>
        public static string ShutDownTime   
        {
             get
             {
              // ShutDownTime has a capital D, and the literal copies it.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ShutDownTime");
             }
        }
        /// <summary>
        /// RecentApplications.
        /// </summary>
        public static string RecentApplications   
        {
             get
             {
              // RecentApplications, RecentDocuments, RecentHosts, RecentPlaces, RecentFolders,
              // RecentMoveAndCopyDestinations, RecentSearches and RecentActivity are eight
              // separate keys. They share the word "Recent" only through their names.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentApplications");
             }
        }
        /// <summary>
        /// RecentDocuments.
        /// </summary>
        public static string RecentDocuments   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentDocuments");
             }
        }
        /// <summary>
        /// RecentHosts.
        /// </summary>
        public static string RecentHosts   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentHosts");
             }
        }
        /// <summary>
        /// DockPanel.
        /// </summary>
        public static string DockPanel   
        {
             get
             {
              // DockPanel here is a string property, not the WPF layout type. Inside this class a
              // bare DockPanel refers to this member, so the WPF type would need to be written out
              // in full.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_DockPanel");
             }
        }
        /// <summary>
        /// GlobalPreferences
        /// </summary>
        public static string GlobalPreferences   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_GlobalPreferences");
             }
        }
        /// <summary>
        /// RecentPlaces
        /// </summary>
        public static string RecentPlaces   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentPlaces");
             }
        }
        /// <summary>
        /// SearchProviders
        /// </summary>
        public static string SearchProviders   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_SearchProviders");
             }
        }
        /// <summary>
        /// NetworkSettings
        /// </summary>
        public static string NetworkSettings   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_NetworkSettings");
             }
        }
        /// <summary>
        /// NetworkServices
        /// </summary>
        public static string NetworkServices   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_NetworkServices");
             }
        }
        /// <summary>
        /// ProxyExceptions
        /// </summary>
        public static string ProxyExceptions   
        {
             get
             {
              // NetworkSettings, NetworkServices, ProxyExceptions and IpSettings form one run of
              // keys. IpSettings writes Ip in mixed case, and its key copies that.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ProxyExceptions");
             }
        }
        /// <summary>
        /// IpSettings
        /// </summary>
        public static string IpSettings   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_IpSettings");
             }
        }
        /// <summary>
        /// Spotlight
        /// </summary>
        public static string Spotlight   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Spotlight");
             }
        }
        /// <summary>
        /// RecentFolders
        /// </summary>
        public static string RecentFolders   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentFolders");
             }
        }
        /// <summary>
        /// RecentMoveAndCopyDestinations
        /// </summary>
        public static string RecentMoveAndCopyDestinations   
        {
             get
             {
              // The full name RecentMoveAndCopyDestinations is added to the prefix without
              // shortening, so the key is as long as the property name plus the prefix.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentMoveAndCopyDestinations");
             }
        }
        /// <summary>
        /// RecentSearches
        /// </summary>
        public static string RecentSearches   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentSearches");
             }
        }
        /// <summary>
        /// PairedBluetoothDevices
        /// </summary>
        public static string PairedBluetoothDevices   
        {
             get
             {
              // PairedBluetoothDevices, OtherBluetoothDevices and ObservedBluetoothDevices are
              // three keys that differ only in their first word.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_PairedBluetoothDevices");
             }
        }
        /// <summary>
        /// OtherBluetoothDevices
        /// </summary>
        public static string OtherBluetoothDevices   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_OtherBluetoothDevices");
             }
        }
        /// <summary>
        /// ObservedBluetoothDevices
        /// </summary>
        public static string ObservedBluetoothDevices   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ObservedBluetoothDevices");
             }
        }
        /// <summary>
        /// ChangeDefaultFileAssociation
        /// </summary>
        public static string ChangeDefaultFileAssociation   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ChangeDefaultFileAssociation");
             }
        }
        /// <summary>
        /// LogonScripts
        /// </summary>
        public static string LogonScripts   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_LogonScripts");
             }
        }
        /// <summary>
        /// ModifyExistingService
        /// </summary>
        public static string ModifyExistingService   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ModifyExistingService");
             }
        }
        /// <summary>
        /// ScheduledTask
        /// </summary>
        public static string ScheduledTask   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ScheduledTask");
             }
        }
        /// <summary>
        /// BamDam
        /// </summary>
        public static string BamDam   
        {
             get
             {
              // BamDam is a single identifier, so the key ends in "BamDam" as one token with no
              // separator.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_BamDam");
             }
        }
        /// <summary>
        /// Amcache
        /// </summary>
        public static string Amcache   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Amcache");
             }
        }
        /// <summary>
        /// Syscache
        /// </summary>
        public static string Syscache   
        {
             get
             {
              // Amcache and Syscache capitalise only their first letter, and their keys match that
              // spelling.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Syscache");
             }
        }
        /// <summary>
        /// AppShimming
        /// </summary>
        public static string AppShimming   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_AppShimming");
             }
        }
        /// <summary>
        /// Debugger Attach
        /// </summary>
        public static string DebuggerAttach   
        {
             get
             {
              // The summary reads "Debugger Attach" with a space, while the key uses
              // DebuggerAttach as one word, the same as the property.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_DebuggerAttach");
             }
        }
        /// <summary>
        /// iOSAccounts
        /// </summary>
        public static string iOSAccounts   
        {
             get
             {
              // From here the iOS entries begin with a lowercase i, which C# allows in property
              // names. The key copies it, giving "..._iOSAccounts".
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAccounts");
             }
        }
        /// <summary>
        /// iOSAppActivity.
        /// </summary>
        public static string iOSAppActivity   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAppActivity");
             }
        }
        /// <summary>
        /// iOSAppInFocus.
        /// </summary>
        public static string iOSAppInFocus   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAppInFocus");
             }
        }
        /// <summary>
        /// iOSAppInstall
        /// </summary>
        public static string iOSAppInstall   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAppInstall");
             }
        }
        /// <summary>
        /// iOSAppUsage
        /// </summary>
        public static string iOSAppUsage   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAppUsage");
             }
        }
        /// <summary>
        /// iOSAppUsageOther
        /// </summary>
        public static string iOSAppUsageOther   
        {
             get
             {
              // iOSAppUsage and iOSAppUsageOther are separate keys. Nothing in this code makes the
              // longer one extend or fall back to the shorter.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAppUsageOther");
             }
        }
        /// <summary>
        /// iOSAudio
        /// </summary>
        public static string iOSAudio   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSAudio");
             }
        }
        /// <summary>
        /// iOSBatteryPercentage
        /// </summary>
        public static string iOSBatteryPercentage   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSBatteryPercentage");
             }
        }
        /// <summary>
        /// iOSBluetoothConnection
        /// </summary>
        public static string iOSBluetoothConnection   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSBluetoothConnection");
             }
        }
        /// <summary>
        /// DeviceInfo
        /// </summary>
        public static string DeviceInfo   
        {
             get
             {
              // DeviceInfo is declared among the iOS entries but has no iOS prefix, so its key is
              // "..._DeviceInfo".
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_DeviceInfo");
             }
        }
        /// <summary>
        /// iOSDataUsage
        /// </summary>
        public static string iOSDataUsage   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSDataUsage");
             }
        }
        /// <summary>
        /// iOSDeviceIsLocked
        /// </summary>
        public static string iOSDeviceIsLocked   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSDeviceIsLocked");
             }
        }
        /// <summary>
        /// iOSDeviceIsPluggedIn
        /// </summary>
        public static string iOSDeviceIsPluggedIn   
        {
             get
             {
              // iOSDeviceIsLocked and iOSDeviceIsPluggedIn read like flags, but they return
              // strings from the helper, not booleans.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSDeviceIsPluggedIn");
             }
        }
        /// <summary>
        /// iOSDevicesUsage
        /// </summary>
        public static string iOSDevicesUsage   
        {
             get
             {
              // The plural "Devices" is part of this name, and the key uses exactly that spelling.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSDevicesUsage");
             }
        }
        /// <summary>
        /// iOSDiskAccess
        /// </summary>
        public static string iOSDiskAccess   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSDiskAccess");
             }
        }
        /// <summary>
        /// iOSIsBacklit
        /// </summary>
        public static string iOSIsBacklit   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSIsBacklit");
             }
        }
        /// <summary>
        /// iOSLastBuild
        /// </summary>
        public static string iOSLastBuild   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSLastBuild");
             }
        }
        /// <summary>
        /// iOSLocationActivity.
        /// </summary>
        public static string iOSLocationActivity   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSLocationActivity");
             }
        }
        /// <summary>
        /// iOSMedia
        /// </summary>
        public static string iOSMedia   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSMedia");
             }
        }
        /// <summary>
        /// iOSPhoto
        /// </summary>
        public static string iOSPhoto   
        {
             get
             {
              // iOSPhoto and iOSPhotos (declared at the end) are two keys that differ by one
              // letter and resolve independently.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSPhoto");
             }
        }
        /// <summary>
        /// iOSShortcuts.
        /// </summary>
        public static string iOSShortcuts   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSShortcuts");
             }
        }
        /// <summary>
        /// iOSUsageMedia
        /// </summary>
        public static string iOSUsageMedia   
        {
             get
             {
              // iOSMedia and iOSUsageMedia are different keys. Here Usage comes before Media,
              // whereas in iOSAppUsage it comes after App.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSUsageMedia");
             }
        }
        /// <summary>
        /// iOSWatch
        /// </summary>
        public static string iOSWatch   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSWatch");
             }
        }
        /// <summary>
        /// iOSWebUsage
        /// </summary>
        public static string iOSWebUsage   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSWebUsage");
             }
        }
        /// <summary>
        /// iOSWidget
        /// </summary>
        public static string iOSWidget   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSWidget");
             }
        }
        /// <summary>
        /// SafariHistory
        /// </summary>
        public static string SafariHistory   
        {
             get
             {
              // SafariHistory has no iOS prefix even though it sits among the iOS entries. Its
              // key, "..._SafariHistory", is separate from Safari's.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_SafariHistory");
             }
        }
        /// <summary>
        /// CarPlay
        /// </summary>
        public static string CarPlay   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_CarPlay");
             }
        }
        /// <summary>
        /// iOSFingerEnabled
        /// </summary>
        public static string iOSFingerEnabled   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSFingerEnabled");
             }
        }
        /// <summary>
        /// iOSFingerPrint
        /// </summary>
        public static string iOSFingerPrint   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSFingerPrint");
             }
        }
        /// <summary>
        /// iOSPassInfo
        /// </summary>
        public static string iOSPassInfo   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSPassInfo");
             }
        }
        /// <summary>
        /// iOSPassParam
        /// </summary>
        public static string iOSPassParam   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSPassParam");
             }
        }
        /// <summary>
        /// iOSPassType
        /// </summary>
        public static string iOSPassType   
        {
             get
             {
              // iOSPassInfo, iOSPassParam and iOSPassType are three keys that differ only in their
              // last word.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSPassType");
             }
        }
        /// <summary>
        /// iOSTouchID
        /// </summary>
        public static string iOSTouchID   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSTouchID");
             }
        }
        /// <summary>
        /// iOSTouchIDparam
        /// </summary>
        public static string iOSTouchIDparam   
        {
             get
             {
              // The lowercase "param" after TouchID is copied into the key exactly, so it ends in
              // "iOSTouchIDparam", unlike the capitalised "Param" in iOSPassParam.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSTouchIDparam");
             }
        }
        /// <summary>
        /// Siri
        /// </summary>
        public static string Siri   
        {
             get
             {
              // Siri, CarPlay and Languages carry no platform prefix in their names. Their keys
              // are the shared prefix plus the plain word.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Siri");
             }
        }
        /// <summary>
        /// Languages
        /// </summary>
        public static string Languages   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Languages");
             }
        }
        /// <summary>
        /// AppInitDlls.
        /// </summary>
        public static string AppInitDlls   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_AppInitDlls");
             }
        }
        /// <summary>
        /// AppCertDlls.
        /// </summary>
        public static string AppCertDlls   
        {
             get
             {
              // AppInitDlls and AppCertDlls write Dlls in mixed case, and both keys copy that
              // spelling.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_AppCertDlls");
             }
        }
        /// <summary>
        /// Maxthon.
        /// </summary>
        public static string Maxthon   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Maxthon");
             }
        }
        /// <summary>
        /// Yandex.
        /// </summary>
        public static string Yandex   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Yandex");
             }
        }
        /// <summary>
        /// Tor.
        /// </summary>
        public static string Tor   
        {
             get
             {
              // Tor is only three letters long but is still passed as a full literal key,
              // "..._Tor".
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Tor");
             }
        }
        /// <summary>
        /// Avant.
        /// </summary>
        public static string Avant   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Avant");
             }
        }
        /// <summary>
        /// WinPuffin.
        /// </summary>
        public static string WinPuffin   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WinPuffin");
             }
        }
        /// <summary>
        /// Mail163
        /// </summary>
        public static string Mail163   
        {
             get
             {
              // An identifier cannot begin with a digit, so the number follows the word. The key
              // ends in "Mail163" the same way.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Mail163");
             }
        }
        /// <summary>
        /// WinMail.
        /// </summary>
        public static string WinMail   
        {
             get
             {
              // WinMail and WindowsLiveMail are distinct keys even though both names refer to
              // mail.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_WinMail");
             }
        }
        /// <summary>
        /// ICQ.
        /// </summary>
        public static string ICQ   
        {
             get
             {
              // ICQ keeps all capitals in both the property and the key, the same as FAR.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ICQ");
             }
        }
        /// <summary>
        /// Trillian.
        /// </summary>
        public static string Trillian   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Trillian");
             }
        }
        /// <summary>
        /// GoogleDrive
        /// </summary>
        public static string GoogleDrive   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_GoogleDrive");
             }
        }
        /// <summary>
        /// ShellBag
        /// </summary>
        public static string ShellBag   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_ShellBag");
             }
        }
        /// <summary>
        /// LastPlayedFile
        /// </summary>
        public static string LastPlayedFile   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_LastPlayedFile");
             }
        }
        /// <summary>
        /// NetworkInterfaces.
        /// </summary>
        public static string NetworkInterfaces   
        {
             get
             {
              // NetworkInterfaces is the fifth network-named key. It is declared far from the
              // others, which has no effect on its lookup.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_NetworkInterfaces");
             }
        }
        /// <summary>
        /// MacOsAdmins.
        /// </summary>
        public static string MacOsAdmins   
        {
             get
             {
              // MacOsAdmins, MacOsLastUser and MacOsDeletedUsers share the spelling "MacOs", while
              // MacSerialNumbers uses just "Mac". Each key copies its own property's spelling.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MacOsAdmins");
             }
        }
        /// <summary>
        /// MacOsLastUser.
        /// </summary>
        public static string MacOsLastUser   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MacOsLastUser");
             }
        }
        /// <summary>
        /// MacOsDeletedUsers.
        /// </summary>
        public static string MacOsDeletedUsers   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MacOsDeletedUsers");
             }
        }
        /// <summary>
        /// MacSerialNumbers.
        /// </summary>
        public static string MacSerialNumbers   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_MacSerialNumbers");
             }
        }
        /// <summary>
        /// Recent Activity.
        /// </summary>
        public static string RecentActivity   
        {
             get
             {
              // The summary reads "Recent Activity." with a space, but the key is the prefix plus
              // RecentActivity.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_RecentActivity");
             }
        }
        /// <summary>
        /// OsVersion.
        /// </summary>
        public static string OsVersion   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_OsVersion");
             }
        }
        /// <summary>
        /// UserList.
        /// </summary>
        public static string Users   
        {
             get
             {
              // The summary says UserList, but the property and the key both use Users, so the
              // helper is asked for "..._Users".
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Users");
             }
        }
        /// <summary>
        /// LinuxMachineId.
        /// </summary>
        public static string LinuxMachineId   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_LinuxMachineId");
             }
        }
        /// <summary>
        /// BashHistory.
        /// </summary>
        public static string BashHistory   
        {
             get
             {
              // LinuxMachineId and BashHistory follow the same prefix rule, with no Linux segment
              // added by the getter itself.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_BashHistory");
             }
        }
        /// <summary>
        /// InstalledPackages.
        /// </summary>
        public static string InstalledPackages   
        {
             get
             {
              // InstalledPackages and the three entries after it share one summary text, yet each
              // getter passes its own key.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_InstalledPackages");
             }
        }
        /// <summary>
        /// InstalledPackages.
        /// </summary>
        public static string AptInstalledPackages   
        {
             get
             {
              // The key here is "..._AptInstalledPackages". DpkgInstalledPackages and
              // PacmanInstalledPackages follow with their own first word on the same base name.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_AptInstalledPackages");
             }
        }
        /// <summary>
        /// InstalledPackages.
        /// </summary>
        public static string DpkgInstalledPackages   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_DpkgInstalledPackages");
             }
        }
        /// <summary>
        /// InstalledPackages.
        /// </summary>
        public static string PacmanInstalledPackages   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_PacmanInstalledPackages");
             }
        }
        /// <summary>
        /// Logins.
        /// </summary>
        public static string Logins   
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_Logins");
             }
        }
        /// <summary>
        /// Groups.
        /// </summary>
        public static string LinuxGroups   
        {
             get
             {
              // The summary says "Groups.", but the property and the key both use LinuxGroups.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_LinuxGroups");
             }
        }
        /// <summary>
        /// iOSPhotos.
        /// </summary>
        public static string iOSPhotos   
        {
             get
             {
              // iOSPhotos is the last entry. Its key differs from iOSPhoto's only by the trailing
              // s.
              return LocalizationHelper.GetLocalizedStringResource("Properties_SoftwareNames_iOSPhotos");
             }
        }

    }
}
