/*
 * Lists the goods libraries of the current warehouse in a grid and routes toolbar actions to
 * adding, editing, deleting, copying, importing and archiving them. ReloadData binds the grid to
 * one of two SQL files, chosen by a setting, passing the current warehouse id and the archive
 * toggle's checked state. Load binds the data, then subscribes to the goods-data-modified event
 * that reloads the grid, and FormClosed unsubscribes it. In select mode, a double-click stores the
 * row id in SelectedLibraryID and closes the form with OK.
 */
using System.Linq;
using magazyn.Forms.Reports.Items;
using magazyn.Logika.DAO;
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;

namespace magazyn.Forms.Libraries
{
	public partial class frmLibraries : SelvaRioForm
	{
		/// <summary>
		/// Set only by the bool constructor; when true, Load hides add, edit and delete, and a
		/// double-click picks a row.
		/// </summary>
		private bool							m_selectMode;
		/// <summary>
		/// Stays -1 unless a double-click in select mode finds a selected row.
		/// </summary>
		public int								SelectedLibraryID { get; set; } = -1;
		private bool							m_enableAdd = true;

		public bool		EnableAdd
		{
			get		{ return m_enableAdd; }
			// Also hides or shows the copy dropdown, so turning add off turns off copy creation
			// too.
			set
			{
				m_enableAdd							= value;

				mnuLibraries.ShowBtnAddRow			= value;
				btnCopy.Visible						= value;
			}
		}

		public										frmLibraries()
		{
			InitializeComponent();

			T.Translate(this);
		}

		public										frmLibraries(bool selectMode)
		{
			m_selectMode							= selectMode;

			InitializeComponent();

			T.Translate(this);
		}

		private void								frmLibraries_Load(object sender, EventArgs e)
		{
			if (!Ustawienia._WidocznoscCen())
			{
				dgcLibraries.HideColumn("Cena zakupu");
				dgcLibraries.HideColumn("Cena sprzedaży");
			}

			// The total value column shows only when library prices are enabled and prices are
			// visible at all.
			if (!Ustawienia.UsePricesOnLibraries || !Ustawienia._WidocznoscCen())
				dgcLibraries.HideColumn("Wartość razem");

			if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
			{
				dgcLibraries.HideColumn("Cena zakupu");
			}

			if (!Ustawienia.WarehouseLocations)
			{
				dgcLibraries.HideColumn("Nazwa lokalizacji");
				dgcLibraries.HideColumn("Kod lokalizacji");
			}

            mnuLibraries.ShowHintTextBox("Nazwa biblioteki", 100);

			// Overrides the designer's value of 10.
			dgcLibraries.HiddenColumnsThreshold		= 6;

			ReloadData();

			Magazyny.ZmodyfikowanoDaneTowarowEvent	+= ZmodyfikowanoDaneTowarowEvent;

			WidocznoscKontrolek.UstawDlaObiektu(this);

			// Runs last in Load, after the visibility step above.
			if (m_selectMode)
			{
				mnuLibraries.ShowBtnAddRow			= mnuLibraries.ShowBtnEditRow = mnuLibraries.ShowBtnDeleteRow = false;
			}
		}

		private void								frmLibraries_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Any exception while detaching is swallowed so closing always continues.
			try		{ Magazyny.ZmodyfikowanoDaneTowarowEvent -= ZmodyfikowanoDaneTowarowEvent; }
			catch	{ }

			if (mnuLibraries != null && !mnuLibraries.IsDisposed)
				mnuLibraries.Dispose();
		}

