/*
 * Manages two parts of a settings form: company accounts, and the options of the selected document
 * type. Selecting an account in lbCompanyAccounts loads it into the edit controls through
 * LoadCompanyAccountData. SaveCompanyAccountData writes the account back only when
 * m_companyControlValueChanged shows an edit, and this happens before another account is loaded or
 * copied. m_blockCompanyCurrenciesChangeEvent keeps currency checks set by code from counting as
 * user input. Selecting a document type rebuilds its option table and fills its template,
 * numbering and blockade controls while m_isSelectedDocumentTypeChanging is set; the other
 * handlers write into EditedDocumentType only when that flag is clear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;

using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;
using magazyn.Logika.Modules;
using magazyn.Forms.Currencies;
using magazyn.Forms.Accounts;
using magazyn.Forms.Documents;
using magazyn.Logika.GUS;

namespace magazyn {
	public partial class frmUstawienia : Form {
		#region Company account

		/// <summary>
		/// Creates a copy of the selected company account rather than editing it in place. Any
		/// pending edit of the current account is saved first, so the copy is taken from the stored
		/// data. The copy's name is the source's AccountName plus a translated suffix, and the list
		/// is then reloaded with the new copy selected.
		/// </summary>
		private void btnEditCompanyAccount_Click(object sender, EventArgs e) {
			// This runs before the limit check, so unsaved edits are stored even when the copy is
			// refused.
			if(m_editedCompany != null && m_companyControlValueChanged) {
				SaveCompanyAccountData();
			}
			// Copying is refused once five or more company accounts exist, whichever account is
			// selected.
			if(ContractorDAO.Instance.GetCompanyAccountsCount() >= 5) {
				MsgBox.ShowWarning("Twoja licencja ogranicza ilość kont do 5. Aby zmienić ograniczenie skontaktuj się z nami: info@software-vendor.example");
				return;
			}
			// Nothing happens when the selected item is not a ComboItem, including when nothing is
			// selected.
			if(!(lbCompanyAccounts.SelectedItem is ComboItem)) return;
			int selectedID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			string newAccountName = ContractorDAO.Instance.GetContractor(selectedID).AccountName + " - " + T.R("kopia");
			int newAccountID = ContractorDAO.Instance.CreateCopyOfCompanyAccount(selectedID, newAccountName);
			ReloadCompanyAccounts(newAccountID);
		}

		/// <summary>
		/// Deletes the selected company account, except the main one, after confirmation. Deletion
		/// is refused while any document still refers to the account. Otherwise the account row is
		/// deleted and the company is cleared from warehouses inside one database transaction, so a
		/// failure in either step rolls both back.
		/// </summary>
		private void btnDeleteCompanyAccount_Click(object sender, EventArgs e) {
			if(lbCompanyAccounts.SelectedItem == null) return;
			int selectedAccountID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			string selectedAccountName = ((ComboItem)lbCompanyAccounts.SelectedItem).Text;
			if(selectedAccountID == m_mainCompanyAccountID) {
				MsgBox.ShowWarning("Nie można usuwać głównego konta firmowego.");
				return;
			}
			// The user confirms before the related-document check runs, so a "yes" can still be
			// followed by a refusal listing the document numbers.
			if(MsgBox.ShowQuestion("Czy na pewno chcesz usunąć konto '@1'?", selectedAccountName) == DialogResult.No) return;
			List<string> relatedDocuments = ContractorDAO.Instance.GetCompanyRelatedDocumentsNumbers(selectedAccountID);
			if(relatedDocuments.Count > 0) {
				MsgBox.ShowWarning("Nie można usunąć konta firmowego, gdyż zostało wykorzystane na następujących dokumentach: @1", ListHelper.ToString(relatedDocuments, ", "));
				return;
			}
			try {
				db.BeginTransaction();
				ContractorDAO.Instance.DeleteAccount(selectedAccountID);
				SelvaRioDAO.Instance.ClearCompanyInWarehouses(selectedAccountID);
				db.CommitTransaction();
				// The edit controls are reloaded with the main account only if the deleted account
				// was the one being edited; otherwise the current edit stays open.
				ReloadCompanyAccounts();
				if(m_editedCompany != null && m_editedCompany.Id == selectedAccountID)
					LoadCompanyAccountData(m_mainCompanyAccountID);
			} catch(Exception x) {
				// A failing rollback is swallowed so that the original exception, not the rollback
				// error, is shown to the user.
				try { db.RollbackTransaction(); } catch {}
				MsgBox.ShowError(x, "Nie udało się usunąć konta: @1", x.Message);
			}
		}

		/// <summary>
		/// Makes the selected account the main one, then reloads all company settings through
		/// WczytajUstawieniaFirmy so m_mainCompanyAccountID and the bold entry in the list follow
		/// the change.
		/// </summary>
		private void btnSetAsMainCompanyAccount_Click(object sender, EventArgs e) {
			if(lbCompanyAccounts.SelectedItem == null) return;
			int selectedAccountID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			if(selectedAccountID == m_mainCompanyAccountID) return; // it is already the main company account
			ContractorDAO.Instance.SetAsMainCompanyAccount(selectedAccountID);
			WczytajUstawieniaFirmy();
		}

		/// <summary>
		/// Moves the selected account to the archive. The main account cannot be archived. The list
		/// is reloaded with the main account selected, because the archived one no longer appears.
		/// </summary>
		private void btnCompanyAccHide_Click(object sender, EventArgs e) {
			if(lbCompanyAccounts.SelectedItem == null) return;
			int selectedAccountID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			if(selectedAccountID == m_mainCompanyAccountID) {
				MsgBox.ShowWarning("Nie można przenieść do archiwum głównego konta firmowego.");
				return;
			}
			ContractorDAO.Instance.SetArchive(selectedAccountID, true);
			ReloadCompanyAccounts(m_mainCompanyAccountID);
		}

		/// <summary>
		/// Opens the archived-accounts dialog and afterwards reloads the list, since accounts may
		/// have been restored there. The previous selection is reselected when possible; -1 stands
		/// for no previous selection.
		/// </summary>
		private void btnCompanyAccShowArchive_Click(object sender, EventArgs e) {
			int selectedAccountID = -1;
			if(lbCompanyAccounts.SelectedItem != null)
				selectedAccountID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			frmArchivedCompanyAccounts f = new frmArchivedCompanyAccounts();
			f.ShowDialog(this);
			ReloadCompanyAccounts(selectedAccountID);
		}

		/// <summary>
		/// Shared change handler for the plain edit controls. It only raises the flag that makes
		/// SaveCompanyAccountData do its work.
		/// </summary>
		private void companyControl_ValueChanged(object sender, EventArgs e) {
			m_companyControlValueChanged = true;
		}

		/// <summary>
		/// ItemCheck handler for the currency list. Unchecking a currency that documents of the
		/// edited account already use is reverted before it takes effect, by forcing e.NewValue
		/// back to Checked. The change flag is set before this check, so even a refused uncheck
		/// marks the account as modified.
		/// </summary>
		private void companyControl_ValueChanged(object sender, ItemCheckEventArgs e) {
			// Skipped while LoadCompanyAccountData sets the checks from the database; otherwise
			// every load would look like a user edit and trigger the document lookup.
			if(m_blockCompanyCurrenciesChangeEvent) return;
			m_companyControlValueChanged = true;
			Currency selectedCurrency = (Currency)lbCompanyCurrencies.Items[e.Index];
			List<string> referencingDocsNumbers;
			// - sprawdzic, czy ta waluta jest juz uzywana na dokumentach z tej firmy
			// - jezeli jest i uzytkownik ja odzaznacza, to nie zmieniamy jej w tym evencie, ale od razu pokazujemy Messagebox z komunikatem, ze to niemozliwe
			// - po zamknieciu messageboxa, chcemy zmienic zaznaczenie na tej waluciie, by odzwierciedlic sytuacje, ze nadal jest ona zaznaczona
			if(e.NewValue != CheckState.Checked && ContractorDAO.Instance.ExistDocumentsForCompanyAndCurrency(m_editedCompany.Id, selectedCurrency.ID, out referencingDocsNumbers)) {
				MsgBox.ShowWarning("Nie można wyłączyć obsługi waluty @1 do konta '@2' ze względu na wykorzystanie na powiązanych dokumentach: \n @3",
					selectedCurrency.ShortName, m_editedCompany.Name, ListHelper.ToString(referencingDocsNumbers));
				e.NewValue = CheckState.Checked;
			}
		}

		/// <summary>
		/// Writes the edit controls into m_editedCompany and saves it. The currency assignments are
		/// then replaced with exactly the checked items, so an unchecked currency is dropped from
		/// the account. The flag is cleared only after both saves succeed, so an exception leaves
		/// the edit marked as pending.
		/// </summary>
		private void SaveCompanyAccountData() {
			if(m_editedCompany == null || !m_companyControlValueChanged) return;
			m_editedCompany.AccountName = txtCompanyAccountName.Text;
			m_editedCompany.Name = txtNazwaFirmy.Text;
			m_editedCompany.Code = txtKodPocztowy.Text;
			m_editedCompany.City = txtMiasto.Text;
			m_editedCompany.Phone = txtTelefon.Text;
			m_editedCompany.StreetAddr = txtUlica.Text;
			m_editedCompany.Nip = txtNIP.Text;
			m_editedCompany.Regon = txtRegon.Text;
			m_editedCompany.Iban = txtIBAN.Text;
			m_editedCompany.Bank = txtBank.Text;
			m_editedCompany.Bic = txtBIC.Text;
			// The country comes from the combo's selected value, converted by ComboHelper.
			m_editedCompany.CountryID = ComboHelper.GetSelectedValueInt(cmbCountry);
			
			ContractorDAO.Instance.SaveContractor(m_editedCompany);

			// w tym miejscu chcemy zaktualizować listę walut, ewentualne utworzyc nowe wiazania (gdyby uzytkownik zaznaczyl tez inne kraje)
			// po cichu ograniczymy sie do zaznaczonych walut
			List<Currency> selectedCompanyCurrencies = new List<Currency>();

			for(int i = 0; i < lbCompanyCurrencies.Items.Count; ++i)
				if(lbCompanyCurrencies.GetItemChecked(i))
					selectedCompanyCurrencies.Add((Currency)lbCompanyCurrencies.Items[i]);

			ContractorDAO.Instance.SaveCompanyCurrencies(m_editedCompany.Id, selectedCompanyCurrencies);
			m_companyControlValueChanged = false;
			NotifyCompanyAccountSavedInfo(string.Format(T.R("Zapisano zmiany dla konta {0}"), m_editedCompany.AccountName));
		}

		/// <summary>
		/// Loads the account with the given id into the controls and makes it the edited account.
		/// If no contractor is found, m_editedCompany becomes null and the controls keep their
		/// previous contents, so later saves and currency checks do nothing.
		/// </summary>
		private void LoadCompanyAccountData(int companyID) {
			m_editedCompany = ContractorDAO.Instance.GetContractor(companyID);
			if(m_editedCompany == null) return;
			txtCompanyAccountName.Text = m_editedCompany.AccountName;
			txtNazwaFirmy.Text = m_editedCompany.Name;
			txtKodPocztowy.Text = m_editedCompany.Code;
			txtMiasto.Text = m_editedCompany.City;
			txtTelefon.Text = m_editedCompany.Phone;
			txtUlica.Text = m_editedCompany.StreetAddr;
			txtNIP.Text = m_editedCompany.Nip;
			txtRegon.Text = m_editedCompany.Regon;
			txtIBAN.Text = m_editedCompany.Iban;
			txtBank.Text = m_editedCompany.Bank;
			txtBIC.Text = m_editedCompany.Bic;

			cmbCountry.SelectedValue = m_editedCompany.CountryID;
			grpEditedCompanyAccount.Text = m_editedCompany.AccountName;

			// blokujemy reakcję na zmianę walut dla konta firmowego (checkbox), poniewaz ustawiamy checkboxy programowo
			m_blockCompanyCurrenciesChangeEvent = true;
			SetCompanyCurrenciesChecks(companyID);
			m_blockCompanyCurrenciesChangeEvent = false;

			// Cleared last, because filling the text boxes above may raise the change handlers.
			m_companyControlValueChanged = false;
		}

		/// <summary>
		/// Owner-draw handler that paints the main company account in bold and every other entry in
		/// the list's normal font. The return inside the nested using still disposes both the bold
		/// font and the brush.
		/// </summary>
		private void lbCompanyAccounts_DrawItem(object sender, DrawItemEventArgs e) {
			e.DrawBackground();
			e.DrawFocusRectangle();
			using(SolidBrush brText = new SolidBrush(e.ForeColor)) {
				if(m_mainCompanyAccountID == ((ComboItem)lbCompanyAccounts.Items[e.Index]).Value) {
					using(Font fontBold = new Font(lbCompanyAccounts.Font, FontStyle.Bold)) {
						e.Graphics.DrawString(lbCompanyAccounts.Items[e.Index].ToString(), fontBold, brText, e.Bounds);
						return;
					}
				}
				e.Graphics.DrawString(lbCompanyAccounts.Items[e.Index].ToString(), lbCompanyAccounts.Font, brText, e.Bounds);
			}
		}

		/// <summary>
		/// Before another account is loaded, any unsaved edit of the current one is saved and its
		/// list entry renamed. The set-as-main button is enabled only for a ComboItem whose id
		/// differs from the main id read fresh from the database.
		/// </summary>
		private void lbCompanyAccounts_SelectedIndexChanged(object sender, EventArgs e) {
			int mainID = ContractorDAO.Instance.GetMainCompanyAccountID(false);
			btnSetAsMainCompanyAccount.Enabled = lbCompanyAccounts.SelectedItem is ComboItem && (lbCompanyAccounts.SelectedItem as ComboItem).Value != mainID;
			if(lbCompanyAccounts.SelectedItem == null) return;
			int selectedID = ((ComboItem)lbCompanyAccounts.SelectedItem).Value;
			// Reselecting the account already being edited does nothing, so unsaved edits are not
			// overwritten by a reload.
			if(m_editedCompany != null && selectedID == m_editedCompany.Id) return;
			if(m_editedCompany != null && m_companyControlValueChanged) {	// edited company has been changed
				SaveCompanyAccountData();
				// The list entry's text is updated in place, and the list is refreshed, so a
				// renamed AccountName shows without reloading the list.
				foreach(ComboItem item in lbCompanyAccounts.Items) {
					if(item.Value == m_editedCompany.Id) {
						item.Text = m_editedCompany.AccountName;
						lbCompanyAccounts.Refresh(); break;
					}
				}
			}
			LoadCompanyAccountData(selectedID);
		}

		/// <summary>
		/// After the currencies dialog closes, the currency list is rebuilt, because currencies may
		/// have been added or removed. The edited account's checks are then reapplied.
		/// </summary>
		private void btnCompanyCurrencies_Click(object sender, EventArgs e) {
			frmCurrencies f = new frmCurrencies();
			f.ShowDialog();
			ReloadCompanyCurrencies();
			if(m_editedCompany != null) SetCompanyCurrenciesChecks(m_editedCompany.Id);
		}

		/// <summary>
		/// Checks exactly the currencies the database assigns to the account and unchecks all
		/// others. Membership is decided by List.Contains, that is, by Currency's equality.
		/// </summary>
		private void SetCompanyCurrenciesChecks(int companyID) {
			List<Currency> supportedCurrencies = ContractorDAO.Instance.GetCurrenciesForCompany(companyID);
			for(int i = 0; i < lbCompanyCurrencies.Items.Count; ++i) {
				Currency currency = (Currency)lbCompanyCurrencies.Items[i];
				if(supportedCurrencies.Contains(currency))
					lbCompanyCurrencies.SetItemChecked(i, true);
				else lbCompanyCurrencies.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Collects the currencies returned by the not-assigned query and assigns them to the
		/// company in Ustawienia.Firm, together with the currencies it already has. Nothing is
		/// saved when the query returns no rows. The method returns true in every case.
		/// </summary>
		private bool VerifyAllCurrenciesAssignment() {
			// find currencies which are not assigned to any company
			List<Currency> notAssignedCurrencies = new List<Currency>();
			List<string> notAssignedCurrenciesShortNames = new List<string>();
			using(var readerNC = new dbReader(dbReaderTypes.FileWithQuery, "CompanyCurrencies.NotAssignedCurrencies.sql")) {
				while(readerNC.Read()) {
					int notAssignedCurrencyID = readerNC.ColumnInt("IDCurrency");
					Currency notAssignedCurrency = CurrencyDAO.Instance.GetCurrency(notAssignedCurrencyID);
					notAssignedCurrencies.Add(notAssignedCurrency);
					notAssignedCurrenciesShortNames.Add(notAssignedCurrency.ShortName);
				}
			}

			if(notAssignedCurrencies.Count > 0) {
				// get assigned currencies to main company account, add found not-assigned to the list and save it for the main company
				// (for our licensed version currency assignment is not a crucial thing because there is only ONE CompanyAccount so we omit/skip this user's input)
				List<Currency> existingCurrencies = ContractorDAO.Instance.GetCurrenciesForCompany(Ustawienia.Firm.Id);
				notAssignedCurrencies.AddRange(existingCurrencies);
				ContractorDAO.Instance.SaveCompanyCurrencies(Ustawienia.Firm.Id, notAssignedCurrencies);
			}

			return true;
		}
		#region lokalizacja

		/// <summary>
		/// Fills the company fields from the GUS register for the NIP in the text box. The NIP is
		/// trimmed and format-checked first. Only name, street, city, phone, postal code and REGON
		/// are overwritten; NIP, bank data and country stay as they are.
		/// </summary>
		private void btnGUS_Click(object sender, EventArgs e) {
			errorProvider.Clear();
			string nip = ContractorsHelper.Instance.TrimNip(txtNIP.Text);
			if(!ContractorsHelper.Instance.VerifyNipFormat(nip)) {
				errorProvider.SetError(txtNIP, T.R("Proszę wprowadzić poprawny numer NIP (10 cyfr)."));
				// A bad NIP is reported both next to the box and in a message box, and no request
				// is made.
				MsgBox.ShowWarning("Proszę wprowadzić poprawny numer NIP (10 cyfr).");
				return;
			}
			Trace.TraceInformation("Pobieranie danych firmy z GUS dla NIP = " + nip);
			try {
				// wymagana jest wersja 3.5 dot.net
				if(!Program.IsDotNetSupported(Program.DotNetVersions.v3_5)) {
					MsgBox.ShowWarning("Funkcja do prawidłowego działania potrzebuje bibliotek .NET w wersji 3.5 lub wyższej.");
					return;
				}

				this.Cursor = Cursors.WaitCursor;
				Contractor contractor = null;
				using IGusStub gusStub = new GUSDllStub();
				GUSHelper helper = GUSHelper.Instance;
				// When the lookup reports failure a warning is shown, but the fields are still
				// filled if a contractor object came back.
				if(!helper.FetchFromGUS(gusStub, nip, out contractor)) {
					Trace.TraceInformation("Brak danych o NIP na stronie GUS");
					MsgBox.ShowWarning("Brak firmy o podanym NIP.");
				}
				if(contractor != null) {
					txtNazwaFirmy.Text = contractor.Name;
					txtUlica.Text = contractor.StreetAddr;
					txtMiasto.Text = contractor.City;
					txtTelefon.Text = contractor.Phone;
					txtKodPocztowy.Text = contractor.Code;
					txtRegon.Text = contractor.Regon;
				}
			} catch(TimeoutException x) {
				// Each catch resets the cursor before the message box, so the box is not shown
				// with a wait cursor; finally resets it again for the success path.
				this.Cursor = Cursors.Default;
				Trace.TraceError("Timeout podczas pobierania danych ze strony GUS: " + x.Message);
				MsgBox.ShowWarning("Serwer GUS nie odpowiada. Proszę spróbować później.");
			} catch(LMServiceUnavailableException x) {
				this.Cursor = Cursors.Default;
				Trace.TraceError("Usługa niedostępna: " + x);
				MsgBox.ShowWarning("Usługa tymczasowo niedostępna. Proszę spróbować później.");
			} catch(Exception x) {
				this.Cursor = Cursors.Default;
				Trace.TraceError("Wyjątek podczas pobierania danych ze strony GUS: " + x.Message);
				MsgBox.ShowError(x, "Wystąpił nieoczekiwany wyjątek podczas pobierania danych firmy ze strony GUS: @1", x.Message);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}
		
		#endregion
		#endregion

		#region Droup-down edit panel
		/// <summary>
		/// Refills the document-type list in the manager's sorted order. Types belonging to
		/// inactive modules are left out, and so are custom types that are also basic. The entry
		/// with selectedID is selected if it is listed, otherwise the first entry; selecting fires
		/// SelectedIndexChanged, which makes the selected entry EditedDocumentType.
		/// </summary>
		private void ReloadDocumentTypes(int selectedID) {
			DocumentType selectedDocType = null;
			lbDocumentTypes.Items.Clear();

			foreach(DocumentType docType in DocumentTypeManager.Instance.SortedTypes) {
				// 2011.03.01, gdy użytkownik jeszcze nie wykupił dostępu do ustawionej wartości (zakładka Moduły oraz okno logowania)
				// to ukrywamy dostęp do edycji tych typów dokumentów. Dostęp do dokumentów w reszcie programu pozostaje niezmienny
				if(DocHlpr.IsInvoiceType(docType.Type) && !ModuleManager.IsInvoicesActive())
					continue;
				if(DocHlpr.IsOrderType(docType.Type) && !ModuleManager.IsOrdersActive())
					continue;
				// Warehouse-transfer and weight types both depend on the warehouse module.
				if((DocHlpr.IsWarehouseTransferType(docType.Type) || DocHlpr.IsWeightType(docType.Type)) && !ModuleManager.IsWarehouseActive())
					continue;
				if(DocHlpr.IsRentalType(docType.Type) && !ModuleManager.IsRentalActive())
					continue;
				if(DocHlpr.IsReservationType(docType.Type) && !ModuleManager.IsReservationsActive())
					continue;
				if(DocHlpr.IsCustom(docType.Type) && docType.IsBasicType()) continue;

				lbDocumentTypes.Items.Add(docType);
				if(selectedID == docType.Id)
					selectedDocType = docType;
			}
			if(selectedDocType != null)
				lbDocumentTypes.SelectedItem = selectedDocType;
			else if(lbDocumentTypes.Items.Count > 0)
				lbDocumentTypes.SelectedIndex = 0;
		}

		/// <summary>
		/// Rebuilds the options panel for the selected document type and loads its print template,
		/// numbering template, blockade and account settings into the controls.
		/// m_isSelectedDocumentTypeChanging makes the control handlers ignore these programmatic
		/// changes. EditedDocumentType switches to the new type only in finally, after loading,
		/// even when loading throws.
		/// </summary>
		private void lbDocumentTypes_SelectedIndexChanged(object sender, EventArgs e) {
			if(!(lbDocumentTypes.SelectedItem is DocumentType)) return;
			DocumentType docType = (DocumentType)lbDocumentTypes.SelectedItem;
			// Only user-defined types can be deleted.
			btnDeleteDocumentType.Enabled = docType.IsUserType();
			m_isSelectedDocumentTypeChanging = true;
			try {
				List<Control> addedControls = new List<Control>();						// list of options controls that will be shown (checked and combo and number)
				List<Control> spannedControls = new List<Control>();					// list of spanned controls (only checked and combo)
				foreach(DocumentOptionItem item in m_documentOptionItems) {
					if(item.CheckType(docType)) {
						Control addedControl;
						if(item.OptionType == DocumentOptionItem.DocumentOptionTypes.Checked)
							addedControl = item.ChkBox;
						else if(item.OptionType == DocumentOptionItem.DocumentOptionTypes.Combo || item.OptionType == DocumentOptionItem.DocumentOptionTypes.CheckedNumeric)
							addedControl = item.PanelCombo;
						else throw new Exception("unsupported type of DocumentOptionItem");
						addedControls.Add(addedControl);
						// an option wider than one column (Mono's font is wider) takes both, so it shows whole
						if(item.Span || addedControl.PreferredSize.Width + addedControl.Margin.Horizontal > (tblDocumentOptions.ClientSize.Width - SystemInformation.VerticalScrollBarWidth) / 2) spannedControls.Add(addedControl);
					}
				}
				// usunmy poprzednie wszystkie kontrolki(bo mogly byc usuwane) i dodajmy od nowa te, ktore powinny byc wyswietlone dla danego typu dokumentu
				tblDocumentOptions.Controls.Clear();
				tblDocumentOptions.Controls.AddRange(addedControls.ToArray());
				// Every row is switched to AutoSize so rows of the previous type do not keep fixed
				// heights.
				for(int i = 0; i < tblDocumentOptions.RowCount; ++i)
					tblDocumentOptions.RowStyles[i].SizeType = SizeType.AutoSize;
				foreach(Control c in spannedControls)
					tblDocumentOptions.SetColumnSpan(c, 2);
				
				// The print-template combo is bound to the templates of this type's template kind,
				// and the type's stored template is then selected.
				db.BindCombo(cmbSzablonWydruku,
					 "Szablony.SelectForDocType.sql", "IDSzablonu", "NazwaSzablonu",
					new SqlParameter("@IDTypuSzablonu", docType.TemplateType),
					db.Par("@DocTypeID", docType.Type));

				cmbSzablonWydruku.SelectedValue = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", docType.Id));

				#region show number template and blockade templates below document type options
				txtSzablonNumeracji.Text = docType.NumberTemplate;
				// With no blockade the checkbox, combo and day count are turned off, and the combo
				// is reset to the days mode.
				if(docType.BlockadeType == BlockadeDocumentTypes.None) {
					chkBlockDocument.Checked = cmbBlockDocumentDays.Enabled = numBlockDocumentDays.Enabled = false;
					cmbBlockDocumentDays.SelectedItem = ComboItemDays;
				} else {
					cmbBlockDocumentDays.Enabled = numBlockDocumentDays.Enabled = chkBlockDocument.Checked = true;
					cmbBlockDocumentDays.SelectedItem = (docType.BlockadeType == BlockadeDocumentTypes.Days) ? ComboItemDays : ComboItemDayOfMonth;
					// A BlockadeValue of -1 leaves the day counter as it is. Otherwise the value
					// is capped at the counter's Maximum, because a NumericUpDown rejects values
					// above it.
					if(docType.BlockadeValue != -1)
						numBlockDocumentDays.Value = Math.Min(docType.BlockadeValue, numBlockDocumentDays.Maximum);
					// In day-of-month mode the value is capped at 31, e.g. a stored 45 shows as
					// 31.
					if(docType.BlockadeType == BlockadeDocumentTypes.DayOfMonth && docType.BlockadeValue > 31)
						numBlockDocumentDays.Value = 31;
				}
				// Each account checkbox is enabled only when that account kind is switched on for
				// the program and the type supports accounts. The checked states come from the
				// bits of the AccountType flags.
				chkDocWorkers.Enabled = rdoPracownicyTak.Checked && docType.AccountType != AccountTypes.NotSupported;
				chkDocReceivers.Enabled = rdoOdbiorcyTak.Checked && docType.AccountType != AccountTypes.NotSupported;
				chkDocSuppliers.Enabled = rdoDostawcyTak.Checked && docType.AccountType != AccountTypes.NotSupported;
				chkDocReceivers.Checked = (docType.AccountType & AccountTypes.Customer) != 0;
				chkDocSuppliers.Checked = (docType.AccountType & AccountTypes.Supplier) != 0;
				chkDocWorkers.Checked = (docType.AccountType & AccountTypes.Worker) != 0;
				#endregion
			} finally {
				this.EditedDocumentType = docType;
				m_isSelectedDocumentTypeChanging = false;
			}
		}
		
		/// <summary>
		/// Stores the chosen print template in the edited type. Non-int values, such as null while
		/// the combo is empty or being bound, are ignored.
		/// </summary>
		private void cmbSzablonWydruku_SelectedValueChanged(object sender, EventArgs e) {
			if(m_isSelectedDocumentTypeChanging) return;
			if(!(cmbSzablonWydruku.SelectedValue is int)) return;
			if(EditedDocumentType == null) return;
			EditedDocumentType.TemplateID = (int)cmbSzablonWydruku.SelectedValue;
		}

		#region blokowanie dokumentu
		/// <summary>
		/// Turns the blockade on or off for the edited type. The inputs are enabled even during
		/// loading so they match the checkbox. Turning it on takes both the mode and the count from
		/// the controls; turning it off only sets None and keeps the old BlockadeValue.
		/// </summary>
		private void chkBlockDocument_CheckedChanged(object sender, EventArgs e) {
			cmbBlockDocumentDays.Enabled = numBlockDocumentDays.Enabled = chkBlockDocument.Checked;
			if(m_isSelectedDocumentTypeChanging) return; // nie chcemy zmian przy ladowaniu typu dokumentu
			if(EditedDocumentType == null) return;
			if(chkBlockDocument.Checked) {
				EditedDocumentType.BlockadeType = (BlockadeDocumentTypes)((ComboItem)cmbBlockDocumentDays.SelectedItem).Value;
				EditedDocumentType.BlockadeValue = (int)numBlockDocumentDays.Value;
			} else {
				EditedDocumentType.BlockadeType = BlockadeDocumentTypes.None;
			}
		}

		/// <summary>
		/// Stores the day count in the edited type, with the same cap of 31 in day-of-month mode.
		/// Changes made while the counter is disabled, as happens when the blockade is off, are
		/// ignored.
		/// </summary>
		private void numBlockDocumentDays_ValueChanged(object sender, EventArgs e) {
			if(m_isSelectedDocumentTypeChanging) return; // nie chcemy zmian przy ladowaniu typu dokumentu
			if(!numBlockDocumentDays.Enabled) return;
			if(EditedDocumentType == null) return;
			EditedDocumentType.BlockadeValue = (int)numBlockDocumentDays.Value;
			if(EditedDocumentType.BlockadeType == BlockadeDocumentTypes.DayOfMonth && EditedDocumentType.BlockadeValue > 31)
				EditedDocumentType.BlockadeValue = 31;
		}

		/// <summary>
		/// Switching modes sets the counter's Maximum: MaxBlockDocumentDays for days and 31 for day
		/// of month. When the new maximum is lower than the current value, the NumericUpDown lowers
		/// the value, and its ValueChanged handler then stores the lowered value.
		/// </summary>
		private void cmbBlockDocumentDays_SelectedIndexChanged(object sender, EventArgs e) {
			if(!(cmbBlockDocumentDays.SelectedItem is ComboItem)) return;
			if(cmbBlockDocumentDays.SelectedItem == ComboItemDays) {
				numBlockDocumentDays.Maximum = MaxBlockDocumentDays; // musimy ustawiac we wlasciwej kolejnosci, wiec najpierw maksimum
			} else if(cmbBlockDocumentDays.SelectedItem == ComboItemDayOfMonth) {
				numBlockDocumentDays.Maximum = 31;
			}
			// The mode is written to the type only when the blockade checkbox is enabled, a type
			// is being edited and the type is not being loaded.
			if(chkBlockDocument.Enabled && EditedDocumentType != null && !m_isSelectedDocumentTypeChanging)
				EditedDocumentType.BlockadeType = (BlockadeDocumentTypes)((ComboItem)cmbBlockDocumentDays.SelectedItem).Value;
		}

		#endregion

		/// <summary>
		/// Opens the type editor with -1, which the constructor takes here as a new type. On OK the
		/// manager's cache is reloaded before the list, so the new type's id can be found and
		/// selected.
		/// </summary>
		private void btnAddDocumentType_Click(object sender, EventArgs e) {
			try {
				frmDocumentTypeEdit f = new frmDocumentTypeEdit(-1);
				if(f.ShowDialog(this) == DialogResult.OK) {
					DocumentTypeManager.Instance.ReloadDocumentTypes();
					ReloadDocumentTypes(f.TypeID);
				}
			} catch(Exception x) {
				MsgBox.ShowError(x, "Nie udało się utworzyć nowego typu dokumentu: @1", x.Message);
			}
		}

		/// <summary>
		/// Edits the current type in the editor dialog. On OK the manager and then the list are
		/// reloaded, reselecting the dialog's TypeID.
		/// </summary>
		private void btnEditDocumentType_Click(object sender, EventArgs e) {
			if(EditedDocumentType == null) return;
			try {
				frmDocumentTypeEdit f = new frmDocumentTypeEdit(EditedDocumentType.Id);
				if(f.ShowDialog(this) == DialogResult.OK) {
					DocumentTypeManager.Instance.ReloadDocumentTypes();
					ReloadDocumentTypes(f.TypeID);
				}
			} catch(Exception x) {
				MsgBox.ShowError(x, "Błąd podczas edycji typu dokumentu: @1", x.Message);
			}
		}

		/// <summary>
		/// Deletes the current user-defined type when no document uses it and the user confirms.
		/// Basic types are silently ignored. Permissions for the type, and for its related type if
		/// that one is derived, are deleted afterwards.
		/// </summary>
		private void btnDeleteDocumentType_Click(object sender, EventArgs e) {
			if(EditedDocumentType == null) return;
			if(EditedDocumentType.IsBasicType()) return;

			try {
				// sprawdzimy jeszcze czy jakis dokument nimi jest
				int documentCountWithType = db.SqlInt("RodzajuRuchuMagazynowego.DocumentCountInType.sql",
					new SqlParameter("@TypeID", EditedDocumentType.Id),
					new SqlParameter("@IsInvoiceType", DocHlpr.IsInvoiceType(EditedDocumentType.Id)),
					new SqlParameter("@IsOrderType", DocHlpr.IsOrderType(EditedDocumentType.Id)),
					new SqlParameter("@IsWarehouseTransferType", DocHlpr.IsWarehouseTransferType(EditedDocumentType.Id)),
					new SqlParameter("@IsCashType", DocHlpr.IsPaymentType(EditedDocumentType.Id)),
					db.Par("@IsCustomType", DocHlpr.IsCustom((RRM)EditedDocumentType.Id))
				);
				if(documentCountWithType > 0) {
					MsgBox.ShowWarning("Nie można usunąć typu @1 gdyż istnieją dokumenty o tym typie: @2", EditedDocumentType.Name, documentCountWithType);
					return;
				}
				if(MsgBox.ShowQuestion("Czy na pewno chcesz usunąć typ: @1?", EditedDocumentType.Name) != DialogResult.Yes)
					return;

				// Both ids are saved before deletion, because reloading the list selects another
				// entry and so replaces EditedDocumentType.
				int derivedTypeID = EditedDocumentType.Id;
				int relatedTypeID = EditedDocumentType.RelatedTypeID;

				DocumentTypeManager.Instance.Delete(EditedDocumentType);
				DocumentTypeManager.Instance.ReloadDocumentTypes();
				ReloadDocumentTypes(-1);
				//usun uprawnienia
				PermissionsDAO.Instance.DeletePermissionsForDerivedDocType(derivedTypeID);
				// Only related types whose id is at or above the derived-type threshold have their
				// own permissions to remove.
				if(relatedTypeID >= DocumentType.DerievedTypeIDThreshold)
					PermissionsDAO.Instance.DeletePermissionsForDerivedDocType(relatedTypeID);
			} catch(LMPermissionsException x) {
				MsgBox.ShowError("Błąd podczas usuwania uprawnień dokumentu: @1", x.Message);
			} catch(Exception x) {
				MsgBox.ShowError(x, "Błąd podczas próby usunięcia typu dokumentu: @1", x.Message);
			}
		}

		#region Szablony numeracji

		/// <summary>
		/// Returns the first option item whose DbSettingName equals settingName, using a
		/// case-sensitive String.Compare, or null if none matches.
		/// </summary>
		private DocumentOptionItem GetDocumentOptionItem(string settingName) {
			foreach(DocumentOptionItem itm in m_documentOptionItems) {
				if(String.Compare(settingName, itm.DbSettingName) == 0)
					return itm;
			}
			return null;
		}

		private void txtSzablonNumeracji_TextChanged(object sender, EventArgs e) {
			if(m_isSelectedDocumentTypeChanging) return;
			if(EditedDocumentType == null) return;
			EditedDocumentType.NumberTemplate = txtSzablonNumeracji.Text;

			if(txtSzablonNumeracji.Text.Contains("@PKAS") && !PointOfSaleManager.Instance.IsActivePointOfSale) {
				errorProvider.SetError(txtSzablonNumeracji,
					Str.FormatMessage(T.R("Szablon @1 do prawidłowego działania wymaga skonfigurowania aktywnego punktu kasowego."), "@PKAS"));
			} else if(!txtSzablonNumeracji.Text.Contains("$")) {
				errorProvider.SetError(txtSzablonNumeracji, T.R("Do prawidłowego działania szablonu numeracji niezbędny jest znak '$' który zastąpiony zostanie kolejnym numerem porządkowym."));
			} else {
				errorProvider.SetError(txtSzablonNumeracji, "");
			}

			if(txtSzablonNumeracji.Text.Contains("@")) {
				string newLine = Environment.NewLine;
				string info = string.Concat(
					T.R("Możliwe wzorce numeracji:"), newLine, T.R("@USER_NAME - nazwa użytkownika,"), newLine, T.R("@USER_LOGIN - login użytkownika,"), Environment.NewLine,
					T.R("@PKAS - nazwa punktu kasowego,"), Environment.NewLine,
					T.R("@DAY_OF_YEAR - liczba dni od początku roku,"), Environment.NewLine,
					T.R("@COMPANY - nazwa konta firmowego."));
				// The tooltip is placed just below the text box and hides itself after 5000 ms.
				toolTip1.Show(info, txtSzablonNumeracji, new Point(0, txtSzablonNumeracji.Height), 5000);
			} else {
				toolTip1.Hide(txtSzablonNumeracji);
			}
		}
		#endregion
		#endregion Droup-down edit panel
	}
}
