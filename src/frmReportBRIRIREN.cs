/*
 * Lets the user compare two warehouses, A and B, and list the results in a grid. The two warehouse
 * lists are filled from the same query and both start on the current warehouse, so one must be
 * changed before a refresh will bind anything. Both the Go button and the base form's refresh
 * event end in OdswiezWyniki, which picks one of three SQL files from the compare mode and binds
 * the grid with both warehouse IDs. The Go button first walks the rows of a separate query and
 * offers to copy each listed item into warehouse B.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Articles;
using magazyn.GridToolbar.UI;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn
{
    public partial class frmReportBRIRIREN : SelvaRioReportForm
    {
        public frmReportBRIRIREN()
        {
            InitializeComponent();

            T.Translate(this);

            db.BindCombo(cmbSource, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa",
                   new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            ComboHelper.SelectItemWithValue(cmbSource, Magazyny.AktualnyMagazyn.Id);

            db.BindCombo(cmbDest, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa",
                   new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            ComboHelper.SelectItemWithValue(cmbDest, Magazyny.AktualnyMagazyn.Id);

            // Item order matters: OdswiezWyniki maps SelectedIndex 0, 1 and 2 to the three report
            // SQL files.
            cmbCompare.Items.Add("Wyższy niż aktualny stan");
            cmbCompare.Items.Add("wyższy niż stan minimalny");
            cmbCompare.Items.Add("ma to czego brakuje w");
            cmbCompare.SelectedIndex = 0;
        }

        private void frmStanSzczegolowo_Load(object sender, EventArgs e)
        {            
            PreparePrintoutButtons(mnuResults);
        }

        private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmStanSzczegolowo_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            // Each row is one item reported as missing in B; the reader is disposed before the
            // grid is refreshed.
            using (dbReader dr = new dbReader("Raporty.DedykowanyBRIRIRENBraki.sql",
                                         new SqlParameter("@IDMagazynuA", cmbSource.SelectedValue),
                                         new SqlParameter("@IDMagazynuB", cmbDest.SelectedValue)
                )
            )
            {
                while (dr.Read())
                {
                    string towar = dr.Column("Nazwa");
                    int idTowaru = dr.ColumnInt("IDTowaru");


                    // One question per row. Answering Yes runs dbo.KopiujTowar with the item ID
                    // and warehouse B's ID, and a null B selection is sent as DBNull. Answering No
                    // skips only that item.
                    if (MsgBox.ShowQuestion("W magazynie B brakuje towaru '" + towar + "'. Czy skopiować?")== DialogResult.Yes)
                        db.SqlNonQueryQ("dbo.KopiujTowar @IDTowaru, @IDMagazynu", new SqlParameter[] {
                            new SqlParameter("@IDTowaru", idTowaru),
                            new SqlParameter("@IDMagazynu", cmbDest.SelectedValue ?? (object)DBNull.Value) });
                }
            }

            // Rebinds the grid after the copy loop so that it shows the state after any copies.
            OdswiezWyniki();
        }

        private void frmStanSzczegolowo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar only if it still exists and has not already been disposed.
            if (mnuResults != null && !mnuResults.IsDisposed)
            {
                mnuResults.Dispose();
            }
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
            {
                // Reloads only a grid that is already bound, and keeps the current page and
                // selection.
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            frmArticlesHistory f = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(f);
        }

        #region Methods
        private void OdswiezWyniki()
        {
            // Identical warehouses return before any binding, so the grid keeps its previous
            // contents.
            if (cmbSource.SelectedValue.ToString() == cmbDest.SelectedValue.ToString())
            {
                MessageBox.Show("Wybierz dwa różne magazyny!");
                return;
            }


            mnuResults.ShowHintTextBox("Nazwa", 100);
            grdResults.AddSummedColumn("Stan", T.R("Suma ilości:"));

            grdResults.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
            grdResults.SortedColumn = "Nazwa";


            string sqlFile = "Raporty.DedykowanyBRIRIREN.sql";

            // Example: index 1 binds DedykowanyBRIRIREN2.sql, index 2 binds
            // DedykowanyBRIRIREN3.sql, and any other index keeps DedykowanyBRIRIREN.sql.
            if (cmbCompare.SelectedIndex == 1)
            {
                sqlFile = "Raporty.DedykowanyBRIRIREN2.sql";
            }
            else if (cmbCompare.SelectedIndex == 2)
            {
                sqlFile = "Raporty.DedykowanyBRIRIREN3.sql";
                
            }
            
            grdResults.BindFromFile(sqlFile, "IDTowaru",
                                    new SqlParameter("@IDMagazynuA", cmbSource.SelectedValue),
                                    new SqlParameter("@IDMagazynuB", cmbDest.SelectedValue)
                );
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Pairs each translated label with the text currently shown in its combo, so the map
            // reflects the selections made at call time.
            return new Dictionary<string, string>() {
                { T.R("Source"), cmbSource.Text },
                { T.R("Dest"), cmbDest.Text },
                { T.R("Compare"), cmbCompare.Text}
            };
        }
        #endregion
    }
}
