/*
 * Runs a wizard that creates an inventory (Remanent) or opening-balance document for the current
 * warehouse and opens it in an editor inside the main window. The constructor fills the list of
 * inventory sheets, filtered by the year checkboxes, and sets the initial control states. Radio
 * and checkbox handlers keep the sheet panel and the separate-lines option enabled only for the
 * modes that use them. On OK, the chosen mode yields an empty document, one built from current
 * stock, or one built from the checked sheets. The dialog closes only after one of these succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.DAO.Documents;
using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO.Documents.Exceptions;
using magazyn.Forms.Utils;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
	public partial class frmNewInventory : Form
	{
		/// <summary>
		/// Main window that hosts the editor opened for the new document.
		/// </summary>
		frmMain m_frmMain;
		InventoryDAO m_dao;

		public frmNewInventory(frmMain form)
		{
			m_frmMain = form;
			// Inventory DAO used for both current-stock and sheet-based inventory documents.
			m_dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

			InitializeComponent();
			T.Translate(this, toolTip1);
			toolTip1.ToolTipTitle = T.R("Pomoc dla kreatora Remanentu");
			toolTip1.SetToolTip(rbInventory, T.R("Tworzy dokument Remanentu. \nRemanet po zatwierdzeniu modyfikuje istniejący stan magazynowy za pomocą korekty."));
			toolTip1.SetToolTip(rbBO, T.R("Tworzy dokument Bilansu Otwarcia. \nBilans Otwarcia po zatwierdzeniu definiuje nowy stan magazynowy, odcinając stany wynikające z historycznych ruchów magazynowych."));

			BindArticlesSheetsList();
			UpdateListView();
			UpdateControls(false);
			
			// Separate lines are pre-checked when series or warehouse locations are on, but the
			// box only counts while it is also enabled.
			chkSeparateLines.Checked = Ustawienia.Serie || Ustawienia.WarehouseLocations;
			// Without the "Dodaj BO" permission, the opening-balance option stays disabled, so OK
			// can only produce an inventory document.
			if (!PermissionsDAO.Instance.IsOperationAllowed("Dodaj BO"))
			{
				rbBO.Enabled = false;
			}
									
		}
		private void BindArticlesSheetsList()
		{
            ReloadArticlesSheets();
		}

        private void ReloadArticlesSheets()
        {
            var selectedYears = new List<string>();
            var limitYears = true;
            if (chkPrevYear.Checked)
            {
                selectedYears.Add(((DateTime.Now.Year - 1)).ToString());
            }
            if (chkCurrentYear.Checked)
            {
                selectedYears.Add(DateTime.Now.Year.ToString());
            }

            // With no year checked, a placeholder "0" keeps the IN list valid and @LimitYears is
            // false, so the year filter is off.
            if (selectedYears.Count == 0)
            {
                selectedYears.Add("0");
                limitYears = false;
            }

            // The year list is spliced into the SQL text because a list cannot be passed as one
            // SqlParameter.
            string q = db.R("RuchMagazynowy.ArticlesSheets.sql").
                Replace("@Years", magazyn.Logika.Helpers.ListHelper.ToString(selectedYears));
            // Items carry the document ID as value and the document number as display text; the ID
            // is read back when building sheet lists.
            db.BindListQ(clbArticlesSheets, q, "IDRuchuMagazynowego", "NrDokumentu"
                , new SqlParameter("@LimitYears", limitYears)
                , new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)
                , new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly)
                , new SqlParameter("@_UserID", Ustawienia.IdUzytkownika)
                );

			// The sheet option is enabled only while the list holds at least one sheet.
			rbArticlesListBased.Enabled = clbArticlesSheets.Items.Count > 0;
        }

        private void rbArticlesListBased_CheckedChanged(object sender, EventArgs e)
		{
			UpdateListView();
		}

		private void rbActualStateBased_CheckedChanged(object sender, EventArgs e)
		{
			UpdateListView();
		}

		private void rbEmptyInventory_CheckedChanged(object sender, EventArgs e)
		{
			UpdateListView();
		}

		private void btnBreak_Click(object sender, EventArgs e)
		{
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			OpeningBalanceDAO obDao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
			RRM rrm;
			if (rbBO.Checked)
			{
				rrm = RRM.BilansOtwarcia;
			}
			else
			{
				rrm = RRM.Remanent;	
			};

			// Full history is requested only when the box is both checked and enabled, which
			// UpdateListView limits to current-stock mode with opening balance selected.
			var generateFullHistory = false;
			if (chkSeparateLines.Checked && chkSeparateLines.Enabled)
			{
				generateFullHistory = true;
			}
			// This number is used by the sheet-based branch; the current-stock call requests its
			// own number inline.
			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(rrm);
			try
			{
				if (rbEmptyInventory.Checked)
				{
					// Empty mode creates nothing in the database here; the editor receives only
					// the document type.
					m_frmMain.OtworzFormeMDI(new frmDocumentEdit(rrm));
				}
				else if (rbActualStateBased.Checked)
				{
					var newDocId = m_dao.CreateActualStateBasedInventory(rrm, Magazyny.AktualnyMagazyn.Id, DateTime.Now, DocumentNumberManager.Instance.GenerateNumberMCA(rrm), generateFullHistory, chkNoTimeout.Checked);
					// A zero or negative ID is treated as failure and thrown to the generic catch,
					// which shows the error and keeps the dialog open.
					if (newDocId <= 0)
					{
						throw new Exception(T.R("Procedura zwróciła wartość ujemną"));
					}
					m_frmMain.OtworzFormeMDI(new frmDocumentEdit(newDocId));
				}
				else
				{
					// Duplicate serials are checked before the empty-selection check; with nothing
					// checked it returns true and the next check reports it.
					if(!VerifySerialNumbersUniqueness())
					{
						return;
					}
					if (clbArticlesSheets.CheckedItems.Count == 0)
					{
						MsgBox.ShowInfo("Aby utworzyć dokument zaznacz co najmniej jeden arkusz spisowy.");
						return;
					}

					List<int> sheetIds = new List<int>();
					foreach (ComboItem item in clbArticlesSheets.CheckedItems)
					{
						sheetIds.Add(item.Value);
					}
					
					int newDocId = -1;
					// Inventory and opening balance are built by different DAOs from the same
					// sheet IDs.
					if (rrm == RRM.Remanent)
					{
						newDocId = m_dao.CreateArticlesSheetsBasedInventory(rrm, sheetIds, Magazyny.AktualnyMagazyn.Id, docNr, chkNoTimeout.Checked);
					}
					else
					{
						newDocId = obDao.CreateArticlesSheetsBasedOpeningBalance(sheetIds, Magazyny.AktualnyMagazyn.Id, DateTime.Now, docNr, chkNoTimeout.Checked);
					}

					m_frmMain.OtworzFormeMDI(new frmDocumentEdit(newDocId));
				}

				// Reached only on success; each early return leaves the wizard open for
				// correction.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (SerialNumbersDeliveriyMismatchException ex)
			{
				// The exception carries only the serial number, so the item is looked up in the
				// current warehouse to name the article in the warning.
				int itemId = db.SqlInt("SerialNumbers.ItemIDForSN.sql", 
					new SqlParameter("@Number", ex.SerialNumber), 
					new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
				MsgBox.ShowWarning("Dokumenty po arkuszu spisowym zaburzają poprawność numerów seryjnych dla towaru @1. Proszę przeanalizować historię dokumentów i poprawić arkusz spisowy.", ArticlesDAO.Instance.GetArticleName(itemId));
			}
			catch (Exception ex)
			{
				MsgBox.ShowError (ex, "Nie udało się utworzyć dokumentu: @1" ,  ex.Message);
			}
		}

		private void UpdateListView()
		{
			pnlSheets.Enabled = rbArticlesListBased.Checked;
			// Sheets are usable only in sheet mode; separate lines only for a current-stock
			// opening balance.
			chkSeparateLines.Enabled = rbActualStateBased.Checked && rbBO.Checked;
		}

		private void UpdateControls(bool generating)
		{
			btnBreak.Visible = generating;
			prgGenerating.Visible = generating;
			lblProgress.Visible = generating;
			gbInventory.Enabled = !generating;
			btnOK.Enabled = !generating;
			btnCancel.Enabled = !generating;
			chkSeparateLines.Enabled = !generating && rbActualStateBased.Checked && rbBO.Checked;
			// DoEvents lets the visibility changes repaint before any long-running work that
			// follows.
			Application.DoEvents();
		}

		/// <summary>
		/// numery seryjne w arkuszach nie powinny się powtarzać
		/// </summary>
		private bool VerifySerialNumbersUniqueness()
		{
			// Returns true when nothing is checked or no duplicates exist; otherwise it reports
			// every duplicate and returns false.
			var articlesSheetDAO = (ArticlesSheetDAO)DocumentDAOFactory.CreateDAO(RRM.ArkuszSpisowy);
			var idsToConsider = new List<int>();
		
			foreach (ComboItem item in clbArticlesSheets.CheckedItems)
			{
				idsToConsider.Add(item.Value);
			}

			if (idsToConsider.Count == 0)
				return true;

			// Keys are the duplicated serial numbers; values are the article text shown in
			// brackets.
			var dictionary = articlesSheetDAO.GetDuplicateSerialsForSheets(idsToConsider);
			if (dictionary != null && dictionary.Count > 0)
			{
				string title = T.R("W zaznaczonych arkuszach spisowych występują towary o takich samych numerach seryjnych.") + " " + T.R("Aby utworzyć remanent numery seryjne we wszystkich zaznaczonych arkuszach muszą być unikalne.");
				string message = "";

				foreach (string serial in dictionary.Keys)
				{
					// One extra query per duplicate serial finds which checked sheets contain it.
					var sheetNrs = articlesSheetDAO.GetSheetsWithSerial(serial, idsToConsider);
					
					message += T.R("Dla towaru") + " [" + dictionary[serial] + "] " + T.R("wprowadzono ten sam numer seryjny") + " [" + serial + "] " +  T.R("w następujących arkuszach:") + " " + magazyn.Logika.Helpers.ListHelper.ToString(sheetNrs) + "\r\n";
				}

				MessageBoxEx.Show(title, message, T.R("Tworzenie remanentu"));

				return false;
			}

			return true;
		}

		private void rbBO_CheckedChanged(object sender, EventArgs e)
		{
			UpdateListView();
		}

		private void rbInventory_CheckedChanged(object sender, EventArgs e)
		{
			UpdateListView();
		}

        private void chkCurrentYear_CheckedChanged(object sender, EventArgs e)
        {
            ReloadArticlesSheets();
        }

        private void chkPrevYear_CheckedChanged(object sender, EventArgs e)
        {
            ReloadArticlesSheets();
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(clbArticlesSheets, true);
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(clbArticlesSheets, false);
        }
        private void SetAllChecked(CheckedListBox list, bool v)
        {
            // Works by index so every listed sheet changes, whatever its current state.
            for (int i = 0; i < list.Items.Count; i++)
            {
                list.SetItemChecked(i, v);
            }
        }
	}
}
