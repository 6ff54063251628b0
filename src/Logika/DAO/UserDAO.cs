/*
 * Reads and writes user accounts in dbo.Uzytkownik through one lazily created instance, mostly by
 * running named SQL scripts with parameters. GetUser builds a User from a single row. It fills the
 * e-mail, default-warehouse and XML settings fields only when the row has those columns, and turns
 * settings-deserialization failures into either a warning dialog or an LMException.
 * SaveUserSettings writes the settings back only when they report a change. The role checks treat
 * the fixed ID 1 as both the administrator role and the main administrator account.
 */
using System;
using System.Data.SqlClient;
using magazyn.Logika.Model;
using magazyn.Commons.Utils;
using magazyn.Logika.Persistence;
using magazyn.Logika.Exceptions.XmlSerializerExceptions;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.DAO
{
	public class UserDAO : BaseDAO
	{
		private static UserDAO m_instance;
		/// <summary>
		/// The instance is created on first access and reused afterwards. The constructor is
		/// private, so this property is the only way other classes get an instance.
		/// </summary>
		public static UserDAO Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new UserDAO();
				}
				
				return m_instance;
			}
		}
		
		UserDAO()
		{
		}

		protected override string GetTableName()
		{
			return "dbo.Uzytkownik";
		}
		
		protected override string GetIDColumnName()
		{
			return "IDUzytkownika";
		}
		
		public void SetLanguage(int userID, int languageID)
		{
			db.SqlNonQuery("Uzytkownik.SetLanguage.sql", 
			               new SqlParameter("@LangID",languageID),
			               new SqlParameter("@UserID", userID)
			              );
		}
		
		public string GetLanguageForUser(int userID)
		{
			return db.SqlString("Uzytkownik.Language.sql",
			               new SqlParameter("@IDUzytkownika",userID)
			               );
		}
		
		public string GetLanguageCodeForID(int langID)
		{
			return db.SqlString("Uzytkownik.LanguageCode.sql",
			               new SqlParameter("@LangID", langID)
			               );
		}
		
		public string GetPassword(int userID)
		{
			return db.SqlString("Uzytkownik.Password.sql",
			                    new SqlParameter("@UserID", userID));
		}
		
		/// <summary>
		/// Check if too passwords match.
		/// 
		/// This function is special because by default password for every new user
		/// is NULL or empty and this means that new user does not have password
		/// Therefore all new users have access to the software without passwords
		/// </summary>
		/// <param name="userID"></param>
		/// <param name="pass"></param>
		/// <returns></returns>
		public bool CheckPassword(int userID, string pass)
		{
			// A non-empty stored password is compared with KodowanieHasla.Zakoduj applied to the
			// input, so the stored value must be in that same form. An empty stored password
			// paired with a non-empty input is rejected.
			string passFromDB = db.SqlString("Uzytkownik.Password.sql",
			                                 new SqlParameter("@UserID", userID));
			
			if(String.IsNullOrEmpty(passFromDB))
			{
				if(String.IsNullOrEmpty(pass))
				{
					return true;
				}
				
				return false;
			}
			
			if(KodowanieHasla.Zakoduj(pass) != passFromDB)
			{
				return false;
			}
			
			return true;
		}
		
		public string GetUserName(int userID)
		{
			return db.SqlString("Uzytkownik.NazwaUzytkownika.sql",
			                    new SqlParameter("@IdUzytkownika", userID));
		}
		
		public int CreateUser(User user)
		{
			// The password goes through SqlUtils.Nullable. A returned ID of -1 is treated as
			// failure and raised with db.LastError.
			int userID = db.SqlInt("Uzytkownik.Create.sql",
			                       new SqlParameter("@IDRoli", user.RoleID),
			                       new SqlParameter("@NazwaUzytkownika", user.Name),
			                       new SqlParameter("@Login", user.Login),
			                       new SqlParameter("@Haslo", SqlUtils.Nullable(user.Password)),
			                       new SqlParameter("@Aktywny", user.Active),
			                       new SqlParameter("@IDLanguage", user.LanguageID)
			                      );
			
			if(userID == -1)
			{
				throw new Exception(db.LastError);
			}
			
			return userID;
		}
		
		internal int GetUserID(string login)
		{
			return db.SqlInt("Uzytkownik.UserIDbyLogin.sql",
			                 new SqlParameter("@Login", login));
		}
		
		public User GetUser(string login)
		{
			int userID = GetUserID(login);
			// A -1 from GetUserID is taken as an unknown login and yields null rather than an
			// exception; otherwise the full record is loaded by ID.
			if(userID == -1)
			{
				return null;
			}
			return GetUser(userID);
		}
		
		public User GetUser(int id)
		{
			using(dbReader dr = new dbReader("Uzytkownik.SelectByID.sql",
			                                 new SqlParameter("@UserID", id)))
			{
				// Only the first row is read; with no row the method falls through to return null.
				if(dr.Read())
				{
					User user = new User();
					
					user.Name = dr.Column("NazwaUzytkownika");
					user.Login = dr.Column("Login");
					user.ID = dr.ColumnInt("IDUzytkownika");
					user.Active = dr.ColumnBool("Aktywny");
					user.Password = dr.Column("Haslo");
					user.RoleID = dr.ColumnInt("IDRoli");
					user.LanguageID = dr.ColumnInt("IDLanguage");

					// The optional columns are checked before they are read, so the method also
					// works when the result set lacks them. All seven e-mail fields depend only on
					// whether the EmailUserSpecificSettings column is present.
					if (dr.ContainsColumn("EmailUserSpecificSettings"))
					{
						user.EmailLogin = dr.Column("EmailLogin");
						user.EmailPassword = dr.Column("EmailPassword");
						user.EmailPort = dr.ColumnInt("EmailPort");
						user.EmailSender = dr.Column("EmailSender");
						user.EmailServer = dr.Column("EmailServer");
						user.EmailSSL = dr.ColumnBool("EmailSSL");
						user.EmailUserSpecificSettings = dr.ColumnBool("EmailUserSpecificSettings");
					}
					if (dr.ContainsColumn("IDDefaultWarehouse"))
                    {
						user.DefaultWarehouseID = dr.ColumnInt("IDDefaultWarehouse");
					}

					// On XmlSerializerBlockedByAntivirException the error is logged and reported,
					// and the user is still returned, without settings. Any other failure is
					// logged and rethrown as an LMException with CloseAppIfNotServed turned off.
					try
                    {
						if (dr.ContainsColumn("Settings"))
						{
							user.UserSettings = UserSettingsPO.FromXML(dr.Column("Settings"));
						}
					}
					catch (XmlSerializerBlockedByAntivirException ex)
                    {
						System.Diagnostics.Trace.TraceWarning("Wyjątek podczas pobierania ustawień użytkownika: " + ex);
						ParseXmlSerializerExceptions(ex, true);
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.TraceWarning("Wyjątek podczas pobierania ustawień użytkownika: " + ex);
						
						throw new LMException(ex.Message, ex)
						{
							CloseAppIfNotServed = false
                        };
					}

					return user;
				}
			}
			return null;
		}

        private void ParseXmlSerializerExceptions(XmlSerializerException ex, bool read)
        {
            // The condition reduces to two cases: there is no main form, or the call is already on
            // the main form's thread. Otherwise nothing is shown and the exception is dropped.
            if ((Program.g_FormaGlowna != null && !Program.g_FormaGlowna.InvokeRequired) || Program.g_FormaGlowna == null)
            {
                if (ex is XmlSerializerBlockedByAntivirException)
				{
					string message;
					// read selects the load or the save wording. Environment.UserName is passed as
					// the @1 argument for the directory named in the message.
					if (read)
					{
						message = T.R("Nie można wczytać ustawień ponieważ program antywirusowy (prawdopodobnie AVAST) zablokował dostęp to plików. Proszę w ustawieniach programu antywirusowego wykluczyć ze skanowania katalog: C:/Documents and Settings/@1/Ustawienia lokalne/Temp/*");
					}
					else
					{
						message = T.R("Nie można zapisać ustawień ponieważ program antywirusowy (prawdopodobnie AVAST) zablokował dostęp to plików. Proszę w ustawieniach programu antywirusowego wykluczyć ze skanowania katalog: C:/Documents and Settings/@1/Ustawienia lokalne/Temp/*");
                    }

					MsgBox.ShowWarning(message, Environment.UserName);
					return;
				}
				else if (ex is XmlSerializerNoCsFileException)
				{
					MsgBox.ShowWarning("Nie można wczytać/zapisać szczegółowych ustawień użytkownika ze wzlędu na brak uprawnień do katalogu tymczasowego Windows. Nadaj uprawnienia bieżącemu użytkownikowi lub uruchom program jako administrator.");
					return;
				}

				// Any other XmlSerializerException falls through to a generic error dialog that
				// carries the exception message.
				MsgBox.ShowError(ex, "Nie można czytać/zapisać szczegółowych ustawień użytkownika ze względu na błąd serializacji: @1", ex.Message);
            }
        }
		
		public void SaveUser(User user)
		{
			if(! db.SqlNonQuery("Uzytkownik.Update.sql",
			                   new SqlParameter("@RoleID",user.RoleID),     //0
			                   new SqlParameter("@Name",user.Name),         //1
			                   new SqlParameter("@Login",user.Login),       //2
			                   new SqlParameter("@Pass",(object)user.Password??DBNull.Value), //3                   
			                   new SqlParameter("@Active",user.Active),     //4
			                   new SqlParameter("@LanguageID",user.LanguageID), //5
			                   new SqlParameter("@UserID",user.ID) //6
			                  ))
			{
				// A false result from the update is raised as a plain Exception with db.LastError.
				throw new Exception(db.LastError);
			}
		}
		
		public void SaveUserSettings(UserSettingsPO userSettings, int userID)
		{
			// Nothing is written unless ModifiedFlag is set, and this method does not clear the
			// flag.
			if (userSettings.ModifiedFlag)
			{
				try
                {
					string userSettingsXml = userSettings.ToXML();
					if (!db.SqlNonQuery("Uzytkownik.UpdateUserSettings.sql",
										new SqlParameter("@Xml", userSettingsXml),
										new SqlParameter("@UserID", userID)))
					{
						// A failed update is only traced, so the caller is not told that the
						// settings were not saved.
						System.Diagnostics.Trace.TraceWarning("Nie udało się zapisać ustawień użytkownika: " + db.LastError);
					}
				}
				catch (XmlSerializerBlockedByAntivirException ex)
				{
					// Only this exception type is caught; other exceptions from ToXML propagate to
					// the caller.
					System.Diagnostics.Trace.TraceWarning("Wyjątek podczas pobierania ustawień użytkownika: " + ex);
					ParseXmlSerializerExceptions(ex, false);
				}
            }
		}
		
		internal int GetRoleID(int userID)
		{
			// The bracketed names work because Select strips brackets and adds them back. A
			// missing or non-integer role comes back as -1.
			return SelectInt("[dbo].[Uzytkownik]",
			                 "[IDRoli]",
			                 "[IDUzytkownika]",
			                 userID);
		}

		public bool IsNameUnique(string name)
        {
			// Returns true only when the script returns exactly 1; any other value, including -1,
			// counts as not unique.
			return db.SqlInt("Uzytkownik.IsNameUnique.sql",
				new SqlParameter("@Name", name)) == 1 ? true : false;
        }

		public bool IsLoginUnique(string login)
        {
			return db.SqlInt("Uzytkownik.IsLoginUnique.sql",
				new SqlParameter("@Login", login)) == 1 ? true : false;
        }
		
		public bool IsAdminRole(int roleID)
		{
			// Role ID 1 is the only role treated as administrator.
			return roleID == 1;
		}
		
		internal bool IsMainAdmin(int id)
		{
			// Only the account with ID 1 counts as the main administrator.
			return id == 1;
		}
		
		public bool IsUserInAdminRole(int userID)
		{
			User user = GetUser(userID);
			// An unknown user, for which GetUser returns null, is never reported as an admin.
			return user != null && IsAdminRole(user.RoleID);
		}
	}
	
}
