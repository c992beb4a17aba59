namespace Triage.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        
        static Settings() {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }

        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AkkaPublicHost {
            get {
                return ((string)(this["AkkaPublicHost"]));
            }
            set {
                this["AkkaPublicHost"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AkkaPublicPort {
            get {
                return ((int)(this["AkkaPublicPort"]));
            }
            set {
                this["AkkaPublicPort"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AkkaClientPublicIpAddress {
            get {
                return ((string)(this["AkkaClientPublicIpAddress"]));
            }
            set {
                this["AkkaClientPublicIpAddress"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AkkaClientPublicIpPort {
            get {
                return ((int)(this["AkkaClientPublicIpPort"]));
            }
            set {
                this["AkkaClientPublicIpPort"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AkkaAutomaticClientConfiguration {
            get {
                return ((bool)(this["AkkaAutomaticClientConfiguration"]));
            }
            set {
                this["AkkaAutomaticClientConfiguration"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int EsHeapSizeGb {
            get {
                return ((int)(this["EsHeapSizeGb"]));
            }
            set {
                this["EsHeapSizeGb"] = value;
            }
        }
    }
}
