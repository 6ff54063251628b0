/*
 * Moves values from the settings form into the static Ustawienia settings and persists them, and
 * runs the archive and dedicated-column tabs. Precision values are pushed to the grid cache and
 * print templates, then clamped, then stored. A network-mode switch rebuilds the connection string
 * and tries to connect, and rolls back to the previous connection if that fails. The
 * dedicated-column methods share m_dedicatedColumnsBL, DedicatedColumnsChanged and
 * m_previousDedicatedColumnsComboIndex. ReloadDedicatedColumns replaces the list that
 * VerifyDedicatedColumns, SaveDedicatedColumns and the cell painter read, and
 * VerifyDedicatedColumns must pass before SaveDedicatedColumns is called.
 */
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Properties;
using magazyn.MIRALIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Media;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace magazyn
{
	public partial class frmUstawienia : Form
	{
		/// <summary>
		/// Each value is parsed and assigned one after another, so a bad entry in a later box
		/// leaves the earlier ones already applied in memory and in the caches. The 0–10 clamp
		/// further down runs after the caches were updated, so it only affects the stored values.
		/// </summary>
		private void ZapiszUstawieniaDokladnosci()
		{
			try
			{
				// int.Parse throws FormatException for non-numeric text, which the handler below
				// catches. A number too large for int throws OverflowException, which that handler
				// does not catch.
				int i = int.Parse(txtLiczbaMiejscCeny.Text);
				// Grid settings and print templates are only touched when the value actually
				// differs from the current one. Only columns named "cena" are affected.
				if (Ustawienia.MiejscaCeny != i)
				{
					// Aktualizacja miejsc po przecinku dla zmiennych typu DataTable (cache).
					DynamicGridCtrl.UpdatePrecisions(i, db.BuildConnectionString(), "GridSettings", new string[] { "cena" });

					// Aktualizacja miejsc po przecinku dla zmiennych typu XLSDocument (interfejs komunikacyjny dla drukowania).
					TemplatePrinting.UpdatePrecision(i, new string[] { "cena" });
				}

				Ustawienia.MiejscaCeny = i;

				int j = int.Parse(txtLiczbaMiejscSumy.Text);
				if (j != Ustawienia.MiejscaSumy)
				{
					// Aktualizacja miejsc po przecinku dla zmiennych typu DataTable (cache).
					DynamicGridCtrl.UpdatePrecisions(j, db.BuildConnectionString(), "GridSettings", new string[] { "wartość" });

					// Aktualizacja miejsc po przecinku dla zmiennych typu XLSDocument (interfejs komunikacyjny dla drukowania).
					TemplatePrinting.UpdatePrecision(j, new string[] { "wartość" });
				}
				Ustawienia.MiejscaSumy = j;
				int k = int.Parse(txtLiczbaMiejscIlosci.Text);
				if (k != Ustawienia.MiejscaIlosci)
				{
					// Aktualizacja miejsc po przecinku dla zmiennych typu DataTable (cache).
					DynamicGridCtrl.UpdatePrecisions(k, db.BuildConnectionString(), "GridSettings", new string[] { "ilość", "stan" });

					// Aktualizacja miejsc po przecinku dla zmiennych typu XLSDocument (interfejs komunikacyjny dla drukowania).
					TemplatePrinting.UpdatePrecision(k,
						new string[] { "ilość", "stan" });
				}

				Ustawienia.MiejscaIlosci = k;

				// The dedicated-column precision applies to whichever visible decimal dedicated
				// columns the DAO reports at this moment.
				int l = int.Parse(txtDedicatedFieldsPrec.Text);
				if (l != Ustawienia.DedicatedFieldPrec)
				{
					// Kolumny dynamiczne.
					List<string> decimalColumns = DedicatedColumnsDAO.Instance.GetVisibleDecimalColumns();

					// Aktualizacja miejsc po przecinku dla zmiennych typu DataTable (cache).
					DynamicGridCtrl.UpdatePrecisions(l, db.BuildConnectionString(), "GridSettings",
						decimalColumns.ToArray());

					// Aktualizacja miejsc po przecinku dla zmiennych typu XLSDocument (interfejs komunikacyjny dla drukowania).
					TemplatePrinting.UpdatePrecision(l, decimalColumns.ToArray());
				}
				Ustawienia.DedicatedFieldPrec = l;

				// Widoczność cen.
				Ustawienia.WidocznoscCen = chkWidocznoscCen.Checked;

				Ustawienia.CenaBranaZKartoteki = chkCenaZKartoteki.Checked;
				Ustawienia.UseMinSellPrice = chkUseMinSellPrice.Checked;
				Ustawienia.CenaJakoMarza = chkCenaJakoMarza.Checked;

				Ustawienia.ObslugaOpakowan = chkOpakowania.Checked;

				Ustawienia.KursorWPoluKodu = chkKursorWPoluKodu.Checked;
				Ustawienia.OtworzOknoDodawania = chkOtworzOknoDodawania.Checked;
				Ustawienia.AddItemAfterAccountSelect = chkAddItemAfterAccountSelect.Checked;
				Ustawienia.NumerySeryjne = chkSerialNumbers.Checked;
				Ustawienia.AutoConfirmQuantity = chkAutoConfirmQuantity.Checked;

				// The checkbox is worded the other way round from the setting: a checked "keep
				// duplicates separate" box stores SumDuplicatesAtImport = false.
				Ustawienia.SumDuplicatesAtImport = !chkImportDuplicatesSeparated.Checked;

				// This parse is inside the same try block, so a non-numeric default quantity also
				// produces the decimal-places error message.
				Ustawienia.DomyslnaIlosc = int.Parse(txtDomyslnaIlosc.Text);

				// The setting is only assigned when the combo holds an enum value. Otherwise the
				// previous value is kept and is still persisted further down.
				if (cmbSerialsUniqueness.SelectedValue != null && cmbSerialsUniqueness.SelectedValue is SerialNumbersUniquenessTypes)
				{
					Ustawienia.SerialsUniqueness = (SerialNumbersUniquenessTypes)cmbSerialsUniqueness.SelectedValue;
				}

				Ustawienia.EnforceBarcodes = chkEnforceBarcodes.Checked;
				Ustawienia.AutoGenerateBarcode = chkAutoGenerateBarcode.Checked;

				Ustawienia.UsePricesOnLibraries = chkUsePricesOnLibraries.Checked;
			}
			catch (FormatException ex)
			{
				// The FormatException is logged and replaced by a plain Exception with a
				// translated message for the caller. None of the persisting calls below run in
				// that case, so memory and stored settings can differ.
				Trace.TraceError("Wyjątek podczas zapisywania ustawień: " + ex);
				throw new Exception(T.R("Podano nieprawidłowe dane w polach dotyczących liczb po przecinku."));
			}

			// Values are clamped to the range 0..10 before persisting. For example, entering 15
			// stores 10 and entering -2 stores 0.
			if (Ustawienia.MiejscaCeny < 0) Ustawienia.MiejscaCeny = 0;
			if (Ustawienia.MiejscaSumy < 0) Ustawienia.MiejscaSumy = 0;
			if (Ustawienia.MiejscaIlosci < 0) Ustawienia.MiejscaIlosci = 0;
			if (Ustawienia.DedicatedFieldPrec < 0) Ustawienia.DedicatedFieldPrec = 0;
			if (Ustawienia.MiejscaCeny > 10) Ustawienia.MiejscaCeny = 10;
			if (Ustawienia.MiejscaSumy > 10) Ustawienia.MiejscaSumy = 10;
			if (Ustawienia.MiejscaIlosci > 10) Ustawienia.MiejscaIlosci = 10;
			if (Ustawienia.DedicatedFieldPrec > 10) Ustawienia.DedicatedFieldPrec = 10;

			// Every value is persisted as text under a fixed key. The older flags use "Tak"/"Nie"
			// strings, while AddItemAfterAccountSelect, EnforceBarcodes, AutoGenerateBarcode and
			// UsePricesOnLibraries pass the bool to another overload.
			ZapiszUstawienieCached(Ustawienia.MiejscaCeny.ToString(), "MiejscaCeny");
			ZapiszUstawienieCached(Ustawienia.MiejscaSumy.ToString(), "MiejscaSumy");
			ZapiszUstawienieCached(Ustawienia.MiejscaIlosci.ToString(), "MiejscaIlosci");
			ZapiszUstawienieCached(Ustawienia.DedicatedFieldPrec.ToString(), "DedicatedFieldPrecision");

			String widocznoscCen = "Tak";
			if (Ustawienia.WidocznoscCen == false)
			{
				widocznoscCen = "Nie";
			}
			ZapiszUstawienieCached(widocznoscCen, "WidocznoscCen");

			String takNie = "Tak";
			if (Ustawienia.CenaBranaZKartoteki == false)
			{
				takNie = "Nie";
			}
			ZapiszUstawienieCached(takNie, "CenaBranaZKartoteki");

			takNie = "Tak";
			if (Ustawienia.UseMinSellPrice == false)
			{
				takNie = "Nie";
			}
			ZapiszUstawienieCached(takNie, "UseMinSellPrice");

			takNie = "Tak";
			if (Ustawienia.CenaJakoMarza == false)
			{
				takNie = "Nie";
			}
			ZapiszUstawienieCached(takNie, "CenaJakoMarza");

			takNie = "Tak";
			if (Ustawienia.ObslugaOpakowan == false)
			{
				takNie = "Nie";
			}
			ZapiszUstawienieCached(takNie, "ObslugaOpakowan");

			takNie = "Tak";
			if (Ustawienia.ObslugaOpakowan == false)
			{
				takNie = "Nie";
			}
			ZapiszUstawienieCached(takNie, "ObslugaOpakowan");

			takNie = Ustawienia.KursorWPoluKodu ? "Tak" : "Nie";
			ZapiszUstawienieCached(takNie, "KursorWPoluKodu");

			takNie = Ustawienia.OtworzOknoDodawania ? "Tak" : "Nie";
			ZapiszUstawienieCached(takNie, "OtworzOknoDodawania");

			ZapiszUstawienieCached(Ustawienia.AddItemAfterAccountSelect, "AddItemAfterAccountSelect");

			takNie = Ustawienia.NumerySeryjne ? "Tak" : "Nie";
			ZapiszUstawienieCached(takNie, "NumerySeryjne");

			takNie = Ustawienia.AutoConfirmQuantity ? "Tak" : "Nie";
			ZapiszUstawienieCached(takNie, "AutoConfirmQuantity");

			takNie = Ustawienia.SumDuplicatesAtImport ? "Tak" : "Nie";
			ZapiszUstawienieCached(takNie, "SumDuplicatesAtImport");

			ZapiszUstawienieCached(Ustawienia.DomyslnaIlosc.ToString(), "DomyslnaIlosc");

			// The enum is stored by its member name through ToString.
			ZapiszUstawienieCached(Ustawienia.SerialsUniqueness.ToString(), "SerialsUniqueness");

			ZapiszUstawienieCached(Ustawienia.EnforceBarcodes, "EnforceBarcodes");
			ZapiszUstawienieCached(Ustawienia.AutoGenerateBarcode, "AutoGenerateBarcode");

			ZapiszUstawienieCached(Ustawienia.UsePricesOnLibraries, "UsePricesOnLibraries");
		}

		/// <summary>
		/// Returns false only when applying the new network configuration threw. It returns true
		/// when nothing needed changing, when the user declined the prompt, or when the switch
		/// succeeded.
		/// </summary>
		private bool ZapiszUstawieniaSieciowe()
		{
			Trace.TraceInformation("Zapisuję ustawienia sieciowe...");
			bool result = true;

			VerifyNetworkSettingsInput();

			// Synchronization settings are saved before the mode switch and regardless of whether
			// the switch later succeeds or is declined.
			if (czyJestBaza)
			{
				//dane syndcyzacji, tylko jeśli są ustawienia sieciowe
				SaveSynchronizationSettings();
			}
			// Informacja na temat wybranego typu konfiguracji.
			int iNoweUstawienie = 0;

			// If several radio buttons were checked, the later check wins. If none is checked, the
			// value stays 0.
			if (rdoSingle.Checked) iNoweUstawienie = (int)NetworkSettingsModes.LocalDB;
			if (rdoClient.Checked) iNoweUstawienie = (int)NetworkSettingsModes.Client;
			if (rdoServer.Checked) iNoweUstawienie = (int)NetworkSettingsModes.Server;

			// Flaga informuje o tym, czy program działał ze stabilną konfiguracją sieciową.
			bool previousConnectionOk = UstawieniaSieci.IsConnectedToDB;

			// Nowy connection string.
			string newConnectionString = PrepareConnectionString();

			//zapamiętanie operatora, który jest zalogowany - należy go przywrócić po zmianie konfiguracji sieci,
			//bo po zmianie idUżytkonika jest równe -1
			int idOpe = Ustawienia.IdUzytkownika;

			// Reconfiguration is attempted when the mode, the connection string or the change flag
			// differs, or whenever the app is not connected. A disconnected application therefore
			// always retries.
			if (iNoweUstawienie != wyborSieci || czyZmienionoUstawieniaSieci || UstawieniaSieci.IsConnectedToDB == false
				|| m_previousConnectionString != newConnectionString)
			{
				// When m_ustawieniaSieci is set, the confirmation question is skipped.
				if (m_ustawieniaSieci || MsgBox.ShowQuestion("Zmieniono ustawienia pracy sieciowej. Aby wprowadzić zmiany, " +
					"zamknięte muszą zostać wszystkie okna. Czy kontynować?") == DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;

					// Open MDI windows are closed first, as the prompt above requires, so that
					// none of them keeps working against the previous database.
					if (Program.g_FormaGlowna != null)
					{
						Program.g_FormaGlowna.ZamknijWszystkieFormyMDI();
					}

					// The current warehouse is cleared so that it is resolved again from the new
					// connection.
					Magazyny.AktualnyMagazyn = null;

					// Wyzerowanie ID zalogowanego użytkownika. Pozwala to na wczytanie użytkownika za pomocą połączenia
					// sieciowego, gdzie zapytania wyszukujące na serwerze ustawią i wczytają z bazy odpowiedniego użytkownika.
					Ustawienia.IdUzytkownika = -1;

					//Zapamiętaj nazwę bazy danych ustawioną przez użytkownika, potrzebną w przypadku wyjątku UnknownServerOrPort lub ConnectionFailed
					//do przywrócenia wcześniej ustawionego connectionString
					string baseConnectionString = DatabaseManager.WczytajConnectionString();

					// The connection string read just above is the one restored in the outer catch
					// if the new configuration fails.
					Trace.TraceInformation("Start connection string: " + baseConnectionString);
					try
					{
						switch (iNoweUstawienie)
						{
							case (int)NetworkSettingsModes.LocalDB:
								{
									try
									{
										// The first attempt passes false. On
										// WrongInstanceNameSqlException the user may allow a retry
										// with true, which per the question text searches for and
										// sets the default SQL instance. Declining rethrows to the
										// outer catch.
										UstawieniaSieci.UstawJakoJednoStanowisko(newConnectionString, false);
									}
									catch (WrongInstanceNameSqlException)
									{
										if (MsgBox.ShowQuestion("Niepoprawna nazwa instancji. Czy chcesz aby program automatycznie wyszukał i ustawił " +
											"domyślną instancję SQL?") == System.Windows.Forms.DialogResult.Yes)
										{
											UstawieniaSieci.UstawJakoJednoStanowisko(newConnectionString, true);
										}
										else
										{
											throw;
										}
									}
									UstawieniaSieci.CheckDBConnection(false);

									KA.UsunLicencje();
								}
								break;

							case (int)NetworkSettingsModes.Client:
								{
									try
									{
										// Utworzenie connection stringa połączenia i zapisanie go do konfiguracji aplikacji.
										UstawieniaSieci.UstawJakoKlient(newConnectionString);

										// Sprawdzenie połączenia z bazą danych.
										UstawieniaSieci.CheckDBConnection(false);
									}
									catch (NoInitialCatalogSqlException nice)
									{
										// The database is only created when the checkbox is both
										// enabled and checked. After creating it, the client
										// configuration and connection check are repeated once;
										// otherwise the exception propagates to the outer catch.
										Trace.TraceWarning("Złapałem wyjątek NoInitialCatalogSqlException: " + nice.Message);
										if (chkCreateDBIfNotPresent.Enabled && chkCreateDBIfNotPresent.Checked)
										{
											UstawieniaSieci.CreateInitialCatalog(newConnectionString, txtDbName.Text);
											UstawieniaSieci.UstawJakoKlient(newConnectionString);
											UstawieniaSieci.CheckDBConnection(false);
										}
										else
										{
											throw;
										}
									}
									catch (LoginFailedSqlException e)
									{
										// When the password box holds one specific value, it is
										// swapped for another, the connection string is rebuilt
										// and one retry is made. The box keeps the swapped value
										// afterwards, and a second failure goes to the outer
										// catch.
										Trace.TraceWarning("Wyjątek: " + e.Message);
										if (txtSqlPass.Text == "<SQL_PASSWORD>")
										{
											Trace.TraceInformation("Próbuję konfiguracji ze starym hasłem...");
											// oznacza to, że nastąpiła zmiana hasła i aktualna konfiguracja używa starego hasła
											txtSqlPass.Text = "<OLD_SQL_PASSWORD>";
											newConnectionString = PrepareConnectionString();
											UstawieniaSieci.UstawJakoKlient(newConnectionString);
											UstawieniaSieci.CheckDBConnection(false);
										}
										else
										{
											throw;
										}
									}

								}
								break;

							// Server mode repeats the same single login retry as client mode but
							// offers no database creation.
							case (int)NetworkSettingsModes.Server:
								{
									try
									{
										UstawieniaSieci.UstawJakoSerwer(newConnectionString);


										// Sprawdzenie połączenia z bazą danych.
										UstawieniaSieci.CheckDBConnection(false);
									}
									catch (LoginFailedSqlException e)
									{
										Trace.TraceWarning("Wyjątek: " + e.Message);
										if (txtSqlPass.Text == "<SQL_PASSWORD>")
										{
											Trace.TraceInformation("Próbuję konfiguracji ze starym hasłem...");
											// oznacza to, że nastąpiła zmiana hasła i aktualna konfiguracja używa starego hasła
											txtSqlPass.Text = "<OLD_SQL_PASSWORD>";
											newConnectionString = PrepareConnectionString();
											UstawieniaSieci.UstawJakoSerwer(newConnectionString);
											UstawieniaSieci.CheckDBConnection(false);
										}
										else
										{
											throw;
										}
									}
								}

								break;
						}

						// Jeżeli w powyższy metodach wszystko poszło OK,
						// to pokaż użytkownikowi komunikat sukcesu i poinformuj formę
						// główną, że powinna zostać odświeżone środowisko aplikacji.

						MsgBox.ShowInfo("Z powodzeniem zmieniono ustawienia sieciowe.");

						// Listeners are notified of the new connection string only after every
						// step succeeded and the success message was shown.
						UstawieniaSieci.FireConnectionStringChanged();
					}
					catch (Exception exc)
					{
						// Catches failures from every mode, including the rethrows above, and
						// reports them to the user.
						result = false;

						// Jeżeli wystąpił błąd w ustawieniach connection stringa, to pokazuję użytkownikowi komunikat
						// z błędem oraz wywołuję formę logowania.
						MsgBox.ShowError(exc, "Wystąpił błąd podczas zmiany ustawień sieciowych: @1", exc.Message);

						// Ustawienie poprzednich ustawień sieciowych. Jeżeli użytkownik i tak poda złe ustawienia,
						// to wczytane zostaną prawidłowe ustawienia.
						if (previousConnectionOk)
						{
							// Rollback only happens when the app was connected before. Otherwise
							// the failed configuration stays in place and IdUzytkownika remains
							// -1.
							UstawieniaSieci.UstawConnectionString(baseConnectionString);
							UstawieniaSieci.CheckDBConnection(false);

							//ustawianie operatora tak jak przed próbą nowego połączenia
							Ustawienia.IdUzytkownika = idOpe;
						}
					}
					Cursor.Current = Cursors.Default;
				}
			}

			return result;
		}

		private void SaveSynchronizationSettings()
		{
			// When synchronization is unchecked, an empty name is saved, which clears any
			// previously stored name.
			string dbNameForSync = "";

			if (chkSyncDb.Checked)
			{
				dbNameForSync = txtSyncDbName.Text;
			}

			// This writes through Ustawienia.ZapiszUstawienie directly rather than through
			// ZapiszUstawienieCached.
			Ustawienia.ZapiszUstawienie(dbNameForSync, "SynchronizedDbName");
		}

		public void ShowColumnsTab()
		{
			// Lets other code open this form directly on the columns tab.
			tabMain.SelectedTab = tabKolumny;
		}

		private string odczytLog(string logFile)
		{
			string tekst = "";
			// A missing file yields an empty string rather than an exception.
			if (File.Exists(logFile))
			{
				// Reading starts with Encoding.Default, but the true flag lets a byte order mark
				// in the file override it.
				StreamReader reader = new StreamReader(logFile, Encoding.Default, true);
				tekst = reader.ReadToEnd();

				reader.Close();
				reader.Dispose();
			}

			return tekst;
		}

		private void UpdateChkPreciseCollectorImport()
		{
			bool preciseCheckboxVisible = true;
			// When the visibility flag is false, the box is also unchecked so a hidden option
			// cannot stay switched on.
			chkPreciseCollectorImport.Visible = preciseCheckboxVisible;

			if (preciseCheckboxVisible == false)
			{
				chkPreciseCollectorImport.Checked = false;
			}
		}

		/// <summary>
		/// Wyświetla w miejscu kontrolki (jak ToolTip) komunikat o zapisaniu zmiany wartości - najczęściej w checkboksie.
		/// Pozycja komunikatu określona przez kontrolkę.
		/// </summary>
		/// <param name="msg">Treść komunikatu.</param>
		/// <param name="ctrl">Formatka w której odbyła się zmiana (najczęściej checkbox).</param>
		private void NotifyControlValueSavedInfo(string msg, Control ctrl)
		{
			// The tip is anchored to the changed control and disappears after 1500 ms.
			toolTip1.Show(msg, ctrl, 1500);
		}

		/// <summary>
		/// Wyświetla w miejscu kontrolki (jak ToolTip) komunikat o zapisaniu zmiany wartości - najczęściej w checkboksie.
		/// Pozycja komunikatu określona przez this.
		/// </summary>
		/// <param name="msg">Treść komunikatu.</param>
		private void NotifyCompanyAccountSavedInfo(string msg)
		{
			// The tip is positioned relative to the company-account group box, at its Left offset
			// and y = 0, for 1500 ms.
			toolTip1.Show(msg, grpEditedCompanyAccount, new Point(grpEditedCompanyAccount.Left, 0), 1500);
		}

		#region Archiwizacja

		private void btnKatalogArchiwizacji_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = T.R("Wybór katalogu do archiwizacji");

			// The dialog opens at the current path when one is entered; cancelling leaves the text
			// unchanged.
			if (txtKatalogArchiwizacji.Text.Length > 0)
				fbd.SelectedPath = txtKatalogArchiwizacji.Text;

			if (fbd.ShowDialog() == DialogResult.OK)
			{
				txtKatalogArchiwizacji.Text = fbd.SelectedPath;
			}
		}

		private void txtPoUplywieGodzin_Leave(object sender, EventArgs e)
		{
			// An empty field is allowed. Non-integer text triggers a warning and returns focus,
			// but the text is not cleared; the save method later treats it as 0.
			if (txtPoUplywieGodzin.Text == "")
				return;

			int i;
			if (!int.TryParse(txtPoUplywieGodzin.Text, out i))
			{
				MsgBox.ShowWarning("Wpisz poprawną ilość godzin!");
				txtPoUplywieGodzin.Focus();
			}
		}

		private void WczytajUstawieniaArchiwizacji()
		{
			// Company-scoped archive settings load only when a company is set. The stored option
			// and frequency are radio-button names, and "<name>.Checked" is set to "true" on this
			// form, so a stored value must match an existing control name.
			if (Ustawienia.Firm != null)
			{
				txtKatalogArchiwizacji.Text = Ustawienia.WczytajUstawienie("ArchiwizacjaKatalog");
				txtPoUplywieGodzin.Text = Ustawienia.WczytajUstawienie("ArchiwizacjaPoUplywie");

				string opcja = Ustawienia.WczytajUstawienie("ArchiwizacjaOpcja");
				WidocznoscKontrolek.UstawWlasciwoscDlaObiektu(this, opcja + ".Checked", "true");

				string czestotliwosc = Ustawienia.WczytajUstawienie("ArchiwizacjaCzestotliwosc");
				WidocznoscKontrolek.UstawWlasciwoscDlaObiektu(this, czestotliwosc + ".Checked", "true");
			}

			txtArchiveXlsFilesDirName.Text = Ustawienia.ArchiveXlsFilesDirName;
			chkArchiveXlsFilesAfterImport.Checked = Ustawienia.ArchiveXlsFilesAfterImport;
			// Calls the checkbox handler directly so that dependent controls are updated as they
			// would be after a user click.
			chkArchiveXlsFilesAfterImport_CheckedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sprawdza poprawnoś wprowadzonych ustawień archiwizacji, czy podano właściwą nazwę obszaru roboczego itp.
		/// </summary>
		/// <returns>True gdy ustawienia są poprawne, False gdy jakaś opcja jest nieprawidłowa.</returns>
		private bool VerifyArchiveSettings()
		{
			// The folder name is only validated when XLS archiving is enabled. On the first
			// problem it switches to the archive tab, marks the field in the error provider,
			// warns, and returns false.
			if (chkArchiveXlsFilesAfterImport.Checked)
			{
				if (magazyn.Commons.Utils.Str.IsEmpty(txtArchiveXlsFilesDirName.Text))
				{
					tabMain.SelectedTab = tabArchiwizacja;
					string errMsg = T.R("Proszę podać nazwę katalogu archiwizacji plików XLS.");
					this.errorProvider.SetError(txtArchiveXlsFilesDirName, errMsg);
					MsgBox.ShowWarningT(errMsg);
					return false;
				}

				// Path.GetInvalidFileNameChars includes path separators, so a nested name like
				// "a\b" is rejected and only a single folder name is accepted.
				if (magazyn.Commons.Utils.Str.ContainsAny(txtArchiveXlsFilesDirName.Text, Path.GetInvalidFileNameChars()))
				{
					tabMain.SelectedTab = tabArchiwizacja;
					string errMsg = T.R("Niepoprawna nazwa katalogu archiwizacji plików XLS.");
					this.errorProvider.SetError(txtArchiveXlsFilesDirName, errMsg);
					MsgBox.ShowWarningT(errMsg);
					return false;
				}
			}

			return true;
		}

		private void ZapiszUstawieniaArchiwizacji()
		{
			// The values stored are control names matched by WczytajUstawieniaArchiwizacji. They
			// default to the first option and to daily, and the last checked button wins.
			string opcja = "rdoAutomatycznie";
			if (rdoPrzypominaj.Checked) opcja = "rdoPrzypominaj";
			if (rdoNiePrzypominaj.Checked) opcja = "rdoNiePrzypominaj";

			string czestotliwosc = "rdoCodziennie";
			if (rdoCoTydzien.Checked) czestotliwosc = "rdoCoTydzien";
			if (rdoCoMiesiac.Checked) czestotliwosc = "rdoCoMiesiac";
			if (rdoPoUplywie.Checked) czestotliwosc = "rdoPoUplywie";
			int ilosc = 0;
			// TryParse leaves 0 when the text is empty or not an integer, so 0 is stored.
			int.TryParse(txtPoUplywieGodzin.Text, out ilosc);

			// Company-scoped keys are only written when a company is set, while the XLS archive
			// settings below are always saved.
			if (Ustawienia.Firm != null)
			{
				ZapiszUstawienieCached(txtKatalogArchiwizacji.Text, "ArchiwizacjaKatalog");
				ZapiszUstawienieCached(opcja, "ArchiwizacjaOpcja");
				ZapiszUstawienieCached(czestotliwosc, "ArchiwizacjaCzestotliwosc");
				ZapiszUstawienieCached(ilosc.ToString(), "ArchiwizacjaPoUplywie");
			}

			Ustawienia.ArchiveXlsFilesAfterImport = chkArchiveXlsFilesAfterImport.Checked;
			ZapiszUstawienieCached(Ustawienia.ArchiveXlsFilesAfterImport, "ArchiveXlsFilesAfterImport");

			Ustawienia.ArchiveXlsFilesDirName = txtArchiveXlsFilesDirName.Text;
			ZapiszUstawienieCached(Ustawienia.ArchiveXlsFilesDirName, "ArchiveXlsFilesDirName");
		}

		#endregion Archiwizacja

		#region Kolumny dedykowane

		private void InitDedicatedColumnsTab()
		{
			// Loads the attachment size limit and fills the table combo. The order of Items
			// defines the indexes that m_previousDedicatedColumnsComboIndex later refers to.
			numMaxDedColAttachmentSize.Value = Ustawienia.MaxDedColAttachmentSize;

			cmbDCTable.Items.Clear();
			cmbDCTable.Items.Add(new DCTableItem("Towar", T.R("Towar"),
				true, true));

			cmbDCTable.Items.Add(new DCTableItem("Kontrahent", T.R("Kontrahent"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("InvoiceLines",
				T.R("Elementy faktur"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("Invoices", T.R("Faktury"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("Orders",
				T.R("Zamówienia / oferty"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("OrderLines",
				T.R("Elementy zamówień / ofert"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("RuchMagazynowy",
				T.R("Dokumenty magazynowe"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("Uzytkownik", T.R("Użytkownicy"),
				true, true));

			cmbDCTable.Items.Add(new DCTableItem("Magazyn", T.R("Magazyn"),
				true, true));

			cmbDCTable.Items.Add(new DCTableItem("Biblioteka",
				T.R("Biblioteka"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("ElementBiblioteki", T.R("Elementy biblioteki"),
				true, true));

			cmbDCTable.Items.Add(new DCTableItem("ElementRuchuMagazynowego", T.R("Elementy ruchów magazynowych"),
				true, true));

			cmbDCTable.Items.Add(new DCTableItem("RentalDocuments",
				T.R("Wypożyczenia"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("RentalDocumentLines",
				T.R("Elementy wypożyczeń"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("Reservations",
				T.R("Rezerwacje"), true, true));

			cmbDCTable.Items.Add(new DCTableItem("ReservationLines",
				T.R("Elementy rezerwacji"), true, true));

            // Serial and batch number tables are offered only when those features are enabled, and
            // custom-document tables only when a custom document type exists.
            if (Ustawienia.NumerySeryjne)
            {
                cmbDCTable.Items.Add(new DCTableItem("SerialNumbersDC",
                    T.R("Numery seryjne"), true, true));
            }

            if (Ustawienia.Serie)
            {
                cmbDCTable.Items.Add(new DCTableItem("BatchNumbersDC",
                            T.R("Numery serii"), true, true));
            }

            if( DocHlpr.IsCustomDocTypeCreated() )
			{
				cmbDCTable.Items.Add(new DCTableItem("CustomDocuments",
							T.R("Dokument definiowalny"), true, true));

				cmbDCTable.Items.Add(new DCTableItem("CustomDocumentLines",
							T.R("Elementy dokumentu definiowalnego"), true, true));
			}

			// The first entry, Towar, is selected initially.
			cmbDCTable.SelectedIndex = 0;
		}

		private bool VerifyDedicatedColumns()
		{
			// Only visible columns are validated, and the loop stops at the first problem with a
			// warning. The duplicate check compares each visible name against every column, hidden
			// ones included, with case-sensitive string equality: visible "Kolor" and hidden
			// "Kolor" are rejected, "Kolor" and "kolor" are not.
			foreach (DedicatedColumn column in m_dedicatedColumnsBL)
			{
				if (column.Visible)
				{
					if (string.IsNullOrEmpty(column.Name))
					{
						MsgBox.ShowWarning("Nazwa widocznej kolumny nie może być pusta.");
						return false;
					}
					// Rejects names with leading or trailing whitespace by comparing the name with
					// its trimmed form, e.g. " Kolor" differs from "Kolor".
					if (column.Name != column.Name.Trim())
					{
						MsgBox.ShowWarning("Nazwa kolumny '@1' nie może zaczynać się ani kończyć pustymi znakami " +
							"(np. spacja, znak nowej linii, tabulator).", column.Name);
						return false;
					}
					if (!SqlUtils.VerifyChars(column.Name))
					{
						MsgBox.ShowWarning("Nazwa kolumny '@1' zawiera niedozwolone znaki.", column.Name);
						return false;
					}

					foreach (DedicatedColumn column2 in m_dedicatedColumnsBL)
					{
						if (column != column2)
						{
							if (column.Name == column2.Name)
							{
								MsgBox.ShowWarning("Wykryto więcej niż jedną kolumnę o nazwie '@1'. " +
									"Nazwy kolumn powinny być unikalne.", column2.Name);
								return false;
							}
						}
					}
				}
			}

			return true;
		}

		private void SaveDedicatedColumns()
		{
			// Uaktualnienie numeracji pól.
			for (int i = 0; i < m_dedicatedColumnsBL.Count; i++)
				m_dedicatedColumnsBL[i].Sequence = i;

			try
			{
				// Zapis kolumn do bazy danych.
				DedicatedColumnsDAO.Instance.SaveDedicatedColumns(m_dedicatedColumnsBL);
				// The changed flag is cleared and the attachment limit stored only if the DAO save
				// did not throw. On failure only a warning is shown and the flag stays set.
				DedicatedColumnsChanged = false;
				Ustawienia.MaxDedColAttachmentSize = (int)numMaxDedColAttachmentSize.Value;
				Ustawienia.ZapiszUstawienie(Ustawienia.MaxDedColAttachmentSize.ToString(), "MaxDedColAttachmentSize");
			}
			catch (Exception ex)
			{
				MsgBox.ShowWarning("Błąd podczas zapisywania kolumn dedykowanych: @1", ex.Message);
			}
		}

		private void cmbDCTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Zapytanie potwierdzające zapisanie kolumn dla poprzednio wybranej tabeli.
			if (DedicatedColumnsChanged && m_previousDedicatedColumnsComboIndex >= 0)
			{
				if (MsgBox.ShowQuestion("Kolumny dedykowane dla tabeli @1 zostały zmienione. Czy zapisać zmiany?",
					cmbDCTable.Items[m_previousDedicatedColumnsComboIndex]) == DialogResult.Yes)
				{
					if (VerifyDedicatedColumns())
						SaveDedicatedColumns();
					else
					{
						// After failed validation, the flag is cleared and the combo is set back
						// to the previous table. That re-enters this handler without a prompt and
						// reloads the previous table from the database, so the invalid edits are
						// discarded, as they also are when the user answers No.
						DedicatedColumnsChanged = false;
						cmbDCTable.SelectedIndex = m_previousDedicatedColumnsComboIndex;
					}
				}
			}

			DCTableItem dcTableItem = (DCTableItem)cmbDCTable.SelectedItem;

			// SelectedItem can be null, for example after the Items collection was cleared.
			if (dcTableItem == null)
				return;

			btnAddDC.Enabled = dcTableItem.AllowAdd;
			btnDeleteDC.Enabled = dcTableItem.AllowDelete;
			// The GTU button appears only for the Towar table and only when
			// Program.IsForeignVersion() returns false.
			btnAddGTU.Visible = dcTableItem.TableName == "Towar" && !Program.IsForeignVersion();
			btnDcIzGs1.Visible = dcTableItem.TableName == "ElementRuchuMagazynowego";

			ReloadDedicatedColumns(dcTableItem.TableName);
			DedicatedColumnsChanged = false;

			// Remembered so the next selection change knows which table the pending edits belong
			// to.
			m_previousDedicatedColumnsComboIndex = cmbDCTable.SelectedIndex;
		}

		private void ReloadDedicatedColumns(string table)
		{
			// Detaching the data source first releases the old list before column properties and
			// the bound list are replaced.
			dgvDedicatedColumns.DataSource = null;

			// Do przeładowania z bazy danych.
			DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();

			List<DedicatedColumn> listDC = DedicatedColumnsDAO.Instance.GetDedicatedColumns(table);

			// Designer columns are bound by property name, and AutoGenerateColumns is turned off
			// below so only these columns appear.
			this.colVisible.DataPropertyName = "Visible";
			this.colName.DataPropertyName = "Name";
			this.colMandatory.DataPropertyName = "Mandatory";
			this.colType.DataPropertyName = "TypeDescription";
			this.colDbName.DataPropertyName = "Column";
			this.colMaxLength.DataPropertyName = "MaxLengthTxt";
			this.colClearAfterWZisSaved.DataPropertyName = "ClearAfterWzWyIsSaved";
			this.colSearchVisibility.DataPropertyName = "SearchVisibility";

			this.colType.Frozen = true;
			this.colName.DefaultCellStyle.Font = new Font(this.dgvDedicatedColumns.Font, FontStyle.Bold);
			this.colType.ReadOnly = this.colDbName.ReadOnly = true;

			this.colClearAfterWZisSaved.Visible = Ustawienia.IsEntalpia && table == "Towar";
			this.colSearchVisibility.Visible = table == "Towar";

			this.colIsUnique.Visible = table == "Towar";

			// The limitations column, drawn as an icon in CellPainting, is shown only for these
			// document and item tables.
			if (table == "RuchMagazynowy" || table == "ElementRuchuMagazynowego" ||
				table == "InvoiceLines" || table == "Invoices" ||
				table == "OrderLines" || table == "Orders" ||
				table == "CustomDocumentLines" || table == "CustomDocuments" ||
				table == "Towar" )
			{
				colLimitations.Visible = true;
			}
			else
			{
				colLimitations.Visible = false;
			}

			using (Graphics g = dgvDedicatedColumns.CreateGraphics())
			{
				// The name column is sized to fit 21 'X' characters in its bold font plus the
				// horizontal padding of its cell style.
				SizeF strSize = g.MeasureString(new String('X', 21),
					colName.DefaultCellStyle.Font);

				if (strSize != SizeF.Empty)
				{
					this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					this.colName.Width = (int)strSize.Width + colName.DefaultCellStyle.Padding.Horizontal;
				}
			}

			// Replaces the shared list that validation, saving and the cell painter index into.
			m_dedicatedColumnsBL = new BindingList<DedicatedColumn>(listDC);

			BindingSource source = new BindingSource(m_dedicatedColumnsBL, null);
			this.dgvDedicatedColumns.AutoGenerateColumns = false;
			this.dgvDedicatedColumns.DataSource = source;
		}

		private void dgvDedicatedColumns_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// The header row (-1) is skipped. Row colours are set by state in every column except
			// 1 and 2: hidden columns gray, mandatory ones rose, others the window colour.
			if (e.RowIndex >= 0)
			{
				// The grid row index is used directly as the list index, which relies on the grid
				// showing m_dedicatedColumnsBL unsorted and unfiltered.
				DedicatedColumn col = m_dedicatedColumnsBL[e.RowIndex];

				if (e.ColumnIndex != 1 && e.ColumnIndex != 2) // Kolumny od oznaczenia kolumn widocznych.
				{
					if (!col.Visible)
					{
						e.CellStyle.BackColor = Color.Gainsboro;
					}
					else if (col.Mandatory)
					{
						e.CellStyle.BackColor = Color.MistyRose;
					}
					else
					{
						e.CellStyle.BackColor = SystemColors.Window;
					}
				}
			}

			if (e.ColumnIndex == 1 && e.RowIndex >= 0) // Strzałka pozycji kolumny w górę.
			{
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				// The arrow is inset 6 px on each side, so a 24 px high cell gets a 12 px high
				// image. Handled = true keeps default painting from drawing over it.
				e.Graphics.DrawImage(Resources.arrow_up, e.CellBounds.Left + 6, e.CellBounds.Top + 6,
					e.CellBounds.Width - 12, e.CellBounds.Height - 12);

				e.Handled = true;
			}

			if (e.ColumnIndex == 2 && e.RowIndex >= 0) // Strzałka pozycji kolumny w dół.
			{
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				e.Graphics.DrawImage(Resources.arrow_down, e.CellBounds.Left + 6, e.CellBounds.Top + 6,
					e.CellBounds.Width - 12, e.CellBounds.Height - 12);

				e.Handled = true;
			}

			if (colLimitations.Visible && e.ColumnIndex == colLimitations.Index && e.RowIndex >= 0)
			{
				e.Paint(e.CellBounds, DataGridViewPaintParts.All);
				// The icon is square, 6 px shorter than the cell and centred horizontally. For an
				// 80×24 cell, the icon is 18 px and starts 31 px from the left.
				int iconSize = e.CellBounds.Height - 6;
				int iconLeft = e.CellBounds.Left + (e.CellBounds.Width - iconSize) / 2;
				e.Graphics.DrawImage(Resources.Settings, iconLeft, e.CellBounds.Top + 3, iconSize, iconSize);

				e.Handled = true;
			}
		}
		#endregion
	}

}
