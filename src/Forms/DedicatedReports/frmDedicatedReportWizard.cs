/*
 * Runs a five-step wizard that builds a custom report definition from a chosen base SQL query and
 * saves it through DedicatedReportsDAO. On each Next or Finish, VerifyInputData checks the active
 * panel and SavePanelData carries its choices forward. The steps are: pick a query (its columns
 * are read into m_baseQueryColumns), tick the visible columns, set grouping and aggregates, pick
 * search fields and their order, and finally name the report. m_baseQueryColumns is the state
 * every step shares. It is keyed by column name and holds each column's SQL type, its chosen
 * aggregate and its generated search field. GenerateReport turns that state into SELECT, WHERE and
 * GROUP BY text plus a field list, and the caller reads the result through Report and OpenReport.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Helpers;
using System.Data.SqlClient;

#endregion Imports

namespace magazyn.Forms.DedicatedReports
{
    public partial class frmDedicatedReportWizard : Form
    {
        #region Fields

        /// <summary>
        /// Column name that marks a base query as filterable by warehouse; FetchColumnsFromQuery
        /// records it in m_warehouseIdColumn when present.
        /// </summary>
        private const string WarehouseIDColumnName = "IDMagazynu";
        /// <summary>
        /// Fixed parameter names shared by every date search field, which is why VerifyInputData
        /// allows only one date column to be searchable.
        /// </summary>
        private const string DateFromParam = "@DateFrom";
        private const string DateToParam = "@DateTo";
        /// <summary>
        /// First checked ID-type column, chosen in the columns step; it always leads the generated
        /// SELECT and is kept off the searchable list.
        /// </summary>
        private string m_idColumn;
        /// <summary>
        /// Non-null only when the current base query returns an IDMagazynu column; it controls
        /// whether the warehouse checkbox is shown and applied.
        /// </summary>
        private string m_warehouseIdColumn;
        /// <summary>
        /// Raw base query text, later wrapped as a derived table Q in the generated SQL.
        /// </summary>
        private string m_query;
        /// <summary>
        /// Resource key of the query whose columns are currently in lbColumns, so returning to step
        /// one without changing the query keeps the column ticks.
        /// </summary>
        private string m_loadedColumnsForQuery;

        /// <summary>
        /// Set only when the name step is saved; stays null if the wizard is cancelled.
        /// </summary>
        private magazyn.Logika.Model.SelvaRioReport m_report = null;

        #endregion Fields

        #region Inner classes

        /// <summary>
        /// Per-column state kept across steps: the SQL type name reported by the reader, the
        /// aggregate picked in the grouping step, and the search field created for it by
        /// GenerateReport.
        /// </summary>
        private class QueryColumn
        {
            private string m_typeName;
            private string m_agregateFunction;
            private SelvaRioReportField m_parameterField;

            #region Constructors

            public QueryColumn(string type)
            {
                this.m_typeName = type;
            }

            #endregion Constructors

            #region Properties

            public string TypeName
            {
                get { return m_typeName; }
                set { m_typeName = value; }
            }

            public string AgregateFunction
            {
                get { return m_agregateFunction; }
                set { m_agregateFunction = value; }
            }

            public SelvaRioReportField ParameterField
            {
                get { return m_parameterField; }
                set { m_parameterField = value; }
            }

            #endregion Properties
        }

        #endregion Inner classes

        #region Properties

        /// <summary>
        /// Lets the caller decide whether to open the new report once the dialog returns OK.
        /// </summary>
        public bool OpenReport { get { return this.chkOpenReport.Checked; } }

        public SelvaRioReport Report { get { return this.m_report; } }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Filled by FetchColumnsFromQuery and read by every later step; lookups assume the key
        /// came from this same query, otherwise the indexer throws.
        /// </summary>
        private Dictionary<string, QueryColumn> m_baseQueryColumns = new Dictionary<string, QueryColumn>();

        #endregion Fields

        #region Constructors

        public frmDedicatedReportWizard()
        {
            InitializeComponent();
            // Called after InitializeComponent so it receives the form with all its controls
            // already created.
            T.Translate(this);
        }

        #endregion Constructors

        #region Events handling

        /// <summary>
        /// Forces step one and runs both grouping handlers once so the grouping controls start
        /// disabled, matching the unchecked chkGroup and the empty selection.
        /// </summary>
        private void frmDedicatedReportWizard_Load(object sender, EventArgs e)
        {
            this.ucWizard1.NrKroku = 1;
            this.chkGroup_CheckedChanged(this.chkGroup, EventArgs.Empty);
            this.lbGroupableColumns_SelectedIndexChanged(this.lbGroupableColumns, EventArgs.Empty);

            // Each item pairs a display label with a resource key; SavePanelData passes the key to
            // db.R and uses the result as the base query text.
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Dokumenty magazynowe"), "DedicatedReports.BaseQueries.RuchyMagazynowe.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Elementy ruchów magazynowych"), "DedicatedReports.BaseQueries.ElementyRuchuMagazynowego.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Zamówienia"), "DedicatedReports.BaseQueries.Orders.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Elementy zamówień"), "DedicatedReports.BaseQueries.OrderLines.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Faktury"), "DedicatedReports.BaseQueries.Invoices.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Elementy faktur"), "DedicatedReports.BaseQueries.InvoiceLines.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Towary na stanie"), "DedicatedReports.BaseQueries.Towary.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Dokumenty kasowe"), "DedicatedReports.BaseQueries.CashDocuments.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Dokumenty wypożyczalni"), "DedicatedReports.BaseQueries.RentalDocs.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Elementy wypożyczeń"), "DedicatedReports.BaseQueries.RentalDocsLines.sql"));
            this.lbQueries.Items.Add(new ComboItem<string>(T.R("Elementy zwrotów wypożyczeń"), "DedicatedReports.BaseQueries.RentalReturnDocsLines.sql"));
        }

        /// <summary>
        /// Advances only when the current panel validates and its data is saved; SavePanelData
        /// returns false when the query columns could not be read.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try
            {
                if (VerifyInputData() && SavePanelData())
                    ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania kreatora: @1", ex.Message);
            }
        }

        /// <summary>
        /// Going back neither validates nor saves, so entries on the current panel are kept only as
        /// long as the controls themselves keep them.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// On the name step, SavePanelData generates and stores the report, so OK is returned only
        /// after a successful save; an unsupported search field type raises an exception, which is
        /// shown here.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (!VerifyInputData())
                return;

            try
            {
                if (SavePanelData())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            // The wizard has five steps (Panel1 to Panel5).
            lblTitle1.Text = T.R("Generowanie raportów dedykowanych") + " - " + T.R("krok") + " " + ucWizard1.NrKroku.ToString() + "/5";

            // Runs after the step number changes, so ActivePanel already points at the new panel.
            try { LoadPanelData(); }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Moves the selected grouping column one place down; reselecting it re-fires
        /// SelectedIndexChanged, which refreshes the aggregate combo for it.
        /// </summary>
        private void btnGrouppedColumnDown_Click(object sender, EventArgs e)
        {
            int index = this.lbGroupableColumns.SelectedIndex;
            // The upper bound stops the last item from moving past the end; -1 (no selection) is
            // also rejected.
            if (index >= 0 && index < lbGroupableColumns.Items.Count - 1)
            {
                object selected = this.lbGroupableColumns.SelectedItem;

                this.lbGroupableColumns.Items.RemoveAt(index);
                this.lbGroupableColumns.Items.Insert(index + 1, selected);

                this.lbGroupableColumns.SelectedItem = selected;
            }
        }

        private void btnGrouppedColumnUp_Click(object sender, EventArgs e)
        {
            int index = this.lbGroupableColumns.SelectedIndex;
            if (index > 0)
            {
                object selected = this.lbGroupableColumns.SelectedItem;

                this.lbGroupableColumns.Items.RemoveAt(index);
                this.lbGroupableColumns.Items.Insert(index - 1, selected);

                this.lbGroupableColumns.SelectedItem = selected;
            }
        }

        /// <summary>
        /// Turns the whole grouping section on or off together; the aggregate combo may be disabled
        /// again by lbGroupableColumns_SelectedIndexChanged for the selected column.
        /// </summary>
        private void chkGroup_CheckedChanged(object sender, EventArgs e)
        {
            this.btnGrouppedColumnDown.Enabled = this.btnGrouppedColumnUp.Enabled = this.cmbAgregateFunction.Enabled = this.lbGroupableColumns.Enabled = chkGroup.Checked;
        }

        /// <summary>
        /// Shows and enables the aggregate choice for the selected grouping column and restores any
        /// function stored for it earlier.
        /// </summary>
        private void lbGroupableColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbGroupableColumns.SelectedItem == null)
            {
                this.cmbAgregateFunction.Enabled = this.lblAgregateFunction.Enabled = false;
                return;
            }

            string column = ((ComboItem<string>)this.lbGroupableColumns.SelectedItem).Value;

            this.lblAgregateFunction.Text = T.R("Metoda grupowania kolumny:") + " " + column;

            QueryColumn queryColumn = this.m_baseQueryColumns[column];
            // Aggregates are offered only for summable types and never for the ID column, which
            // must stay a plain grouped key.
            this.cmbAgregateFunction.Enabled = this.lblAgregateFunction.Enabled = SqlUtils.IsSummable(queryColumn.TypeName) && column != this.m_idColumn;

            // Setting SelectedIndex to -1 fires cmbAgregateFunction_SelectedIndexChanged; when the
            // combo is enabled, that stores an empty string, meaning no aggregate.
            if (this.cmbAgregateFunction.Enabled && !string.IsNullOrEmpty(queryColumn.AgregateFunction))
                this.cmbAgregateFunction.SelectedItem = queryColumn.AgregateFunction;
            else
                this.cmbAgregateFunction.SelectedIndex = -1;
        }

        /// <summary>
        /// Writes the chosen function back into m_baseQueryColumns; the empty first combo entry or
        /// no selection both store "", which GenerateReport treats as a plain grouped column.
        /// </summary>
        private void cmbAgregateFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbAgregateFunction.Enabled && this.lbGroupableColumns.SelectedItem != null)
            {
                string column = ((ComboItem<string>)this.lbGroupableColumns.SelectedItem).Value;
                this.m_baseQueryColumns[column].AgregateFunction = this.cmbAgregateFunction.SelectedItem?.ToString() ?? "";
            }
        }

        /// <summary>
        /// Items.Insert adds the item unchecked, so the previous check state is read first and
        /// reapplied at its new index.
        /// </summary>
        private void btnOrderDown_Click(object sender, EventArgs e)
        {
            int index = this.lbSearchableColumns.SelectedIndex;
            if (index >= 0 && index < this.lbSearchableColumns.Items.Count - 1)
            {
                bool isChecked = this.lbSearchableColumns.GetItemChecked(index);
                object selected = this.lbSearchableColumns.SelectedItem;

                this.lbSearchableColumns.Items.RemoveAt(index);
                this.lbSearchableColumns.Items.Insert(index + 1, selected);

                this.lbSearchableColumns.SelectedItem = selected;
                // SetItemChecked passes through lbSearchableColumns_ItemCheck, which keeps the
                // state because a column that was already checked has a searchable type.
                this.lbSearchableColumns.SetItemChecked(index + 1, isChecked);
            }
        }

        private void btnOrderUp_Click(object sender, EventArgs e)
        {
            int index = this.lbSearchableColumns.SelectedIndex;
            if (index > 0)
            {
                bool isChecked = this.lbSearchableColumns.GetItemChecked(index);
                object selected = this.lbSearchableColumns.SelectedItem;

                this.lbSearchableColumns.Items.RemoveAt(index);
                this.lbSearchableColumns.Items.Insert(index - 1, selected);

                this.lbSearchableColumns.SelectedItem = selected;
                this.lbSearchableColumns.SetItemChecked(index - 1, isChecked);
            }
        }

        #endregion Events handling

        #region Methods

        /// <summary>
        /// Refreshes the panel just shown; the other panels need no reload here because
        /// SavePanelData fills them on Next.
        /// </summary>
        private void LoadPanelData()
        {
            if (this.ucWizard1.ActivePanel == this.pnlGroupableColumns)
            {
                this.lbGroupableColumns_SelectedIndexChanged(this.lbGroupableColumns, EventArgs.Empty);
            }
            else if (this.ucWizard1.ActivePanel == this.pnlName)
            {
                // Hides the warehouse option for base queries without an IDMagazynu column, since
                // GenerateReport could not apply that filter to them.
                chkOnlyCurrentWarehouse.Visible = !string.IsNullOrEmpty(m_warehouseIdColumn);
            }
        }

        /// <summary>
        /// Copies the active panel's choices into the next panel or into the final report and
        /// returns false only when the base query columns could not be read.
        /// </summary>
        private bool SavePanelData()
        {
            if (this.ucWizard1.ActivePanel == this.pnlQueries)
            {
                ComboItem<string> item = (ComboItem<string>)this.lbQueries.SelectedItem;
                // The columns are re-read only when a different query is chosen, so earlier ticks
                // and aggregates survive a Back and Next.
                if (m_loadedColumnsForQuery != item.Value)
                {
                    this.lbColumns.Items.Clear();
                    // Cleared before the fetch so that a failed read forces a reload on the next
                    // attempt rather than showing stale columns.
                    m_loadedColumnsForQuery = "";

                    if (!FetchColumnsFromQuery(db.R(item.Value)))
                        return false;

                    // Posortowanie listy kolumn
                    string[] columns = new string[m_baseQueryColumns.Keys.Count];
                    m_baseQueryColumns.Keys.CopyTo(columns, 0);
                    Array.Sort(columns);

                    // Dodanie posortowanych kolumn na listę
                    foreach (string column in columns)
                    {
                        this.lbColumns.Items.Add(new ComboItem<string>(T.R(column), column));
                    }

                    m_loadedColumnsForQuery = item.Value;
                }
            }
            else if (this.ucWizard1.ActivePanel == this.pnlColumns)
            {
                // The three later lists are rebuilt from scratch from the ticked columns, so any
                // order or search ticks set in later steps are reset whenever this step is saved
                // again.
                this.lbGroupableColumns.Items.Clear();
                this.lbSearchableColumns.Items.Clear();
                this.cmbLormenexColumn.Items.Clear();
                this.m_idColumn = null;

                foreach (var item in this.lbColumns.CheckedItems)
                {
                    string column = ((ComboItem<string>)item).Value;

                    // Only the first checked ID-type column in list order becomes the ID column;
                    // later ones are treated like ordinary columns.
                    if (m_idColumn == null && IsIdColumn(column.ToString()))
                        m_idColumn = column.ToString();

                    // Every column except the ID column can be searched, while all ticked columns,
                    // ID included, can be grouped.
                    if (m_idColumn != column.ToString())
                        this.lbSearchableColumns.Items.Add(item, false);

                    this.lbGroupableColumns.Items.Add(item);

                    // Only text-typed columns are offered for the quick-search combo.
                    if (SqlUtils.IsTextType(this.m_baseQueryColumns[column.ToString()].TypeName))
                        this.cmbLormenexColumn.Items.Add(column);
                }

                this.cmbLormenexColumn.SelectedItem = null;
            }
            else if (this.ucWizard1.ActivePanel == this.pnlName)
            {
                // Generating and saving happen together, so a failure in either leaves m_report
                // either unset or not stored, and the exception reaches the caller.
                m_report = GenerateReport();
                DedicatedReportsDAO.Instance.Save(m_report);
            }

            return true;
        }

        /// <summary>
        /// Checks only the active panel; panels with no rule pass.
        /// </summary>
        private bool VerifyInputData()
        {
            if (this.ucWizard1.ActivePanel == this.pnlQueries)
            {
                if (this.lbQueries.SelectedItem == null)
                {
                    MsgBox.ShowWarning("Proszę wybrać zapytanie bazowe dla generowanego raportu.");
                    return false;
                }
            }
            else if (this.ucWizard1.ActivePanel == this.pnlColumns)
            {
                if (this.lbColumns.CheckedItems.Count == 0)
                {
                    MsgBox.ShowWarning("Proszę zaznaczyć przynajmniej jedną kolumnę.");
                    return false;
                }

                // Collects ID-type columns that exist but are unticked, to list them in the
                // warning; the method returns at the first ticked ID column found.
                List<string> idColumns = new List<string>();
                for (int i = 0; i < lbColumns.Items.Count; i++)
                {
                    string column = ((ComboItem<string>)this.lbColumns.Items[i]).Value;
                    if (IsIdColumn(column))
                    {
                        if (lbColumns.GetItemChecked(i))
                        {
                            return true;
                        }
                        else
                        {
                            idColumns.Add(column);
                        }
                    }
                }

                // Reached when no ID-type column is ticked; the list is empty if the query has no
                // ID-type column at all.
                MsgBox.ShowWarning("Należy wybrać przynajmniej jedną kolumnę typu ID: @1",
                    ListHelper.ToString(idColumns));
                return false;
            }
            else if (this.ucWizard1.ActivePanel == this.pnlName)
            {
                string name = this.txtName.Text.Trim();
                if (string.IsNullOrEmpty(name))
                {
                    MsgBox.ShowWarning("Proszę podać nazwę raportu dedykowanego.");
                    return false;
                }

                // Names must be unique among saved reports; the check uses the trimmed name, as
                // GenerateReport does.
                if (DedicatedReportsDAO.Instance.GetReport(name) != null)
                {
                    MsgBox.ShowWarning("Raport o podanej nazwie już istnieje. Proszę podać inną nazwę.");
                    return false;
                }
            }
            else if (this.ucWizard1.ActivePanel == this.pnlSearchableColumns)
            {
                // Only one date column may be searchable because every date field uses the same
                // @DateFrom and @DateTo parameters.
                List<string> dateColumns = new List<string>();
                foreach (var item in this.lbSearchableColumns.CheckedItems)
                {
                    string column = ((ComboItem<string>)item).Value;
                    if (SqlUtils.IsDateType(this.m_baseQueryColumns[column.ToString()].TypeName))
                        dateColumns.Add(column.ToString());
                }

                if (dateColumns.Count > 1)
                {
                    MsgBox.ShowWarning("Tylko na jednej kolumnie typu 'data i czas' można wybrać wyszukiwanie. Aktualnie zaznaczyłeś:\n@1",
                        ListHelper.ToString(dateColumns, Environment.NewLine));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An ID column needs both a name starting with "ID" and an integer SQL type, so a text
        /// column named IDKod does not qualify.
        /// </summary>
        private bool IsIdColumn(string column)
        {
            if (column.StartsWith("ID") && SqlUtils.IsInteger(this.m_baseQueryColumns[column].TypeName.ToLower()))
                return true;
            return false;
        }

        /// <summary>
        /// Reads the base query's column names and SQL types without fetching rows and records
        /// whether a warehouse column is present; the dictionary and warehouse column are reset
        /// first so no columns from a previous query remain.
        /// </summary>
        private bool FetchColumnsFromQuery(string query)
        {
            this.m_baseQueryColumns.Clear();
            this.m_warehouseIdColumn = null;

            try
            {
                m_query = query;
                // TOP 0 over the wrapped query returns the result schema with no rows; the
                // parameters are still supplied so the query can run.
                query = "SELECT TOP 0 * FROM (" + query + ") as Q";
                using (dbReader reader = new dbReader(dbReaderTypes.Query, query, GetBaseQueryParams()))
                {
                    for (int i = 0; i < reader.GetReader.FieldCount; i++)
                    {
                        string column = reader.GetReader.GetName(i);
                        string type = reader.GetReader.GetDataTypeName(i);

                        this.m_baseQueryColumns[column] = new QueryColumn(type);

                        if (column == WarehouseIDColumnName)
                            this.m_warehouseIdColumn = column;
                    }
                }
            }
            catch (SqlException ex) when (ex.Number == 8156) //duplikat nazwy kolumny
            {
                String column = "";
                if (ex.Message != null) {
                    // The name is taken between the first two apostrophes; for a message
                    // containing 'Kod' and later 'Q', i and j bracket Kod, giving "Kod".
                    int i = ex.Message.IndexOf("'", 0);
                    int j = ex.Message.IndexOf("'", i + 1);
                    column = ex.Message.Substring(i + 1, j - i - 1);

                    MsgBox.ShowWarning("W zapytaniu występują dwie kolumny o nazwie '@1'. Proszę zmienić nazwę kolumny dedykowanej '@2' na inną nazwę.", column, column);
                    frmUstawienia settings = new frmUstawienia(false);
                    settings.ShowColumnsTab();
                    settings.ShowDialog();
                    return false;
                }
                // Rethrows the original exception only when the message is null, since no name
                // could then be extracted.
                throw;
            }
            return true;
        }

        /// <summary>
        /// Supplies the two parameters the base queries take: the current language and the current
        /// warehouse ID.
        /// </summary>
        private SqlParameter[] GetBaseQueryParams()
        {
            return new List<SqlParameter>() {
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
            }.ToArray();
        }

        /// <summary>
        /// Builds the report definition: one search field per checked searchable column, then SQL
        /// that selects the ID column followed by the searchable list in its user-set order,
        /// filters by those fields, and groups when grouping is on.
        /// </summary>
        private SelvaRioReport GenerateReport()
        {
            SelvaRioReport report = new SelvaRioReport();
            report.Name = txtName.Text.Trim();
            List<string> columns = new List<string>();
            // The ID column goes first; it is never in lbSearchableColumns, so it appears only
            // once.
            columns.Add(m_idColumn);

            foreach (var item in this.lbSearchableColumns.Items)
            {
                string column = ((ComboItem<string>)item).Value;
                columns.Add(column);
            }

            report.Fields = new List<SelvaRioReportField>();

            foreach (var item in this.lbSearchableColumns.CheckedItems)
            {
                string column = ((ComboItem<string>)item).Value;
                QueryColumn queryColumn = this.m_baseQueryColumns[column.ToString()];

                SelvaRioReportField field = new SelvaRioReportField();
                field.Name = column;
                field.SqlParam = GenerateParameterName(column);

                // Type checks run in this order, so a type matching several tests gets the first
                // match, with bool taking priority over summable.
                if (SqlUtils.IsBoolType(queryColumn.TypeName))
                {
                    field.Type = SelvaRioReportFieldTypes.Check;
                }
                else if (SqlUtils.IsSummable(queryColumn.TypeName))
                {
                    field.Type = SelvaRioReportFieldTypes.NumericInt;
                    field.MinValue = 0;
                    field.MaxValue = Int32.MaxValue;
                }
                else if (SqlUtils.IsTextType(queryColumn.TypeName))
                {
                    field.Type = SelvaRioReportFieldTypes.Text;
                }
                else if (SqlUtils.IsDateType(queryColumn.TypeName))
                {
                    field.Type = SelvaRioReportFieldTypes.Date;
                    // Both bounds of a date field use the fixed parameters, replacing the name
                    // generated just above.
                    field.SqlParam = DateFromParam;
                    field.SqlParam2 = DateToParam;
                }
                else
                {
                    //nie znaleźliśmy odpowiedniego typu, nie dodajemy pola
                    throw new Exception("Ubsupported type of search field: " + queryColumn.TypeName + " for column: " + column);
                }

                report.Fields.Add(field);
                // Stored on the column so the WHERE loop below can find which columns have search
                // fields and of what kind.
                queryColumn.ParameterField = field;
            }

            //wygenerowanie kolumn dla select
            string columnsText = "";
            foreach (string column in columns)
            {
                QueryColumn queryColumn = this.m_baseQueryColumns[column.ToString()];

                if (!string.IsNullOrEmpty(columnsText))
                    columnsText += ", ";

                // With grouping on, an aggregated column is emitted as, for example, SUM([Ilosc])
                // AS 'Ilosc -SUM'; otherwise the name is quoted as a plain identifier.
                if (this.chkGroup.Checked && !string.IsNullOrEmpty(queryColumn.AgregateFunction))
                    columnsText += queryColumn.AgregateFunction + "([" + column + "]) AS '" + column + " -" + queryColumn.AgregateFunction + "'";
                else
                    columnsText += "\"" + column + "\"";
            }

            string sql = "SELECT " + columnsText + " " +
                         "FROM ( " + m_query + " ) Q ";

            //wygenerowanie warunków WHERE
            string filter = "";

            // The warehouse ID is inserted as a literal number taken from the current warehouse at
            // generation time.
            if (chkOnlyCurrentWarehouse.Checked && !string.IsNullOrEmpty(m_warehouseIdColumn))
            {
                filter = "IDMagazynu = " + Magazyny.AktualnyMagazyn.Id.ToString();
            }

            foreach (string column in columns)
            {
                QueryColumn queryColumn = this.m_baseQueryColumns[column.ToString()];
                if (queryColumn.ParameterField != null)
                {
                    if (!string.IsNullOrEmpty(filter))
                        filter += " AND ";

                    // Date fields give an inclusive range between the two bounds; text fields use
                    // LIKE and others equality, and in both cases a NULL parameter matches every
                    // row.
                    if (queryColumn.ParameterField.Type == SelvaRioReportFieldTypes.Date)
                        filter += "[" + column + "] >= " + queryColumn.ParameterField.SqlParam +
                          " AND [" + column + "] <= " + queryColumn.ParameterField.SqlParam2;
                    else if (queryColumn.ParameterField.Type == SelvaRioReportFieldTypes.Text)
                        filter += "(" + queryColumn.ParameterField.SqlParam + " IS NULL OR [" + column + "] LIKE " + queryColumn.ParameterField.SqlParam + ")";
                    else
                        filter += "(" + queryColumn.ParameterField.SqlParam + " IS NULL OR [" + column + "] = " + queryColumn.ParameterField.SqlParam + ")";
                }
            }

            if (!string.IsNullOrEmpty(filter))
                sql += " WHERE " + filter;

            //wygenerowanie warunków GROUP BY
            if (this.chkGroup.Checked)
            {
                string group = "";
                // Every column without an aggregate is grouped, in SELECT order; for ID, Nazwa and
                // Ilosc with SUM on Ilosc this gives GROUP BY [ID], [Nazwa].
                foreach (string column in columns)
                {
                    if (string.IsNullOrEmpty(this.m_baseQueryColumns[column].AgregateFunction))
                        group += "[" + column + "], ";
                }

                // Removes the trailing ", " left by the loop; if every column is aggregated the
                // string is empty and no GROUP BY is added.
                group = group.TrimEnd(' ', ',');
                if (!string.IsNullOrEmpty(group))
                    sql += " GROUP BY " + group;
            }

            report.Query = new SelvaRioReportQuery();
            report.Query.IdColumn = m_idColumn;
            report.Query.Sql = sql;
            // The quick-search column is optional and is left unset when nothing is chosen in the
            // combo.
            if (this.cmbLormenexColumn.SelectedItem != null)
                report.Query.LormenexColumn = this.cmbLormenexColumn.SelectedItem.ToString();

            return report;
        }

        private string GenerateParameterName(string columnName)
        {
            // The characters listed, including space, brackets, quotes and operators, are passed
            // to Str.Replace with '_' to form the parameter name.
            return "@" + Str.Replace(columnName, " /()[]{}.,'\":;<>+=-*\\", '_');
        }

        /// <summary>
        /// Vetoes ticking a column whose type is not searchable by overriding the new state before
        /// it is applied; the index check guards against events raised while items are being
        /// removed or inserted.
        /// </summary>
        private void lbSearchableColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index >= 0 && e.Index < this.lbSearchableColumns.Items.Count)
            {
                string column = ((ComboItem<string>)this.lbSearchableColumns.Items[e.Index]).Value;

                if (!SqlUtils.IsSearchable(this.m_baseQueryColumns[column.ToString()].TypeName))
                    e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Ticks every column in the visible list; the ID-column rule is still enforced by
        /// VerifyInputData on Next.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbColumns.Items.Count; i++)
            {
                lbColumns.SetItemChecked(i, true);
            }
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbColumns.Items.Count; i++)
            {
                lbColumns.SetItemChecked(i, false);
            }
        }

        #endregion Methods
    }
}
