namespace magazyn.Properties {

    // Addresses of the public web services the program calls; overridable in the program's
    // .config file (applicationSettings).
    internal sealed partial class Settings {

        /// <summary>
        /// VIES REST API of the European Commission (check-vat-number).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ec.europa.eu/taxation_customs/vies/rest-api")]
        public string ViesApiUrl {
            get {
                return ((string)(this["ViesApiUrl"]));
            }
        }

        /// <summary>
        /// The maker's mail server, through which error reports and database copies go (SendMail).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(magazyn.Logika.Mail.SendMail.SMTP_SERVER)]
        public string MakerSmtpServer {
            get {
                return ((string)(this["MakerSmtpServer"]));
            }
        }

        /// <summary>
        /// The port of the maker's mail server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2525")]
        public int MakerSmtpPort {
            get {
                return ((int)(this["MakerSmtpPort"]));
            }
        }
    }
}
