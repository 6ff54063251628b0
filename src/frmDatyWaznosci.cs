/*
 * Shows a report of stock whose expiration falls within the number of days typed in the text box,
 * optionally filtered by product group. The constructor fills the group combo and sets a default
 * of 30, but no query runs until Load sets the event flag. After that, changing the days box or
 * the group combo, or a RefreshView event, re-runs OdswiezWyniki. That method sets up the grid
 * columns and sums, then binds the grid to a SQL file using the current parameters.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Commons.Events;
using System.Data.SqlClient;
namespace magazyn {
	public partial class frmDatyWaznosci : SelvaRioReportForm {
		/// <summary>
		/// Stays false until Load, so handlers that fire during construction return at once.
		/// </summary>
		private bool m_zdarzenia = false;
		private DateTime m_data = DateTime.Now;

		public frmDatyWaznosci() {
			this.InitializeComponent();
			T.Translate(this);
			db.BindComboAll(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			// Setting the text fires TextChanged, which does nothing yet because m_zdarzenia is
			// still false.
			txtExpiration.Text = "30";
		}

		private void frmDatyWaznosci_Load(object sender, EventArgs e) {
			PreparePrintoutButtons(this.mnuResults);
			// Must be set before OdswiezWyniki, or the first load would return early with an empty
			// grid.
			m_zdarzenia = true;
			OdswiezWyniki();
		}

		private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e) {
			OdswiezWyniki();
		}

		private void txtExpiration_TextChanged(object sender, EventArgs e) {
			OdswiezWyniki();
		}

		private void frmDatyWaznosci_FormClosed(object sender, FormClosedEventArgs e) {
			if ((this.mnuResults != null) && !this.mnuResults.IsDisposed)
				this.mnuResults.Dispose();

		}

		private void grdResults_Resize(object sender, EventArgs e) {
			if (this.grdResults.IsBinded) {
				this.grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
			}
		}

		private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			Dictionary<string, object> wybrany = this.grdResults.GetFirstSelectedRow();
			// Only rows that carry a movement id open a document, and the id is cast to int.
			if (wybrany.ContainsKey("IDRuchuMagazynowego")) {
				Program.g_FormaGlowna.OtworzDokument((int)wybrany["IDRuchuMagazynowego"]);
			}
		}

		private void OdswiezWyniki() {
			
			if (!m_zdarzenia)
				return;

			if (!Ustawienia.Serie) {
				this.grdResults.HideColumn("Numer serii");
				this.grdResults.HideColumn("Data ważności");
			}
			if (!Ustawienia.WarehouseLocations) {
				this.grdResults.HideColumn("Nazwa lokalizacji");
				this.grdResults.HideColumn("Kod lokalizacji");
			}

			int expiration = 30;
			// Non-numeric or empty text leaves the grid as it was, so typing "3a" skips the
			// rebind.
			if (!int.TryParse(this.txtExpiration.Text, out expiration))
				return;
			
			this.mnuResults.ShowHintTextBox("Nazwa", 100);
			this.grdResults.AddSummedColumn("Stan", T.R("Suma ilości:"));
			if (Ustawienia._WidocznoscCen()) {
				this.grdResults.AddSummedColumn("Wartość", T.R("Suma wartości:"));
			}
			else {
				this.grdResults.HideColumn("Wartość");
				this.grdResults.HideColumn("Cena jednostkowa");
			}
			this.grdResults.SortedColumn = "Nazwa";
			this.grdResults.BindFromFile("Raporty.DatyWaznosci.sql", "IDRuchuMagazynowego", new SqlParameter("@Expiration", expiration), new SqlParameter("@IDGrupyTowarow", cmbGrupa.SelectedValue), new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
			this.Text = T.R("Data ważności upłynie za") + " " + expiration.ToString() + " " + T.R("dni");
			// The group name is added to Tag unless the selected value is "0". Tag grows with each
			// refresh rather than being reset.
			if(this.cmbGrupa.SelectedValue.ToString() != "0")
				this.Tag += "   " + T.R("Grupa:") + this.cmbGrupa.Text;
		}

		private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e) {
			OnSelvaRioException(sender, e);
		}

		private void frmDatyWaznosci_RefreshView(object sender, EventArgs e) {
			OdswiezWyniki();
		}

		/// <summary>
		/// Gives the base report form the current days text and group name, keyed by translated
		/// labels.
		/// </summary>
		protected override Dictionary<string, string> GenerateFieldsMap() {
			return new Dictionary<string, string>(){			
				{T.R("Dni"), this.txtExpiration.Text},
				{T.R("Grupa"), this.cmbGrupa.Text}
			};
		
		}

	}
}
