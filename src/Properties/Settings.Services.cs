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
        /// KSeF API of the test environment (E-faktury tab: test server).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.KSEF_TEST_API_URL)]
        public string KsefTestApiUrl {
            get {
                return ((string)(this["KsefTestApiUrl"]));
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
        /// KSeF API of the demo environment.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.KSEF_DEMO_API_URL)]
        public string KsefDemoApiUrl {
            get {
                return ((string)(this["KsefDemoApiUrl"]));
            }
        }

        /// <summary>
        /// KSeF API of the production environment.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.KSEF_PROD_API_URL)]
        public string KsefProdApiUrl {
            get {
                return ((string)(this["KsefProdApiUrl"]));
            }
        }

        /// <summary>
        /// PEF broker Infinite, test server; its API is this address plus /api/v1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.TEST_PEF_AUTH_API_URL)]
        public string PefInfiniteTestAuthUrl {
            get {
                return ((string)(this["PefInfiniteTestAuthUrl"]));
            }
        }

        /// <summary>
        /// PEF broker Infinite; its API is this address plus /api/v1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.PEF_AUTH_API_URL)]
        public string PefInfiniteAuthUrl {
            get {
                return ((string)(this["PefInfiniteAuthUrl"]));
            }
        }

        /// <summary>
        /// PEF broker PEFexpert, test server; its API is this address plus /api/v1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.TEST_PEFEXPERT_AUTH_API_URL)]
        public string PefExpertTestAuthUrl {
            get {
                return ((string)(this["PefExpertTestAuthUrl"]));
            }
        }

        /// <summary>
        /// PEF broker PEFexpert; its API is this address plus /api/v1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(Ustawienia.PEFEXPERT_AUTH_API_URL)]
        public string PefExpertAuthUrl {
            get {
                return ((string)(this["PefExpertAuthUrl"]));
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
