/*
 * Cloud source kinds, numbered implicitly in declaration order from EMail at 0 to ICloudKeychain
 * at 13.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation
{
    public enum CloudType
    {
        EMail,
        Google,
        ICloud,
        Instagram,
        WhatsApp,
        WhatsAppChatHistory,
        Carbonite,
        OneDrive,
        ICloudBackup,
        VK,
        Huawei,
        Telegram,
        Mega,
        ICloudKeychain,
    }
}
