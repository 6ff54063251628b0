/*
 * Runs a six-step wizard that builds a JPK_FA invoice control file and saves it to a chosen
 * directory. The steps, in order, are: date range and company account, invoice kind, warehouses,
 * field mapping, tax office and target directory, and company data. ucWizard1 raises Next, Back
 * and Finish events. Next and Finish call VerifyInputData for the active panel, then
 * SavePanelData, which copies that panel's values into the shared m_jpk model and into saved
 * settings. On the company-data panel, SavePanelData also queries the matching invoices, passes
 * each one to JPKInvoicesBuilder and writes the file. It reads the dates stored on step 1, so the
 * steps must be saved in wizard order.
 */
using System;
using magazyn.Logika.JPK.Model.Invoices.v4_0;
using magazyn.Logika.DAO;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Logika.DAO.Documents;
using System.Collections.Generic;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents.Invoices;
using System.Diagnostics;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.JPK.Mapping;
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.JPK.Utils;
using System.Text.RegularExpressions;
using magazyn.Logika.JPK.Model.Enums.v4_0;

namespace magazyn.Forms.JPK
{
	public partial class frmJPKInvoicesWizard : JPKWizardBaseForm
	{

		/// <summary>
		/// Exposes the target directory text so the caller can find the generated file after the
		/// dialog closes.
		/// </summary>
		public string DstDirectory
		{
			get {return this.txtDstDirectory.Text;}
		}

		/// <summary>
		/// Set by the Break button and polled in the generation loop of SavePanelData, which stops
		/// when it sees true.
		/// </summary>
		private bool m_break = false;

		/// <summary>
		/// Document model filled step by step; header dates come from step 1, tax office from step
		/// 5, company data from step 6.
		/// </summary>
		private magazyn.Logika.JPK.Model.Invoices.v4_0.JPK m_jpk;
		private int m_userID = Ustawienia.IdUzytkownika;

		/// <summary>
		/// The company-account checkbox and combo are shown only when more than one company account
		/// exists. m_jpk is given its header, subject, identifier and address objects up front, so
		/// later steps can assign fields without null checks.
		/// </summary>
		public frmJPKInvoicesWizard()
		{
			InitializeComponent();
			T.Translate(this);
			this.cmbCompany.Visible = this.chkCompany.Visible = ContractorDAO.Instance.GetCompanyAccountsCount() > 1;
			m_jpk = new magazyn.Logika.JPK.Model.Invoices.v4_0.JPK();
			m_jpk.Naglowek = new JPKNaglowek();
			m_jpk.Podmiot1 = new JPKPodmiot1();
			m_jpk.Podmiot1.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej1();
			m_jpk.Podmiot1.AdresPodmiotu = new TAdresPolski1();
		}

