/*
 * Holds a user account (role, name, login, password, active flag, language, default warehouse),
 * outgoing mail settings and a UserSettingsPO object. Each Email getter first checks
 * EmailUserSpecificSettings. When the flag is false it reads the global setting through Ustawienia
 * with its own fallback; when true it returns the user's field. Setters always write the user's
 * field, so values set while the flag is off are kept but stay hidden until it is turned on.
 */
using magazyn.Logika.Persistence;

namespace magazyn.Logika.Model
{
    public class User
    {
        int m_ID;
        int m_roleID;
        string m_name;
        string m_login;
        string m_password;
        bool m_active;
        int m_languageID;
        /// <summary>
        /// -1 means no default warehouse.
        /// </summary>
        int m_defaultWarehouseID = -1;

        /// <summary>
        /// Per-user mail fields with their starting values; they are only returned while
        /// EmailUserSpecificSettings is true.
        /// </summary>
        bool m_EmailUserSpecificSettings = false;
        string m_EmailSender = "login@gmail.com";
        string m_EmailServer = "smtp.gmail.com";
        string m_EmailLogin = "login@gmail.com";
        string m_EmailPassword = "";
        int m_EmailPort = 587;
        bool m_EmailSSL = true;

        /// <summary>
        /// Each User gets its own settings object at construction.
        /// </summary>
        UserSettingsPO m_userSettings = new UserSettingsPO();

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public int RoleID
        {
            get
            {
                return m_roleID;
            }
            set
            {
                m_roleID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Login
        {
            get
            {
                return m_login;
            }
            set
            {
                m_login = value;
            }
        }

        public string Password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        public bool Active
        {
            get
            {
                return m_active;
            }
            set
            {
                m_active = value;
            }
        }

        public int LanguageID
        {
            get
            {
                return m_languageID;
            }
            set
            {
                m_languageID = value;
            }
        }

        public bool EmailUserSpecificSettings
        {
            get
            {
                return m_EmailUserSpecificSettings;
            }
            set
            {
                m_EmailUserSpecificSettings = value;
            }
        }

        public string EmailSender
        {
            get
            {
                // Reads the global "EmailSender" setting, falling back to the same string the
                // per-user field starts with.
                if (EmailUserSpecificSettings == false)
                {
                    return Ustawienia.WczytajUstawienie("EmailSender", "login@gmail.com");
                }
                else
                {
                    return m_EmailSender;
                }
            }
            set
            {
                m_EmailSender = value;
            }
        }

        public string EmailServer
        {
            get
            {
                if (EmailUserSpecificSettings == false)
                {
                    return Ustawienia.WczytajUstawienie("EmailServer", "smtp.gmail.com");
                }
                else
                {
                    return m_EmailServer;
                }
            }
            set
            {
                m_EmailServer = value;
            }
        }

        public string EmailLogin
        {
            get
            {
                if (EmailUserSpecificSettings == false)
                {
                    return Ustawienia.WczytajUstawienie("EmailLogin", "login@gmail.com");
                }
                else
                {
                    return m_EmailLogin;
                }
            }
            set
            {
                m_EmailLogin = value;
            }
        }

        public string EmailPassword
        {
            get
            {
                if (EmailUserSpecificSettings == false)
                {
                    // The global fallback here is an empty password.
                    return Ustawienia.WczytajUstawienie("EmailPassword", "");
                }
                else
                {
                    return m_EmailPassword;
                }
            }
            set
            {
                m_EmailPassword = value;
            }
        }

        public int EmailPort
        {
            get
            {
                if (EmailUserSpecificSettings == false)
                {
                    // The global fallback port is 25, while the per-user field starts at 587. A
                    // user switching to specific settings without setting a port therefore moves
                    // from 25 to 587.
                    return Ustawienia.ReadInt("EmailPort", 25);
                }
                else
                {
                    return m_EmailPort;
                }
            }
            set
            {
                m_EmailPort = value;
            }
        }

        public bool EmailSSL
        {
            get
            {
                if (EmailUserSpecificSettings == false)
                {
                    // The global SSL fallback is true, matching the per-user default.
                    return Ustawienia.WczytajUstawienieBool("EmailSSL", true);
                }
                else
                {
                    return m_EmailSSL;
                }
            }
            set
            {
                m_EmailSSL = value;
            }
        }

        public int DefaultWarehouseID
        {
            get
            {
                return m_defaultWarehouseID;
            }
            set
            {
                m_defaultWarehouseID = value;
            }
        }

        public UserSettingsPO UserSettings
        {
            get
            {
                return m_userSettings;
            }
            set
            {
                m_userSettings = value;
            }
        }
    }
}
