/*
 * Shows the stock movements of the current warehouse between the two dates picked in the date
 * tree, with the warehouse value just before the start and at the end. ReloadData binds the grid
 * from a SQL file and runs the value query twice. It runs on load, on refresh, and on date
 * selection once the grid is bound. GenerateFieldsMap repeats the value queries for printout
 * header fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Reports {
	public partial class frmWarehouseValueReport : SelvaRioReportForm {
		public frmWarehouseValueReport() {
			InitializeComponent();
			T.Translate(this);
			dgElements.AddSummedColumn("Wartość magazynu +/-", T.R("Wartość magazynu +/- łącznie") + ": ");
		}

		private void frmWarehouseValueReport_Load(object sender, EventArgs e) {
			PreparePrintoutButtons(gridToolbar);
			ReloadData();
		}

		private void ReloadData() {
			dgElements.SortedColumn = "Data";

			// Transport and cost-group columns are hidden when their settings are off.
			if (!Ustawienia.RodzajeTransportu) {
				dgElements.HideColumn("Rodzaj transportu");
				dgElements.HideColumn("Numer transportu");
			}

			if (!Ustawienia.GrupyKosztow) {
				dgElements.HideColumn("Grupa kosztów");
			}

			dgElements.BindFromFile("Raporty.WarehouseValueChange.sql", "IDRuchuMagazynowego",
				new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@StartDate", treDates.DataOd),
				new SqlParameter("@EndDate", treDates.DataDo),
				new SqlParameter("@precyzja", Ustawienia.MiejscaCeny)
			);

			lblStartValue.Text = T.R("Wartość magazynu na dzień") + " " + treDates.DataOd.ToShortDateString() + ": ";
			lblEndValue.Text = T.R("Wartość magazynu na dzień") + " " + treDates.DataDo.ToShortDateString() + ": ";

			// The start value is read 3 ms before DataOd, so the first day's movements are not
			// included; with the designer default of 00:00:00.001 this queries 23:59:59.998 of the
			// previous day.
			decimal valStart = db.SqlDec("Magazyn.Value.sql",
				new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@Date", treDates.DataOd.AddMilliseconds(-3))
			);

			// A -1 result is displayed as zero.
			if (valStart == -1) {
				valStart = 0;
			}

			decimal valEnd = db.SqlDec("Magazyn.Value.sql",
				new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@Date", treDates.DataDo)
			);

			if (valEnd == -1) {
				valEnd = 0;
			}

			txtStartValue.Text = valStart.ToString(Fmt.FormatWartosci());
			txtEndValue.Text = valEnd.ToString(Fmt.FormatWartosci());
		}

		private void ctrl_ValueChanged(object sender, EventArgs e) {
			// Date events raised before the first Load bind are ignored, so no query runs before
			// the grid is set up.
			if (dgElements.IsBinded) {
				ReloadData();
			}
		}

		private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e) {
			OnSelvaRioException(sender, e);
			// The shared handler runs first; the form then closes only when Serverd is set.
			if (e.Serverd) {
				Close();
			}
		}

		private void frmWarehouseValueReport_RefreshView(object sender, EventArgs e) {
			ReloadData();
		}

		protected override Dictionary<string, string> GenerateFieldsMap() {
			// These values are queried again at print time rather than reused from the text boxes.
			decimal valStart = db.SqlDec("Magazyn.Value.sql",
				new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@Date", treDates.DataOd.AddMilliseconds(-3))
			);

			if (valStart == -1) {
				valStart = 0;
			}

			decimal valEnd = db.SqlDec("Magazyn.Value.sql",
				new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@Date", treDates.DataDo)
			);

			if (valEnd == -1) {
				valEnd = 0;
			}

			return new Dictionary<string, string>() {
				{ T.R("Magazyn"), Magazyny.AktualnyMagazyn.Nazwa },
				{ T.R("Data od"), treDates.DataOd.ToShortDateString() },
				{ T.R("Data do"), treDates.DataDo.ToShortDateString() },
				{ T.R("Wartość magazynu początkowa"), valStart.ToString(Fmt.FormatWartosci()) },
				{ T.R("Wartość magazynu końcowa"), valEnd.ToString(Fmt.FormatWartosci()) }
			};
		}
	}
}
