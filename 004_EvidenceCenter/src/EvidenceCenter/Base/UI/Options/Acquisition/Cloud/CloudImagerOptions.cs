/*
 * Describes the settings for a cloud acquisition. CloudImagerOptions carries the target folder,
 * the image file name and one DownloaderSettings. DownloaderSettings keeps a list of
 * ProtocolSettings, looked up by ProtocolKey. Each ProtocolSettings holds one
 * AuthenticationSettings, and its concrete subclass selects the sign-in data: login and password,
 * e-mail with host and port, a browser session, cookies or a refresh token. The XmlInclude
 * attributes on the base class let XmlSerializer write and read these subclasses through the
 * base-typed field.
 */
namespace EvidenceCenter.Base.UI.Options.Acquisition.Cloud
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Cloud imager information holder
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract]
    public class CloudImagerOptions : BaseOptions
    {
        /// <summary>
        /// Initialised inline so that an object built by either constructor starts with a
        /// downloader settings object rather than null.
        /// </summary>
        public DownloaderSettings DownloaderSettings = new();
        public string? TargetFolder;
        public string? ImageFileName;
        public CloudImagerOptions()
        {
        }

        /// <summary>
        /// Sets the IsDefault flag inherited from BaseOptions; the parameterless constructor leaves
        /// that flag at its inherited value.
        /// </summary>
        public CloudImagerOptions(bool isDefault)
        {
            this.IsDefault = isDefault;
        }
    }

    /// <summary>
    /// Empty base type that serves only as a polymorphic slot; each XmlInclude names a subclass so
    /// XmlSerializer can emit and recognise it by type when the field is declared as this base.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CefSharpSessionAuthenticationSetting))]
    [XmlInclude(typeof(EMailAuthenticationSettings))]
    [XmlInclude(typeof(RefreshTokenAuthenticationSettings))]
    [XmlInclude(typeof(LoginPasswordAuthenticationSettings))]
    [XmlInclude(typeof(CookiesAuthenticationSettings))]
    public class AuthenticationSettings
    {
    }

    [Serializable]
    public class LoginPasswordAuthenticationSettings : AuthenticationSettings
    {
        public string? Login;
        public string? Password;
        public string? PhoneNumber;
        public string? Token;
        public string? TwoStepVerificationPwd;
    }

    [Serializable]
    public class CefSharpSessionAuthenticationSetting : AuthenticationSettings
    {
        /// <summary>
        /// Kept out of XML, so the live downloader object is neither written nor read back; after
        /// XML deserialisation it is null.
        /// </summary>
        [XmlIgnore]
        public object? Downloader;
    }
    
    [Serializable]
    public sealed class DownloaderSettings
    {
        public string? CloudName { get; set; }

        public string? PluginName { get; set; }

        public string? AuthenticationMethodLocalizedString { get; set; }

        /// <summary>
        /// Holds at most one entry per ProtocolKey only as long as entries are added through
        /// SetProtocolSettings; calling Add on the list directly bypasses that check.
        /// </summary>
        public List<ProtocolSettings> ProtocolSettings { get; set; }

        public DownloaderSettings()
        {
            this.ProtocolSettings = new List<ProtocolSettings>();
        }

        /// <summary>
        /// Removes the entry whose key matches settings.ProtocolKey, then appends the new settings,
        /// so an updated entry moves to the end of the list. Example: with entries keyed A then B,
        /// setting a new A leaves the order B, A.
        /// </summary>
        public void SetProtocolSettings(string protocol, ProtocolSettings settings)
        {
            // Only the first match is removed, so if the list already held duplicates, the others
            // remain.
            var currentSettings = this.GetProtocolSettings(settings.ProtocolKey);
            if (currentSettings is not null)
            {
                this.ProtocolSettings.Remove(currentSettings);
            }

            this.ProtocolSettings.Add(settings);
        }
        /// <summary>
        /// Returns the first entry whose key equals protocolKey by ordinal string comparison, or
        /// null when none matches; a null key matches entries whose key is null.
        /// </summary>
        public ProtocolSettings? GetProtocolSettings(string protocolKey)
        {
            return this.ProtocolSettings.FirstOrDefault(protoSettings => protoSettings.ProtocolKey == protocolKey);
        }
    }
    
    [Serializable]
    public class ProtocolSettings
    {
        public AuthenticationSettings AuthenticationSettings;
        
        private string protocolKey;
        
        public string ProtocolKey
        {
            get => this.protocolKey;
            set => this.protocolKey = value;
        }
    }
    
    [Serializable]
    public class EMailAuthenticationSettings : LoginPasswordAuthenticationSettings
    {
        public string? Host;
        public int? Port;
        public bool Custom;

        /// <summary>
        /// Computed rather than stored, so it is excluded from XML. It is true only when Login,
        /// Host and Password are all non-empty and Port has a value, and a Port of 0 still counts.
        /// Example: with Login and Host set but Password empty, the result is false whatever Port
        /// holds.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(this.Login))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(this.Host))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(this.Password))
                {
                    return false;
                }

                return this.Port.HasValue;
            }
        }


    }
    
    [Serializable]
    public class CookiesAuthenticationSettings : AuthenticationSettings
    {
        public string? WebAuthToken;
        public string? WebAuthUser;
        public string? WebAuthPcsDocuments;
    }

    [Serializable]
    public class RefreshTokenAuthenticationSettings : AuthenticationSettings
    {
        public string? RefreshToken;
    }
}
