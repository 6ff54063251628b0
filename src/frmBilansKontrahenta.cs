/*
 * Builds a report of the quantity and value balance of goods for one chosen contractor over a date
 * range. The constructor fills the contractor, group and article pickers. Load turns on the
 * m_zdarzenia flag and does the first refresh. After that, every filter change and the base form's
 * RefreshView event go through OdswiezWyniki. It sets the caption stored in Tag, sets up grid
 * totals and sorting, turns the chosen article and group into text filters, and binds the grid to
 * the report SQL file.
 */
#region Using directives

using System;
using magazyn.Commons.Utils;

#endregion

namespace magazyn {
	public partial class frmBilansKontrahenta : Forms.Base.SelvaRioReportForm {
		/// <summary>
		/// Stays false until Load. While false, OdswiezWyniki still sets Tag and grid settings but
		/// skips binding, so index-change events raised while the constructor fills the combos run
		/// no query.
		/// </summary>
		private bool m_zdarzenia;

		#region Construction

		public frmBilansKontrahenta() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			T.Translate(this);

			cmbKlient.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
			// Group and article lists are limited to the current warehouse, even if the
			// all-warehouses box is later checked.
			db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
			  new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			db.BindComboAll(cmbTowar, "Towar.ComboNull.sql", "IDTowaru", "Nazwa", " " + T.R("Wszystkie towary"),
			  new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
		}

		#endregion

		private void frmTowaryDlaKontrahenta_Load(object sender, System.EventArgs e) {
			PreparePrintoutButtons(mnuResults);
			// When this box is hidden, its Checked value is still passed as
			// @IncludeRentalDocuments.
			chkIncludeRentalDocuments.Visible = magazyn.Logika.Modules.ModuleManager.IsRentalActive();

			// The flag must be set before this call, or the grid is never bound.
			m_zdarzenia = true; OdswiezWyniki();
		}

		#region Event Handlers

		private void cmbKlient_Leave(object sender, System.EventArgs e) {
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e) {
			OdswiezWyniki();
		}

		private void frmBilansKontrahenta_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			// The check prevents disposing the toolbar a second time.
			if (mnuResults != null && !mnuResults.IsDisposed) {
				mnuResults.Dispose();
			}
		}

		private void grdResults_Resize(object sender, System.EventArgs e) {
			// Before the first bind there is nothing to reload.
			if (grdResults.IsBinded) {
				grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
			}
		}

		private void mnuResults_BtnHistoryClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e) {
			var frmHistory = new Forms.Articles.frmArticlesHistory(e.SelectedRowID);

			Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frmHistory);
		}

		#endregion

		#region Private Methods

		private void OdswiezWyniki() {
			// For example, a one-day pick from 00:00:00.001 to 23:59:59.998 spans under 24 h, so
			// the caption shows only the end date. Two days spans about 48 h and gives the range
			// caption.
			if (treDaty.DataDo.Subtract(treDaty.DataOd) <= new System.TimeSpan(24, 0, 0)) {
				this.Tag = T.R("Bilans na dzień") + " " + treDaty.DataDo.ToShortDateString();
			} else {
				this.Tag = T.R("Zakres dat od") + " " + treDaty.DataOd.ToShortDateString() + " " + T.R("do") + " " + treDaty.DataDo.ToShortDateString();
			}

			// These grid settings are reapplied on every refresh.
			mnuResults.ShowHintTextBox("Kontrahent", 100);
			grdResults.AddSummedColumn("Bilans ilości", T.R("Bilans ilości razem:"));
			grdResults.AddSummedColumn("Bilans wartości", T.R("Bilans wartości razem:"));
			grdResults.SortedColumn = "Kontrahent";

			string nazwa_towaru = null, barcode = null, unit = null, nazwa_grupy = null;
			// Only an int selection narrows the report. The article is then sent to SQL as name,
			// barcode and unit text, not as its ID.
			if (cmbTowar.SelectedValue != null && cmbTowar.SelectedValue is int) {
				int id_towaru = (int)cmbTowar.SelectedValue;
				nazwa_towaru = magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(id_towaru);
				barcode = magazyn.Logika.DAO.ArticlesDAO.Instance.GetBarcode(id_towaru);
				unit = magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleUnit(id_towaru);
			}
			if (cmbGrupa.SelectedValue != null && cmbGrupa.SelectedValue is int) {
				nazwa_grupy = db.SqlString("GrupyTowarow.Name.sql", new System.Data.SqlClient.SqlParameter("@ID", db.ToInt0(cmbGrupa.SelectedValue)));
			}

			// -1 means all warehouses. Otherwise the current warehouse ID is used. Either value is
			// passed through SqlUtils.Nullable.
			int warehouseId = -1;
			if (chkAllWarehouses.Checked == false) {
				warehouseId = Magazyny.AktualnyMagazyn.Id;
			}

			if (m_zdarzenia) {
				grdResults.BindFromFile("Raporty.BilansKotrahenta.sql", "ID",
				  new System.Data.SqlClient.SqlParameter("@IDMagazynu", SqlUtils.Nullable(warehouseId)),
				  new System.Data.SqlClient.SqlParameter("@IDKontrahenta", SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
				  new System.Data.SqlClient.SqlParameter("@NazwaTowaru", SqlUtils.Nullable(nazwa_towaru)),
				  new System.Data.SqlClient.SqlParameter("@KodTowaru", SqlUtils.Nullable(barcode)),
				  new System.Data.SqlClient.SqlParameter("@Jednostka", SqlUtils.Nullable(unit)),
				  new System.Data.SqlClient.SqlParameter("@NazwaGrupy", SqlUtils.Nullable(nazwa_grupy)),
				  new System.Data.SqlClient.SqlParameter("@dataMin", treDaty.DataOd),
				  new System.Data.SqlClient.SqlParameter("@dataMax", treDaty.DataDo),
				  new System.Data.SqlClient.SqlParameter("@IncludeRentalDocuments", chkIncludeRentalDocuments.Checked)
				);

			}
		}

		private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e) {
			// Passes grid errors to the base form's shared exception handling.
			OnSelvaRioException(sender, e);
		}

		private void frmBilansKontrahenta_RefreshView(object sender, System.EventArgs e) {
			OdswiezWyniki();
		}

		#endregion

		private void chkAllWarehouses_CheckedChanged(object sender, System.EventArgs e) {
			OdswiezWyniki();
		}

		/// <summary>
		/// Gives the base report form translated filter labels paired with the controls' current
		/// display text. Dates are reduced to the short date form.
		/// </summary>
		protected override System.Collections.Generic.Dictionary<string, string> GenerateFieldsMap() {
			return new System.Collections.Generic.Dictionary<string, string> {
				{ T.R("Kontrahent"), cmbKlient.Text },
				{ T.R("Data od"), treDaty.DataOd.ToShortDateString() },
				{ T.R("Data do"), treDaty.DataDo.ToShortDateString() },
				{ T.R("Towar"), cmbTowar.Text },
				{ T.R("Grupa"), cmbGrupa.Text},
			};
		}

		private void cmbKlient_SelectedItemChanged(object sender, System.EventArgs e) {
			OdswiezWyniki();
		}

		private void chkIncludeRentalDocuments_CheckedChanged(object sender, EventArgs e) {
			OdswiezWyniki();
		}
	}

}
