/*
 * Builds a JPK_MAG model step by step for one warehouse and one period, then writes it when the
 * company data step is saved. m_jpk is created with its header, subject, identifier and address
 * already in place. Each step's SavePanelData writes its part into m_jpk and saves the matching
 * settings, which Load reads back the next time. The date, warehouse, office and company parts
 * must be saved before the last step, because the export there uses m_jpk as it stands.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.JPK.Mapping;
using magazyn.Logika.JPK.Model.Warehouse;
using magazyn.Logika.JPK.Utils;

namespace magazyn.Forms.JPK
{
	/// <summary>
	/// Wizard of the JPK_MAG file: one warehouse, one period, the mapping of the document fields
	/// the program does not hold itself, the tax office and the company data.
	/// </summary>
	public partial class frmJPKWizard : JPKWizardBaseForm
	{
		/// <summary>
		/// Folder the file is written to, as typed on the tax office and folder step.
		/// </summary>
		public string DstDirectory
		{
			get { return this.txtDstDirectory.Text; }
		}

		/// <summary>
		/// Shared by all steps for the life of the form. Going back and saving a step again
		/// overwrites only that step's fields.
		/// </summary>
		private magazyn.Logika.JPK.Model.Warehouse.JPK m_jpk;

		public frmJPKWizard()
		{
			InitializeComponent();
			T.Translate(this);
			// The nested objects are created up front so that SavePanelData can assign their
			// fields without null checks.
			m_jpk = new magazyn.Logika.JPK.Model.Warehouse.JPK();
			m_jpk.Naglowek = new TNaglowek();
			m_jpk.Podmiot1 = new JPKPodmiot1();
			m_jpk.Podmiot1.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej();
			m_jpk.Podmiot1.AdresPodmiotu = new TAdresPolski();
		}

		private void frmJPKWizard_Load(object sender, EventArgs e)
		{
			// The wizard always starts on step 1.
			this.ucWizard1.NrKroku = 1;

			// The previous calendar month, from its first day 00:00 to its last day 23:59:59.997.
			DateTime dtTmp = DateTime.Now.AddMonths(-1);
			dtTmp = new DateTime(dtTmp.Year, dtTmp.Month, 1);
			this.dtpStartDate.Value = dtTmp;
			this.dtpEndDate.Value = dtTmp.AddMonths(1).AddMilliseconds(-3);

			//lista magazynów
			this.cmbWarehouse.Items.Clear();
			using (dbReader dr = new dbReader("Magazyn.SelectForUserButCurrent.sql",
				new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
				new SqlParameter("@CurrentWarehouseID", -1)))
			{
				while (dr.Read())
				{
					this.cmbWarehouse.Items.Add(new ComboItem(dr.Column("Nazwa"), dr.ColumnInt("IDMagazynu")));
				}
			}
			// The stored warehouse is selected if it is still in the list.
			int storedWarehouse = this.LoadSettingInt("cmbWarehouse");
			foreach (ComboItem it in this.cmbWarehouse.Items)
			{
				if (it.Value == storedWarehouse)
				{
					this.cmbWarehouse.SelectedItem = it;
					break;
				}
			}
			// Without a stored match, the first warehouse is taken. An empty list leaves nothing
			// selected, and the warehouse check then stops the wizard.
			if (this.cmbWarehouse.SelectedItem == null && this.cmbWarehouse.Items.Count > 0)
				this.cmbWarehouse.SelectedIndex = 0;

			//domyślny katalog JPK
			string sJPKDir = FileUtils.ZnajdzKatalogGlownyProgramu();
			// Trailing slashes are removed before "\JPK" is appended. An empty root leaves the box
			// empty, and the folder check fails.
			sJPKDir = sJPKDir.TrimEnd(new char[] { '/', '\\' });
			if (!string.IsNullOrEmpty(sJPKDir))
				sJPKDir += "\\JPK";
			txtDstDirectory.Text = sJPKDir;

			//urzędy skarbowe
			cmbUS.Items.AddRange(JPKHelper.GetTaxOfficesList().ToArray());
			string uscod = this.LoadSetting("txtUScode");
			if (!string.IsNullOrEmpty(uscod))
			{
				// The stored office is selected only on an exact code match.
				foreach (ComboItem<string> it in this.cmbUS.Items)
					if (it.Value == uscod)
					{
						this.cmbUS.SelectedItem = it;
						break;
					}
			}

			//dane firmy: zapamiętane, a puste pola z ustawień programu
			this.txtNIP.Text = this.LoadSetting("txtNIP");
			this.txtName.Text = this.LoadSetting("txtName");
			this.txtRegon.Text = this.LoadSetting("txtRegon");
			this.txtCountryCode.Text = this.LoadSetting("txtCountryCode");
			this.txtWojewodztwo.Text = this.LoadSetting("txtWojew");
			this.txtPowiat.Text = this.LoadSetting("txtPowiat");
			this.txtGmina.Text = this.LoadSetting("txtGmina");
			this.txtStreet.Text = this.LoadSetting("txtStreet");
			this.txtNrDomu.Text = this.LoadSetting("txtNrDomu");
			this.txtNrLokalu.Text = this.LoadSetting("txtNrLokalu");
			this.txtMiejscowosc.Text = this.LoadSetting("txtMiejscowosc");
			this.txtPostcode.Text = this.LoadSetting("txtPostcode");
			this.txtPost.Text = this.LoadSetting("txtPost");
			// Stored values come first. The program's firm data fills only the boxes still empty,
			// and the country code falls back to "PL".
			if (string.IsNullOrEmpty(this.txtName.Text))
				this.txtName.Text = Ustawienia.Firm.Name;
			if (string.IsNullOrEmpty(this.txtNIP.Text))
				this.txtNIP.Text = Ustawienia.Firm.Nip;
			if (string.IsNullOrEmpty(this.txtRegon.Text))
				this.txtRegon.Text = Ustawienia.Firm.Regon;
			if (string.IsNullOrEmpty(this.txtCountryCode.Text))
				this.txtCountryCode.Text = "PL";
			if (string.IsNullOrEmpty(this.txtStreet.Text))
				this.txtStreet.Text = Ustawienia.Firm.StreetAddr;
			if (string.IsNullOrEmpty(this.txtPostcode.Text))
				this.txtPostcode.Text = Ustawienia.Firm.Code;
			if (string.IsNullOrEmpty(this.txtMiejscowosc.Text))
				this.txtMiejscowosc.Text = Ustawienia.Firm.City;

			//mapowanie pól dokumentów
			this.InitMapping(this.dgvMapping, JPKWarehouseMapping.GetDefaultMapping(), JPKWarehouseMapping.GetFields());
		}

		// The document's own dates default to its event date; the invoice dates stay with the related invoice.
		protected override void SetDefaultFieldValue(DataGridViewComboBoxCell cell, MappingItem item)
		{
			// Date items whose names do not start with "DataFa" get the DataZdarzeniaGospodarczego
			// field. Items named "DataFa..." and all items that are not dates are left unchanged.
			if (item.Type == typeof(DateTime) && !item.Name.StartsWith("DataFa"))
				cell.Value = JPKMapping.GetItemForName(cell.Items.Cast<object>(), "DataZdarzeniaGospodarczego");
		}

		#region UCWizard

		/// <summary>
		/// The step advances only when the panel passes the checks. The result of SavePanelData is
		/// not used, because only the last step can return false.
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
		/// Writes the active panel into m_jpk and the settings. It returns false only when the
		/// final export fails.
		/// </summary>
		private bool SavePanelData()
		{
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				// The times typed in the pickers are dropped: the start becomes 00:00 and the end
				// 23:59:59.997, so an end date picked at 10:00 still covers its whole day.
				m_jpk.Naglowek.DataOd = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, 0, 0, 0);
				m_jpk.Naglowek.DataDo = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, 23, 59, 59, 997);
				// 2 when the correction box is checked, otherwise 1.
				m_jpk.Naglowek.CelZlozenia = (sbyte)(chkKorektaJPK.Checked ? 2 : 1);
			}
			else if (this.ucWizard1.ActivePanel == this.pnlWarehouse)
			{
				// VerifyInputData has already made sure the selection is a ComboItem. The
				// warehouse name goes into the model and its ID into the settings.
				ComboItem warehouse = (ComboItem)this.cmbWarehouse.SelectedItem;
				this.SaveSettingInt("cmbWarehouse", warehouse.Value);
				m_jpk.Magazyn = warehouse.Text;
			}
			else if (this.ucWizard1.ActivePanel == this.pnlMapping)
			{
				foreach (DataGridViewRow row in this.dgvMapping.Rows)
				{
					MappingItem mappingItem = (MappingItem)row.DataBoundItem;
					base.SaveSetting(mappingItem.Name, ((FieldValueItem)row.Cells[this.colDocumentField.Index].Value).ToString());
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlUSAndDir)
			{
				base.SaveSetting("txtUScode", this.txtUScode.Text);
				// The typed code is turned into the model's office item.
				m_jpk.Naglowek.KodUrzedu = JPKHelper.USCodeItemFromCode_v1_0(this.txtUScode.Text);
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				this.SaveSetting("txtNIP", this.txtNIP.Text);
				this.SaveSetting("txtName", this.txtName.Text);
				this.SaveSetting("txtRegon", this.txtRegon.Text);
				this.SaveSetting("txtCountryCode", this.txtCountryCode.Text);
				this.SaveSetting("txtWojew", this.txtWojewodztwo.Text);
				this.SaveSetting("txtPowiat", this.txtPowiat.Text);
				this.SaveSetting("txtGmina", this.txtGmina.Text);
				this.SaveSetting("txtStreet", this.txtStreet.Text);
				this.SaveSetting("txtNrDomu", this.txtNrDomu.Text);
				this.SaveSetting("txtNrLokalu", this.txtNrLokalu.Text);
				this.SaveSetting("txtMiejscowosc", this.txtMiejscowosc.Text);
				this.SaveSetting("txtPostcode", this.txtPostcode.Text);
				this.SaveSetting("txtPost", this.txtPost.Text);

				// The NIP goes through TrimNip before it is stored in the model; the settings keep
				// the text as typed.
				m_jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = ContractorsHelper.Instance.TrimNip(this.txtNIP.Text);
				m_jpk.Podmiot1.IdentyfikatorPodmiotu.PelnaNazwa = this.txtName.Text;
				m_jpk.Podmiot1.IdentyfikatorPodmiotu.REGON = this.txtRegon.Text;
				m_jpk.Podmiot1.AdresPodmiotu.KodKraju = JPKHelper.CountryCodeFromString_v1_0(this.txtCountryCode.Text);
				m_jpk.Podmiot1.AdresPodmiotu.Wojewodztwo = this.txtWojewodztwo.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Powiat = this.txtPowiat.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Gmina = this.txtGmina.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Ulica = this.txtStreet.Text;
				m_jpk.Podmiot1.AdresPodmiotu.NrDomu = this.txtNrDomu.Text;
				// An empty flat number becomes null, while the other empty address fields stay "".
				m_jpk.Podmiot1.AdresPodmiotu.NrLokalu = (this.txtNrLokalu.Text == "" ? null : this.txtNrLokalu.Text);
				m_jpk.Podmiot1.AdresPodmiotu.Miejscowosc = this.txtMiejscowosc.Text;
				m_jpk.Podmiot1.AdresPodmiotu.KodPocztowy = this.txtPostcode.Text;
				m_jpk.Podmiot1.AdresPodmiotu.Poczta = this.txtPost.Text;

				//generowanie pliku
				int warehouseID = ((ComboItem)this.cmbWarehouse.SelectedItem).Value;
				this.ucWizard1.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// The builder fills the model from the warehouse with the current mapping and
					// then writes the file for that warehouse ID into the chosen folder.
					JPKWarehouseBuilder builder = new JPKWarehouseBuilder(m_jpk, this.Mapping);
					builder.ExportWarehouseToJPK(warehouseID);
					builder.SaveJPK(this.txtDstDirectory.Text, warehouseID);
				}
				catch (Exception ex)
				{
					MsgBox.ShowError(ex, "Wyjątek podczas generowania JPK dla magazynu: @1", ex.Message);
					// False keeps the dialog open after the error has been shown.
					return false;
				}
				finally
				{
					this.Cursor = Cursors.Default;
					this.ucWizard1.Enabled = true;
				}
			}
			return true;
		}

		private bool VerifyInputData()
		{
			errorProvider.Clear();
			if (this.ucWizard1.ActivePanel == this.pnlSelectDates)
			{
				// Only the date parts are compared, so the same day as start and end is allowed.
				if (this.dtpStartDate.Value.Date > this.dtpEndDate.Value.Date)
				{
					MsgBox.ShowWarning("Data początkowa musi być wcześniejsza niż data końcowa");
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlWarehouse)
			{
				if (!(this.cmbWarehouse.SelectedItem is ComboItem))
				{
					MsgBox.ShowWarning("Proszę wybrać magazyn.");
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlUSAndDir)
			{
				// The pattern has no anchors, so any text that contains four digits in a row
				// passes.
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
				// The program's default currency must be a valid ISO 4217 code before the wizard
				// moves past this step.
				if (!JPKHelper.IsCurrencyCodeValid(Ustawienia.DefaultCurrency.ShortName))
				{
					MsgBox.ShowWarning("Domyślny kod waluty programu: @1 nie jest poprawnym kodem zgodnym ze standardem ISO 4217. Aby kontynuować zmodyfikuj kod domyślnej waluty ustawieniach programu.", Ustawienia.DefaultCurrency.ShortName);
					return false;
				}
			}
			else if (this.ucWizard1.ActivePanel == this.pnlFirmData)
			{
				// Only the first empty field is marked.
				foreach (TextBox txt in new TextBox[] { this.txtName, this.txtNIP, this.txtRegon, this.txtCountryCode, this.txtWojewodztwo,
					this.txtPowiat, this.txtGmina, this.txtMiejscowosc, this.txtPostcode, this.txtPost, this.txtNrDomu })
				{
					// Street and flat number are not in the list, so they may stay empty.
					if (string.IsNullOrEmpty(txt.Text))
					{
						this.errorProvider.SetError(txt, "To pole nie może być puste");
						MsgBox.ShowWarning("Proszę uzupełnić puste pola.");
						return false;
					}
				}
				// A bad NIP or REGON format is marked at its box without a message box.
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
	}
}
