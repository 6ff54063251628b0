/*
 * Lists documents of one weight document type for the current warehouse in a paged grid and lets
 * the toolbar add, edit or delete them. The constructor rejects non-weight types and picks the
 * DAO; Load builds a per-type grid session key, binds the grid to an SQL file with type, warehouse
 * and user-only parameters, and subscribes to a static movement-change event. That event and
 * RefreshView reload the grid, and FormClosed removes the subscription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using System.Data.SqlClient;


namespace magazyn.Forms.Documents.WeightDocuments {
	public partial class frmWeightDocuments : SelvaRioDocumentsForm {
		private WeightDocDAO m_dao;


		public frmWeightDocuments(RRM docType) {
			// Any type that is not a weight type is refused before the DAO or the controls are
			// built.
			if (!DocHlpr.IsWeightType(docType))
				throw new Exception("Wrong doc type: " + docType);

			m_documentType = docType;
			m_dao = DocumentDAOFactory.CreateDAO(docType) as WeightDocDAO;

			InitializeComponent();
			T.Translate(this);
		}

		private void frmWeightDocuments_Load(object sender, EventArgs e) {
			Text = T.R(DocumentTypeManager.Instance[m_documentType].Name) + " - " + T.R("lista dokumentów");

			Icon = ResourcesUtils.GetIconForDocumentType(m_documentType);

			this.dgDocuments.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
			// Appending the document type makes the session key differ for each type shown by this
			// form class.
			this.dgDocuments.Session.Key = this.dgDocuments.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();

			// This subscription is to a static event and is removed again in FormClosed.
			Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

			WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);

			gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
			gridToolbar.AddDateFilter(T.R("Data dokumentu") + ": ", "Data");

			dgDocuments.BindFromFile("WeightDocuments.WeightDocuments.sql", "IDWeightDocument",
				new SqlParameter("@DocTypeID", m_documentType),
				new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
		}

		private void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e) {
			// Only changes to this form's own document type reload the grid, and only once Load
			// has bound it.
			if (e.RodzajRuchu == m_documentType && dgDocuments.IsBinded)
				dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
		}

		private void gridToolbarCtrl1_BtnAddRowClicked(object sender, GridToolbarEventArgs e) {
			// An ID of -1 opens the editor for a new document.
			Program.g_FormaGlowna.OtworzFormeMDI(new frmWeightDocEdit(-1));
		}

		private void gridToolbarCtrl1_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e) {
			if (e.SelectedRowsIDs.Count == 0)
				return;

			if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes) {
				foreach (object id in e.SelectedRowsIDs) {
					// IDs that are not int are skipped without a message.
					if (id is int) {
						try {
							// A false result shows the database error and the loop moves on to the
							// next ID.
							if (!m_dao.DeleteDocument((int)id))
								MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);

						} catch (LMException ex) {
							MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
						}
					}
				}

				// Goods data and the grid are refreshed once after the loop, even if some
				// deletions failed.
				Magazyny.OdswiezDaneTowarow(this);

				dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
			}
		}

		private void gridToolbarCtrl1_BtnEditRowClicked(object sender, GridToolbarEventArgs e) {
			// Only a positive selected ID opens the editor.
			if (e.SelectedRowID > 0)
				Program.g_FormaGlowna.OtworzFormeMDI(new frmWeightDocEdit(e.SelectedRowID));
		}

		private void frmWeightDocuments_FormClosed(object sender, FormClosedEventArgs e) {
			try {
				Magazyny.ZmodyfikowanoDaneRuchowEvent -= new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);
			}
			catch { }
		}

		private void frmWeightDocuments_RefreshView(object sender, RefreshViewEventArgs e) {
			// Unlike the movement-change reload, this one keeps the current selection.
			dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
		}
	}
}
