/*
 * Edits one discount definition, either an existing one or a new one that the constructor creates
 * in the database straight away. The new row has to exist first because the item, account and
 * threshold dialogs all work on that discount ID. FillControls copies the discount into the
 * controls, and RefreshLabels summarises its linked rows. On save, FillDataObject copies the
 * controls back, ValidateDataObject checks the result and the DAO stores it. The m_isNew and
 * m_isSaved flags decide whether cancelling or closing should delete a discount that was created
 * here but never saved.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Discounts;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Forms.Discounts
{
	/// <summary>
	/// Formatka slużąca do edycji definicji rabatu
	/// </summary>
	public partial class frmDiscountEdit : Forms.Base.SelvaRioForm
	{
		/// <summary>
		/// Shared DAO instance, used for every read and write of the discount and of its threshold
		/// count.
		/// </summary>
		private DiscountDAO m_dao = DiscountDAO.Instance;
		/// <summary>
		/// -1 until the constructor either receives an existing ID or creates a new row; after that
		/// it identifies the row that the child dialogs edit.
		/// </summary>
		private int m_discountID = -1;
		/// <summary>
		/// True when the discount row was created by this form, so that row is deleted again if the
		/// user leaves without saving.
		/// </summary>
		private bool m_isNew;
		private Discount m_discount;
		/// <summary>
		/// Item to link to a new discount; when both this and m_accountID are given, FillControls
		/// uses only the item.
		/// </summary>
		private int m_itemID = -1;
		private int m_accountID = -1;
		/// <summary>
		/// Once true, FormClosing no longer offers to delete the new row; it is also set when the
		/// row was already removed or never created.
		/// </summary>
		private bool m_isSaved = false; //czy rabat został już zapisany do bazy


		/// <summary>
		/// identyfikator rabatu, które jest konfigurowany
		/// </summary>
		public int DiscountID
		{
			get { return m_discountID; }
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="discountID">id rabatu do edycji, lub -1 jeżeli chodzi o nowy rabat</param>
		/// <param name="itemID">id towaru, dla którego zdefiniwać rabat, tylko jeżeli discountID = -1 - ignorowane w przeciwnym razie</param>
		/// <param name="accountID">id kontrahenta, dla którego zdefiniować rabat, tylko jeżeli discountID = -1 - ignorowane w przeciwnym razie</param>
		public frmDiscountEdit(int discountID, int itemID, int accountID)
		{
			// The fields are assigned before InitializeComponent so that the existing ID, or -1
			// for a new discount, is known before any loading starts.
			m_discountID = discountID;
			m_accountID = accountID;
			m_itemID = itemID;

			InitializeComponent();
			T.Translate(this);

			numPercent.DecimalPlaces = 2;
			// Both the amount and the new-price fields use the configured number of price
			// decimals.
			numValue.DecimalPlaces = Ustawienia.MiejscaCeny;
			numPrice.DecimalPlaces = Ustawienia.MiejscaCeny;

			// Lifts the designer limits so that large amounts and prices are not clamped.
			numValue.Maximum = numPrice.Maximum = decimal.MaxValue;

			#region utworzenie lub załadowan edytowanego rabatu
			if (m_discountID == -1)
			{
				m_isNew = true;
				// Creates the row now so that the child dialogs have an ID to attach items,
				// accounts and thresholds to.
				m_discountID = m_dao.CreateEmptyDiscount();
				if (m_discountID == -1)
				{
					MsgBox.ShowError("Nie udało się utworzyć nowego rabatu: @1", db.LastError);
					// Nothing was created, so there is nothing to delete; this keeps FormClosing
					// from asking about it.
					m_isSaved = true;
					// The form cannot be closed from inside its constructor, so the close is
					// queued on Load.
					this.Load += delegate { this.Invoke(new MethodInvoker(Close)); };
					return;
				}
			}
			m_discount = m_dao.LoadDiscount(m_discountID);
			if (m_discount == null)
			{
				MsgBox.ShowError("Brak rabatu o ID: @1", m_discountID);
				if (m_isNew)
				{
					// The row created above cannot be loaded, so it is removed and the form is
					// closed without a prompt.
					m_dao.DeleteDiscount(m_discountID);
					m_isSaved = true;
				}
				this.Load += delegate { this.Invoke(new MethodInvoker(Close)); };
				return;
			}
			#endregion //utworzenie lub załadowan edytowanego rabatu

			if (m_isNew)
				this.Text = T.R("Definicja nowego rabatu");
			else
				this.Text = T.R("Edycja rabatu");

			// Runs only when m_discount was loaded; both failure paths return earlier.
			FillControls();
		}

		/// <summary>
		/// Przepisuje z obiektu Discount do kontrolek
		/// </summary>
		private void FillControls()
		{
			txtName.Text = m_discount.Name;
			if (m_isNew)
			{
				if (m_itemID != -1)
				{
					// The link is written to the database at once, so it stays even if the name
					// below is not set.
					m_dao.AddItemToDiscount(m_discountID, m_itemID);
					m_discount.AllItems = false;

					string itemName = ArticlesDAO.Instance.GetArticleName(m_itemID);
					if (!string.IsNullOrEmpty(itemName))
					{
						txtName.Text = T.R("Rabat dla") + " " + itemName;
					}
				}
				else if (m_accountID != -1)
				{
					m_dao.AddAccountToDiscount(m_discountID, m_accountID);
					m_discount.AllAccounts = false;

					string accountName = ContractorDAO.Instance.GetContractorName(m_accountID);
					if (!string.IsNullOrEmpty(accountName))
					{
						txtName.Text = T.R("Rabat dla") + " " + accountName;
					}
				}
				else
				{
					// Placeholder name used when neither an item ID nor an account ID was given.
					txtName.Text = T.R("Nowy Rabat");
				}
				

			}

			rbAllAccounts.Checked = m_discount.AllAccounts;
			rbSelectedAccounts.Checked = !m_discount.AllAccounts;

			rbItemsAll.Checked = m_discount.AllItems;
			rbItemsSelected.Checked = ! m_discount.AllItems;

			// Either date holding the ERROR_DATE sentinel means the discount applies for all time.
			if (m_discount.StartDate == db.ERROR_DATE || m_discount.EndDate == db.ERROR_DATE)
			{
				rbAllTime.Checked = true;
			}
			else
			{
				rbSelectedTime.Checked = true;
			}

			if (m_discount.StartDate == db.ERROR_DATE || m_discount.EndDate == db.ERROR_DATE)
			{
				rbAllTime.Checked = true;
			}
			else
			{
				rbSelectedTime.Checked = true;

				// The pickers are filled only when a real range exists; otherwise they keep their
				// default values.
				dtpEnd.Value = m_discount.EndDate;
				dtpStart.Value = m_discount.StartDate;
			}

			if (m_discount.ValueType == (int)DiscountValueTypes.Percent)
			{
				rbPercent.Checked = true;
				numPercent.Value = m_discount.Value;
			}
			else if (m_discount.ValueType == DiscountValueTypes.Value)
			{
				rbValue.Checked = true;
				numValue.Value = m_discount.Value;
			}
			else if (m_discount.ValueType == DiscountValueTypes.Price)
			{
				rbPrice.Checked = true;
				numPrice.Value = m_discount.Value;
			}
			else if (m_discount.ValueType == DiscountValueTypes.Threshold)
			{
				rbThresholds.Checked = true;
			}
			// Also refreshes the threshold count, so the labels show the current database state.
			RefreshLabels();
		}

		/// <summary>
		/// Przepisuje z kontrolek do obiektu Discount
		/// </summary>
		private void FillDataObject()
		{

			m_discount.AllAccounts = rbAllAccounts.Checked;
			m_discount.AllItems = rbItemsAll.Checked;

			// The all-time choice is stored as the ERROR_DATE sentinel in both dates, the same
			// form FillControls reads back.
			if (rbAllTime.Checked)
				m_discount.StartDate = m_discount.EndDate = db.ERROR_DATE;
			else
			{
				m_discount.StartDate = dtpStart.Value;
				m_discount.EndDate = dtpEnd.Value;
			}
			if (rbPercent.Checked)
			{
				m_discount.ValueType = DiscountValueTypes.Percent;
				m_discount.Value = numPercent.Value;
			}
			else if (rbPrice.Checked)
			{
				m_discount.ValueType = DiscountValueTypes.Price;
				m_discount.Value = numPrice.Value;
			}
			else if (rbValue.Checked)
			{
				m_discount.ValueType = DiscountValueTypes.Value;
				m_discount.Value = numValue.Value;
			}
			else if (rbThresholds.Checked)
			{
				m_discount.ValueType = DiscountValueTypes.Threshold;
				// A threshold discount carries no single value; its levels live in the thresholds
				// edited through btnThresholds.
				m_discount.Value = 0;
			}
			m_discount.Name = txtName.Text;
		
		}

		/// <summary>
		/// Sprawdza czy dane w (już wypełnionym) obiekcie m_discount są poprawne
		/// </summary>
		/// <returns>true gdy dane poprawne</returns>
		bool ValidateDataObject()
		{
			// Checks run in order and stop at the first failure, which marks the control and shows
			// a warning.
			errorProvider.Clear();
			if (string.IsNullOrEmpty(m_discount.Name.Trim()))
			{
				string text = T.R("Nazwa rabatu nie może być pusta.");
				errorProvider.SetError(txtName, text);
				MsgBox.ShowWarningT(text);
				return false;
			}

			#region czy istnieje już rabat z taką samą nazwą
			Discount existingDiscount = m_dao.FindDiscount(m_discount.Name);
			// Finding this discount's own row under the same name is not a conflict.
			if (existingDiscount != null && existingDiscount.ID != m_discountID)
			{
				string text = string.Format(T.R("Rabat o nazwie {0} już istnieje. Proszę podać inną nazwę."), m_discount.Name);
				errorProvider.SetError(txtName, text);
				MsgBox.ShowWarningT(text);
				return false;
			}
			#endregion //czy istnieje już rabat z taką samą nazwą

			// Counts the linked rows in the database rather than a field on the object, because
			// frmDiscountItems writes those rows directly.
			if (!m_discount.AllItems && db.SqlIntQ("SELECT Count(*) FROM DiscountItems WHERE IDDiscount = " + m_discountID) == 0)
			{
				string text = T.R("Wybierz towary dla których ma być aktywny rabat.");
				errorProvider.SetError(btnSelectItems, text);
				MsgBox.ShowWarningT(text);
				return false;
			}

			if (!m_discount.AllAccounts && db.SqlIntQ("SELECT Count(*) FROM DiscountAccounts WHERE IDDiscount = " + m_discountID) == 0)
			{
				string text = T.R("Wybierz kontrahentów dla których ma być aktywny rabat.");
				errorProvider.SetError(btnSelectAccounts, text);
				MsgBox.ShowWarningT(text);
				return false;
			}

			// The order of dates is checked only when both dates are real, not the all-time
			// sentinel.
			if (m_discount.StartDate != db.ERROR_DATE && m_discount.EndDate != db.ERROR_DATE && m_discount.StartDate > m_discount.EndDate)
			{
				string text = T.R("Początek okresu obowiązywania rabatu nie może być późniejszy niż koniec okresu obowiązywania rabatu.");
				errorProvider.SetError(dtpStart, text);
				MsgBox.ShowWarningT(text);
				return false;
			}

			if (m_discount.ValueType == DiscountValueTypes.Threshold)
			{
				if (m_dao.GetThresholdsCount(m_discountID) <= 0)
				{
					string text = T.R("Brak zdefiniowanych wartości progowych.");
					errorProvider.SetError(btnThresholds, text);
					MsgBox.ShowWarningT(text);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Zapisuje dane do obiektu DAO
		/// </summary>
		/// <returns>true jeżeli się udało</returns>
		bool SaveData()
		{
			try
			{
				// Controls are copied before validation because ValidateDataObject reads only
				// m_discount.
				FillDataObject();
				if (!ValidateDataObject())
					return false;
				m_dao.SaveDiscount(m_discount);
				// Marks the discount as saved so that FormClosing does not offer to delete it.
				m_isSaved = true;
				return true;
			}
			catch (Exception e)
			{
				MsgBox.ShowError(e, "Nie udało się zapisać rabatu: @1", e.Message);
			}
			return false;
		}

		/// <summary>
		/// Uzupełnia wartości wyświetlne z labelkach
		/// </summary>
		private void RefreshLabels()
		{
			// Soft limit: the length is checked before each name is added, so the text can exceed
			// 50 by one name. For example, 48 characters plus a 10-character name gives 58, and
			// the next row then ends the list with "...".
			int maxLength = 50;

			#region towary

			string labelItems = "";
			using (dbReader reader = new dbReader("SELECT IDItem FROM DiscountItems WHERE IDDiscount = " + m_discountID))
			{
				while (reader.Read())
				{
					if (labelItems.Length > maxLength)
					{
						labelItems = labelItems.TrimEnd(' ', ',');
						labelItems += "...";
						break;
					}
					int iditem = reader.ColumnInt("IDItem");
					Logika.Model.Items.Article art = ArticlesDAO.Instance.GetArticle(iditem);
					if (art == null)
					{
						// The link points to an article that no longer exists, so a stored script
						// clears such links for this discount and the row is skipped.
						Trace.TraceInformation("Usuwa towary zimbie do rabatu: " + m_discountID);
						if (!db.SqlNonQuery("Discounts.ClearZombieItems.sql",
							new System.Data.SqlClient.SqlParameter("@IDDiscount", m_discountID)))
						{
							Trace.TraceError("Nie udało się usunąć towarów zombie: " + db.LastError);
						}
						continue;
					}
					// Only articles in the current warehouse are listed; the others stay linked
					// but are not shown.
					if (art.WarehouseID != Magazyny.AktualnyMagazyn.Id)
						continue;

					string name = art.Name;
					if (!string.IsNullOrEmpty(name))
						labelItems += name + ", ";
				}
				// Removes the trailing ", " left after the last name that was added.
				labelItems = labelItems.TrimEnd(' ', ',');
			}

			if (string.IsNullOrEmpty(labelItems))
			{
				labelItems = T.R("<nie wybrano żadnych towarów>");
			}
			lblItems.Text = labelItems;

			#endregion //towary

			#region kontrahenci

			string labelAccounts = "";
			using (dbReader reader = new dbReader("SELECT IDAccount FROM DiscountAccounts WHERE IDDiscount = " + m_discountID))
			{
				while (reader.Read())
				{
					if (labelAccounts.Length > maxLength)
					{
						labelAccounts = labelAccounts.TrimEnd(' ', ',');
						labelAccounts += "...";
						break;
					}
					int idacc = reader.ColumnInt("IDAccount");
					string name = ContractorDAO.Instance.GetContractorName(idacc);
					if (!string.IsNullOrEmpty(name))
						labelAccounts += name + ", ";
				}
				labelAccounts = labelAccounts.TrimEnd(' ', ',');
			}

			if (string.IsNullOrEmpty(labelAccounts))
			{
				labelAccounts = T.R("<nie wybrano żadnych kontrahentów>");
			}
			lblAccounts.Text = labelAccounts;

			#endregion //kontrahenci

			RefreshThresholdsLabel();
		}

		/// <summary>
		/// Przeładowuja label z ilością zdefiniowanych progów
		/// </summary>
		private void RefreshThresholdsLabel()
		{
			string value = T.R("<brak>");
			int count = m_dao.GetThresholdsCount(m_discountID);
			// A count of zero or less is shown as the "<brak>" text instead of a number.
			if (count > 0)
				value = count.ToString();
			lblThresholds.Text = T.R("Ilość zdefinowanych progów:") + " " + value;

		}

		private void numValue_ValueChanged(object sender, EventArgs e)
		{
			// Preview formula for a fixed amount subtracted from the old price.
			lblValueDesc.Text = string.Format("[Nowa Cena] = [Stara Cena] - {0}", numValue.Value);
		}

		private void numPercent_ValueChanged(object sender, EventArgs e)
		{
			// Preview formula for a percentage reduction, formatted to two decimals.
			lblPercentDesc.Text = string.Format("[Nowa Cena] = [Stara Cena] * (100% - {0:N2}%)", numPercent.Value);
		}

		private void numPrice_ValueChanged(object sender, EventArgs e)
		{
			lblPriceDesc.Text = string.Format("[Nowa Cena] = {0}", numPrice.Value);
		}

		private void grpValueRadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			// Each value control and its preview are active only while their own radio button is
			// checked.
			btnThresholds.Enabled = lblThresholds.Visible = rbThresholds.Checked;
			numPrice.Enabled = lblPriceDesc.Visible = rbPrice.Checked;
			numValue.Enabled = lblValueDesc.Visible = rbValue.Checked;
			numPercent.Enabled = lblPercentDesc.Visible = rbPercent.Checked;
		}

		/// <summary>
		/// Wired to rbAllTime only; CheckedChanged fires when it is checked and when it is
		/// unchecked, so one handler covers both radio buttons.
		/// </summary>
		private void grpPeriodRadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			dtpEnd.Enabled = dtpStart.Enabled = rbSelectedTime.Checked;
		}

		private void grpItemsRadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			// Wired to rbItemsAll only, in the same way as the period handler.
			btnSelectItems.Enabled = lblItems.Enabled = rbItemsSelected.Checked;
		}

		private void grpAccountsRadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			// Wired to rbAllAccounts only, in the same way as the period handler.
			btnSelectAccounts.Enabled = lblAccounts.Enabled = rbSelectedAccounts.Checked;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_isNew)
				{
					// Removes the row created by the constructor; setting m_isSaved afterwards
					// stops FormClosing from asking again.
					m_dao.DeleteDiscount(m_discount.ID);
					m_isSaved = true;
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Nie udało się usunąć rabatu: @1", ex.Message);
				// If the delete fails the form stays open, so the user can try again.
				return;
			}

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (SaveData())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void frmDiscountEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Applies to new, unsaved discounts only. Answering No cancels the close;
				// answering Yes deletes the row created earlier.
				if (m_isNew && !m_isSaved)
				{
					if (MsgBox.ShowQuestion("Czy chcesz usunąć aktualny rabat?") == DialogResult.Yes)
					{
						m_dao.DeleteDiscount(m_discount.ID);
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Nie udało się usunąć rabatu: @1", ex.Message);
				// A failed delete keeps the form open so that the new row is not left behind
				// unnoticed.
				e.Cancel = true;
			}
		}

		private void btnSelectItems_Click(object sender, EventArgs e)
		{
			frmDiscountItems frm = new frmDiscountItems(m_discountID);
			frm.ShowDialog();
			// The dialog edits the links in the database, so the labels are reloaded from there.
			RefreshLabels();
		}

		private void btnSelectAccounts_Click(object sender, EventArgs e)
		{
			frmDiscountAccounts frm = new frmDiscountAccounts(m_discountID);
			frm.ShowDialog();
			RefreshLabels();
		}

		private void btnThresholds_Click(object sender, EventArgs e)
		{
			// Clears a "no thresholds" error left by an earlier validation.
			errorProvider.SetError(btnThresholds, "");
			frmDiscountThresholds frm = new frmDiscountThresholds(m_discountID);
			frm.ShowDialog();
			RefreshThresholdsLabel();
		}

		private void frmDiscountEdit_Load(object sender, EventArgs e)
		{
			int val;
			// val receives the account whose default discount this is, and its name goes into the
			// warning.
			bool isDefault = DiscountDAO.Instance.IsDiscountDefaultForAnyAccount(this.m_discountID, out val);
			if (isDefault)
			{
				MsgBox.ShowWarning("Edycja domyślnego rabatu kontrahenta jest możliwa tylko z poziomu okna edycji kontrahenta @1", ContractorDAO.Instance.GetAccountName(val));
				// A default discount cannot be edited here, so the form closes right after
				// loading.
				this.Invoke(new MethodInvoker(Close));
			}

		}
	}
}