		/// <summary>
		/// Fills every panel with defaults. Saved settings are applied first, then empty company
		/// fields fall back to program settings, so stored values always win.
		/// </summary>
		private void frmJPKInvoicesWizard_Load(object sender, EventArgs e)
		{
			this.ucWizard1.NrKroku = 1;

			//ustal daty startowe
			DateTime dtTmp = DateTime.Now;
			// Default range is the whole previous month. For a run on 15 March: start becomes 1
			// Feb 00:00, and end becomes 1 March minus 3 ms, which is 28 Feb 23:59:59.997.
			dtTmp = dtTmp.AddMonths(-1);//ostatni miesiąc
			dtTmp = new DateTime(dtTmp.Year, dtTmp.Month, 1); //zacznij o godzinie 00:00:00:000 1go dnia miesiąca
			this.dtpStartDate.Value = dtTmp;
			dtTmp = dtTmp.AddMonths(1);
			// Subtracting 3 ms gives the same .997 end-of-day value that VerifyInputData and
			// SavePanelData build.
			dtTmp = dtTmp.AddMilliseconds(-3);
			this.dtpEndDate.Value = dtTmp;

			//konta firmowe
			if (this.cmbCompany.Visible)
			{
				// The combo value is the contractor ID, so SelectedValue is later read as an int.
				db.BindCombo(this.cmbCompany, "Invoices.SelectCompanyAccounts.sql", "IDKontrahenta", "Nazwa");
			}

			//wczytaj listę magazynów
			this.chklbWarehouses.Items.Clear();
			using (dbReader dr = new dbReader("Magazyn.SelectForUserButCurrent.sql",
				new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
				new SqlParameter("@CurrentWarehouseID", -1)))
			{
				// Every warehouse returned is added checked, so all of them are included by
				// default.
				while (dr.Read())
				{
					// The warehouse name is shown, and its ID is kept in Value for SavePanelData.
					ComboItem ci = new ComboItem(dr.Column("Nazwa"), dr.ColumnInt("IDMagazynu"));
					this.chklbWarehouses.Items.Add(ci, true);
				}
			}

			//Ustaw domyślny katalog JPK
			string sJPKDir = FileUtils.ZnajdzKatalogGlownyProgramu();
			sJPKDir = sJPKDir.TrimEnd(new char[] { '/', '\\' });
			if (!string.IsNullOrEmpty(sJPKDir))
				sJPKDir += "\\JPK";
			txtDstDirectory.Text = sJPKDir;

			//Wczytaj listę urzędów skarbowych
			cmbUS.Items.AddRange(Logika.JPK.Utils.JPKHelper.GetTaxOfficesList().ToArray());
			//Ustaw domyślny US
			string uscod = this.LoadSetting("txtUScode");
			// Selecting the saved office fires cmbUS_SelectedIndexChanged, which copies its code
			// into txtUScode. If no item matches, the code box stays empty.
			if (!string.IsNullOrEmpty(uscod))
			{
				foreach (ComboItem<string> it in this.cmbUS.Items)
					if (it.Value == uscod)
					{
						this.cmbUS.SelectedItem = it;
						break;
					}
			}

			//ustal dane firmy
			this.txtNIP.Text = this.LoadSetting("txtNIP");
			this.txtName.Text = this.LoadSetting("txtName");
			this.txtRegon.Text = this.LoadSetting("txtRegon");
			this.txtGmina.Text = this.LoadSetting("txtGmina");
			this.txtCountryCode.Text = this.LoadSetting("txtCountryCode");
			this.txtPostcode.Text = this.LoadSetting("txtPostcode");
			this.txtMiejscowosc.Text = this.LoadSetting("txtMiejscowosc");
			this.txtNrDomu.Text = this.LoadSetting("txtNrDomu");
			this.txtNrLokalu.Text = this.LoadSetting("txtNrLokalu");
			this.txtPost.Text = this.LoadSetting("txtPost");
			this.txtPowiat.Text = this.LoadSetting("txtPowiat");
			this.txtStreet.Text = this.LoadSetting("txtStreet");
			// The key "txtWojew" differs from the control name. It must stay equal to the key used
			// in SavePanelData.
			this.txtWojewodztwo.Text = this.LoadSetting("txtWojew");

			//konto firmowe
			if (ContractorDAO.Instance.GetCompanyAccountsCount() > 1)
			{
				// Company-account settings are loaded under the same more-than-one-account
				// condition used when they are saved.
				this.chkCompany.Checked = LoadSettingBool("chkCompany");
				int cmb = this.LoadSettingInt("cmbCompany");
				// A stored value of -1 leaves the combo at its bound default selection.
				if (cmb != -1)
				{
					this.cmbCompany.SelectedValue = cmb;
				}
			}
			if (string.IsNullOrEmpty(this.txtName.Text))
			{
				this.txtName.Text = Ustawienia.Firm.Name;
			}
			if (string.IsNullOrEmpty(this.txtNIP.Text))
			{
				this.txtNIP.Text = Ustawienia.Firm.Nip;
			}
			if (string.IsNullOrEmpty(this.txtRegon.Text))
			{
				this.txtRegon.Text = Ustawienia.Firm.Regon;
			}
			if (string.IsNullOrEmpty(this.txtCountryCode.Text))
			{
				// Country code defaults to "PL" when nothing was saved.
				this.txtCountryCode.Text = "PL";
			}
			if (string.IsNullOrEmpty(this.txtStreet.Text))
			{
				this.txtStreet.Text = Ustawienia.Firm.StreetAddr;
			}
			if (string.IsNullOrEmpty(this.txtPostcode.Text))
			{
				this.txtPostcode.Text = Ustawienia.Firm.Code;
			}
			if (string.IsNullOrEmpty(this.txtMiejscowosc.Text))
			{
				this.txtMiejscowosc.Text = Ustawienia.Firm.City;
			}

			//mapowanie grida
			this.InitMapping(this.dgvMapping,
				JPKInvoiceMapping.GetDefaultMapping()
			); //inicjalizuj wszystkie wartości grida
		}

