/*
 * Lists rows from the Raporty.RentalRelations.sql query for the current warehouse, filtered by
 * item, partner and a date range. The constructor binds the two lookup boxes; Load prepares
 * printouts and does the first grid load. Later, the date tree, both lookup boxes and the form's
 * ResizeEnd all go through ctrl_ValueChanged, which reloads only once the grid is bound.
 * RefreshView also reloads, and GenerateFieldsMap supplies the filter captions for printouts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Reports.RentalReports
{
    public partial class frmRentalRelations : SelvaRioReportForm
    {

        #region Konstruktory, load, dispose

        /// <summary>
        /// Konstrutkor
        /// </summary>
        public frmRentalRelations()
        {
            // Must run first, because the lookup boxes and the toolbar used below are created
            // here.
            InitializeComponent();

            T.Translate(this);            

            //---------------------------------------------------------
            //Inicjalizacja SqlParametrów dla kontrolki HintTextBox
            //---------------------------------------------------------                        

            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // Unlike the item box, the partner box gets no warehouse parameter.
            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");


            gridToolbar.ShowHintTextBox("Nazwa towaru", 100);            
        }


        /// <summary>
        /// ctrl_ValueChanged ignores changes until the grid is bound, so the ReloadData call here
        /// gives the first load.
        /// </summary>
        private void frmRentalRelations_Load(object sender, EventArgs e)
        {                       
            PreparePrintoutButtons(gridToolbar);

            ReloadData();
        }


        private void ReloadData()
        {            
            // Every filter is re-read on each call. An empty item or partner box goes to the query
            // through SqlUtils.NullableLORMENEX instead of its raw SelectedID.
            dgElements.BindFromFile("Raporty.RentalRelations.sql", "IDRelation",
                new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(lormenexItem.SelectedID)), 
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
            );
        }


        /// <summary>
        /// Shared by the date tree, both lookup boxes and ResizeEnd. The IsBinded check stops these
        /// events from querying before the first load.
        /// </summary>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if (dgElements.IsBinded)
                ReloadData();
        }


        /// <summary>
        /// Passes the exception to the base handler, then closes the form when e.Serverd is set.
        /// </summary>
        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            if (e.Serverd)
                this.Close();
        }


        private void frmRentalRelations_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }


        /// <summary>
        /// An empty lookup text is shown as the translated all-partners or all-items caption. Dates
        /// print as short dates, so their time parts are dropped.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
                { T.R("Kontrahent"), string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text },
                { T.R("Data od"), treDates.DataOd.ToShortDateString() },
                { T.R("Data do"), treDates.DataDo.ToShortDateString() },
                { T.R("Towar"), string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text },
                { T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa }
            };
        }


        /// <summary>
        /// components is disposed only on explicit disposal, and base disposal always follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        #endregion Konstruktory, load, dispose
    }
}
