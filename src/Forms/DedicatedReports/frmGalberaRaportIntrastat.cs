/*
 * Shows an Intrastat report in a grid and rebuilds it whenever a filter changes. Each reload reads
 * the current warehouse, the two party checkboxes, four text filters and the date range from the
 * date tree into a new SQL parameter list, then rebinds the grid from a SQL file. Empty text
 * filters are sent as DBNull, and filled ones as LIKE patterns. The same filter values, as
 * readable text, are handed to the base report form through GenerateFieldsMap.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Forms.DedicatedReports
{
    public partial class frmGalberaRaportIntrastat : SelvaRioReportForm
    {
        public frmGalberaRaportIntrastat()
        {
            // The controls must exist before T.Translate runs, so InitializeComponent has to come
            // first.
            InitializeComponent();
            T.Translate(this);
        }

        private void frmGalberaRaportIntrastat_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Shared by all four text boxes and both checkboxes, so each keystroke or toggle runs the
        /// report query again.
        /// </summary>
        private void fieldControl_ValueChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void uxDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadData();
        }

        private List<SqlParameter> GenerateSqlParams()
        {
            // Parameter names must match those used in Raporty.Galbera.Intrastat.sql; the
            // warehouse ID comes from the currently selected warehouse at reload time.
            return new List<SqlParameter>()
            {
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Czy_odbiorca", chkReciever.Checked),
                new SqlParameter("@Czy_dostawca", chkSupplier.Checked),
                new SqlParameter("@Znacznik_ITS", NullableLIKEObj(txtZnacznikITS.Text)),
                new SqlParameter("@Kod_kraju_przeznaczenia", NullableLIKEObj(txtCountryCode.Text)),
                new SqlParameter("@NIP", NullableLIKEObj(txtNIP.Text)),
                new SqlParameter("@Skrót_Nazwy", NullableLIKEObj(txtShortName.Text)),
                new SqlParameter("@DateFrom", uxDates.DataOd),
                new SqlParameter("@DateTo", uxDates.DataDo)
            };
        }

        /// <summary>
        /// Turns text into a contains-pattern, for example "DE" becomes "%DE%" when SecureString
        /// leaves it unchanged. Empty text becomes DBNull.
        /// </summary>
        private object NullableLIKEObj(string txt)
        {
            if (Str.IsEmpty(txt))
                return DBNull.Value;
            return $"%{SqlUtils.SecureString(txt)}%";
        }

        private void ReloadData()
        {
            List<SqlParameter> sqlParameters = GenerateSqlParams();
            // A new parameter array is built on every call, so the grid always gets the values the
            // controls hold at that moment; "IDInvoice" is passed as the row key column.
            dgElements.BindFromFile("Raporty.Galbera.Intrastat.sql", "IDInvoice", sqlParameters.ToArray());
        }

        private void frmGalberaRaportIntrastat_ResizeEnd(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmGalberaRaportIntrastat_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Values are shown as typed, dates use DateTime.ToString in the current culture, and the
        /// checkbox states become translated "Tak"/"Nie".
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>()
            {
                { "NIP", txtNIP.Text },
                { "Kod kraju przeznaczenia", txtCountryCode.Text },
                { "Skrót nazwy", txtShortName.Text },
                { "Znacznik ITS", txtZnacznikITS.Text },
                { "Data od", uxDates.DataOd.ToString() },
                { "Data do", uxDates.DataDo.ToString() },
                { "Czy odbiorca", chkReciever.Checked ? T.R("Tak") : T.R("Nie") },
                { "Czy dostawca", chkSupplier.Checked ? T.R("Tak") : T.R("Nie") }
            };
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {

        }

        /// <summary>
        /// The designer subscribes this overload, the one taking RefreshViewEventArgs, to
        /// RefreshView.
        /// </summary>
        private void frmGalberaRaportIntrastat_RefreshView(object sender, RefreshViewEventArgs e)
        {
            ReloadData();
        }
    }
}
