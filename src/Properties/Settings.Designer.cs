namespace RenviRen_SMS_Outlook_Addin.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get { return ((string)(this["UserName"])); }
            set { this["UserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SecureKey {
            get { return ((string)(this["SecureKey"])); }
            set { this["SecureKey"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SenderNumber {
            get { return ((string)(this["SenderNumber"])); }
            set { this["SenderNumber"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ConnectToInternet {
            get { return ((string)(this["ConnectToInternet"])); }
            set { this["ConnectToInternet"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyHostName {
            get { return ((string)(this["ProxyHostName"])); }
            set { this["ProxyHostName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyPort {
            get { return ((string)(this["ProxyPort"])); }
            set { this["ProxyPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyUserId {
            get { return ((string)(this["ProxyUserId"])); }
            set { this["ProxyUserId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyPassword {
            get { return ((string)(this["ProxyPassword"])); }
            set { this["ProxyPassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMobileNumbersOnly {
            get { return ((bool)(this["ShowMobileNumbersOnly"])); }
            set { this["ShowMobileNumbersOnly"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Generic.List<string[]> RecentContacts {
            get { return ((global::System.Collections.Generic.List<string[]>)(this["RecentContacts"])); }
            set { this["RecentContacts"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://rest.clicksend.com/v3/")]
        public string ApiBaseUrl {
            get { return ((string)(this["ApiBaseUrl"])); }
        }
    }
}
