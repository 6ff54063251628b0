/*
 * Manages the settings form's dedicated-column grid, its network connection fields, its fiscal
 * printer options, and the company accounts and currencies lists. Grid events edit the bound list
 * m_dedicatedColumnsBL in place and set DedicatedColumnsChanged. Most buttons that change stored
 * columns go through DedicatedColumnsDAO or a SQL script and then set m_closeAllWindows. The
 * network part enables fields by mode (single, server, client), validates them by throwing
 * exceptions, and builds a connection string from them. Fiscal settings go into Ustawienia in
 * memory and are queued as update statements on m_dbWriter rather than run at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Model;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.DAO;
using magazyn.Commons.Utils;
using magazyn.Forms;
using System.Data.SqlClient;
using System.IO.Pipes;
using System.IO;
using magazyn.Logika.Synchronization;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using magazyn.Forms.Utils;
using magazyn.Logika.Helpers;
using magazyn.Forms.Base;
using System.Diagnostics.Eventing.Reader;
using magazyn.Forms.FiscalPrinters;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.DbUtils;
using DatabaseManager = magazyn.Logika.DbUtils.DatabaseManager;
using magazyn.Forms.Documents;


namespace magazyn {
public partial class frmUstawienia : Form {
	#region Dedicated columns
	/// <summary>
	/// Column 1 moves a row up and column 2 moves it down by swapping it within the bound list, and
	/// the moved row stays selected. For example, clicking column 1 in row 3 removes the item at
	/// index 3 and reinserts it at 2. Row 0 cannot move up and the last row cannot move down. The
	/// limitations and uniqueness columns are handled only while they are visible.
	/// </summary>
	private void dgvDedicatedColumns_CellContentClick(object sender, DataGridViewCellEventArgs e) {
		if (e.ColumnIndex == 1 && e.RowIndex > 0) {					// Zmien pozycje na liscie kolumn dedykowanych
			DedicatedColumnsChanged = true;
			DedicatedColumn dc = m_dedicatedColumnsBL[e.RowIndex];
			m_dedicatedColumnsBL.RemoveAt(e.RowIndex);
			m_dedicatedColumnsBL.Insert(e.RowIndex - 1, dc);
			dgvDedicatedColumns.Rows[e.RowIndex - 1].Selected = true;
		}
		if (e.ColumnIndex == 2 && e.RowIndex >= 0 && e.RowIndex < dgvDedicatedColumns.Rows.Count - 1) {		// Zamien pozycje na liscie kolumn dedykowanych
			DedicatedColumnsChanged = true;
			DedicatedColumn dc = m_dedicatedColumnsBL[e.RowIndex];
			m_dedicatedColumnsBL.RemoveAt(e.RowIndex);
			m_dedicatedColumnsBL.Insert(e.RowIndex + 1, dc);
			dgvDedicatedColumns.Rows[e.RowIndex + 1].Selected = true;
		}
		// The dialog gets the column object by reference and edits it directly, so only an OK
		// result marks the grid as changed.
		if (colLimitations.Visible && e.ColumnIndex == colLimitations.Index && e.RowIndex >= 0) {	// kliknieto ograniczenia
			DCTableItem dcTableItem = (DCTableItem)cmbDCTable.SelectedItem;
			DedicatedColumn dc = this.m_dedicatedColumnsBL[e.RowIndex];

			if (dc.Visible) {	// limitacje wykonujemy tylko dla widocznych kolumn
				SelvaRioForm limitationsForm = null;
				// The Towar table has its own item-group limitations dialog; every other table
				// uses the generic one, which is given the table name.
				if (dcTableItem.TableName == "Towar") {
					limitationsForm = new Forms.DedicatedColumns.frmItemGroupLimitations(ref dc);
				} else {
					limitationsForm = new Forms.DedicatedColumns.frmDedicatedColumnLimitations(ref dc, dcTableItem.TableName);
				}

				if (limitationsForm.ShowDialog(this) == DialogResult.OK) {
					DedicatedColumnsChanged = true;
				}
			}
		}
		// A unique flag is allowed only on String columns. For any other type the flag is reset
		// and the edit cancelled, and the return skips the commit below.
		if (colIsUnique.Visible && e.ColumnIndex == colIsUnique.Index && e.RowIndex >= 0) {
			var dc = m_dedicatedColumnsBL[e.RowIndex];
			if (dc.Type != "String") {
				MsgBox.ShowWarning("Tylko typ tekstowy może być unikalny.");
				dc.IsUnique = false;
				dgvDedicatedColumns.CancelEdit();
				return;
			}
		}


		// Commits a checkbox or button click to the bound object at once instead of waiting for
		// the cell to lose focus.
		dgvDedicatedColumns.CommitEdit(DataGridViewDataErrorContexts.Commit);
	}

	/// <summary>
	/// Validates a new name typed in column 3. On refusal it puts the row's current name back into
	/// e.Value and sets ParsingApplied so the grid keeps the old name. CellValidating also reads
	/// ParsingApplied as the refusal signal. An accepted name leaves ParsingApplied false, and the
	/// grid then applies the value normally.
	/// </summary>
	private void dgvDedicatedColumns_CellParsing(object sender, DataGridViewCellParsingEventArgs e) {
		if (e.ColumnIndex < 0 || e.ColumnIndex > dgvDedicatedColumns.Columns.Count)	// Jeżeli dgvDedicatedColumns (DataGridView) nie zwrócił kolumny - wyjdź z metody.
			return;

		if (e.RowIndex < 0)					// Jeżeli dgvDedicatedColumns (DataGridView) jest pusty - wyjdź z metody.
			return;

		// Set before any check, so even a refused edit marks the columns as changed.
		DedicatedColumnsChanged = true;

		if (e.RowIndex >= 0 && e.ColumnIndex == 3) {						// nazwa kolumny dedykowanej
			string newName = (string)e.Value;
			
			// The empty-name rule applies only to visible columns.
			if (String.IsNullOrEmpty(newName) && m_dedicatedColumnsBL[e.RowIndex].Visible) {					// odrzucamy wartości puste
				MsgBox.ShowWarning("Nazwa widocznej kolumny nie może być pusta.");
				e.Value = m_dedicatedColumnsBL[e.RowIndex].Name; e.ParsingApplied = true;
				return;
			}
			// For example, a 21-character name is refused and the previous name is restored.
			if (newName.Length > 20) {						// maksymalny rozmiar nazwy kolumny dedykowanej - 20 znaków, gdyż 8 dopisujemy w procedurze kolumny (tbl z przyrostkem i przedrostkiem)
				MsgBox.ShowWarning("Maksymalna długość nazwy kolumny dedykowanej to 20 znaków. " +
								   "Prosze wprowadzić nazwę o odpowiedniej długości.");
				e.Value = m_dedicatedColumnsBL[e.RowIndex].Name; e.ParsingApplied = true;
				return;
			}
			if (!SqlUtils.VerifyChars(newName)) {	// odrzucamy wartości z niedozwolonymi znakami
				MsgBox.ShowWarning("Nazwa zawiera niedozwolone znaki.");
				e.Value = m_dedicatedColumnsBL[e.RowIndex].Name; e.ParsingApplied = true;
				return;
			}

			// A name may not repeat the name of any other row. The comparison is case-sensitive,
			// and the row being edited is skipped so that keeping its own name passes.
			if (!String.IsNullOrEmpty(newName))										// odrzucamy wartości powtarzające się dla wierszy innych niż aktualny
				for (int i = 0; i < m_dedicatedColumnsBL.Count; i++)
					if (i != e.RowIndex && newName == m_dedicatedColumnsBL[i].Name) {
						MsgBox.ShowWarning("Kolumna o nazwie '@1' już istnieje. Prosze wprowadzić inną nazwę.", newName);
						e.Value = m_dedicatedColumnsBL[e.RowIndex].Name; e.ParsingApplied = true;
					return;
				}
		}
	}

	private void dgvDedicatedColumns_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
		// Mono raises no CellParsing: a changed name is checked here too, a refused one is put back.
		if (e.ColumnIndex == 3 && !Equals(e.FormattedValue, m_dedicatedColumnsBL[e.RowIndex].Name)) {
			var parsing = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, e.FormattedValue, typeof(string), null);
			dgvDedicatedColumns_CellParsing(sender, parsing);
			// Cancelling keeps focus in the cell, and CancelEdit restores the stored name shown in
			// it.
			e.Cancel = parsing.ParsingApplied;
			if (e.Cancel)
				dgvDedicatedColumns.CancelEdit();
		}
		// Shrinking a String column is refused when stored data would not fit. For example,
		// lowering MaxLength from 50 to 30 fails if any value is longer than 30. Growing the
		// length, or entering text that does not parse, skips the database query.
		if (dgvDedicatedColumns.Columns[e.ColumnIndex] == colMaxLength
			&& m_dedicatedColumnsBL[e.RowIndex].Type == "String") { // tekst - sprawdzenie czy wartość w kolumnie wydłużana
			int newMaxLength = 0;
			if (Int32.TryParse((e.FormattedValue?.ToString() ?? ""), out newMaxLength)
				&& newMaxLength < m_dedicatedColumnsBL[e.RowIndex].MaxLength 
				&& DedicatedColumnsDAO.Instance.ExistsDataExceedingLength(m_dedicatedColumnsBL[e.RowIndex], newMaxLength)) {

				MsgBox.ShowWarning("Nie można zmniejszyć rozmiaru kolumny gdyż istnieją w niej dane przekraczające zadany rozmiar.");
				e.Cancel = true;
				return;
			}
		}
	}

	/// <summary>
	/// Shows only the buttons that fit the selected column's type. The set of types for the
	/// default-value button matches the check in btnDcDefaultValue_Click. The GS1 button appears
	/// only for ElementRuchuMagazynowego columns of type String, Decimal or Date.
	/// </summary>
	private void dgvDedicatedColumns_SelectionChanged(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count != 1)
			return;
		DedicatedColumn dc = (DedicatedColumn)dgvDedicatedColumns.SelectedRows[0].DataBoundItem;
		btnEditDCValues.Visible = dc.Type == "ComboDef";
		btnEditDCExpression.Visible = dc.Type == "Expression";
		btnDcDefaultValue.Visible = (dc.Type == "Bool" || dc.Type == "Combo"
			|| dc.Type == "Date" || dc.Type == "Decimal" || dc.Type == "String");
		btnDcIzGs1.Visible = dc.Table == "ElementRuchuMagazynowego" && (dc.Type == "String"
			|| dc.Type == "Decimal" || dc.Type == "Date");
	}

	/// <summary>
	/// Each handled result first changes the database default constraint, then saves the grid and
	/// reloads it for the column's table. OK stores the chosen value and updates the constraint.
	/// Abort clears DefaultValue to null and drops the constraint. Ignore stores the marker "EMPTY"
	/// and drops the constraint. Any other result changes nothing.
	/// </summary>
	private void btnDcDefaultValue_Click(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count != 1)
			return;

		DedicatedColumn dc = (DedicatedColumn)dgvDedicatedColumns.SelectedRows[0].DataBoundItem;
		if (!(dc.Type == "Bool" || dc.Type == "Combo"
			|| dc.Type == "Date" || dc.Type == "Decimal" || dc.Type == "String"))
			return;

		Forms.DedicatedColumns.frmDedColDefaultValueEdit form = new Forms.DedicatedColumns.frmDedColDefaultValueEdit(dc);
		DialogResult result = form.ShowDialog(this);

		if (result == DialogResult.OK) {
			dc.DefaultValue = (form.Value?.ToString() ?? "");
			DedicatedColumnsDAO.Instance.UpdateDefaultConstraint(dc.Table, dc.Column, form.Value);
			SaveDedicatedColumns();
			ReloadDedicatedColumns(dc.Table);
		} else if (result == DialogResult.Abort) {
			dc.DefaultValue = null;
			DedicatedColumnsDAO.Instance.DropDefaultConstraint(dc.Table, dc.Column);
			SaveDedicatedColumns();
			ReloadDedicatedColumns(dc.Table);
		} else if (result == DialogResult.Ignore) {
			dc.DefaultValue = "EMPTY";
			DedicatedColumnsDAO.Instance.DropDefaultConstraint(dc.Table, dc.Column);
			SaveDedicatedColumns();
			ReloadDedicatedColumns(dc.Table);
		}

	}

	/// <summary>
	/// This checks the table chosen in the combo rather than dc.Table. The dialog edits the column
	/// object, so an OK result only needs to mark the grid as changed.
	/// </summary>
	private void btnDcIzGs1_Click(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count != 1)
			return;

		DCTableItem dcTableItem = (DCTableItem)cmbDCTable.SelectedItem;
		if (dcTableItem == null || dcTableItem.TableName != "ElementRuchuMagazynowego")
			return;

		Forms.frmGs1ApplicationIdentifiers form = new Forms.frmGs1ApplicationIdentifiers(
			(DedicatedColumn)dgvDedicatedColumns.SelectedRows[0].DataBoundItem);

		if (form.ShowDialog() == DialogResult.OK) {
			this.DedicatedColumnsChanged = true;
		}
	}

	/// <summary>
	/// The header row (-1) is skipped.
	/// </summary>
	private void dgvDedicatedColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
		if (e.RowIndex != -1)
			dgvDedicatedColumns.InvalidateRow(e.RowIndex);						// Zainicjowanie zdarzenia RowPostPaint - wymagane do automatycznego wyświetlania informacji
	}

	/// <summary>
	/// Pending grid edits are verified and saved before the new column is added, so they are
	/// written before the list is reloaded. A failed verification stops here and nothing is
	/// created.
	/// </summary>
	private void btnAddDC_Click(object sender, EventArgs e) {
		dgvDedicatedColumns.EndEdit();		// umożliwia edycję bez potrzeby wychodzenia z aktualnej komórki
		if (!VerifyDedicatedColumns())
			return;

		SaveDedicatedColumns();
		DCTableItem dcTableItem = (DCTableItem)cmbDCTable.SelectedItem;
		if (dcTableItem == null)
			return;

		try {
			Forms.DedicatedColumns.frmNewDedicatedColumn form = new Forms.DedicatedColumns.frmNewDedicatedColumn(dcTableItem.TableName);
			// Item and account links are offered for every table except Magazyn. Expressions,
			// attachments and document links are each offered only for the tables listed.
			form.ShowItemLink = dcTableItem.TableName != "Magazyn";
			form.ShowAccountLink = dcTableItem.TableName != "Magazyn";
			form.ShowExpression = (dcTableItem.TableName == "Towar" || dcTableItem.TableName == "ElementBiblioteki"
				|| dcTableItem.TableName == "Biblioteka" || dcTableItem.TableName == "OrderLines"
				|| dcTableItem.TableName == "Orders" || dcTableItem.TableName == "Invoices"
				|| dcTableItem.TableName == "ElementRuchuMagazynowego");
			form.ShowAttachment = (dcTableItem.TableName == "RuchMagazynowy" || dcTableItem.TableName == "Orders" || dcTableItem.TableName == "Towar"
				|| dcTableItem.TableName == "Kontrahent" || dcTableItem.TableName == "Invoices"
				|| dcTableItem.TableName == "BatchNumbersDC");
			form.ShowDocLink = (dcTableItem.TableName == "RuchMagazynowy" || dcTableItem.TableName == "Orders" || dcTableItem.TableName == "Invoices"
				|| dcTableItem.TableName == "InvoiceLines" || dcTableItem.TableName == "OrderLines"
				|| dcTableItem.TableName == "ElementRuchuMagazynowego");
			if (form.ShowDialog() == DialogResult.OK) {
				// The literal 2 is passed as the position argument noted as lp.
				DedicatedColumnsDAO.Instance.AddDedicatedColumn(dcTableItem.TableName, form.DCType, form.DCName, form.Expression, 2, // lp
					form.MaxLength);
				ReloadDedicatedColumns(dcTableItem.TableName);
				
				// Only new columns on Kontrahent or Towar raise the not-synchronized notice, and
				// only while synchronization is on.
				if (dcTableItem.TableName == "Kontrahent" || dcTableItem.TableName == "Towar") {
					
					if (SynchronizationHelper.Instance.IsON){
					SynchronizationHelper.Instance.NotifyNotSynchronizedOperation();
				}
				}
				
				m_closeAllWindows = true;
			}
		} catch (Exception ex) {
			MsgBox.ShowError(ex, "Nie udało sie utworzyć kolumny dedykowanej: @1", ex.Message);
		}
	}

	/// <summary>
	/// Deletes every selected column after a single confirmation. A failure on one row shows a
	/// warning and the loop goes on with the rest. Afterwards the table-combo handler is called
	/// again to refresh the grid.
	/// </summary>
	private void btnDeleteDC_Click(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count == 0)
			return;

		if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczoną kolumnę dedykowaną?") != DialogResult.Yes)
			return;

		foreach (DataGridViewRow row in dgvDedicatedColumns.SelectedRows) {
			try {
				DedicatedColumn dc = (DedicatedColumn)row.DataBoundItem;
				DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(dc);
				m_closeAllWindows = true;
			} catch (Exception ex) {
				MsgBox.ShowWarning("Nie udało się usunąć kolumny dedykowanej: @1", ex.Message);
			}
		}

		cmbDCTable_SelectedIndexChanged(this, new EventArgs());
	}

	private void btnEditDCValues_Click(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count != 1)
			return;

		DedicatedColumn dc = (DedicatedColumn)dgvDedicatedColumns.SelectedRows[0].DataBoundItem;
		if (dc.Type != "ComboDef")
			return;

		// Unsaved grid changes must be saved before the values dialog opens. Answering anything
		// but Yes, or failing verification, leaves without opening it.
		if (DedicatedColumnsChanged) {
			if (MsgBox.ShowQuestion("Kolumny dedykowane dla tabeli @1 zostały zmienione. Czy zapisać zmiany?", dc.Table) != DialogResult.Yes)
				return;

			if (!VerifyDedicatedColumns())
				return;

			SaveDedicatedColumns();
		}

		Forms.DedicatedColumns.frmDedicatedComboValues form = new Forms.DedicatedColumns.frmDedicatedComboValues(dc);
		form.ShowDialog(this);
		// Set whatever the dialog returned.
		m_closeAllWindows = true;
	}

	private void btnEditExpression_Click(object sender, EventArgs e) {
		if (dgvDedicatedColumns.SelectedRows.Count != 1)
			return;

		DedicatedColumn dc = (DedicatedColumn)dgvDedicatedColumns.SelectedRows[0].DataBoundItem;
		if (dc.Type != "Expression")
			return;

		try {
			// The expression is read from the database, not from the grid object, and is written
			// back only on OK.
			string expression = DedicatedColumnsDAO.Instance.GetComputedColumnExpression(dc);
			Forms.DedicatedColumns.frmComputedColumn form = new Forms.DedicatedColumns.frmComputedColumn(dc.Table, expression);
			if (form.ShowDialog(this) == DialogResult.OK) {
				DedicatedColumnsDAO.Instance.UpdateComputedColumnExpression(dc, form.Expression);
				m_closeAllWindows = true;
			}
		} catch (Exception ex) {
			MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
		}
	}

	/// <summary>
	/// Runs the GTU script only for the Towar table, and only when no column is already named GTU.
	/// The name check ignores case, so "gtu" also blocks it.
	/// </summary>
	private void btnAddGTU_Click(object sender, EventArgs e) {
		if (!(cmbDCTable.SelectedItem is DCTableItem))
			return;

		DCTableItem dcTableItem = (DCTableItem)cmbDCTable.SelectedItem;
		if (dcTableItem.TableName != "Towar")
			return;

		// dodaj tylko, gdy nie ma już kolumny GTU
		foreach (DedicatedColumn dc in m_dedicatedColumnsBL)
			if (String.Compare(dc.Name, "GTU", ignoreCase: true) == 0) {
				MsgBox.ShowWarning("Kolumna GTU już istnieje.");
				return;
			}

		
		// A failed script reports db.LastError and leaves the grid and the flag untouched.
		if (!db.SqlNonQuery("DedykowanaKolumna.AddGTU.sql"))
		{
			MsgBox.ShowError("Nie udało się utworzyć kolumny: @1", db.LastError);
			return;
		}

		m_closeAllWindows = true;
		ReloadDedicatedColumns(dcTableItem.TableName);
	}
	#endregion

	#region Network
	/// <summary>
	/// Checks fields in order: login, then database name, then the sync database. The first failure
	/// marks its control with errorProvider and throws an Exception carrying the message, so
	/// callers must catch it. Clearing errorProvider first removes marks left by an earlier run.
	/// </summary>
	private void VerifyNetworkSettingsInput() {
		errorProvider.Clear();

		string error;
		if (txtSqlLogin.Enabled && String.IsNullOrEmpty(txtSqlLogin.Text)) {
			error = T.R("Login nie może być pusty.");
			this.errorProvider.SetError(this.txtSqlLogin, error);
			throw new Exception(error);
		}

		if (txtDbName.Enabled && String.IsNullOrEmpty(txtDbName.Text)) {
			error = T.R("Nazwa bazy danych nie może być pusta.");
			this.errorProvider.SetError(this.txtDbName, error);
			throw new Exception(error);
		}

		if (chkSyncDb.Checked) {
			// Names are compared trimmed and ignoring case, so "Magazyn" and " magazyn " count as
			// the same.
			if (String.Compare(txtDbName.Text.Trim(), txtSyncDbName.Text.Trim(), ignoreCase: true) == 0) {
				error = T.R("Nazwy baz danych nie mogą być tożsame.");
				this.errorProvider.SetError(this.txtDbName, error);
				this.errorProvider.SetError(this.txtSyncDbName, error);
				throw new Exception(error);
			}
			try {
				// The sync database is tested through the stored connection string with only the
				// catalog replaced, not through the values being edited on the form.
				SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(DatabaseManager.WczytajConnectionString());
				sb.InitialCatalog = txtSyncDbName.Text;
				using (SqlConnection cn = new SqlConnection(sb.ToString())) {
					cn.Open();
					int qcRes = db.SqlIntQC(cn, db.R("WersjaBazy.CzySaTabele.sql"));
					// A count of zero or less means the required tables are missing. That
					// exception is caught below like any connection error and rethrown with the
					// same message after marking the sync field.
					if (qcRes <= 0)
						throw new Exception(T.R("Brak tabel SelvaRio we wskazanej bazie danych."));
				}
			} catch (Exception ex) {
				error = ex.Message;
				this.errorProvider.SetError(this.txtSyncDbName, error);
				throw new Exception(error);
			}
		}
	}

	/// <summary>
	/// Single mode disables the port, database name and login controls, and the create-database
	/// option exists only in client mode. Calling both handlers then brings the dependent fields in
	/// line with the current checkboxes.
	/// </summary>
	private void NetworkSettingsChanged() {
		numSqlPort.Enabled = lblDbName.Enabled = txtDbName.Enabled = grpLogin.Enabled = chkSqlPort.Enabled = !this.rdoSingle.Checked;	// w wersji lokalnej
		chkCreateDBIfNotPresent.Enabled = rdoClient.Checked;
		chkSqlPort_CheckedChanged(this, null);
		rbServerAuth_CheckedChanged(this, null);
		if (chkSqlPort.Checked) {
			if (rdoClient.Checked)
				this.txtServerInst.Enabled = false;
			if (rdoServer.Checked)
				this.txtComputerInstance.Enabled = false;
		}
	}
	private void rbServerAuth_CheckedChanged(object sender, EventArgs e) {
		lblSqlPass.Enabled = txtSqlPass.Enabled = lblSqlLogin.Enabled = txtSqlLogin.Enabled = rbSqlAuth.Checked;
	}

	/// <summary>
	/// The port and the instance name are exclusive. Client mode toggles txtServerInst and server
	/// mode toggles txtComputerInstance.
	/// </summary>
	private void chkSqlPort_CheckedChanged(object sender, EventArgs e) {
		numSqlPort.Enabled = chkSqlPort.Checked;
		if (rdoClient.Checked)
			this.txtServerInst.Enabled = !numSqlPort.Enabled;
		if (rdoServer.Checked)
			this.txtComputerInstance.Enabled = !numSqlPort.Enabled;
	}

	/// <summary>
	/// Single mode takes the local template and swaps in m_locadbInstanceName for the default
	/// SQLEXPRESS instance when that name is set. Server and client modes fill the template's
	/// server placeholder with host,port or host\instance. For example, "PC1" with port 1433 gives
	/// "PC1,1433", and with instance "SQL2" gives "PC1\SQL2". The timeout applies in every mode.
	/// </summary>
	private String PrepareConnectionString() {
		string cs = "";
		SqlConnectionStringBuilder sb;

		if (this.rdoSingle.Checked) {		// program lokalny
			cs = db.RBase("ConnectionStringLokalny.sql", "SQL");
			if (!string.IsNullOrEmpty(m_locadbInstanceName)) {
				cs = cs.Replace(@"Data Source=.\SQLEXPRESS", @"Data Source=.\" + m_locadbInstanceName);
			}

			Trace.TraceInformation("Lokalny Connection String: " + cs);

		} else {	// program sieciowy - albo jako Serwer, albo jako klient
			string serverName = "";
			if (rdoServer.Checked) {	// serwer
				if (this.numSqlPort.Enabled)		// komputer + numer portu
					serverName = txtComputerName.Text + "," + ((int)numSqlPort.Value).ToString();
				else								// komputer + nazwa instancji
					serverName = txtComputerName.Text + @"\" + txtComputerInstance.Text;

				cs = db.RBase("ConnectionStringSerwer.sql", "SQL").Replace("@AdresSerwera", serverName);
			}
			else if (rdoClient.Checked) {	// klient
				string srv = txtServer.Text;
				// An empty client server name falls back to localhost.
				if (string.IsNullOrEmpty(srv)) {
					srv = "localhost";
				}
				if (this.numSqlPort.Enabled)		// komputer + numer portu
					serverName = srv + "," + ((int)numSqlPort.Value).ToString();
				else								// komputer + nazwa instancji
					serverName = srv + @"\" + txtServerInst.Text;

				cs = db.RBase("ConnectionStringKlient.sql", "SQL").Replace("@AdresSerwera", serverName);
			}
		}

		sb = new SqlConnectionStringBuilder(cs);
		sb.ConnectTimeout = (int)this.numTimeout.Value;

		// Only the network modes override authentication and catalog. Single mode keeps whatever
		// the local template contains.
		if (!this.rdoSingle.Checked) {
			sb.IntegratedSecurity = this.rbWindowsAuth.Checked;
			if (!sb.IntegratedSecurity) {
				sb.UserID = txtSqlLogin.Text;
				sb.Password = txtSqlPass.Text;
			}
			sb.InitialCatalog = txtDbName.Text;
		}

		return sb.ConnectionString;
	}
	private void btnServerInstances_Click(object sender, EventArgs e) {
		Forms.Settings.frmFindSqlInstances form = new Forms.Settings.frmFindSqlInstances(onlyLocalInstances: true);
		if (form.ShowDialog() == DialogResult.OK) {
			txtComputerInstance.Text = form.Instance;
		}
	}

	/// <summary>
	/// Queries the currently open database. sys.master_files counts size in 8 KB pages, so
	/// size*8/1024 gives MB; for example, 12800 pages is 100 MB. TOP 1 means only one data file is
	/// reported.
	/// </summary>
	private void btnServerInfo_Click(object sender, EventArgs e) {
		try {
			String info = "";

			info += T.R("Wersja SQL:") + " " + db.SqlStringQ("SELECT @@VERSION") + Environment.NewLine;

			String path = db.SqlStringQ("SELECT TOP 1 physical_name FROM sys.master_files where database_id = db_ID() AND type_desc = 'ROWS'");
			info += T.R("Lokalizacja bazy danych:") + " " + path + Environment.NewLine;

			decimal dbSize = db.SqlDecQ("SELECT TOP 1 size * 8.0 / 1024.0 FROM sys.master_files where database_id = db_ID() AND type_desc = 'ROWS'");
			info += T.R("Rozmiar bazy danych:") + " " + dbSize.ToString("N2") + " MB" + Environment.NewLine;

			info += T.R("System operacyjny:") + " " + Environment.OSVersion.VersionString;
			String windowsName = magazyn.Logika.Helpers.SystemUtils.GenerateWindowsName();
			if (!String.IsNullOrEmpty(windowsName))
				info += " (" + windowsName + ")";
			info += Environment.NewLine;

			info += T.R("RAM:") + " " + magazyn.Logika.Helpers.SystemUtils.GetRamSizeInGB().ToString("N3") + " GB" + Environment.NewLine;


			// Free space comes from the local drive whose root matches the data file's root. If no
			// drive matches it stays -1 and is shown as -1.000. Trimming turns "C:\" into "C".
			String serverRoot = Path.GetPathRoot(path);
			double freeSpaceInGb = -1;

			foreach (DriveInfo drive in DriveInfo.GetDrives()) {
				if (String.Compare(drive.RootDirectory.Name, serverRoot, ignoreCase: true) == 0) {
					freeSpaceInGb = drive.AvailableFreeSpace / 1024.0 / 1024.0 / 1024.0;
					break;
				}
			}
			info += T.R("Wolne miejsce na dysku") + " " + serverRoot.Trim(new char[] { '\\', ':' }) + ": " + freeSpaceInGb.ToString("N3") + " GB" + Environment.NewLine;

			Forms.Utils.MessageBoxEx.ShowInfo(T.R("Informacje o serwerze"), info, T.R("Informacje o serwerze"));
		} catch (Exception ex) {
			MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
		}
	}

	/// <summary>
	/// Lists all instances, not just local ones. When the chosen server is this machine (ignoring
	/// case), localhost is written instead of its name.
	/// </summary>
	private void btnClinetInstances_Click(object sender, EventArgs e) {
		Forms.Settings.frmFindSqlInstances form = new Forms.Settings.frmFindSqlInstances(onlyLocalInstances: false);
		if (form.ShowDialog() == DialogResult.OK) {
			txtServerInst.Text = form.Instance;
			if (String.Compare(Environment.MachineName, form.Server, ignoreCase: true) == 0)
				txtServer.Text = "localhost";
			else
				txtServer.Text = form.Server;
		}
	}
	#endregion

	#region Fiscal & Invoices
	/// <summary>
	/// The combo is rebound after the dialog, since printers may have been added or removed. A
	/// printer added in the dialog is selected; otherwise, when RecentlyAddedID is -1, the previous
	/// selection is restored if there was one.
	/// </summary>
	private void btnFiscalPrinters_Click(object sender, EventArgs e) {
		object oldValue = this.cmbDefaultFiscalPrinter.SelectedValue;

		Forms.FiscalPrinters.frmFiscalPrinters form = new Forms.FiscalPrinters.frmFiscalPrinters();
		form.ShowDialog();
		db.BindCombo(this.cmbDefaultFiscalPrinter, "FiscalPrinters.Select.sql", "IDFiscalPrinter", "Nazwa drukarki",
			new SqlParameter("@ComputerName", FiscalPrinterManager.Instance.MachineName));

		if (form.RecentlyAddedID != -1) {
			this.cmbDefaultFiscalPrinter.SelectedValue = form.RecentlyAddedID;
			return;
		}

		if (oldValue != null) {
			this.cmbDefaultFiscalPrinter.SelectedValue = oldValue;
		}
	}
	/// <summary>
	/// Both radio handlers run the same code, so printer controls are enabled only while fiscal
	/// printouts are chosen, whichever button changed.
	/// </summary>
	private void rbFscStandard_CheckedChanged(object sender, EventArgs e) {
		btnFiscalPrinters.Enabled = this.cmbDefaultFiscalPrinter.Enabled = this.rbFscFiscal.Checked;
		grpFiscalOptions.Enabled = this.rbFscFiscal.Checked;
	}

	private void rbFscFiscal_CheckedChanged(object sender, EventArgs e) {
		btnFiscalPrinters.Enabled = this.cmbDefaultFiscalPrinter.Enabled = this.rbFscFiscal.Checked;
		grpFiscalOptions.Enabled = this.rbFscFiscal.Checked;
	}

	private void LoadFiscalSettings() {
		// The combo is bound before SelectedValue is set so that the stored ID can match an item.
		db.BindCombo(this.cmbDefaultFiscalPrinter, "FiscalPrinters.Select.sql", "IDFiscalPrinter", "Nazwa drukarki",
			new SqlParameter("@ComputerName", FiscalPrinterManager.Instance.MachineName));

		this.cmbDefaultFiscalPrinter.SelectedValue = FiscalPrinterManager.Instance.GetDefaultFiscalPrinterID(); // tutaj może zostać null

		this.rbFscFiscal.Checked = Ustawienia.UseFiscalPrintoutsOnReceipt;
		this.rbFscStandard.Checked = (!Ustawienia.UseFiscalPrintoutsOnReceipt);

		this.numFiscalItemLengthLimit.Value = Ustawienia.FiscalItemLengthLimit;
		this.chkFiscalPrintSysNr.Checked = Ustawienia.FiscalUseSysNumber;
		this.chkOpenDrawerAfterFiscalPrintout.Checked = Ustawienia.OpenDrawerAfterFiscalPrintout;
		this.chkFiscalPrintVatLetter.Checked = Ustawienia.FiscalPrintVatLetter;
	}

	/// <summary>
	/// The mode is always queued. The printer and the other options are saved only in fiscal mode,
	/// so in standard mode their stored values stay as they were. The default printer goes straight
	/// through FiscalPrinterManager instead of the queue.
	/// </summary>
	private void SaveFiscalSettings() {
		Ustawienia.UseFiscalPrintoutsOnReceipt = this.rbFscFiscal.Checked;
		ZapiszUstawienieCached(Ustawienia.UseFiscalPrintoutsOnReceipt, "UseFiscalPrintoutsOnReceipt");

		if (Ustawienia.UseFiscalPrintoutsOnReceipt) {
			if (this.cmbDefaultFiscalPrinter.SelectedValue != null)
				FiscalPrinterManager.Instance.SaveDefaultFiscalPrinterID((int)this.cmbDefaultFiscalPrinter.SelectedValue);

			Ustawienia.FiscalItemLengthLimit = (int)this.numFiscalItemLengthLimit.Value;
			ZapiszUstawienieCached(Ustawienia.FiscalItemLengthLimit, "FiscalItemLengthLimit");

			Ustawienia.FiscalUseSysNumber = this.chkFiscalPrintSysNr.Checked;
			ZapiszUstawienieCached(Ustawienia.FiscalUseSysNumber, "FiscalUseSysNumber");

			Ustawienia.OpenDrawerAfterFiscalPrintout = this.chkOpenDrawerAfterFiscalPrintout.Checked;
			ZapiszUstawienieCached(Ustawienia.OpenDrawerAfterFiscalPrintout, "OpenDrawerAfterFiscalPrintout");

			Ustawienia.FiscalPrintVatLetter = this.chkFiscalPrintVatLetter.Checked;
			ZapiszUstawienieCached(Ustawienia.FiscalPrintVatLetter, "FiscalPrintVatLetter");
		}
	}

	/// <summary>
	/// Always returns true.
	/// </summary>
	private bool VerifyFiscalSettings() {
		if (this.rbFscFiscal.Checked) {
		}
		return true;
	}
	#endregion

	#region Methods
	/// <summary>
	/// Booleans are stored as "Tak" or "Nie" and integers as their decimal text. Every overload
	/// ends in the string version, which queues an update on m_dbWriter; nothing is written to the
	/// database here.
	/// </summary>
	private void ZapiszUstawienieCached(bool value, String name) {
		ZapiszUstawienieCached(value ? "Tak" : "Nie", name);
	}
	private void ZapiszUstawienieCached(int value, String name) {
		ZapiszUstawienieCached(value.ToString(), name);
	}
	private void ZapiszUstawienieCached(String value, String name) {
		m_dbWriter.AddStatement(db.R("Ustawienia.Update.sql"),
			new SqlParameter("@Wartosc", value), new SqlParameter("@Nazwa", name));
	}
	#endregion

	#region Firma
	/// <summary>
	/// Lists are filled before the main company account is looked up, so the loop below can find
	/// and select its entry.
	/// </summary>
	private void WczytajUstawieniaFirmy() {
		db.BindCombo(this.cmbCountry, "Kraj.Select.sql", "IDKraju", "Nazwa", new SqlParameter("@Lang", T.Language));
		ReloadCompanyAccounts();
		ReloadCompanyCurrencies();

		this.m_mainCompanyAccountID = ContractorDAO.Instance.GetMainCompanyAccountID(false);
		LoadCompanyAccountData(this.m_mainCompanyAccountID);
		foreach (ComboItem ci in lbCompanyAccounts.Items) {
			if (ci.Value == m_mainCompanyAccountID) {
				this.lbCompanyAccounts.SelectedItem = ci;
				break;
			}
		}
	}

	private void ReloadCompanyAccounts() {
		ReloadCompanyAccounts(-1);
	}

	/// <summary>
	/// Rebuilds the list of non-archived company accounts with the main company first. An entry
	/// without a name is shown with a placeholder. Passing -1 leaves the selection alone; any other
	/// ID selects its entry, or clears the selection when no entry matches.
	/// </summary>
	private void ReloadCompanyAccounts(int selectedID) {
		try {
			ComboItem item = null;
			this.lbCompanyAccounts.Items.Clear();

			using (dbReader dbr = new dbReader("SELECT IDKontrahenta, NazwaKonta FROM Kontrahent WHERE CzyFirma = 1 AND isnull(Archiwalny, 0) = 0 ORDER BY ISNULL([CzyGlownaFirma], 0) DESC")) {
				while (dbr.Read()) {
					string accountName = dbr.Column("NazwaKonta");
					if (Str.IsEmpty(accountName))
						accountName = T.R("<bez nazwy>");
					ComboItem curItem = new ComboItem(accountName, dbr.ColumnInt("IDKontrahenta"));

					if (curItem.Value == selectedID)
						item = curItem;
					this.lbCompanyAccounts.Items.Add(curItem);
				}
			}

			if (selectedID != -1)
				this.lbCompanyAccounts.SelectedItem = item;
		} catch (Exception ex) {
			Trace.TraceError("Wyjątek (ignoruję): " + ex);
			return;
		}
	}

	/// <summary>
	/// Each currency ID is resolved through CurrencyDAO while the reader is open. IDs for which it
	/// returns null are skipped.
	/// </summary>
	private void ReloadCompanyCurrencies() {
		this.lbCompanyCurrencies.Items.Clear();
		using (dbReader dbr = new dbReader("SELECT IDCurrency FROM Currencies")) {
			while (dbr.Read()) {
				int id = dbr.ColumnInt("IDCurrency");
				Currency currency = CurrencyDAO.Instance.GetCurrency(id);
				if (currency == null)
					continue;
				this.lbCompanyCurrencies.Items.Add(currency);
			}
		}
	}

	/// <summary>
	/// Saves only when an account is being edited and one of its controls has changed.
	/// </summary>
	private void ZapiszUstawieniaFirmy() {
		if (this.m_editedCompany != null && m_companyControlValueChanged)
			SaveCompanyAccountData();
	}
	#endregion
} // class
} // namespace
