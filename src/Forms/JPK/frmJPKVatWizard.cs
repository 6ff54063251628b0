/*
 * Collects the month, an optional company account, the warehouses, the field mapping with the GTU
 * column, the tax office, the folder and the taxpayer data over the wizard steps. Each Next or
 * Finish first checks the active panel in VerifyInputData and then stores it in SavePanelData,
 * which also saves the settings that Load reads back. m_month is set when the date step is left
 * and is read later by GenerateJPK. Saving the taxpayer step runs the whole export: it picks the
 * schema version, adds the sale and then the purchase invoices, and writes the file.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Builders.Vat;
using magazyn.Logika.JPK.Mapping;
using magazyn.Logika.JPK.Model.Vat;
using magazyn.Logika.JPK.Model.Vat.Base;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.Model.Documents.Invoices;

namespace magazyn.Forms.JPK
{
	/// <summary>
	/// Wizard of the JPK_V7M file (sale and purchase VAT registers with the declaration) for one
	/// month; the schema variant follows the month (JpkVatFactory).
	/// </summary>
	public partial class frmJPKVatWizard : JPKWizardBaseForm
	{
		/// <summary>
		/// Folder the file is written to, as typed on the tax office and folder step.
		/// </summary>
		public string DstDirectory
		{
			get { return this.txtDstDirectory.Text; }
		}

		/// <summary>
		/// First day of the chosen month. It is set only when the date step is saved and is the
		/// base of the invoice date range.
		/// </summary>
		private DateTime m_month;

		public frmJPKVatWizard()
		{
			InitializeComponent();
			T.Translate(this);
			this.dtpMonth.Format = DateTimePickerFormat.Custom;
			this.dtpMonth.CustomFormat = "MM.yyyy";
			this.dtpMonth.ShowUpDown = true;
			// The company account picker appears only when more than one company account exists.
			this.cmbCompany.Visible = this.chkCompany.Visible = ContractorDAO.Instance.GetCompanyAccountsCount() > 1;
		}

		private void frmJPKVatWizard_Load(object sender, EventArgs e)
		{
			// The wizard always starts on step 1.
			this.ucWizard1.NrKroku = 1;

			//poprzedni miesiąc
			DateTime dtTmp = DateTime.Now.AddMonths(-1);
			// The picker starts on the first day of the month before today; in January,
			// AddMonths(-1) moves to December of the year before.
			this.dtpMonth.Value = new DateTime(dtTmp.Year, dtTmp.Month, 1);

			//konta firmowe
			if (this.cmbCompany.Visible)
			{
				db.BindCombo(this.cmbCompany, "Invoices.SelectCompanyAccounts.sql", "IDKontrahenta", "Nazwa");
				this.chkCompany.Checked = LoadSettingBool("chkCompany");
				// A stored value of -1 leaves the selection made by the binding unchanged.
				int cmb = this.LoadSettingInt("cmbCompany");
				if (cmb != -1)
					this.cmbCompany.SelectedValue = cmb;
			}
			// Set here as well as in chkCompany_CheckedChanged, because loading a setting equal to
			// the current Checked value raises no event.
			this.cmbCompany.Enabled = this.chkCompany.Checked;

			//lista magazynów
			this.chklbWarehouses.Items.Clear();
			using (dbReader dr = new dbReader("Magazyn.SelectForUserButCurrent.sql",
				new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
				new SqlParameter("@CurrentWarehouseID", -1)))
			{
				while (dr.Read())
				{
					// Every warehouse the user may see starts checked.
					this.chklbWarehouses.Items.Add(new ComboItem(dr.Column("Nazwa"), dr.ColumnInt("IDMagazynu")), true);
				}
			}

			//domyślny katalog JPK
			string sJPKDir = FileUtils.ZnajdzKatalogGlownyProgramu();
			// Trailing slashes are removed before "\JPK" is appended, so a root of "C:\Prog\"
			// gives "C:\Prog\JPK". An empty root leaves the box empty, and the folder check on
			// that step then stops the user.
			sJPKDir = sJPKDir.TrimEnd(new char[] { '/', '\\' });
			if (!string.IsNullOrEmpty(sJPKDir))
				sJPKDir += "\\JPK";
			txtDstDirectory.Text = sJPKDir;

			//urzędy skarbowe
			cmbUS.Items.AddRange(JPKHelper.GetTaxOfficesList().ToArray());
			string uscod = this.LoadSetting("txtUScode");
			if (!string.IsNullOrEmpty(uscod))
			{
				// The stored office is selected only if some item's Value equals it exactly;
				// otherwise nothing is selected.
				foreach (ComboItem<string> it in this.cmbUS.Items)
					if (it.Value == uscod)
					{
						this.cmbUS.SelectedItem = it;
						break;
					}
			}

			//dane podatnika
			this.rbOsobaFizyczna.Checked = LoadSettingBool("rbOsobaFizyczna");
			// The other radio button is set explicitly so that exactly one is checked whatever the
			// stored value was.
			this.rbOsobaNiefizyczna.Checked = !this.rbOsobaFizyczna.Checked;
			this.txtNIP.Text = this.LoadSetting("txtNIP");
			this.txtName.Text = this.LoadSetting("txtName");
			this.txtImie.Text = this.LoadSetting("txtImie");
			this.txtNazwisko.Text = this.LoadSetting("txtNazwisko");
			this.txtEmail.Text = this.LoadSetting("txtEmail");
			this.txtTelefon.Text = this.LoadSetting("txtTelefon");
			DateTime birth;
			// The date is stored as yyyy-MM-dd when the taxpayer step is saved. If parsing fails,
			// the picker keeps its default.
			if (DateTime.TryParse(this.LoadSetting("dtpDataUrodzenia"), out birth))
				this.dtpDataUrodzenia.Value = birth;
			// The program's firm name and NIP fill the boxes only when nothing was stored for
			// them.
			if (string.IsNullOrEmpty(this.txtName.Text))
				this.txtName.Text = Ustawienia.Firm.Name;
			if (string.IsNullOrEmpty(this.txtNIP.Text))
				this.txtNIP.Text = Ustawienia.Firm.Nip;
			// Called directly because setting Checked to its current value raises no event, and
			// the enabled states must match the loaded person kind.
			UpdatePersonFields();

			//oznaczenia dokumentów
			this.txtGtuColumn.Text = this.LoadSetting("txtGtuColumn");
			this.InitMapping(this.dgvMapping, JPKVatMapping.GetDefaultMapping());
		}

		#region UCWizard

		/// <summary>
		/// The step advances only when the panel passes the checks. The result of SavePanelData is
		/// not looked at here, since only the last step can return false.
		/// </summary>
		private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
		{
			try
			{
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
			ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
		}

		private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
		{
			if (!this.VerifyInputData())
				return;
			try
			{
				// On the last step saving runs the export; the dialog closes with OK only when
				// the file was written.
				if (this.SavePanelData())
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

		private void chkCompany_CheckedChanged(object sender, EventArgs e)
		{
			this.cmbCompany.Enabled = this.chkCompany.Checked;
		}

		private void rbOsoba_CheckedChanged(object sender, EventArgs e)
		{
			UpdatePersonFields();
		}

		/// <summary>
		/// A natural person is described by first name, surname and birth date; any other taxpayer
		/// is described by the full name, so each group is enabled only for its own kind.
		/// </summary>
		private void UpdatePersonFields()
		{
			bool fizyczna = this.rbOsobaFizyczna.Checked;
			this.txtName.Enabled = !fizyczna;
			this.txtImie.Enabled = this.txtNazwisko.Enabled = this.dtpDataUrodzenia.Enabled = fizyczna;
		}

		private void btnSelectDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			dlg.SelectedPath = this.txtDstDirectory.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				this.txtDstDirectory.Text = dlg.SelectedPath;
			}
		}

		private void cmbUS_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A code typed by hand stays in txtUScode until an office item is picked.
			if (this.cmbUS.SelectedItem is ComboItem<string>)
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

		/// <summary>
		/// Stores the active panel's input. It returns false only when the taxpayer step's export
		/// fails; every other panel returns true. The warehouse step has no branch here, because
		/// GenerateJPK reads the checked warehouses directly.
		/// </summary>
		private bool SavePanelData()
		{
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				m_month = new DateTime(this.dtpMonth.Value.Year, this.dtpMonth.Value.Month, 1);
				// The account count is queried again rather than read from cmbCompany.Visible; the
				// setting is kept only when the picker exists.
				if (ContractorDAO.Instance.GetCompanyAccountsCount() > 1)
				{
					this.SaveSetting("chkCompany", this.chkCompany.Checked);
					if (this.cmbCompany.SelectedValue is int)
						this.SaveSettingInt("cmbCompany", (int)this.cmbCompany.SelectedValue);
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlMapping)
			{
				this.SaveSetting("txtGtuColumn", this.txtGtuColumn.Text);
				foreach (DataGridViewRow row in this.dgvMapping.Rows)
				{
					MappingItem mappingItem = (MappingItem)row.DataBoundItem;
					// Each mapping row is saved under its item name, with the selected document
					// field written as text.
					base.SaveSetting(mappingItem.Name, ((FieldValueItem)row.Cells[this.colDocumentField.Index].Value).ToString());
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlUSAndDir)
			{
				base.SaveSetting("txtUScode", this.txtUScode.Text);
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				this.SaveSetting("rbOsobaFizyczna", this.rbOsobaFizyczna.Checked);
				this.SaveSetting("txtNIP", this.txtNIP.Text);
				this.SaveSetting("txtName", this.txtName.Text);
				this.SaveSetting("txtImie", this.txtImie.Text);
				this.SaveSetting("txtNazwisko", this.txtNazwisko.Text);
				this.SaveSetting("dtpDataUrodzenia", this.dtpDataUrodzenia.Value.ToString("yyyy-MM-dd"));
				this.SaveSetting("txtEmail", this.txtEmail.Text);
				this.SaveSetting("txtTelefon", this.txtTelefon.Text);

				// The export runs only after the taxpayer data has been saved. Its result decides
				// whether Finish closes the dialog.
				return GenerateJPK();
			}
			return true;
		}

		/// <summary>
		/// Builds the model of the month's variant, adds the sale and then the purchase invoices of
		/// the checked warehouses, and writes the file.
		/// </summary>
		private bool GenerateJPK()
		{
			List<int> magIDs = new List<int>();
			foreach (ComboItem magItem in this.chklbWarehouses.CheckedItems)
				magIDs.Add(magItem.Value);

			DateTime dateMin = m_month;
			// The range runs from the first day at 00:00 to the last day at 23:59:59.997. The
			// value .997 is the last SQL Server datetime tick before midnight, so invoices at the
			// start of the next month stay out.
			DateTime dateMax = m_month.AddMonths(1).AddMilliseconds(-3);
			// When VerifyAccounts returns false, nothing is built and the dialog stays open.
			if (!VerifyAccounts(magIDs, dateMin, dateMax))
				return false;

			// Stays -1 unless the company filter is on and an account is selected; it goes into
			// @CompanyID through SqlUtils.Nullable.
			int idCompany = -1;
			if (this.chkCompany.Checked && this.cmbCompany.SelectedValue is int)
				idCompany = (int)this.cmbCompany.SelectedValue;

			// The month decides between the v2_0 and v1_2 model and builder. Both branches fill
			// Podmiot1 through CreatePodmiot with the types of their own version.
			JpkVatFactory factory = new JpkVatFactory(m_month);
			JPKVatBuilderBase builder;
			if (factory.IsVersion2_0)
			{
				var jpk = new magazyn.Logika.JPK.Model.Vat.v2_0.JPK();
				jpk.Podmiot1 = new magazyn.Logika.JPK.Model.Vat.v2_0.JPKPodmiot1();
				jpk.Podmiot1.Item = CreatePodmiot(new magazyn.Logika.JPK.Model.Vat.v2_0.TPodmiotDowolnyBezAdresuOsobaFizyczna(),
					new magazyn.Logika.JPK.Model.Vat.v2_0.TPodmiotDowolnyBezAdresuOsobaNiefizyczna());
				builder = new JPKVatBuilder_v2_0(jpk, this.Mapping, m_month);
			}
			else
			{
				var jpk = new magazyn.Logika.JPK.Model.Vat.v1_2.JPK();
				jpk.Podmiot1 = new magazyn.Logika.JPK.Model.Vat.v1_2.JPKPodmiot1();
				jpk.Podmiot1.Item = CreatePodmiot(new magazyn.Logika.JPK.Model.Vat.v1_2.TPodmiotDowolnyBezAdresuOsobaFizyczna(),
					new magazyn.Logika.JPK.Model.Vat.v1_2.TPodmiotDowolnyBezAdresuOsobaNiefizyczna());
				builder = new JPKVatBuilder_v1_2(jpk, this.Mapping, m_month);
			}
			// An empty box gives null instead of an empty column name.
			builder.GtuColumn = Str.IsEmpty(this.txtGtuColumn.Text) ? null : this.txtGtuColumn.Text;
			builder.PrepareNaglowek(this.txtUScode.Text);

			// Warehouse IDs are pasted into the SQL text, as in the invoices wizard; the dates,
			// company and record kind go in as parameters.
			string sql = db.R("Invoices.InvoiceIDsForJPK.sql").Replace("@MagIDs", ListHelper.ToString<int>(magIDs, ",")) + " ORDER BY [IssuedDate] ASC";
			InvoiceDAO invoiceDAO = new InvoiceDAO();

			// Disabling the wizard and showing the wait cursor keeps the steps from being changed
			// during the export; finally restores both on every path.
			this.ucWizard1.Enabled = false;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Sale invoices (true) are read and added first, then purchase invoices (false),
				// so the builder gets all sales before any purchase.
				foreach (bool salesRecord in new bool[] { true, false })
				{
					using (dbReader dr = new dbReader(dbReaderTypes.Query, sql,
						new SqlParameter("@DateMax", dateMax), new SqlParameter("@DateMin", dateMin),
						new SqlParameter("@OmitInvWithReceipts", false),
						db.Par("@CompanyID", SqlUtils.Nullable(idCompany)),
						db.Par("@SalesRecord", salesRecord)))
					{
						while (dr.Read())
						{
							Invoice doc = new Invoice();
							doc.ID = dr.ColumnInt("IDInvoice");
							doc.Type = invoiceDAO.GetDocumentType(doc.ID);
							invoiceDAO.FillDocument(doc);
							// An invoice with no elements is logged and skipped, so it never
							// reaches the builder.
							if (invoiceDAO.GetElementsCount(doc.ID) == 0)
							{
								Trace.TraceInformation("Pomijam pustą fakturę: " + doc);
								continue;
							}
							Trace.TraceInformation("Dodaję do JPK_V7M fakturę: " + doc.Number);
							builder.AddInvoice(doc);
						}
					}
				}
				// The declaration is prepared only after every invoice has been added, and the
				// file is saved last.
				builder.PrepareDeclaration();
				builder.SaveJPK(this.txtDstDirectory.Text);
			}
			catch (Exception ex)
			{
				// The error is shown here and false is returned, so Finish keeps the dialog open.
				MsgBox.ShowError(ex, "Wyjątek podczas generowania JPK_V7M: @1", ex.Message);
				return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
				this.ucWizard1.Enabled = true;
			}
			return true;
		}

		/// <summary>
		/// Fills the person kind chosen on the last step and returns it for Podmiot1.Item.
		/// </summary>
		private object CreatePodmiot(ITPodmiotDowolnyBezAdresuOsobaFizyczna osobaFizyczna, ITPodmiotDowolnyBezAdresuOsobaNiefizyczna osobaNiefizyczna)
		{
			// Both objects are passed in, but only the one matching the checked person kind is
			// filled and returned. The NIP goes through TrimNip, and an empty phone becomes null.
			string nip = ContractorsHelper.Instance.TrimNip(this.txtNIP.Text);
			string telefon = Str.IsEmpty(this.txtTelefon.Text) ? null : this.txtTelefon.Text;
			if (this.rbOsobaFizyczna.Checked)
			{
				osobaFizyczna.NIP = nip;
				osobaFizyczna.ImiePierwsze = this.txtImie.Text;
				osobaFizyczna.Nazwisko = this.txtNazwisko.Text;
				osobaFizyczna.DataUrodzenia = this.dtpDataUrodzenia.Value.Date;
				osobaFizyczna.Email = this.txtEmail.Text;
				osobaFizyczna.Telefon = telefon;
				return osobaFizyczna;
			}
			osobaNiefizyczna.NIP = nip;
			osobaNiefizyczna.PelnaNazwa = this.txtName.Text;
			osobaNiefizyczna.Email = this.txtEmail.Text;
			osobaNiefizyczna.Telefon = telefon;
			return osobaNiefizyczna;
		}

		/// <summary>
		/// Checks only the active panel. It returns false after telling the user what is wrong, and
		/// clears earlier error marks first.
		/// </summary>
		private bool VerifyInputData()
		{
			errorProvider.Clear();
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				// The account is required only when the picker is shown and the filter is on.
				if (cmbCompany.Visible && chkCompany.Checked && !(cmbCompany.SelectedValue is int))
				{
					MsgBox.ShowWarning("Proszę wybrać konto firmowe.");
					return false;
				}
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
				// The pattern has no anchors, so any text that contains four digits in a row
				// passes, for example "1234" or "12345".
				if (!new Regex(@"\d\d\d\d").IsMatch(this.txtUScode.Text))
				{
					MsgBox.ShowWarning("Nieprawidłowy kod urzędu skarbowego. Proszę podać poprawny kod, lub wybrać urząd skarbowy z listy.");
					return false;
				}
				if (string.IsNullOrEmpty(this.txtDstDirectory.Text) || !FileUtils.IsPathValid(this.txtDstDirectory.Text))
				{
					MsgBox.ShowWarning("Niepoprawny format katalogu docelowego.");
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				// NIP and e-mail are always required. A natural person also needs first name and
				// surname; any other taxpayer needs the full name. Only the first empty box is
				// marked.
				List<TextBox> required = new List<TextBox> { this.txtNIP, this.txtEmail };
				if (this.rbOsobaFizyczna.Checked)
					required.AddRange(new TextBox[] { this.txtImie, this.txtNazwisko });
				else
					required.Add(this.txtName);
				foreach (TextBox txt in required)
				{
					if (string.IsNullOrEmpty(txt.Text))
					{
						this.errorProvider.SetError(txt, "To pole nie może być puste");
						MsgBox.ShowWarning("Proszę uzupełnić puste pola.");
						return false;
					}
				}
				// A badly formatted NIP is marked at the box without a message box.
				if (!ContractorsHelper.Instance.VerifyNipFormat(this.txtNIP.Text))
				{
					this.errorProvider.SetError(this.txtNIP, "Niepoprawny numer NIP");
					return false;
				}
			}
			return true;
		}
	}
}