		/// <summary>
		/// Adds three fixed text choices to the combo cell, only for the P_106E_3A mapping row.
		/// Other rows keep the items the base class supplies.
		/// </summary>
		protected override void InitCellMapping(DataGridViewComboBoxCell cell, magazyn.Controls.MappingGrid.Model.MappingItem item)
		{
			if (item.Name == "P_106E_3A")
			{
				cell.Items.Add(new FieldValueItem("procedura marży - dzieła sztuki", "procedura marży - dzieła sztuki", FieldValueTypes.String));
				cell.Items.Add(new FieldValueItem("procedura marży - towary używane", "procedura marży - towary używane", FieldValueTypes.String));
				cell.Items.Add(new FieldValueItem("procedura marży - przedmioty kolekcjonerskie i antyki", "procedura marży - przedmioty kolekcjonerskie i antyki", FieldValueTypes.String));
			}
		}

		protected override void SetDefaultFieldValue(DataGridViewComboBoxCell cell, magazyn.Controls.MappingGrid.Model.MappingItem item)
		{
			// The cell's items are copied into an array so JPKMapping.GetItemForName can search
			// them by name.
			object[] cellValuesCache = new object[cell.Items.Count];
			cell.Items.CopyTo(cellValuesCache, 0);
			if (item.Name == "P_16" || item.Name == "P_17"
				|| item.Name == "P_18" || item.Name == "P_19"
				|| item.Name == "P_20" || item.Name == "P_21"
				|| item.Name == "P_23" || item.Name == "P_106E_2"
				|| item.Name == "P_106E_3" || item.Name == "P_22"
				|| item.Name == "P_18A")
			{
				// These listed fields default to FieldValueItem.False.
				cell.Value = FieldValueItem.False;
			}
			else if (item.Name == "PrzyczynaKorekty")
			{
				// The correction reason defaults to the document field named "Uwagi". Every other
				// field defaults to Empty.
				cell.Value = JPKMapping.GetItemForName(cellValuesCache, "Uwagi");
			}
			else
			{
				cell.Value = FieldValueItem.Empty;
			}
		}


		#region UCWizard
		private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
		{
			try
			{
				// Loads data for the panel that has just become active. Any exception is shown to
				// the user and not rethrown.
				LoadPanelData();
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
			}
		}

		private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
		{
			try
			{
				// The step changes only after validation passes and saving completes. An exception
				// thrown while saving skips the step change.
				if (this.VerifyInputData())
				{
					this.SavePanelData();
					this.ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas generowania JPK: @1", ex.Message);
			}
		}

		private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
		{
			// Going back neither validates nor saves the current panel.
			ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
		}

		private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
		{
			if (!this.VerifyInputData())
				return;
			try
			{
				// The dialog closes with OK only when saving returns true. A break, a failed
				// account check or a generation error keeps the wizard open.
				bool bRes = this.SavePanelData();
				if (bRes)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas generowania JPK: @1", ex.Message);
			}
		}
		#endregion


		#region controls

		private void btnBreak_Click(object sender, EventArgs e)
		{
			// Only raises the flag. The generation loop notices it on its next row, after
			// Application.DoEvents.
			this.m_break = true;
		}

		private void btnSelectAllWarehouses_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.chklbWarehouses.Items.Count; i++)
			{
				this.chklbWarehouses.SetItemChecked(i, true);
			}
		}

