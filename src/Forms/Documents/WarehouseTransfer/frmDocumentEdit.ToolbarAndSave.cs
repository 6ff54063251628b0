/*
 * Runs the toolbar, menu and button actions of a warehouse document edit form: generating
 * follow-up documents, adding, editing and deleting element rows, copying from another document,
 * importing, merging composed items, adding by serial numbers and printing labels. Most actions
 * first call SaveData, which checks date, number and currencies, and, when asked, account, serial
 * numbers and element count, then stores the header through MyBinding and, for RRM.PrzesuniecieMM,
 * RRM.ZmianaLokalizacji and RRM.ZmianaNrSerii, the linked document too. Element changes set
 * m_updateRealization, reload the grid through ReloadData and then call
 * SuggestReceiptOrInvoiceGenerationBasedOnDocValue. The m_initialized flag keeps contractor-change
 * side effects from firing while bound values are being read.
 */
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Controls.DedicatedColumns;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Articles;
using magazyn.Forms.Base;
using magazyn.Forms.Documents;
using magazyn.Forms.Documents.Relations;
using magazyn.Forms.Locations;
using magazyn.Forms.SerialNumbers;
using magazyn.Forms.Utils;
using magazyn.Forms.Warehouses;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS.Model;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataExport;
using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.Prices;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Dialogs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
	public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
	{
		/// <summary>
		/// The target document type comes from the Tag of the clicked menu item; a Tag that is not
		/// an RRM, or a type no branch matches, does nothing after the save.
		/// </summary>
		private void ctxGenerateDocument_Click(object sender, EventArgs e)
		{
			// Saves with element checks, so generation never starts from a document with
			// validation errors or no elements.
			if (SaveData(true, false))
			{
				if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is RRM)
				{
					RRM targetType = (RRM)(sender as ToolStripMenuItem).Tag;
					// Invoice targets split on IsSalesRecord: sales records go to GenerateFV with
					// that type, all others to GenerateFVZ(false).
					if (DocHlpr.IsInvoiceType(targetType))
					{
						if (targetType.IsSalesRecord())
						{
							GenerateFV(targetType);
						}
						else
						{
							GenerateFVZ(false);
						}
					}
					else if (DocHlpr.In(targetType, RRM.RozchodWewnetrzny, RRM.Sprzedaz))
					{
						GenerateRWWZ(base.DocID, targetType);
					}
					else if (DocHlpr.IsOrderType(targetType))
					{
						GenerateOrder(targetType);
					}
					else if (base.DocType == RRM.ZmianaLokalizacji && targetType == RRM.Kompletacja)
					{
						GenerateAssembly();
					}
					else if (DocHlpr.In(targetType, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii))
					{
						Generate_MM_ZL_ZNR(targetType);
					}
					else if (targetType == RRM.Kompletacja)
					{
						GenerateKM(targetType);
					}
					else if (DocHlpr.IsWarehouseTransferType(targetType))
					{
						GenerateWT(targetType);
					}
				}
			}
		}

		/// <summary>
		/// Always generates an RRM.Faktura, whatever the menu Tag holds, passing the two extra
		/// arguments that the generic menu handler does not pass.
		/// </summary>
		private void ctxGenerateFVWithRaisedPrices_Click(object sender, EventArgs e)
		{
			if (SaveData(true, false))
			{
				GenerateFV(RRM.Faktura, true, false);
			}
		}

		private void ctxGenerateDocumentWZSellPrices_Click(object sender, EventArgs e)
		{
			// The save runs before the Tag is checked, so a non-Sprzedaz Tag still saves the
			// document but generates nothing.
			if (SaveData(true, false) && sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is RRM)
			{
				RRM targetType = (RRM)(sender as ToolStripMenuItem).Tag;
				if (targetType == RRM.Sprzedaz)
				{
					GenerateRWWZ(base.DocID, targetType, DocumentDAO.GenerateWTFromWTDocumentFlags.UseSellPrices);
				}
			}
		}

		/// <summary>
		/// The supply address combo is refreshed on every change, but everything after the
		/// m_initialized check runs only after the form has finished loading.
		/// </summary>
		private void cmbContractor_SelectedItemChanged(object sender, EventArgs e)
		{
			ManageAccountSupplyAddressCombo(cmbContractor.SelectedID, pnlCustomer, cmbContractor, lblContractor);
			if (!m_initialized)
			{
				return;
			}
			int selectedID = cmbContractor.SelectedID;
			// int.MinValue is the "nothing selected" value of the combo, so it clears the tooltip
			// instead of building one.
			if (selectedID != int.MinValue)
			{
				SetToolTipForAccount(cmbContractor);
			}
			else
			{
				cmbContractor.ClearToolTip();
			}
			Logika.Model.Contractor contractorMini = ContractorDAO.Instance.GetContractor(selectedID);
			// With no contractor found, only the receipt or invoice suggestion is refreshed and no
			// defaults are applied.
			if (contractorMini == null)
			{
				SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
				return;
			}
			if (m_initialized && selectedID != int.MinValue)
			{
				// A default of -1 on the contractor means no default, so the current transport and
				// payment choices stay as they are.
				if (Ustawienia.RodzajeTransportu && contractorMini.DefaultTransportTypeID != -1)
				{
					cmbTransportKind.SelectedValue = contractorMini.DefaultTransportTypeID;
				}
				if (SupportForPaymentType && contractorMini.DefaultPaymentTypeID != -1)
				{
					cmbPayment.SelectedValue = contractorMini.DefaultPaymentTypeID;
				}
			}
			// The contractor's currency is applied only to new documents with an enabled currency
			// combo; for example, a default currency ID of 3 against a system default of 1 selects
			// 3 and fetches a rate for the current time.
			if (contractorMini.DefaultCurrencyID != -1 && base.IsNew && m_initialized && UseCurrencies && cmbCurrencies.Enabled)
			{
				ComboHelper.SelectItemWithValue(cmbCurrencies, contractorMini.DefaultCurrencyID);
				if (contractorMini.DefaultCurrencyID != Ustawienia.DefaultCurrency.ID)
				{
					FetchCurrencyRateFromNBP(DateTime.Now, true);
				}
			}
			// Prices are recalculated from the previous contractor ID carried in OldValue against
			// the warehouse sell price list; the grid reloads, keeping page and selection, only
			// when that call reports a change.
			if (m_initialized && e is LORMENEXItemChangedEventArgs && RecalculatePricesOnAccountIDChanged(selectedID, (int)(e as LORMENEXItemChangedEventArgs).OldValue, PriceListTypes.Warehouse_Sell, Ustawienia.DefaultCurrency.ID))
			{
				dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
			}
			if (m_initialized)
			{
				if (selectedID != int.MinValue)
				{
					// With this setting on, choosing a contractor opens the add-row loop straight
					// away through the toolbar button.
					if (Ustawienia.AddItemAfterAccountSelect)
					{
						gridToolbar.BtnAddRow.PerformClick();
					}
				}
			}
			SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
		}

		protected override void UpdatePriceOnAccountIDChangedRecalculation(DocumentElement el, Logika.Model.Prices.Price price, int priceListID)
		{
			// The stored element price follows the prices mode: gross in Brutto mode, net
			// otherwise.
			Dao.UpdateElementPrice(el.ID, (Ustawienia.PricesMode == PricesModes.Brutto) ? price.Gross : price.Net);
		}

		private void btnEditItem_Click(object sender, EventArgs e)
		{
			// A result of -1 means no selected row, and an item ID of -1 also skips opening the
			// item form.
			int selectedRowID = dgElements.GetSelectedRowID();
			if (selectedRowID != -1)
			{
				int itemID = db.SqlIntQ("SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID", new SqlParameter("@ID", selectedRowID));
				if (itemID != -1)
				{
					FormDispatcher.OpenItemForm(itemID);
				}
			}
		}

		private void btnItemCompose_Click(object sender, EventArgs e)
		{
			// Merging is refused once any issue has been made from this document, and is allowed
			// only for RRM.Dostawa, RRM.PrzychodWewnetrzny and RRM.ArkuszSpisowy.
			if (Dao.ExistIssuessFromDocument(base.DocID))
			{
				MsgBox.ShowWarning("Scalanie towarów można przeprowadzić tylko na dokumencie z którego nie dokonano jeszcze żadnych wydań.");
				return;
			}
			if (!DocHlpr.In(base.DocType, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.ArkuszSpisowy))
			{
				MsgBox.ShowWarning("Scalanie niedozwolona w bieżącym dokumencie.");
				return;
			}
			try
			{
				List<ComplexItem> notTransactedComposedItemsForDocument = ItemComponentDAO.Instance.GetComposedItemsForDocument(base.DocID, base.DocType);
				// The dictionary maps composed item IDs to the quantity that can be built; for
				// example, {15: 2.5} becomes one row with item 15's name and "2.50" or "2,50",
				// since N2 follows the current culture.
				Dictionary<int, decimal> dictionary = ItemComponentManager.Instance.FindItemCompletionConfigurationWT(notTransactedComposedItemsForDocument, base.DocID, base.DocType);
				if (dictionary.Count <= 0)
				{
					MsgBox.ShowInfo("Nie znaleziono żadnej konfiguracji scalania towarów.");
					return;
				}
				DataTable dataTable = new DataTable();
				dataTable.Columns.Add("Towar");
				dataTable.Columns.Add("Ilość");
				foreach (int key in dictionary.Keys)
				{
					dataTable.Rows.Add(ArticlesDAO.Instance.GetArticleName(key), dictionary[key].ToString("N2"));
				}
				if (MsgBoxDgv.ShowQuestion("Znaleziono następującą konfigurację scalania towarów na dokumencie. Czy chcesz je teraz scalić?", dataTable) != DialogResult.Yes)
				{
					return;
				}
				// Elements are replaced only after the user confirms the table; the grid then
				// restarts at its first page because rows were removed and added.
				Dao.ReplaceDocumentElementsWithComposedItems(base.DocID, base.DocType, dictionary);
				dgElements.ReloadData(ReloadDataType.LoadFirstPage);
				// A second query lists the items that could not be merged, so the user sees either
				// a full success or the leftovers.
				dataTable = ItemComponentDAO.Instance.GetNotComposedItems(base.DocID, base.DocType, dictionary.Keys);
				if (dataTable.Rows.Count == 0)
				{
					MsgBox.ShowInfo("Wszystkie towary zostały poprawnie scalone.");
				}
				else
				{
					MsgBoxDgv.ShowInfo("Następujące towary nie zostały scalone:", dataTable);
				}
			}
			catch (Exception exception)
			{
				MsgBox.ShowError(exception, "Błąd podczas wykonywania scalania dokumentu: @1", exception.Message);
			}
		}

		private void btnPayments_Click(object sender, EventArgs e)
		{
			// The selected payment type is remembered because the combo is rebound after the
			// dictionary dialog, which may have changed its list.
			object selectedValue = cmbPayment.SelectedValue;
			new frmComboItemsEdit(T.R("Rodzaje płatności"), T.R("Rodzaj płatności"), "PaymentTypes", 100, "IDPaymentType", "Name", "IsDefault", null, magazyn.Properties.Resources.platnosc_16)
			{
				AdditionalColumns = 
				{
					new ComboItemsEditColumnData("Days", T.R("Liczba dni"), ComboItemsEditColumnDataTypes.Int)
				}
			}.ShowDialog(this);
			db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
			cmbPayment.SelectedValue = selectedValue;
		}

		private void btnTemplates_Click(object sender, EventArgs e)
		{
			new frmTemplates(TemplateMode.View, TemplateType.Dokumenty).ShowDialog(this);
			ReloadTemplates();
		}

		private void ucDedFields_DedicatedColumnValueChanged(object sender, DedicatedColumnValueChangedEventArgs e)
		{
			// The dedicated column value is written to the document straight away, apart from
			// SaveData.
			Dao.Update(base.DocID, e.Column.Column, SqlUtils.NullableObj(e.Value));
		}

		private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
		{
			// Saves without element checks, since a new document may legitimately have no rows
			// yet.
			if (!SaveData(false, false))
			{
				return;
			}
			DialogResult dialogResult = DialogResult.OK;
			// Each OK reopens the add dialog only while OtworzOknoDodawania is set; any other
			// dialog result, or either print choice, ends the loop.
			while (dialogResult == DialogResult.OK)
			{
				m_updateRealization = true;
				frmDocumentElementEdit editDocumentElementForm = GetEditDocumentElementForm(base.DocID, 0, true);
				dialogResult = editDocumentElementForm.ShowDialog(this);
				// Passing the new ElementID makes ReloadData select that row instead of reloading
				// the current page.
				ReloadData(editDocumentElementForm.ElementID);
				if (editDocumentElementForm.SaveAndPrintClicked)
				{
					btnPrint.PerformClick();
					break;
				}
				if (editDocumentElementForm.SaveAndPrintLablesClicked)
				{
					PrintAllLabels();
					break;
				}
				if (!Ustawienia.OtworzOknoDodawania)
				{
					break;
				}
			}
			UpdateDateReadonlyness();
			SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
		}

		private void UpdateDateReadonlyness()
		{
		}

		private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
		{
			List<object> selectedRowsIDs = dgElements.GetSelectedRowsIDs();
			if (selectedRowsIDs != null)
			{
				if (selectedRowsIDs.Count != 0)
				{
					if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") == DialogResult.Yes)
					{
						m_updateRealization = true;
						foreach (object item in selectedRowsIDs)
						{
							// CheckRelations runs before each delete; a failed delete shows
							// db.LastError and the loop goes on with the remaining rows.
							if (CheckRelations((int)item) && !db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql", new SqlParameter("@IDElementuRuchuMagazynowego", item)))
							{
								MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", db.LastError);
							}
						}
						// Item and element data are refreshed once, after all selected rows are
						// processed, not per row.
						Magazyny.OdswiezDaneTowarow(this);
						Magazyny.OdswiezDaneElementow(this, base.DocID, base.DocType, false);
						UpdateDateReadonlyness();
						SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
					}
				}
			}
		}

		private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
		{
			if (!SaveData(false, false))
			{
				return;
			}
			List<object> selectedRowsIDs = dgElements.GetSelectedRowsIDs();
			if (selectedRowsIDs != null && selectedRowsIDs.Count != 0)
			{
				// Only the first selected row is edited, even when several are selected.
				CheckRelations((int)selectedRowsIDs[0]);
				frmDocumentElementEdit editDocumentElementForm = GetEditDocumentElementForm(base.DocID, (int)selectedRowsIDs[0], false);
				if (editDocumentElementForm.ShowDialog() == DialogResult.OK)
				{
					m_updateRealization = true;
					ReloadData();
					SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
				}
				// The print choices are acted on whatever result the edit dialog returns.
				if (editDocumentElementForm.SaveAndPrintClicked)
				{
					btnPrint.PerformClick();
				}
				else if (editDocumentElementForm.SaveAndPrintLablesClicked)
				{
					PrintAllLabels();
				}
			}
		}

		private void gridToolbar_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
		{
			Dictionary<string, object> firstSelectedRow = dgElements.GetFirstSelectedRow();
			if (firstSelectedRow == null)
			{
				return;
			}
			try
			{
				// The history form gets the IDTowaru value of the first selected row; a failed
				// cast or open is traced and reported, not rethrown.
				Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(new frmArticlesHistory((int)firstSelectedRow["IDTowaru"]));
			}
			catch (Exception ex)
			{
				Trace.TraceWarning("Wyjątek podczas otwierania historii: " + ex);
				MsgBox.ShowError(ex, "Nie udało się otworzyć historii dla zaznaczonego wiersza.");
			}
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			// Copying is unavailable for the three paired document types and needs a successful
			// save first; the search is limited to the current document type.
			if (base.DocType != RRM.PrzesuniecieMM && base.DocType != RRM.ZmianaLokalizacji && base.DocType != RRM.ZmianaNrSerii && SaveData(false, false))
			{
				frmSearch frmSearch = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents, base.DocType);
				frmSearch.BlockAllWarehouses = true;
				frmSearch.StartPosition = FormStartPosition.CenterParent;
				if (frmSearch.ShowDialog() == DialogResult.OK)
				{
					DocumentID selectedDocumentID = frmSearch.SelectedDocumentID;
					if (DocHlpr.IsOrderType(selectedDocumentID.Type) || DocHlpr.IsInvoiceType(selectedDocumentID.Type))
					{
						MsgBox.ShowWarning("Dozwolone jest kopiowanie dokumentów tylko tego samego typu. Proszę wybrać dokument będący ruchem magazynowym.");
					}
					else if (selectedDocumentID.Type == RRM.Korekta)
					{
						MsgBox.ShowWarning("Niedozwolone jest kopiowanie dokumentów typu Korekta.");
					}
					else if (selectedDocumentID.ID == base.DocID)
					{
						MsgBox.ShowWarning("Wybrany dokument jest tożsamy z aktualnym dokumentem. Proszę wybrać inny dokument.");
					}
					else if (CopyDocumentLines(selectedDocumentID))
					{
						DedicatedColumnsDAO.Instance.CopyDedicatedFields("RuchMagazynowy", "IDRuchuMagazynowego", selectedDocumentID.ID, "RuchMagazynowy", "IDRuchuMagazynowego", base.DocID);
						// The source document's account is taken over only when no contractor is
						// selected here and the source has one (not -1).
						if (cmbContractor.NothingSelected)
						{
							int accountID = Dao.GetAccountID(selectedDocumentID.ID);
							if (accountID != -1)
							{
								Dao.SetDocumentAccount(base.DocID, accountID);
							}
						}
						// m_initialized is cleared while the bound values are re-read, so the
						// contractor change handler applies no defaults, recalculates no prices
						// and opens no add dialog.
						m_initialized = false;
						MyBinding.Read(this, "IdRuchuMagazynowego=" + base.DocID.ToString());
						m_initialized = true;
						m_updateRealization = true;
						dgElements.ReloadData(ReloadDataType.LoadFirstPage);
						MsgBox.ShowInfo("Kopiowanie zakończone.");
					}
				}
			}
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			if (SaveData(false, false))
			{
				MetaDane metaDane = SzablonyImportu.Dokumenty(base.DocType);
				bool importAsSerials = false;
				// The serial-number import template replaces the standard one only when serial
				// numbers are enabled and the user confirms the barcode-plus-serial format.
				if (Ustawienia.NumerySeryjne && MsgBox.ShowQuestion("Czy importowane dane obsługują numery seryjne w formacie <Kod kreskowy>+<SN>?") == DialogResult.Yes)
				{
					metaDane = SzablonyImportu.NumerySeryjne(base.DocType);
					importAsSerials = true;
				}
				frmImportDokumentow frmImportDokumentow = new frmImportDokumentow(metaDane, base.DocID, base.DocType, DefaultPrice);
				frmImportDokumentow.ShowBtnOptions = true;
				frmImportDokumentow.ImportAsSerials = importAsSerials;
				frmImportDokumentow.DocumentLoadedEventHandler += frmImportDokumentow_DocumentLoadedEventHandler;
				// The import form opens as a non-modal MDI child, so refreshing after the import
				// relies on DocumentLoadedEventHandler.
				Program.g_FormaGlowna.OtworzFormeMDI(frmImportDokumentow);
			}
		}

		private string GetPrintLabelsQuery(GetPrintLabelsQueryMode mode, List<int> selectedIDs)
		{
			// The query file depends on the document kind: emission or correction documents use a
			// different template query than the default.
			string queryFile = "Szablony.1.TowaryZdokumentuPZ.sql";
			if (DocHlpr.IsEmissionOrCorrection(base.DocType))
			{
				queryFile = "Szablony.1.TowaryZdokumentu.sql";
			}
			// In AllItems mode the ID list is the constant "0"; in other modes it is the selected
			// element IDs; the mode is inserted as its integer value.
			string ids = "0";
			if (mode != GetPrintLabelsQueryMode.AllItems)
			{
				ids = ListHelper.ToString(selectedIDs);
			}
			// Placeholders are filled by text replacement; for document 42 in SelectedItems mode,
			// @IDRuchuMagazynowego becomes "42" and @Mode the enum's integer.
			return db.R(queryFile).Replace("@IDRuchuMagazynowego", base.DocID.ToString()).Replace("@Mode", ((int)mode).ToString())
				.Replace("@IDs", ids);
		}

		private void mnuLabelsAllItems_Click(object sender, EventArgs e)
		{
			string printLabelsQuery = GetPrintLabelsQuery(GetPrintLabelsQueryMode.AllItems, null);
			// The grid's current sort is injected so labels print in the order the user sees.
			printLabelsQuery = db.InjectOrderBy(printLabelsQuery, dgElements.SortedColumn, dgElements.SortAscending);
			using (frmWydrukEtykiet frmWydrukEtykiet = new frmWydrukEtykiet(1, printLabelsQuery))
			{
				frmWydrukEtykiet.ShowDialog();
			}
		}

		private void PrintAllLabels()
		{
			// Without a default label template (-1), printing falls back to the interactive label
			// dialog for all items.
			int defaultTemplate = TemplatesHelper.GetDefaultTemplate(TemplateType.Towary);
			if (defaultTemplate == -1)
			{
				mnuLabelsAllItems.PerformClick();
				return;
			}
			string printLabelsQuery = GetPrintLabelsQuery(GetPrintLabelsQueryMode.AllItems, null);
			printLabelsQuery = db.InjectOrderBy(printLabelsQuery, dgElements.SortedColumn, dgElements.SortAscending);
			TemplatePrinting templatePrinting = new TemplatePrinting();
			string error = templatePrinting.PrintTemplate(defaultTemplate, printLabelsQuery, 1);
			// An empty string means the template printed without error.
			if (error != "")
			{
				MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
			}
		}

		private void mnuLabelsSelectedItems_Click(object sender, EventArgs e)
		{
			string printLabelsQuery = GetPrintLabelsQuery(GetPrintLabelsQueryMode.SelectedItems, dgElements.GetSelectedRowsIDsInt());
			printLabelsQuery = db.InjectOrderBy(printLabelsQuery, dgElements.SortedColumn, dgElements.SortAscending);
			using (frmWydrukEtykiet frmWydrukEtykiet = new frmWydrukEtykiet(1, printLabelsQuery))
			{
				frmWydrukEtykiet.ShowDialog();
			}
		}

		private void mnuLabelsItemsAmount1_Click(object sender, EventArgs e)
		{
			// Same as the selected-items print, but in SelectedItemsQty1 mode, with the grid's
			// sort applied.
			string printLabelsQuery = GetPrintLabelsQuery(GetPrintLabelsQueryMode.SelectedItemsQty1, dgElements.GetSelectedRowsIDsInt());
			printLabelsQuery = db.InjectOrderBy(printLabelsQuery, dgElements.SortedColumn, dgElements.SortAscending);
			using (frmWydrukEtykiet frmWydrukEtykiet = new frmWydrukEtykiet(1, printLabelsQuery))
			{
				frmWydrukEtykiet.ShowDialog();
			}
		}

		private void mnuLabelsSN_Click(object sender, EventArgs e)
		{
			// Serial number labels use their own query keyed by @DocID and template 13, with no
			// grid sort applied.
			string printLabelsQuery = db.R("Szablony.13.NumerySeryjneZdokumentu.sql").Replace("@DocID", base.DocID.ToString());
			using (frmWydrukEtykiet frmWydrukEtykiet = new frmWydrukEtykiet(13, printLabelsQuery))
			{
				frmWydrukEtykiet.ShowDialog();
			}
		}

		private void dgElements_DataLoaded(object sender, EventArgs e)
		{
			// For RRM.Remanent only, the generate button is enabled exactly when the grid has at
			// least one row.
			if (base.DocType == RRM.Remanent)
			{
				if (dgElements.DataGridView.Rows.Count > 0)
				{
					pbtnGenerate.Enabled = true;
				}
				else
				{
					pbtnGenerate.Enabled = false;
				}
			}
		}

		private void btnDocumentRelations_Click(object sender, EventArgs e)
		{
			frmRelationsVisualization form = new frmRelationsVisualization(base.DocID, base.DocType);
			Program.g_FormaGlowna.OtworzFormeMDI(form);
		}

		private void btnAddAll_Click(object sender, EventArgs e)
		{
			// The date is read before VerifyDate and used both in the prompt and as the stock
			// date.
			DateTime dtpDateValue = DtpDateValue;
			if (VerifyDate())
			{
				// Only RRM.Sprzedaz and RRM.RozchodWewnetrzny documents can take all stock, and
				// their Dao must be an EmissionDAO.
				if (base.DocType == RRM.Sprzedaz || base.DocType == RRM.RozchodWewnetrzny)
				{
					if (!(Dao is EmissionDAO))
					{
						throw new Exception("DAO is not an EmissionDAO");
					}
					if (MsgBox.ShowQuestion("Do dokumentu zostaną dodane wszystkie towary znajdujące się na stanie w magazynie @1 na dzień @2.\nUWAGA: Ta operacja może potrwać kilka minut.\nCzy chcesz kontynuować?", SelvaRioDAO.Instance.GetWarehouseName(Magazyny.AktualnyMagazyn.Id), dtpDateValue) != DialogResult.Yes)
					{
						return;
					}
					try
					{
						// The stock of the current warehouse on the chosen date is added, split
						// into separate lines when SaveDocElementAsSeparateLines is set; a count
						// of 0 means there was nothing in stock.
						int addedCount = (Dao as EmissionDAO).AddCurrentStockToDocument(base.DocID, dtpDateValue, Magazyny.AktualnyMagazyn.Id, Ustawienia.SaveDocElementAsSeparateLines);
						ReloadData();
						if (addedCount == 0)
						{
							MsgBox.ShowInfo("Brak towarów na stanie.");
						}
						else
						{
							MsgBox.ShowInfo("Pomyślnie dodano @1 elementów.", addedCount);
						}
					}
					catch (Exception ex)
					{
						MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas dodawania towarów do dokumentu: @1", ex.Message);
					}
				}
			}
		}

		private void btnAddSN_Click(object sender, EventArgs e)
		{
			// Adding by serial numbers works only when the uniqueness setting is Global; otherwise the
			// button does nothing.
			if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
			{
				return;
			}
			// For RRM.PrzesuniecieMM without a chosen destination, both source and destination
			// warehouses are asked for once and kept for later clicks.
			if (m_defaultDstWarehouseID == -1 && base.DocType == RRM.PrzesuniecieMM)
			{
				frmWarehouseSelect frmWarehouseSelect = new frmWarehouseSelect(true, true);
				if (frmWarehouseSelect.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				m_defaultDstWarehouseID = frmWarehouseSelect.DstWarehouseID;
				m_defaultSrcWarehouseID = frmWarehouseSelect.SrcWarehouseID;
			}
			int dstLocationID = m_defaultDstLocationID;
			if (dstLocationID == -1 && DocHlpr.In(base.DocType, RRM.ZmianaLokalizacji, RRM.PrzesuniecieMM))
			{
				// The location list comes from the destination warehouse for RRM.PrzesuniecieMM
				// and from the current warehouse for RRM.ZmianaLokalizacji.
				frmLocationSelect frmLocationSelect = new frmLocationSelect((base.DocType == RRM.PrzesuniecieMM) ? m_defaultDstWarehouseID : Magazyny.AktualnyMagazyn.Id);
				if (frmLocationSelect.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				dstLocationID = frmLocationSelect.SelectedLocationID;
				// Only a remembered choice is stored, so later clicks skip the location dialog;
				// otherwise the location applies to this click alone.
				if (frmLocationSelect.RememberChoice)
				{
					m_defaultDstLocationID = dstLocationID;
				}
			}
			try
			{
				frmSelectSerials frmSelectSerials = new frmSelectSerials(base.DocType, m_documentDate);
				frmSelectSerials.SrcWarehouseID = m_defaultSrcWarehouseID;
				if (frmSelectSerials.ShowDialog() == DialogResult.OK)
				{
					// The chosen serial numbers are added with the document date and the source,
					// destination and location IDs gathered above.
					Manager.AddItemsForSerials(base.DocID, m_documentDate, m_defaultSrcWarehouseID, m_defaultDstWarehouseID, dstLocationID, frmSelectSerials.SerialNumbers);
					ReloadData();
				}
			}
			catch (Exception exception)
			{
				MsgBox.ShowError(exception, "Operacja nie powiodła się: @1", exception.Message);
			}
		}

		private void btnCollector_Click(object sender, EventArgs e)
		{
			// The collector import runs synchronously on the UI thread; importer_ImportStep
			// updates the progress box during Import.
			CollectorImporter collectorImporter = new CollectorImporter(base.DocType, base.DocID, m_documentDate, DefaultPrice);
			collectorImporter.ImportStep += importer_ImportStep;
			grpImport.Visible = true;
			Cursor.Current = Cursors.WaitCursor;
			grpImport.Text = T.R("Odczyt danych z kolektora...");
			proImport.Value = 0;
			int importedCount = collectorImporter.Import();
			ReloadData();
			MsgBox.ShowInfo("Zaimportowano poprawnie @1 wpisy. \r\n Zawartość pliku log: @2 \r\n", importedCount, collectorImporter.GetLog());
			grpImport.Visible = false;
			Cursor.Current = Cursors.Default;
			SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
		}

		private void importer_ImportStep(object sender, CollectorImportEventArgs e)
		{
			// Maximum is raised before Value is set, because a ProgressBar throws when Value
			// exceeds Maximum.
			if (proImport.Maximum != e.TotalCount)
			{
				proImport.Maximum = e.TotalCount;
			}
			proImport.Value = e.ImportedRowsCount;
			string text = T.R("Import danych.") + " " + e.Log;
			// Counts are appended only when the total is positive; for example, 3 rows of 10 add "
			// 3 ", the translated "z" and " 10" after the log text.
			if (e.TotalCount > 0)
			{
				text += " " + e.ImportedRowsCount + " " + T.R("z") + " " + e.TotalCount;
			}
			grpImport.Text = text;
		}

		private void ReloadData()
		{
			ReloadData(-1);
		}

		private void ReloadData(int id)
		{
			// Nothing happens until the grid is bound; after that the SQL parameters are rebuilt
			// on each call, so changes to currency or warehouse reach the query.
			if (dgElements.IsBinded)
			{
				string shortName = "";
				// @BaseCurr stays empty when currencies are off.
				if (UseCurrencies)
				{
					shortName = Ustawienia.DefaultCurrency.ShortName;
				}
				List<SqlParameter> list = new List<SqlParameter>();
				list.Add(new SqlParameter("@RuchMagazynowy", base.DocID));
				list.Add(new SqlParameter("@IDMagazynu", m_warehouseID));
				list.Add(new SqlParameter("@BaseCurr", shortName));
				list.Add(new SqlParameter("@DocCurrID", SqlUtils.NullableObj(cmbCurrencies.SelectedValue)));
				list.Add(new SqlParameter("@CenaJakoMarza", Ustawienia.CenaJakoMarza));
				dgElements.SqlParameters = list.ToArray();
				// An id of zero or less reloads while keeping page and selection; a positive id
				// selects that row instead.
				if (id <= 0)
				{
					dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
				}
				else
				{
					dgElements.SelectRowWithID(id);
				}
			}
		}

		protected override bool SaveData(bool CheckElements, bool reloadDocuments)
		{
			// A read-only document counts as saved, so callers go on without validating or
			// writing.
			if (!EnableEdit)
			{
				return true;
			}
			// The edit lock is refreshed before validation, so even a save that fails validation
			// renews it.
			LocksDAO.Instance.RefreshLock(base.DocType, base.DocID);
			errorProvider.Clear();
			if (!VerifyDate())
			{
				return false;
			}
			if (!VerifyDocumentNr())
			{
				return false;
			}
			if (!VerifyCurrencies())
			{
				return false;
			}
			// CheckElements adds the account, serial-number and non-empty-element checks on top of
			// the date, number and currency checks.
			if (CheckElements && !VerifyAccount())
			{
				return false;
			}
			if (CheckElements && !VerifySerialNumbers())
			{
				return false;
			}
			if (CheckElements && db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", base.DocID)) <= 0)
			{
				MsgBox.ShowInfo("Brak towarów na dokumencie. Przed zapisaniem dokumentu dodaj towary.");
				return false;
			}
			try
			{
				int savedID = MyBinding.Save(this, "IDRuchuMagazynowego", base.DocID, "IDMagazynu", m_warehouseID.ToString());
				// Paired document types save the same form values a second time into the linked
				// document found from the saved ID.
				if (base.DocType == RRM.PrzesuniecieMM || base.DocType == RRM.ZmianaLokalizacji || base.DocType == RRM.ZmianaNrSerii)
				{
					int id = db.SqlInt("RuchMagazynowy.IdPowiazanego.sql", new SqlParameter("@IDRuchuMagazynowegoZ", savedID));
					MyBinding.Save(this, "IDRuchuMagazynowego", id, "IDMagazynu", m_warehouseID.ToString());
				}
				PostSaveCurrencies();
				if (reloadDocuments)
				{
					Magazyny.OdswiezDaneRuchowMagazynowych(this, base.DocType);
				}
				// The shared last batch number is cleared, then m_doc and m_documentDate are
				// reloaded from the database after the write.
				frmEdycjaElementuPZ.m_lastBatchNumber = "";
				Dao.FillDocument(m_doc);
				m_documentDate = Dao.GetDocumentDate(base.DocID);
				base.IsSaved = true;
			}
			catch (LMBindingException ex)
			{
				if (ex.Control != null)
				{
					errorProvider.SetError(ex.Control, ex.Message);
				}
				return false;
			}
			// Order statuses are updated after the save; a failure there is shown but still
			// returns true, because the document itself was saved.
			if (DocHlpr.IsWarehouseTransferRealizingOrder(base.DocType) && UpdateRealization)
			{
				try
				{
					new OrderDAO().UpdateRelatedOrdersStatuses(new DocumentID(base.DocID, base.DocType), OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);
				}
				catch (Exception exception)
				{
					MsgBox.ShowError(exception, "Nie udało się zaktualizować statusów na powiązanych zamówieniach: @1", exception.Message);
				}
			}
			return true;
		}
	}
}
