/*
 * Builds a serial-number report form: the constructor fills the filter combo boxes, Load binds the
 * grid and the three hint text boxes, and every filter change runs ReloadData. ReloadData reads
 * all filter values again through GetSqlParams and tells the grid to load its first page. The
 * combo boxes can raise change events while they are bound in the constructor, before the grid is
 * bound in Load, so ReloadData checks IsBinded and ignores those early events. Double-clicking a
 * row opens the warehouse document that the row belongs to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika.Modules;
using magazyn.HintTextBoxNS.Model;
using magazyn.HintTextBoxNS;
using magazyn.Commons.Events;

namespace magazyn.Forms.Reports
{
    public partial class frmSerialNumbersReport : SelvaRioForm
    {
        public frmSerialNumbersReport()
        {
            InitializeComponent();
            T.Translate(this);
            db.BindComboT(cmbDocumentTypes, "RodzajuRuchuMagazynowego.ComboNull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(cmbDocumentTypes);
            db.BindComboAll(cmbWarehouses, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"),
                new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            db.BindComboAll(cmbGrupyKosztow, "GrupyKosztow.Combo.sql", "IDGrupyKosztow", "Nazwa", " " + T.R("Wszystkie koszty"),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            // The value column and the display column are both NazwaGrupy, so the group filter
            // sends a group name, not an ID. The default is then chosen by the same text that was
            // passed as the "all groups" label.
            db.BindComboAll(cmbGrupa, "GrupyTowarow.ComboNazwa.sql", "NazwaGrupy", "NazwaGrupy", " " + T.R("Wszystkie grupy"));
            cmbGrupa.SelectedValue = " " + T.R("Wszystkie grupy");

        }

        /// <summary>
        /// One shared handler receives the events from the combo boxes, the hint boxes, the date
        /// tree and the refresh button. The barcode and document-number boxes are not wired to it,
        /// so their text is used only at the next reload that something else triggers.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmSerialNumbersReport_Load(object sender, EventArgs e)
        {
            dynamicGrid.ConnectionString = magazyn.Properties.Settings.Default.firmaConnectionString;
            dynamicGrid.UserID = Ustawienia.IdUzytkownika;
            dynamicGrid.SortedColumn = "Data";
            
            if (Ustawienia.WarehouseLocations.Equals(false))
            {
                dynamicGrid.HideColumn("Lokalizacja");
            }

            // The grid is bound before the hint boxes, using whatever filter values the
            // constructor left selected.
            dynamicGrid.BindFromFile("Raporty.SerialNumbers.sql", "ID", GetSqlParams());

            lormenexSerials.SqlConnectionString = magazyn.Properties.Settings.Default.firmaConnectionString;
            lormenexSerials.UserID = Ustawienia.IdUzytkownika;
            lormenexSerials.HintTextBoxMode = HintTextBoxModes.ComboBox;
            lormenexSerials.BindFromFile("SerialNumbers.SelectDistinct.sql", "ID", "number");

            lormenexArticles.SqlConnectionString = magazyn.Properties.Settings.Default.firmaConnectionString;
            lormenexArticles.UserID = Ustawienia.IdUzytkownika;
            lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;
            // Articles are grouped by name, and each gets the largest IDTowaru. GetSqlParams sends
            // only the name, so this ID only shows whether an article is selected.
            lormenexArticles.Bind("SELECT max(IDTowaru) AS ID, Nazwa FROM Towar group by Nazwa", "ID", "Nazwa");
            lormenexCustomers.SqlConnectionString = magazyn.Properties.Settings.Default.firmaConnectionString;
            lormenexCustomers.UserID = Ustawienia.IdUzytkownika;
            lormenexCustomers.HintTextBoxMode = HintTextBoxModes.ComboBox;
            lormenexCustomers.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
        }
        /// <summary>
        /// Escape closes the form. KeyPreview is set in the designer, so the form receives the key
        /// even when a child control has focus.
        /// </summary>
        private void frmSerialNumbersReport_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
        private void ReloadData()
        {
            if (dynamicGrid.IsBinded)
            {
                dynamicGrid.SqlParameters = GetSqlParams();
                dynamicGrid.ReloadData(ReloadDataType.LoadFirstPage);
            }
        }

        public SqlParameter[] GetSqlParams()
        {
            List<SqlParameter> lst = new List<SqlParameter>();
            lst.Add(new SqlParameter("@DataOd", treDates.DataOd));
            lst.Add(new SqlParameter("@DataDo", treDates.DataDo));

            lst.Add(new SqlParameter("@IDMagazynu", cmbWarehouses.SelectedValue));
            lst.Add(new SqlParameter("@IDRodzajuRuchuMagazynowego", (cmbDocumentTypes.SelectedItem as ComboItem).Value));
            // int.MinValue is the designer's "nothing selected" value, and it is sent as SQL NULL.
            lst.Add(new SqlParameter("@IDKontrahenta", lormenexCustomers.SelectedID == int.MinValue ? DBNull.Value : (object)lormenexCustomers.SelectedID));
            lst.Add(new SqlParameter("@NazwaGrupy", cmbGrupa.SelectedValue));
            lst.Add(new SqlParameter("@Nazwa", (lormenexArticles.SelectedID != int.MinValue) ? lormenexArticles.Text : DBNull.Value as object));
            // The typed text is wrapped in % signs for a contains-style match. An empty box sends
            // only "%%".
            lst.Add(new SqlParameter("@KodKreskowy", '%' + txtIndex.Text + '%'));
            lst.Add(new SqlParameter("@NrDokumentu", '%' + txtDocNo.Text + '%'));
            lst.Add(new SqlParameter("@IDGrupyKosztow", cmbGrupyKosztow.SelectedValue));
            lst.Add(new SqlParameter("@SerialNumber", (lormenexSerials.SelectedID != int.MinValue) ? lormenexSerials.Text : DBNull.Value as object));

            return lst.ToArray();
        }

        private void frmSerialNumbersReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuSerialNumbersReport != null) if (!mnuSerialNumbersReport.IsDisposed) mnuSerialNumbersReport.Dispose();
        }

        private void dynamicGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Dictionary<string, object> drow = dynamicGrid.GetFirstSelectedRow();
            // A row's ID is an IDElementuRuchuMagazynowego. The query finds the parent movement,
            // and OtworzDokument opens that document.
            if (drow.ContainsKey("ID"))
            {
                int ID = (int)drow["ID"];
                //pobierz id ruchu
                int ruchID = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID",
                    new SqlParameter("@ID", ID));
                if (ruchID >= 0)
                {
                    Program.g_FormaGlowna.OtworzDokument(ruchID);
                }
            }
        }

        private void dynamicGrid_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // The error is first passed to the base form's handling. The form then closes only
            // when the event args have Serverd set.
            if (e.Serverd) Close();
        }

        /// <summary>
        /// An external refresh request reuses the same reload path as a filter change.
        /// </summary>
        private void frmSerialNumbersReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
