/*
 * Lists order lines for the current warehouse and lets the user edit their dedicated columns in
 * the grid. The list is limited by the date-tree range and five text filters, and any change to
 * those reloads it. Load must run first: it fills m_mapNameToDC with the editable columns, and the
 * value-changed handler ignores every other column. Each edit is written through m_dao only after
 * a permission check and a lock check. Account-link and combo edits can then cascade into related
 * status and date columns. A toolbar button splits the selected line into pieces and reloads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using magazyn;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;

namespace Galbera.Forms
{
    public partial class frmGalberaReportZaladunki : SelvaRioReportForm
    {
        /// <summary>
        /// Maps a grid column name to the dedicated column that defines it; filled only in Load and
        /// read when a cell edit arrives.
        /// </summary>
        Dictionary<string, DedicatedColumn> m_mapNameToDC = new Dictionary<string, DedicatedColumn>();
        private magazyn.Logika.DAO.Documents.OrderDAO m_dao = new magazyn.Logika.DAO.Documents.OrderDAO();

        public frmGalberaReportZaladunki()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds combo items from the worker query, filtered by the UI language and by type, which
        /// is the dedicated column name. Each item holds the trimmed name and the contractor ID.
        /// </summary>
        List<ComboItem> GetWorkers(string type)
        {
            List<ComboItem> list = new List<ComboItem>();
            using (dbReader dbr = new dbReader("Raporty.Galbera.SelectWorkersSorted.sql",
                                new SqlParameter("@Lang", T.Language),
                                new SqlParameter("@Type", type)))
            {
                while (dbr.Read())
                    list.Add(new ComboItem(dbr.Column("Nazwa").Trim(), dbr.ColumnInt("IDKontrahenta")));
            }
            return list;
        }

        private void frmOrdersElementsEdit_Load(object sender, EventArgs e)
        {
            gridToolbar.ShowHintTextBox("Nazwa towaru", 150);

            // A dedicated column name must reach at most one of the four checks below, because
            // Dictionary.Add throws on a duplicate key.
            foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns("OrderLines", true))
            {
                if (dc.Type == "AccountLink")
                {
                    List<ComboItem> items = GetWorkers(dc.Name);
                    dgvReport.SetColumnComboEditMode(dc.Name, items, true);
                    m_mapNameToDC.Add(dc.Name, dc);
                }
                if (dc.Type == "ComboDef")
                {
                    List<string> values = DedicatedColumnsDAO.Instance.GetColumnValues(dc.Table, dc);
                    List<ComboItem> items = new List<ComboItem>();
                    foreach (string value in values)
                        items.Add(new ComboItem(value, 0));
                    // The blank item with ID -1 lets the user clear the value; the handler turns
                    // "" into DBNull.
                    items.Add(new ComboItem("", -1));
                    dgvReport.SetColumnComboEditMode(dc.Name, items, false);
                    m_mapNameToDC.Add(dc.Name, dc);
                }
                if (dc.Column == "_OrderLinesTempDate2")
                {
                    dgvReport.SetColumnDateEditMode(dc.Name);
                    m_mapNameToDC.Add(dc.Name, dc);
                }
                
                if (dc.Column == "_OrderLinesTempDate5")
                {
                    dgvReport.SetColumnDateEditMode(dc.Name);
                    m_mapNameToDC.Add(dc.Name, dc);
                }
            }

            ReloadData();
        }

        /// <summary>
        /// Each text filter is wrapped in % wildcards, so "12" is sent as "%12%" and an empty box
        /// as "%%". The warehouse ID and the date-tree bounds are passed unchanged.
        /// </summary>
        private void ReloadData()
        {
            dgvReport.BindFromFile("Raporty.Galbera.Załadunki.sql", "ID elementu zamówienia",
                new SqlParameter("@NrZam", "%" + SqlUtils.SecureString(txtNrZam.Text) + "%"),
                new SqlParameter("@NazwaTowaru", "%" + SqlUtils.SecureString(txtNazwaTowaru.Text) + "%"),
                new SqlParameter("@Kierowca", "%" + SqlUtils.SecureString(txtKierowca.Text) + "%"),
                new SqlParameter("@Odbiorca", "%" + SqlUtils.SecureString(txtOdbiorca.Text) + "%"),
                new SqlParameter("@HandlowiecSkrot", "%" + SqlUtils.SecureString(txtHandlowiecSkrot.Text) + "%"),
                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo)
                );
        }

        private void dgvReport_DGCEditCellValidating(object sender, DynamicGridCtrlEditCellEventArgs e)
        {
            
        }

        private void dgvReport_DGCEditCellValueChanged(object sender, DynamicGridCtrlEditCellEventArgs e)
        {
            // Columns not registered in Load are left to the grid with no database write.
            if (!m_mapNameToDC.ContainsKey(e.ColumnName))
                return;

            try
            {
                int intDocId = m_dao.GetDocumentIDForElementID(e.RowID);
                magazyn.RRM rrmDocType = m_dao.GetDocumentType(intDocId);
                
                // Failures are thrown so the catch below cancels the edit and shows the message in
                // the grid.
                if (!magazyn.Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetEditDocumentOperationName(rrmDocType)))
                    throw new Exception(T.R("Brak uprawnień."));
                if (LocksDAO.Instance.IsLocked(intDocId, LockTypes.Order))
                    throw new Exception(T.R("Dokument zablokowany."));

                DedicatedColumn dc = m_mapNameToDC[e.ColumnName];

                if (dc.Type == "AccountLink")
                {
                    // Values that are not strings are ignored without writing or cancelling.
                    if (!(e.Value is string))
                        return;
                    
                    string value = (string)e.Value;
                    if (Str.IsEmpty(value))
                    { 
                        m_dao.UpdateElement(e.RowID, dc.Column, DBNull.Value);
                    }
                    else
                    {

                        // The typed name must match an existing contractor; -1 means none was
                        // found, which cancels the edit.
                        int contractorId = magazyn.Logika.DAO.ContractorDAO.Instance.FindContractorByName(value);
                        if (contractorId == -1)
                        {
                            throw new Exception(T.R("Brak kontrahenta") + " " + value);
                        }

                        string accountLinkValue = magazyn.Logika.Helpers.DedicatedColumnHelper.ToAccountLinkData(contractorId, value);

                        m_dao.UpdateElement(e.RowID, dc.Column, accountLinkValue);
                    }

                    // Passes the raw string, so an emptied cell counts as blank and clears the
                    // linked status column.
                    PostCellValueChanged(e.RowID, dc, e.Value);
                }
                else if (dc.Type == "ComboDef")
                {
                    if (!(e.Value is string))
                        return;
                    object value = e.Value;
                    // An empty combo choice is stored as NULL rather than an empty string.
                    if (((string)e.Value) == "")
                        value = DBNull.Value;
                    m_dao.UpdateElement(e.RowID, dc.Column, value);

                    PostCellValueChanged(e.RowID, dc, e.Value);
                }
                else if (dc.Column == "_OrderLinesTempDate2")
                {
                    // The date columns are only written; they never reach PostCellValueChanged, so
                    // they cascade nowhere.
                    if (!(e.Value is DateTime))
                        return;

                    m_dao.UpdateElement(e.RowID, dc.Column, (DateTime)e.Value);
                }
                else if (dc.Column == "_OrderLinesTempDate5")
                {
                    if (!(e.Value is DateTime))
                        return;

                    m_dao.UpdateElement(e.RowID, dc.Column, (DateTime)e.Value);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Błąd podczas ręcznego ustawiania wartości pola DGC: " + ex);
                e.ErrorMsg = ex.Message;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies follow-up writes after an account-link or combo edit, then reloads the grid so
        /// they show. These writes go straight to the DAO and don't pass through the edit handler,
        /// so one edit cascades at most one level. For example, setting AccountLink1 writes
        /// "Tapicer" to ComboDef2 but does not stamp Date2.
        /// </summary>
        void PostCellValueChanged(int id, DedicatedColumn col, object objValue)
        {
            bool blankValue = false;
            // Appending "" turns null into an empty string, so null, DBNull and empty text all
            // count as blank.
            if (objValue == null || objValue is DBNull || Str.IsEmpty(objValue + ""))
                blankValue = true;

            if (col.Column == "_OrderLinesTempAccountLink1")
            {
                m_dao.UpdateElement(id, "_OrderLinesTempComboDef2", blankValue ? DBNull.Value : (object)"Tapicer");
            }
            else if (col.Column == "_OrderLinesTempAccountLink2")
            {
                m_dao.UpdateElement(id, "_OrderLinesTempComboDef1", blankValue ? DBNull.Value : (object)"Krawcowa");
            }
            else if (col.Column == "_OrderLinesTempComboDef2")
            {
                string value = objValue + "";
                // The comparison ignores case. "Tapicer / gotowy" stamps the current time,
                // "Niezrealizowane" clears the date, and any other value leaves it unchanged.
                if (String.Compare(value, "Tapicer / gotowy", true) == 0)
                {
                    m_dao.UpdateElement(id, "_OrderLinesTempDate2", DateTime.Now);
                }
                else if (String.Compare(value, "Niezrealizowane", true) == 0)
                {
                    m_dao.UpdateElement(id, "_OrderLinesTempDate2", DBNull.Value);
                }
            }
            else if (col.Column == "_OrderLinesTempComboDef1")
            {
                string value = objValue + "";
                if (String.Compare(value, "Krawcowa / gotowy", true) == 0)
                {
                    m_dao.UpdateElement(id, "_OrderLinesTempDate5", DateTime.Now);
                }
                else if (String.Compare(value, "Niezrealizowane", true) == 0)
                {
                    m_dao.UpdateElement(id, "_OrderLinesTempDate5", DBNull.Value);
                }
            }
            else
                return;
                
            // Keeps the current page and selection so the user stays on the edited row.
            dgvReport.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void treDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadData();
        }


        private void frmGalberaReportZaladunki_RefreshView(object sender, RefreshViewEventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Supplies label/value pairs to the base report form: the warehouse name and the date
        /// range as short dates.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add(T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa);
            map.Add(T.R("Data od"), treDates.DataOd.ToShortDateString());
            map.Add(T.R("Data do"), treDates.DataDo.ToShortDateString());
            return map;
        }

        private void btnBreakIntoPieces_Click(object sender, EventArgs e)
        {
            try
            {
                int rowID = dgvReport.GetSelectedRowID();
                magazyn.Logika.Managers.Documents.OrderManager manager = (magazyn.Logika.Managers.Documents.OrderManager)
                    magazyn.Logika.Managers.Documents.DocumentManagerFactory.CreateManager(RRM.ZamowienieDoDostawcy);
                decimal amount = m_dao.GetAmountForElementID(rowID);

                // When this returns early, the reload at the end of the method is skipped.
                if (rowID == -1)
                {
                    MsgBox.ShowError("Błąd pobierania ilości dla elementu: @1",
                        db.LastError);
                    return;
                }

                // Only amounts above 1 are split; for example 1 is refused, while 3 goes on to
                // BreakIntoPieces.
                if (amount <= 1M)
                {
                    MsgBox.ShowWarning("Nie można rozbić ilości mniejszej niż 1: @1",
                        amount);
                    return;
                }

                manager.BreakIntoPieces(rowID);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }

            // Runs after a successful split or after an exception, but not after the early returns
            // above.
            ReloadData();
        }

        /// <summary>
        /// Shared by all five filter boxes, so every keystroke in any of them reloads the grid.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