		private void btnUnselectAllWarehouses_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.chklbWarehouses.Items.Count; i++)
				this.chklbWarehouses.SetItemChecked(i, false);
		}

		private void btnSelectDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			// The folder dialog opens at the currently entered directory.
			dlg.SelectedPath = this.txtDstDirectory.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				this.txtDstDirectory.Text = dlg.SelectedPath;
			}
		}

		private void cmbUS_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking an office copies its code. Typing a code by hand does not change the combo.
			if (this.cmbUS.SelectedItem != null && this.cmbUS.SelectedItem is ComboItem<string>)
			{
				this.txtUScode.Text = (this.cmbUS.SelectedItem as ComboItem<string>).Value;
			}
		}

		private void dgvMapping_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(sender, e);
		}

		private void dgvMapping_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(sender, e);
		}

		private void dgvMapping_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			base.OnCellParsing(sender, e);
		}

		#endregion

		private void LoadPanelData()
		{
			// Only the company-data panel has data to load. The source account is the main company
			// account, unless a company is chosen on step 1.
			if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				int maci = Logika.DAO.ContractorDAO.Instance.GetMainCompanyAccountID();
				if (this.chkCompany.Checked)
				{
					object val = this.cmbCompany.SelectedValue;
					if (val is int)
						maci = (int)val;
				}
				Logika.Model.Contractor mac = Logika.DAO.ContractorDAO.Instance.GetContractor(maci);
				if (mac != null)
				{
					// The identity fields are refilled only when the account's NIP differs from
					// the one shown, so edits to the same company survive revisiting the step.
					// Gmina, Powiat, Wojewodztwo and the house and flat numbers are never
					// overwritten here.
					if (mac.Nip != this.txtNIP.Text)
					{
						this.txtName.Text = mac.Name;
						this.txtNIP.Text = mac.Nip;
						this.txtRegon.Text = mac.Regon;
						this.txtStreet.Text = mac.StreetAddr;
						this.txtPostcode.Text = mac.Code;
						this.txtMiejscowosc.Text = mac.City;
					}
				}
			}
		}

		/// <summary>
		/// Stores the active panel's values and returns false when generation should not count as
		/// finished. Panels without a branch return true.
		/// </summary>
		private bool SavePanelData()
		{
			bool bRes = true;
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				// Start is truncated to midnight. End is pushed to 23:59:59.997 so the whole last
				// day is included.
				m_jpk.Naglowek.DataOd = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, 0, 0, 0);
				//do uwzględnij 997ms
				m_jpk.Naglowek.DataDo = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, 23, 59, 59, 997);

				// Purpose code 2 marks a correction, and 1 marks a regular submission.
				m_jpk.Naglowek.CelZlozenia = (sbyte)(chkKorektaJPK.Checked ? 2 : 1);
			}
			else if (this.ucWizard1.ActivePanel == this.pnlUSAndDir)
			{
				//zapisz kod urzędu skarbowego oraz katalog docelowy
				base.SaveSetting("txtUScode", this.txtUScode.Text);
				//walidacja
				m_jpk.Naglowek.KodUrzedu = Logika.JPK.Utils.JPKHelper.EnumValueFromName<Logika.JPK.Model.Invoices.v4_0.TKodUS>("Item" + this.txtUScode.Text, "Brak Urzędu Skarbowego o kodzie: " + this.txtUScode.Text);
			}
			else if (this.ucWizard1.ActivePanel == this.pnlMapping)
			{
				// Each mapping row's chosen document field is saved, as a string, under the JPK
				// field name.
				foreach (DataGridViewRow row in this.dgvMapping.Rows)
				{
					MappingItem mappingItem = ((MappingItem)row.DataBoundItem);
					base.SaveSetting(mappingItem.Name, ((FieldValueItem)row.Cells[this.colDocumentField.Index].Value).ToString());
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				//zapisz ustawienia
				this.SaveSetting("txtNIP", this.txtNIP.Text);
				this.SaveSetting("txtName", this.txtName.Text);
				this.SaveSetting("txtRegon", this.txtRegon.Text);
				this.SaveSetting("txtGmina", this.txtGmina.Text);
				this.SaveSetting("txtCountryCode", this.txtCountryCode.Text);
				this.SaveSetting("txtPostcode", this.txtPostcode.Text);
				this.SaveSetting("txtMiejscowosc", this.txtMiejscowosc.Text);
				this.SaveSetting("txtNrDomu", this.txtNrDomu.Text);
				this.SaveSetting("txtNrLokalu", this.txtNrLokalu.Text);
				this.SaveSetting("txtPost", this.txtPost.Text);
				this.SaveSetting("txtPowiat", this.txtPowiat.Text);
				this.SaveSetting("txtStreet", this.txtStreet.Text);
				this.SaveSetting("txtWojew", this.txtWojewodztwo.Text);

				// Saved under the same condition as the load in frmJPKInvoicesWizard_Load.
				if (Logika.DAO.ContractorDAO.Instance.GetCompanyAccountsCount() > 1)
				{
					this.SaveSetting("chkCompany", this.chkCompany.Checked);
					this.SaveSettingInt("cmbCompany", (int)this.cmbCompany.SelectedValue);
				}

				//ustaw elementy folderu Podmiot1
				m_jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = ContractorsHelper.Instance.TrimNip(this.txtNIP.Text);
				m_jpk.Podmiot1.IdentyfikatorPodmiotu.PelnaNazwa = this.txtName.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Gmina = this.txtGmina.Text;
				// The country text must name a TKodKraju enum member, for example "PL". The second
				// argument supplies the message for an unknown code.
				m_jpk.Podmiot1.AdresPodmiotu.KodKraju = JPKHelper.EnumValueFromName<Logika.JPK.Model.Enums.v4_0.TKodKraju>(this.txtCountryCode.Text, "Brak kodu kraju: " + this.txtCountryCode.Text);
				m_jpk.Podmiot1.AdresPodmiotu.KodPocztowy = this.txtPostcode.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Miejscowosc = this.txtMiejscowosc.Text;
				m_jpk.Podmiot1.AdresPodmiotu.NrDomu = this.txtNrDomu.Text;
				// An empty flat number becomes null rather than an empty string.
				m_jpk.Podmiot1.AdresPodmiotu.NrLokalu = (this.txtNrLokalu.Text=="" ? null : this.txtNrLokalu.Text);
				m_jpk.Podmiot1.AdresPodmiotu.Powiat = this.txtPowiat.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Ulica = this.txtStreet.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Wojewodztwo = this.txtWojewodztwo.Text;

				// Header values fixed for this form: form code JPK_FA, variant 4, creation time
				// now.
				m_jpk.Naglowek.DataWytworzeniaJPK = DateTime.Now;
				m_jpk.Naglowek.KodFormularza = new TNaglowekKodFormularza();
				m_jpk.Naglowek.KodFormularza.Value = TKodFormularza.JPK_FA;
				m_jpk.Naglowek.WariantFormularza = 4;

				//w tym miejscu wykonaj generowanie pliku
				InvoiceDAO invoiceDAO = new InvoiceDAO();

				//uzyskaj listę magazynów
				List<int> magIDs = new List<int>();
				foreach (ComboItem magItem in this.chklbWarehouses.CheckedItems)
				{
					magIDs.Add(magItem.Value);
				}
				// Warehouse IDs are joined with commas, for example "3,7,12", and substituted as
				// text for the @MagIDs token. They are ints, so only digits and commas enter the
				// SQL.
				string f_mag = ListHelper.ToString<int>(magIDs, ",");
				//sprawdź listę kont
				if (!VerifyAccounts(magIDs, m_jpk.Naglowek.DataOd, m_jpk.Naglowek.DataDo))
				{
					// Stops before any query when the account check for the chosen warehouses and
					// dates fails.
					return false;
				}

				// Stays -1 when no company filter applies, and is passed through
				// SqlUtils.Nullable.
				int idCompany = -1;
				if (this.chkCompany.Checked && this.cmbCompany.SelectedValue is int)
				{
					idCompany = (int)this.cmbCompany.SelectedValue;
				}

				string sql = db.R("Invoices.InvoiceIDsForJPK.sql").Replace("@MagIDs", f_mag);
				// The count query is made by text replacement, so the script must contain exactly
				// "SELECT IDInvoice". ORDER BY is appended only afterwards, so the count query
				// never carries it.
				string sqlCount = sql.Replace("SELECT IDInvoice", "SELECT Count(IDInvoice)");

				sql += " ORDER BY [IssuedDate] ASC";
				// Uses the same parameters as the main query. @SalesRecord is true unless purchase
				// invoices are chosen.
				int iCount = db.SqlIntQ(sqlCount, new SqlParameter("@DateMax", this.m_jpk.Naglowek.DataDo), new SqlParameter("@DateMin", this.m_jpk.Naglowek.DataOd),
					new SqlParameter("@OmitInvWithReceipts", this.chkOmitInvoicesWithReceipts.Checked),
					db.Par("@CompanyID", SqlUtils.Nullable(idCompany)),
					db.Par("@SalesRecord", this.rbPurchaseInvoices.Checked == false)
				);
		   
				// -1 means the query failed, and db.LastError is rethrown. Zero invoices also
				// throws. The wizard's event handler shows both.
				if (iCount == -1) {
					throw new  Exception(db.LastError);
                }
				if (iCount == 0) {
					throw new  Exception ("Brak faktur w wybranym zakresie");
                }
				// The maximum counts every matching invoice. Skipped invoices do not advance the
				// bar, so it can stop short of full.
				this.prgImport.Maximum = iCount;
				this.prgImport.Value = 0;
				this.prgImport.Visible = true;
				this.btnBreak.Visible = true;

				//ustaw
				this.ucWizard1.Enabled = false;
				// Cleared before each run so a break from an earlier run does not stop this one.
				this.m_break = false;

				try
				{
					//probuj generowac
					JPKInvoicesBuilder jib = new JPKInvoicesBuilder(this.m_jpk, this.Mapping);
					
					// Passes the PLN option from step 2 to the builder before any invoice is
					// added.
					jib.ExportCurrencyInvoicesInPLN = this.chkExportCurrencyInvoicesInPLN.Checked;

					using (dbReader dr = new dbReader(dbReaderTypes.Query, sql, new SqlParameter("@DateMax", this.m_jpk.Naglowek.DataDo), new SqlParameter("@DateMin", this.m_jpk.Naglowek.DataOd),
						new SqlParameter("@OmitInvWithReceipts", this.chkOmitInvoicesWithReceipts.Checked),
						db.Par("@CompanyID", SqlUtils.Nullable(idCompany)),
						db.Par("@SalesRecord", this.rbPurchaseInvoices.Checked == false)
					))
					{
						while (dr.Read())
						{
							// Processes pending UI messages so a Break click can set m_break
							// during the loop. On a break, the finally block still restores the
							// UI, and no file is saved.
							Application.DoEvents();
							if (this.m_break)
							{
								return false;
							}

							Invoice doc = new Invoice();
							doc.ID = dr.ColumnInt("IDInvoice");
							// The document type is read before FillDocument loads the invoice.
							doc.Type = invoiceDAO.GetDocumentType(doc.ID);
							invoiceDAO.FillDocument(doc);

							// Invoices with no elements are skipped.
							if (invoiceDAO.GetElementsCount(doc.ID) == 0)
							{
								//to jest nie prawidłowa faktura ->  dokument bez elementów
								Trace.TraceInformation("Pomijam pustą fakturę: " + doc);
								continue;
							}
							//sprawdź jeszcze kraj
							int idcountry = ContractorDAO.Instance.GetCountryID(doc.ContractorID);
							// When the contractor has no country (-1), the country filter is
							// skipped and the invoice is included. "Whole world" and purchase
							// invoices have no country filter.
							if (idcountry != -1)
							{
								if (this.rbInvoicesPL.Checked && !Logika.DAO.CountryDAO.Instance.IsPL(idcountry))
								{
									Trace.TraceInformation("Odrzucam fakturę do niepolskiego kontrahenta: " + doc.Number);
									continue;
								}
								else if (this.rbInvoicesUE.Checked && !JPKHelper.IsCountryFromUE(idcountry))
								{
									Trace.TraceInformation("Odrzucam fakturę spoza UE: " + doc.Number);
									continue;
								}
							}
							Trace.TraceInformation("Dodaję do JPK fakturę: " + doc.Number);
							jib.AddInvoice(doc);
							this.prgImport.Value++;
						}
					}
					// The file is written only after every row has been read.
					jib.SaveJPK(this.txtDstDirectory.Text);
				}
				catch (Exception ex)
				{
					// Generation errors are shown here, and false is returned. The finally block
					// re-enables the wizard and hides the progress controls.
					MsgBox.ShowError(ex, "Wyjątek podczas generowania JPK dla faktur: @1", ex.Message);
					bRes = false;
				}
				finally
				{
					this.ucWizard1.Enabled = true;
					this.prgImport.Visible = false;
					this.btnBreak.Visible = false;
				}


				return bRes;
			}
			return bRes;
		}

		/// <summary>
		/// Validates only the active panel and returns true for panels without checks, such as
		/// invoice kind and mapping. On failure, a warning is shown and false is returned.
		/// </summary>
		private bool VerifyInputData()
		{
			errorProvider.Clear();
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				// Uses the same normalisation as SavePanelData, so equal start and end days pass.
				DateTime dtStart = new DateTime(this.dtpStartDate.Value.Year, this.dtpStartDate.Value.Month, this.dtpStartDate.Value.Day, 0, 0, 0);
				DateTime dtEnd = new DateTime(this.dtpEndDate.Value.Year, this.dtpEndDate.Value.Month, this.dtpEndDate.Value.Day, 23, 59, 59, 997);
				if (dtStart > dtEnd)
				{
					MsgBox.ShowWarning("Data początkowa musi być wcześniejsza niż data końcowa");
					return false;
				}
				// Applies only when the company controls are visible.
				if (cmbCompany.Visible && chkCompany.Checked && !(cmbCompany.SelectedValue is int))
				{
					MsgBox.ShowWarning("Proszę wybrać konto firmowe.");
					return false;
				}

				//ok
			}
			else if (this.ucWizard1.ActivePanel == this.pnlWarehouses)
			{
				if (this.chklbWarehouses.CheckedItems.Count == 0)
				{
					MsgBox.ShowWarning("Proszę zaznaczyć przy najmniej jeden magazyn.");
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlUSAndDir)
			{
				//sprawdź kod urzędu skarbowego
				Regex regUsCode = new Regex(@"\d\d\d\d");
				// The pattern has no anchors, so it matches any four digits in a row. With
				// MaxLength 4, typed text must be exactly four digits.
				if (!regUsCode.IsMatch(this.txtUScode.Text))
				{
					MsgBox.ShowWarning("Nieprawidłowy kod urzędu skarbowego. Proszę podać poprawny kod, lub wybrać urząd skarbowy z listy.");
					return false;
				}
				//sprawdź katalog
				if (string.IsNullOrEmpty(this.txtDstDirectory.Text) || !FileUtils.IsPathValid(this.txtDstDirectory.Text))
				{
					MsgBox.ShowWarning("Niepoprawny format katalogu docelowego.");
					return false;
				}
				//sprawdź kod waluty
				if (!JPKHelper.IsCurrencyCodeValid(Ustawienia.DefaultCurrency.ShortName))
				{
					// The program's default currency is checked on this step, although it is not a
					// field on the panel.
					MsgBox.ShowWarning("Domyślny kod waluty programu: @1 nie jest poprawnym kodem zgodnym ze standardem ISO 4217. Aby kontynuować zmodyfikuj kod domyślnej waluty ustawieniach programu.", Ustawienia.DefaultCurrency.ShortName);
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				errorProvider.Clear();
				// Fields are checked in order, and only the first empty one gets an error marker.
				// Flat number and post office are optional.
				bool bOk = false;
				if (string.IsNullOrEmpty(this.txtName.Text))
				{
					this.errorProvider.SetError(this.txtName, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtNIP.Text))
				{
					this.errorProvider.SetError(this.txtNIP, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtRegon.Text))
				{
					this.errorProvider.SetError(this.txtRegon, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtCountryCode.Text))
				{
					this.errorProvider.SetError(this.txtCountryCode, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtWojewodztwo.Text))
				{
					this.errorProvider.SetError(this.txtWojewodztwo, "To pole nie może być puste");
                }
				else if (string.IsNullOrEmpty(this.txtPowiat.Text))
				{
					this.errorProvider.SetError(this.txtPowiat, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtGmina.Text))
				{
					this.errorProvider.SetError(this.txtGmina, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtMiejscowosc.Text))
				{
					this.errorProvider.SetError(this.txtMiejscowosc, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtPostcode.Text))
				{
					this.errorProvider.SetError(this.txtPostcode, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtStreet.Text))
				{
					this.errorProvider.SetError(this.txtStreet, "To pole nie może być puste");
				}
				else if (string.IsNullOrEmpty(this.txtNrDomu.Text))
				{
					this.errorProvider.SetError(this.txtNrDomu, "To pole nie może być puste");
				}
				else
				{
					bOk = true;
				}
				if (!bOk)
				{
					MsgBox.ShowWarning("Proszę uzupełnić puste pola.");
					return false;
				}
				// Format checks run only after every required field is filled.
				if (!ContractorsHelper.Instance.VerifyNipFormat(this.txtNIP.Text))
				{
					this.errorProvider.SetError(this.txtNIP, "Niepoprawny numer NIP");
					return false;
				}
				if (!ContractorsHelper.Instance.VerifyRegonFormat(this.txtRegon.Text))
				{
					this.errorProvider.SetError(this.txtRegon, "Niepoprawny numer Regon");
					return false;
				}
			}

			return true;
		}

		private void chkExportCurrencyInvoicesInPLN_CheckedChanged(object sender, EventArgs e)
		{
			// The warning appears only when the option is turned on.
			if (this.chkExportCurrencyInvoicesInPLN.Checked)
			{
				MsgBox.ShowWarning(@"Uwaga: opcja może być wykorzystywana tylko pomocniczo np. służąc wymianie danych pomiędzy różnymi systemami. Nie korzystaj z tej opcji jeśli generujesz plik JPK_FA dla Urzędu Skarbowego.");
			}
		}

		private void chkCompany_CheckedChanged(object sender, EventArgs e)
		{
			// The company combo is usable only while the filter checkbox is ticked.
			this.cmbCompany.Enabled = this.chkCompany.Checked;
		}
	}
}
