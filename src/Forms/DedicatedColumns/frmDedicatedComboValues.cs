/*
 * Maintains the dictionary of allowed values for one dedicated column. The grid is bound on Load
 * to a SQL file filtered by the column's table and name. The add, edit and delete toolbar handlers
 * each validate input, call DedicatedColumnsDAO and then reload the grid, and the import button
 * does the same through its own dialog. Renaming a value can also, after a prompt, rewrite the
 * values already stored in the column's table.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.DedicatedColumns
{
    public partial class frmDedicatedComboValues : Form
    {
        /// <summary>
        /// The column whose dictionary is edited. It is set once by the constructor and passed to
        /// every DAO call, the grid filter and the bulk UPDATE.
        /// </summary>
        DedicatedColumn m_dedicatedColumn;

        public frmDedicatedComboValues(DedicatedColumn column)
        {
            this.m_dedicatedColumn = column;
            InitializeComponent();
            T.Translate(this);
        }


        #region Private methods


        /// <summary>
        /// Load the combo values to the grid.
        /// </summary>
        private void LoadComboValues()
        {
            // The query is filtered by the column's Table and Name, so the grid shows only this
            // column's dictionary entries.
            this.dgValues.BindFromFile("DedicatedComboDict.Select.sql", "IDDedicatedComboDict", new SqlParameter("@Table", this.m_dedicatedColumn.Table), new SqlParameter("@ColName", this.m_dedicatedColumn.Name));
        }


        #endregion


        private void frmDedicatedComboValues_Load(object sender, EventArgs e)
        {
            // Binding is done here rather than in the constructor, so it runs after
            // InitializeComponent has created dgValues.
            this.LoadComboValues();
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            try
            {
                var dlg = new frmComboItemsEditDialog(true, true);
                dlg.MaxLength = 100;
                dlg.Label = T.R("Wartość:");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    string value = dlg.Value.Trim();
                    // Passing -1 as the excluded ID means any existing entry with the trimmed
                    // value blocks the insert. Because the same trimmed value is both checked and
                    // stored, "abc " and "abc" collide.
                    if (DedicatedColumnsDAO.Instance.ExistsComboValue(value, this.m_dedicatedColumn, -1))
                    {
                        MsgBox.ShowWarning("Wartość @1 już istnieje w bazie danych.", value);
                        return;
                    }
                    DedicatedColumnsDAO.Instance.AddComboValue(value, this.m_dedicatedColumn, dlg.Default);
                    this.dgValues.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            int selectedID = this.dgValues.GetSelectedRowID();
            // An ID of -1 is treated as no selection, and the handler returns without prompting.
            if (selectedID == -1)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;


            try
            {
                DedicatedColumnsDAO.Instance.DeleteComboValue(selectedID, this.m_dedicatedColumn);
                this.dgValues.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
            catch (Exception ex)
            {
                // Delete failures only show a warning with the message, unlike add and edit, which
                // report through ShowError.
                MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", ex.Message);
            }
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int selectedID = this.dgValues.GetSelectedRowID();
            if (selectedID == -1)
                return;

            try
            {
                var row = this.dgValues.GetFirstSelectedRow();

                string oldValue = row["Wartość"].ToString();
                // A cell that is not a bool, such as a database null, is read as false, so the
                // dialog starts unchecked.
                bool oldDefault = row["Czy domyślna"] is bool ? (bool)row["Czy domyślna"] : false;

                var dlg = new frmComboItemsEditDialog(false, true);
                dlg.MaxLength = 100;
                dlg.Label = T.R("Wartość:");
                dlg.Value = oldValue;
                dlg.Default = oldDefault;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    string newValue = dlg.Value.Trim();
                    // If neither the value nor the default flag changed, nothing is written, but
                    // the grid is still reloaded with its selection kept.
                    if (newValue != oldValue || dlg.Default != oldDefault)
                    {
                        // The edited row's own ID is excluded from the duplicate check, so keeping
                        // its value never counts as a clash. Renaming "A" to "B" while another
                        // entry holds "B" warns and stops before any update.
                        if (newValue != oldValue && DedicatedColumnsDAO.Instance.ExistsComboValue(newValue, this.m_dedicatedColumn, selectedID))
                        {
                            MsgBox.ShowWarning("Wartość @1 już istnieje w bazie danych.", newValue);
                            return;
                        }

                        DedicatedColumnsDAO.Instance.UpdateComboValue(selectedID, newValue, dlg.Default, this.m_dedicatedColumn);

                        // Zapytaj czy update'nąć wszystkie stare wartości jeśli 
                        // zmieniono nazwę wartości w słowniku.
                        if (newValue != oldValue && MsgBox.ShowQuestion("Czy chcesz zaktualizować stare wpisy dla kolumny @1?", this.m_dedicatedColumn.Name) == DialogResult.Yes)
                        {
                            // Every row in the column's table whose column equals the old value
                            // gets the new value. The values are parameters, while the table and
                            // column names come from m_dedicatedColumn. The dictionary update
                            // above has already run by the time a failure here throws.
                            string sql = "UPDATE " + this.m_dedicatedColumn.Table + " " +
                                "SET " + this.m_dedicatedColumn.Column + " = @NewValue " +
                                "WHERE " + this.m_dedicatedColumn.Column + " = @OldValue";
                            if (!db.SqlNonQueryQ(sql, new SqlParameter("@NewValue", newValue), new SqlParameter("@OldValue", oldValue)))
                                throw new Exception(db.LastError);
                        }
                    }

                    this.dgValues.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            var dlg = new frmDedicatedComboValuesImport(this.m_dedicatedColumn);

            dlg.ShowDialog(this);

            // The grid is reloaded whatever result the import dialog returns.
            this.dgValues.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // form cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