		private void								frmLibraries_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Escape)
				Close();
		}

		private void								mnuLibraries_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
		{
			Program.g_FormaGlowna.OtworzFormeMDI(new frmLibraryEdit());
		}

		private void								mnuLibraries_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
		{
			// Nothing opens if the library no longer exists.
			if (LibraryDAO.Instance.Exists(e.SelectedRowID))
			{
				Program.g_FormaGlowna.OtworzFormeMDI(new frmLibraryEdit(e.SelectedRowID));
			}
		}

		private void								mnuLibraries_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
		{
			if (MsgBox.ShowQuestion("Czy na pewno usunąć zaznaczone biblioteki?") == DialogResult.Yes)
			{
				// Each id is deleted separately; a blocked delete shows its own error and the loop
				// goes on with the rest.
				foreach (var id in e.SelectedRowsIDs)
					DeleteRow((int)id);

				dgcLibraries.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);

				Magazyny.OdswiezDaneTowarow(this);
			}
		}

		public void									DeleteRow(int id)
		{
			// A false result is reported as a dependency conflict, naming the library.
			if (!db.SqlNonQuery("Biblioteka.Delete.sql", new SqlParameter("@IDBiblioteki", id)))
				MsgBox.ShowError("Nie można usunąć biblioteki @1 ze względu na zależności w bazie.", LibraryDAO.Instance.GetName(id));
		}

		private void								mnuLinks_Click(Object sender, EventArgs e)
		{
			var frmArticlesInLibaries = new frmArticlesInLibraries();

			Program.g_FormaGlowna.OtworzFormeMDI(frmArticlesInLibaries);
		}

		private void								ZmodyfikowanoDaneTowarowEvent(
			object									sender,
			ZmodyfikowanoDaneTowarowEventArgs		e
		)
		{
			dgcLibraries.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
		}

		private void								btnCreateCopy_Click(object sender, EventArgs e)
		{
			int id									= dgcLibraries.GetSelectedRowID();

			// -1 means no row is selected, so nothing is copied.
			if (id == -1)
				return;

			try
			{
				var library							= LibraryDAO.Instance.GetLibrary(id);

				// The copy goes into the current warehouse under the same name; the editor then
				// opens with duplicate checking on.
				var copyId							= LibraryDAO.Instance.CreateCopy(id, library.Name, Magazyny.AktualnyMagazyn.Id, false);

				dgcLibraries.SelectRowWithID(copyId);

				var frmLibraryEdit					= new frmLibraryEdit(copyId);

				frmLibraryEdit.CheckDuplicates		= true;

				Program.g_FormaGlowna.OtworzFormeMDI(frmLibraryEdit);
			}
			catch (Exception ex)
			{
				MsgBox.ShowError("Błąd: @1", ex);
			}
		}

		private void								btnCopyFromOtherWarehouse_Click(object sender, EventArgs e)
		{
			var										f = new Forms.Documents.frmLibraryCopyWizard();

			if (f.ShowDialog(this) == DialogResult.OK)
			{
				// The selection is dropped because the copied libraries are new rows.
				dgcLibraries.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);

				MsgBox.ShowInfo("Poprawnie skopiowano biblioteki: @1.", f.LibrariesCount);
			}
		}

		private void				frmLibraries_RefreshView(object sender, RefreshViewEventArgs e)
		{
			dgcLibraries.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
		}

		private void dgcLibraries_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
            if (m_selectMode)
            {
                SelectedLibraryID = dgcLibraries.GetSelectedRowID();

                if (SelectedLibraryID != -1)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			var									f = new frmLibraryHeaderImport();
			
			// The grid reloads whatever the dialog returns.
			f.ShowDialog();

			dgcLibraries.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
		}

		private void btnArchive_Click(object sender, EventArgs e)
		{
			ReloadData();
			// CheckOnClick has already flipped Checked before Click runs, so after a first click
			// the archive is listed, this reads "Ukryj archiwum" and the other button reads
			// "Dearchiwizuj".
			btnArchive.Text					= btnArchive.Checked ? T.R("Ukryj archiwum") : T.R("Pokaż archiwum");
			btnMoveToArchive.Text			= btnArchive.Checked ? T.R("Dearchiwizuj") : T.R("Archiwizuj");
		}

		private void ReloadData()
		{
			// @Archive follows the toggle, so the grid lists either archived or active libraries.
			if (Ustawienia.IsGalbera)
			{
				dgcLibraries.BindFromFile("Biblioteka.SelectGalbera.sql", "IDBiblioteki", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), db.Par("@Archive", btnArchive.Checked));
			}
			else
			{
				dgcLibraries.BindFromFile("Biblioteka.Select.sql", "IDBiblioteki", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), db.Par("@Archive", btnArchive.Checked));
			}
		}

		private void btnMoveToArchive_Click(object sender, EventArgs e)
		{
			var										selectedIds = dgcLibraries.GetSelectedRowsIDsInt();

			if (selectedIds.Count == 0)
				return;

			// The verb in the question matches the current view: unarchive when the archive is
			// shown, archive otherwise.
			if (MsgBox.ShowQuestion("Czy chcesz @1 zaznaczoną liczbę bibliotek: @2?", btnArchive.Checked ? T.R("dearchiwizować") : T.R("archiwizować"), selectedIds.Count) != DialogResult.Yes)
				return;

			try
			{
				foreach (var id in selectedIds)
					LibraryDAO.Instance.SetLibraryArchived(id, !btnArchive.Checked);

				ReloadData();
			}
			catch (Exception ex)
			{
				MsgBox.ShowExceptionMonit(ex);
			}
		}
	}
}
