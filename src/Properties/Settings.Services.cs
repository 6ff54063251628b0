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
        /// BIR service of the REGON register (GUS), the company data lookup.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://wyszukiwarkaregon.stat.gov.pl/wsBIR/UslugaBIRzewnPubl.svc")]
        public string GusBirUrl {
            get {
                return ((string)(this["GusBirUrl"]));
            }
        }

        /// <summary>
        /// User key of the BIR service (Zaloguj).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_BIR_USER_KEY")]
        public string GusBirUserKey {
            get {
                return ((string)(this["GusBirUserKey"]));
            }
        }

        /// <summary>
        /// Folder of NBP's exchange rate tables (dir.txt, dirYYYY.txt and the tables' XML).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://static.nbp.pl/dane/kursy/xml/")]
        public string NbpUrl {
            get {
                return ((string)(this["NbpUrl"]));
            }
        }

        /// <summary>
        /// Licence activation server (ActivatorStub).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://activation.example/LMAct/activator.ashx")]
        public string ActivatorUrl {
            get {
                return ((string)(this["ActivatorUrl"]));
            }
        }
    }
}
