/*
 * Shows a report of items for a chosen warehouse movement type, item group, warehouse and date
 * range, loading rows into the dynamic grid from an SQL file. The constructor fills the three
 * combo boxes and calls OdswiezWyniki, but that call does nothing until Load sets m_zdarzenia.
 * From then on, any filter change, date selection or RefreshView event rebinds the grid with the
 * current filter values. OdswiezWyniki also writes a caption into Tag, and GenerateFieldsMap
 * describes the same filters as label/value pairs for the base report form.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using magazyn.Controls.TreeDateSelectors;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;

namespace magazyn
{
    using Forms.Base;

    public partial class frmTowaryDlaTypuIGrupy : SelvaRioReportForm
    {
        /// <summary>
        /// Stays false while the constructor binds the combos, so OdswiezWyniki ignores
        /// SelectedIndexChanged events raised then, when cmbGrupa or cmbWarehouse may still have no
        /// SelectedValue; Load sets it to true.
        /// </summary>
        private bool m_zdarzenia;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmTowaryDlaTypuIGrupy()
        {
            InitializeComponent();
            T.Translate(this);
            db.BindComboT(this.cmbRodzajRuchu, "RodzajuRuchuMagazynowego.Combo1.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(cmbRodzajRuchu);
            // Preselects the movement type whose value is 1; the SQL-bound list is passed to
            // ModuleManager first and may be altered there.
            ComboHelper.SelectItemWithValue(cmbRodzajRuchu, 1);
            // The extra leading entry stands for all groups, and the group list is filtered by the
            // currently active warehouse.
            db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            db.BindComboAll(cmbWarehouse, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"), new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
            // The m_zdarzenia flag is still false here, so this call does nothing; the first real
            // bind happens in Load.
            this.OdswiezWyniki();
        }

        /// <summary>
        /// Obsługa zdarzenia załadowania się formy
        /// </summary>
        private void frmTowaryDlaTypuIGrupy_Load(object sender, EventArgs e)
        {
            this.PreparePrintoutButtons(this.mnuResults);
            // The flag must be set before the next call, otherwise the grid would stay empty until
            // the user changed a filter.
            this.m_zdarzenia = true;
            this.OdswiezWyniki();
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany typu ruchu
        /// </summary>
        private void cmbRodzajRuchu_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Obsługa zdarzenia opuszczenia kontrolki przez kursor
        /// </summary>
        private void cmbGrupa_Leave(object sender, EventArgs e)
        {
            if (this.cmbGrupa.FindStringExact(this.cmbGrupa.Text) >= 0)
            {
                this.cmbGrupa.Text = this.cmbGrupa.Text;
            }
        }

        /// <summary>
        /// Obsługa zdarzenia wciśnięcia przycisku "Historia", otwiera historię DMM
        /// </summary>
        private void mnuResults_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            // Opens the history form for the row ID taken from the toolbar event, through the main
            // form.
            frmArticlesHistory dmm = new frmArticlesHistory(e.SelectedRowID);
            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(dmm);
        }

        /// <summary>
        /// Obsługa zdarzenia zwonienia daty
        /// </summary>
        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            this.OdswiezWyniki();
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany grupy
        /// </summary>
        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OdswiezWyniki();
        }

        /// <summary>
        /// Obsługa zdarzenia zamknięcia formy
        /// </summary>
        private void frmTowaryDlaTypuIGrupy_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar explicitly on close, skipping it when it is already disposed.
            if ((this.mnuResults != null) && (!this.mnuResults.IsDisposed))
            {
                this.mnuResults.Dispose();
            }
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany rozmiaru kontrolki grdResults
        /// </summary>
        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Reloads only after a first bind; ReloadData keeps the current page and selection, so
            // resizing does not reset the user's position.
            if (grdResults.IsBinded)
            {
                this.grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Metoda, która aktualizuje załadowanie danych do kontrolki zawierającej wyniki
        /// </summary>
        private void OdswiezWyniki()
        {
            if (this.m_zdarzenia)
            {
                this.mnuResults.ShowHintTextBox("Towar", 100);
                // Summary columns are registered again on each refresh; the value column is summed
                // only when prices are visible and hidden otherwise.
                this.grdResults.AddSummedColumn("Ilość", T.R("Ilość razem:"));
                if (Ustawienia._WidocznoscCen())
                {
                    this.grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                }
                else
                {
                    this.grdResults.HideColumn("Wartość");
                }
                
                if (!Ustawienia.UseCurrenciesOnWT)
                {
                    // HideColumn returns the grid, so both currency columns are hidden in one
                    // chained call.
                    this.grdResults.HideColumn("Waluta")
                        .HideColumn("Wartość w walucie");
                }

                // Each filter becomes one SQL parameter; the movement type comes from the selected
                // ComboItem's Value, and the date bounds come straight from the date tree.
                this.grdResults.BindFromFile("Raporty.TowaryDlaTypuIGrupy.sql", "IDTowaru", new SqlParameter("@IDMagazynu", this.cmbWarehouse.SelectedValue),
                                             new SqlParameter("@IDGrupyTowarow", this.cmbGrupa.SelectedValue),
                                             new SqlParameter("@IDRodzajuRuchuMagazynowego", (this.cmbRodzajRuchu.SelectedItem as ComboItem).Value),
                                             new SqlParameter("@dataMin", this.treDaty.DataOd),
                                             new SqlParameter("@dataMax", this.treDaty.DataDo));

                // The caption names the warehouse from Magazyny.AktualnyMagazyn and the movement
                // type from the combo's display text.
                this.Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " + T.R("Rodzaj ruchu:") + this.cmbRodzajRuchu.Text;
                // A group whose value is "0" adds nothing, so the caption gains a group part only
                // for a specific group.
                if (this.cmbGrupa.SelectedValue.ToString() != "0")
                {
                    this.Tag = this.Tag + "   " + T.R("Grupa:") + this.cmbGrupa.Text;
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia wywołania wyjątku w przypadku nieobsłużonych wyjątków w DynamicGrid
        /// </summary>
        private void grdResults_SelvaRioExceptionEventHandler(object sender, global::magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            this.OnSelvaRioException(sender, e);
        }

        /// <summary>
        /// Obsługa zdarzenia odświeżenia widoku
        /// </summary>
        private void frmTowaryDlaTypuIGrupy_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Generuje słownik zmapowanych pól do zrzutu formatki
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            string warehouse = T.R("Wszystkie magazyny");

            // The type check guards against a null or non-int SelectedValue; for example, 0 keeps
            // the translated all-warehouses label, while 5 makes the DAO look up the name of
            // warehouse 5.
            if (this.cmbWarehouse.SelectedValue is int && (int)this.cmbWarehouse.SelectedValue != 0)
            {
                warehouse = SelvaRioDAO.Instance.GetWarehouseName((int)this.cmbWarehouse.SelectedValue);
            }

            result[T.R("Magazyn")] = warehouse;
            result[T.R("Grupa")] = this.cmbGrupa.Text;
            // ToShortDateString drops the time part, so the range bounds appear as plain dates.
            result[T.R("Data od")] = this.treDaty.DataOd.ToShortDateString();
            result[T.R("Data do")] = this.treDaty.DataDo.ToShortDateString();
            result[T.R("Rodzaj dokumentu")] = this.cmbRodzajRuchu.Text;

            return result;
        }

        /// <summary>
        /// Obsługa zdarzenia zmiany wybranego magazynu
        /// </summary>
        private void cmbWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OdswiezWyniki();
        }
    }
}
