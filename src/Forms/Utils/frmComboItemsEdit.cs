using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Generic editor of a dictionary table (units, item groups, payment types, statuses...): one
    /// text value per row, optionally a "default" flag, the warehouse the rows belong to, an archive
    /// flag and extra columns edited in the grid. The value and the default flag are edited in
    /// frmComboItemsEditDialog; every change is saved at once.
    /// </summary>
    public partial class frmComboItemsEdit : Form
    {
        /// <summary>
        /// Called after a value has been added (oldValue null) or renamed.
        /// </summary>
        public delegate void PostSaveDelegate(int id, object oldValue, object newValue);

        /// <summary>
        /// Called before a row is deleted; false keeps the row.
        /// </summary>
        public delegate bool DeleteCheckerDelegate(int id);

        private readonly string m_label;
        private readonly string m_table;
        private readonly int m_maxLength;
        private readonly string m_idColumn;
        private readonly string m_valueColumn;
        private readonly string m_defaultColumn;
        private readonly string m_warehouseColumn;

        /// <summary>
        /// Set while the grid is being filled, so the change handlers save nothing.
        /// </summary>
        private bool m_loading;

        /// <summary>
        /// Extra columns of the table shown in the grid and edited in place.
        /// </summary>
        public List<ComboItemsEditColumnData> AdditionalColumns { get; private set; }

        public PostSaveDelegate PostSave { get; set; }

        public DeleteCheckerDelegate DeleteChecker { get; set; }

        /// <summary>
        /// ID of the row added last in this window; -1 when none was added.
        /// </summary>
        public int RecentlyAddedItemID { get; private set; }

        /// <summary>
        /// Bool column marking archived rows, shown as a check box; null when the table has none.
        /// </summary>
        public string ArchiveColumn { get; set; }

        public frmComboItemsEdit(string title, string label, string table, int maxLength, string idColumn, string valueColumn)
            : this(title, label, table, maxLength, idColumn, valueColumn, null, null, null)
        {
        }

        /// <param name="title">Window title.</param>
        /// <param name="label">Name of one value (column header and dialog label).</param>
        /// <param name="table">Table edited.</param>
        /// <param name="maxLength">Length limit of the value.</param>
        /// <param name="idColumn">Identity column of the table.</param>
        /// <param name="valueColumn">Column holding the value.</param>
        /// <param name="defaultColumn">Bool column of the default row (one per list), or null.</param>
        /// <param name="warehouseColumn">Column with the warehouse ID the rows belong to; only the
        /// rows of the current warehouse are shown and new rows get it. Null when shared.</param>
        /// <param name="image">Picture shown next to the title, or null.</param>
        public frmComboItemsEdit(string title, string label, string table, int maxLength, string idColumn, string valueColumn,
            string defaultColumn, string warehouseColumn, Image image)
        {
            InitializeComponent();
            T.Translate(this);

            m_label = label;
            m_table = table;
            m_maxLength = maxLength;
            m_idColumn = idColumn;
            m_valueColumn = valueColumn;
            m_defaultColumn = defaultColumn;
            m_warehouseColumn = warehouseColumn;

            AdditionalColumns = new List<ComboItemsEditColumnData>();
            RecentlyAddedItemID = -1;

            Text = title;
            lblTitle.Text = title;
            picImage.Image = image;
        }

        #region SQL

        private static string Col(string name)
        {
            return "[" + name + "]";
        }

        /// <summary>
        /// The condition limiting rows to the current warehouse, starting with " AND ", or "".
        /// </summary>
        private string WarehouseFilter()
        {
            return m_warehouseColumn == null ? "" : " AND " + Col(m_warehouseColumn) + " = @IDMagazynu";
        }

        /// <summary>
        /// The given parameters, plus @IDMagazynu when the rows belong to a warehouse.
        /// </summary>
        private SqlParameter[] Pars(params SqlParameter[] pars)
        {
            List<SqlParameter> list = new List<SqlParameter>(pars);
            if (m_warehouseColumn != null)
                list.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            return list.ToArray();
        }

        private static object DbValue(object value)
        {
            return value ?? DBNull.Value;
        }

        #endregion

        #region Private methods

        private void LoadItems()
        {
            int selectedID = GetSelectedID();

            StringBuilder sql = new StringBuilder("SELECT " + Col(m_idColumn) + ", " + Col(m_valueColumn));
            if (m_defaultColumn != null)
                sql.Append(", " + Col(m_defaultColumn));
            foreach (ComboItemsEditColumnData column in AdditionalColumns)
                sql.Append(", " + Col(column.ColumnName));
            if (ArchiveColumn != null)
                sql.Append(", " + Col(ArchiveColumn));
            sql.Append(" FROM " + Col(m_table) + " WHERE 1 = 1" + WarehouseFilter());
            sql.Append(" ORDER BY " + Col(m_valueColumn));

            m_loading = true;
            try
            {
                if (!db.BindGridQ(dgvItems, sql.ToString(), Pars()))
                {
                    MsgBox.ShowError("Nie udało się wczytać listy: @1", db.LastError);
                    return;
                }
                SetupColumns();
                SelectRow(selectedID);
            }
            finally
            {
                m_loading = false;
            }
        }

        private void SetupColumns()
        {
            dgvItems.Columns[m_idColumn].Visible = false;

            DataGridViewColumn valueColumn = dgvItems.Columns[m_valueColumn];
            valueColumn.HeaderText = m_label;
            valueColumn.ReadOnly = true;

            if (m_defaultColumn != null)
            {
                dgvItems.Columns[m_defaultColumn].HeaderText = T.R("Domyślna");
                dgvItems.Columns[m_defaultColumn].ReadOnly = true;
            }

            foreach (ComboItemsEditColumnData data in AdditionalColumns)
            {
                DataGridViewColumn column = dgvItems.Columns[data.ColumnName];
                column.HeaderText = data.Header;
                column.ReadOnly = false;
                if (data.MaxLength > 0 && column is DataGridViewTextBoxColumn)
                    ((DataGridViewTextBoxColumn)column).MaxInputLength = data.MaxLength;
            }

            if (ArchiveColumn != null)
            {
                dgvItems.Columns[ArchiveColumn].HeaderText = T.R("Archiwalny");
                dgvItems.Columns[ArchiveColumn].ReadOnly = false;
            }

            // Each column is as wide as its header (the value column at least) and the window widens to show them all.
            int width = dgvItems.RowHeadersWidth + SystemInformation.VerticalScrollBarWidth + 2;
            foreach (DataGridViewColumn column in dgvItems.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                width += column.Visible ? column.Width : 0;
            }
            valueColumn.MinimumWidth = valueColumn.Width;
            valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (dgvItems.ClientSize.Width < width)
                Width += width - dgvItems.ClientSize.Width;
        }

        private int GetSelectedID()
        {
            if (dgvItems.CurrentRow == null || !dgvItems.Columns.Contains(m_idColumn))
                return -1;
            object id = dgvItems.CurrentRow.Cells[m_idColumn].Value;
            return id == null || id is DBNull ? -1 : Convert.ToInt32(id);
        }

        private void SelectRow(int id)
        {
            if (id == -1)
                return;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                if (Convert.ToInt32(row.Cells[m_idColumn].Value) == id)
                {
                    dgvItems.CurrentCell = row.Cells[m_valueColumn];
                    return;
                }
            }
        }

        private ComboItemsEditColumnData FindColumnData(string columnName)
        {
            foreach (ComboItemsEditColumnData data in AdditionalColumns)
            {
                if (data.ColumnName == columnName)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// True when another row (of the current warehouse) already holds the value.
        /// </summary>
        private bool ValueExists(string value, int exceptID)
        {
            return db.SqlIntQ("SELECT COUNT(*) FROM " + Col(m_table) + " WHERE " + Col(m_valueColumn) + " = @Value AND " + Col(m_idColumn) + " <> @ID" + WarehouseFilter(),
                Pars(new SqlParameter("@Value", value), new SqlParameter("@ID", exceptID))) > 0;
        }

        /// <summary>
        /// Only one row of the list is the default one: clears the flag on every row but the given.
        /// </summary>
        private bool ClearOtherDefaults(int id)
        {
            return db.SqlNonQueryQ("UPDATE " + Col(m_table) + " SET " + Col(m_defaultColumn) + " = 0 WHERE " + Col(m_idColumn) + " <> @ID" + WarehouseFilter(),
                Pars(new SqlParameter("@ID", id)));
        }

        private bool SaveColumn(int id, string column, object value)
        {
            return db.SqlNonQueryQ("UPDATE " + Col(m_table) + " SET " + Col(column) + " = @Value WHERE " + Col(m_idColumn) + " = @ID",
                new SqlParameter("@Value", DbValue(value)), new SqlParameter("@ID", id));
        }

        private frmComboItemsEditDialog CreateDialog(bool isNew)
        {
            frmComboItemsEditDialog dlg = new frmComboItemsEditDialog(isNew, m_defaultColumn != null);
            dlg.MaxLength = m_maxLength;
            dlg.Label = m_label + ":";
            return dlg;
        }

        #endregion

        private void frmComboItemsEdit_Load(object sender, EventArgs e)
        {
            LoadItems();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmComboItemsEditDialog dlg = CreateDialog(true);
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                string value = dlg.Value.Trim();
                if (ValueExists(value, -1))
                {
                    MsgBox.ShowWarning("Wartość @1 już istnieje w bazie danych.", value);
                    return;
                }

                string columns = Col(m_valueColumn);
                string values = "@Value";
                List<SqlParameter> pars = new List<SqlParameter>();
                pars.Add(new SqlParameter("@Value", value));
                if (m_defaultColumn != null)
                {
                    columns += ", " + Col(m_defaultColumn);
                    values += ", @Default";
                    pars.Add(new SqlParameter("@Default", dlg.Default));
                }
                if (m_warehouseColumn != null)
                {
                    columns += ", " + Col(m_warehouseColumn);
                    values += ", @IDMagazynu";
                }

                int id = db.SqlIntQ("INSERT INTO " + Col(m_table) + " (" + columns + ") VALUES (" + values + "); SELECT CAST(SCOPE_IDENTITY() AS int)",
                    Pars(pars.ToArray()));
                if (id == db.ERROR_INT)
                {
                    MsgBox.ShowWarning("Nie udało się dodać wartości: @1", db.LastError);
                    return;
                }

                if (m_defaultColumn != null && dlg.Default)
                    ClearOtherDefaults(id);

                RecentlyAddedItemID = id;
                if (PostSave != null)
                    PostSave(id, null, value);

                LoadItems();
                SelectRow(id);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int id = GetSelectedID();
            if (id == -1)
                return;

            DataGridViewRow row = dgvItems.CurrentRow;
            string oldValue = Convert.ToString(row.Cells[m_valueColumn].Value);
            bool oldDefault = m_defaultColumn != null && row.Cells[m_defaultColumn].Value is bool && (bool)row.Cells[m_defaultColumn].Value;

            frmComboItemsEditDialog dlg = CreateDialog(false);
            dlg.Value = oldValue;
            dlg.Default = oldDefault;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                string newValue = dlg.Value.Trim();
                if (newValue == oldValue && dlg.Default == oldDefault)
                    return;

                if (newValue != oldValue && ValueExists(newValue, id))
                {
                    MsgBox.ShowWarning("Wartość @1 już istnieje w bazie danych.", newValue);
                    return;
                }

                if (!SaveColumn(id, m_valueColumn, newValue)
                    || (m_defaultColumn != null && !SaveColumn(id, m_defaultColumn, dlg.Default)))
                {
                    MsgBox.ShowWarning("Nie udało się zapisać wartości: @1", db.LastError);
                    LoadItems();
                    return;
                }

                if (m_defaultColumn != null && dlg.Default && !oldDefault)
                    ClearOtherDefaults(id);

                if (newValue != oldValue && PostSave != null)
                    PostSave(id, oldValue, newValue);

                LoadItems();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int id = GetSelectedID();
            if (id == -1)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            if (DeleteChecker != null && !DeleteChecker(id))
                return;

            try
            {
                // A value still used elsewhere is kept by the foreign keys; the server message says where.
                if (!db.SqlNonQueryQ("DELETE FROM " + Col(m_table) + " WHERE " + Col(m_idColumn) + " = @ID", new SqlParameter("@ID", id)))
                {
                    MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", db.LastError);
                    return;
                }

                if (RecentlyAddedItemID == id)
                    RecentlyAddedItemID = -1;

                LoadItems();
            }
            catch (Exception ex)
            {
                MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgvItems.Columns[e.ColumnIndex].ReadOnly)
                btnEdit_Click(sender, e);
        }

        private void dgvItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box is saved as soon as it is clicked, not when the cell is left.
            if (dgvItems.IsCurrentCellDirty && dgvItems.CurrentCell is DataGridViewCheckBoxCell)
                dgvItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mono toggles a check box on its content click without raising CurrentCellDirtyStateChanged.
            if (dgvItems.CurrentCell is DataGridViewCheckBoxCell)
                dgvItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvItems_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Mono does not mark the cell dirty on typing, so a text that differs from the cell's is checked too.
            if (m_loading || e.RowIndex < 0 || (!dgvItems.IsCurrentCellDirty && Equals(e.FormattedValue, dgvItems[e.ColumnIndex, e.RowIndex].FormattedValue)))
                return;

            ComboItemsEditColumnData data = FindColumnData(dgvItems.Columns[e.ColumnIndex].DataPropertyName);
            if (data == null)
                return;

            object value = e.FormattedValue;
            try
            {
                if (data.DataType == ComboItemsEditColumnDataTypes.Int)
                {
                    string text = Convert.ToString(value).Trim();
                    if (text.Length == 0)
                    {
                        value = null;
                    }
                    else
                    {
                        int number;
                        if (!int.TryParse(text, out number))
                            throw new LMLogicException(T.R("Niepoprawna wartość liczbowa."));
                        if (data.MaxValue > 0 && number > data.MaxValue)
                            throw new LMLogicException(Str.Fmt(T.R("Wartość nie może być większa niż @1."), data.MaxValue));
                        value = number;
                    }
                }

                if (data.Validator != null)
                    data.Validator(value);
            }
            catch (Exception ex)
            {
                MsgBox.ShowWarningT(ex.Message);
                e.Cancel = true;
            }
        }

        private void dgvItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_loading || e.RowIndex < 0 || dgvItems.Columns[e.ColumnIndex].ReadOnly)
                return;

            DataGridViewRow row = dgvItems.Rows[e.RowIndex];
            string columnName = dgvItems.Columns[e.ColumnIndex].DataPropertyName;
            object value = row.Cells[e.ColumnIndex].Value;
            if (value is string && ((string)value).Length == 0)
                value = null;

            try
            {
                if (!SaveColumn(Convert.ToInt32(row.Cells[m_idColumn].Value), columnName, value))
                {
                    MsgBox.ShowWarning("Nie udało się zapisać wartości: @1", db.LastError);
                    BeginInvoke(new MethodInvoker(LoadItems));
                    return;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                BeginInvoke(new MethodInvoker(LoadItems));
                return;
            }

            // Bool columns of one group exclude each other: checking one clears the others in the row.
            ComboItemsEditColumnData data = FindColumnData(columnName);
            if (data != null && data.DataType == ComboItemsEditColumnDataTypes.Bool && data.Group != null && value is bool && (bool)value)
            {
                foreach (ComboItemsEditColumnData other in AdditionalColumns)
                {
                    if (other != data && other.DataType == ComboItemsEditColumnDataTypes.Bool && other.Group == data.Group
                        && row.Cells[other.ColumnName].Value is bool && (bool)row.Cells[other.ColumnName].Value)
                        row.Cells[other.ColumnName].Value = false;
                }
            }
        }

        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MsgBox.ShowWarning("Niepoprawna wartość: @1", e.Exception != null ? e.Exception.Message : "");
            e.ThrowException = false;
        }
    }
}
