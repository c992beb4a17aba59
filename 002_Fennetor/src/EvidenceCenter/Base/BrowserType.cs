namespace EvidenceCenter.Base
{
    /// <summary>
    /// Implicit values 0 to 35 from InternetExplorer, so default(BrowserType) is InternetExplorer.
    /// </summary>
    public enum BrowserType
    {
        InternetExplorer,
        Firefox,
        Opera,
        Firefox3,
        Chrome,
        Safari,
        InternetExplorer10,
        AndroidBrowser,
        AndroidFirefox,
        AndroidDolphin,
        AndroidMaxthon,
        AndroidBaidu,
        AndroidMercury,
        AndroidOpera,
        AndroidDownloads,
        AdobeFlash,
        IPhoneDolphin,
        IPhoneFirefox,
        IPhoneMaxthon,
        IPhoneMercury,
        IPhoneOpera,
        AndroidSamsung,
        AndroidUC,
        IosUC,
        Android360ExtremeExplorer,
        Maxthon,
        AndroidAppWebData,
        AndroidEdge,
        Yandex,
        Tor,
        IPhoneEdge,
        Avant,
        AndroidPuffin,
        IPhonePuffin,
        WinPuffin,
        IPhoneOnion,

        /// <summary>
        /// Pinned to 0xFFFF (65535), so members added above it never move it.
        /// </summary>
        None = 0xFFFF
    }
}
