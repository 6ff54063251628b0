/*
 * Lists order documents in a paged dynamic grid and runs bulk actions on the selected rows. It can
 * be bound to a given list of order IDs, or to every order of one type in the current warehouse,
 * with filters, per-type generate menus and an archive view. Both constructors build the OrderDAO
 * and OrderManager from factories keyed by the document type, then set the grid's session key and
 * hide columns; Load finishes setup only in the full-list mode. Most handlers read the selected
 * row IDs, call m_dao, show a message and reload the grid. chkArchive.Checked is shared state that
 * BindGrid, the add, delete and edit handlers and cell validation all consult.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using magazyn.DalnoZa.Utils;
using magazyn.Forms.Utils;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.DAO.Documents;
using magazyn.Properties;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Managers.Documents;
using magazyn.Commons.Utils;
using magazyn.Forms.Documents.Import;
using magazyn.Logika.Helpers;
using System.Diagnostics;
using magazyn.Forms.Documents.Relations;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Invoices;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Exceptions;

namespace magazyn.Forms.Documents.Orders
{
	public partial class frmOrders : SelvaRioDocumentsForm
	{
		/// <summary>
		/// True only when the ID-list constructor is used. Load returns at once in that case, so
		/// filters, editable columns, the saved date filter and the generate menus are never set
		/// up.
		/// </summary>
		bool m_selectedList;
		/// <summary>
		/// Created by DocumentDAOFactory and cast to OrderDAO, so the document type passed to a
		/// constructor must be one the factory maps to an order DAO. The full-list constructor
		/// checks this with DocHlpr.IsOrderType before creating it.
		/// </summary>
		private OrderDAO m_dao;
		private OrderManager m_manager;
		/// <summary>
		/// Set only by the full-list constructor. Its ShortName is part of the settings key that
		/// Load reads and FormClosed writes for the date filter index.
		/// </summary>
		private DocumentType m_documentTemplate;

		public DocumentType DocumentTemplate
		{
			get { return m_documentTemplate; }
		}

		/// <summary>
		/// Exposes btnCopy.Visible so callers can hide the copy button, for example on a list of
		/// selected orders.
		/// </summary>
		public bool ShowBtnCopy
		{
			get
			{
				return this.btnCopy.Visible;
			}
			set
			{
				this.btnCopy.Visible = value;
			}
		}

		#region publiczne

		// selected orders
		public frmOrders(List<int> orders, string title, RRM documentType)
		{
			// Set first, because Load later reads this flag to skip the full-list setup.
			this.m_selectedList = true;

			this.m_documentType = documentType;
			m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(documentType);
			m_manager = (OrderManager)DocumentManagerFactory.CreateManager(documentType);

			// Controls such as dgDocuments exist only after InitializeComponent, so every grid and
			// toolbar call must come after it.
			InitializeComponent();
			T.Translate(this);

			this.Text = title;
			// A list of chosen orders offers no add or delete.
			this.gridToolbar.ShowBtnAddRow = false;
			this.gridToolbar.ShowBtnDeleteRow = false;
			this.Icon = ResourcesUtils.GetIconForDocumentType(documentType);

			// ustalenie identyfikatora sesji kontrolki 
			dgDocuments.Session.KeyMode = SessionKeyModes.Predefined;
			// The key is the grid's generated strong key, then "_", then the document type's
			// session key string. Grids for different order types therefore get different keys,
			// even though both constructors share this form class.
			dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();

			// IDOrder is the row key passed to Bind below; it is hidden but still identifies rows
			// for selection and edits.
			dgDocuments.HideColumn("IDOrder");
			// The order IDs are joined into text by ListHelper.ToString and put into the SQL in
			// place of the "@Orders" token, not sent as a SqlParameter.
			string sql = db.R("Orders.SelectedOrders.sql").Replace("@Orders", ListHelper.ToString(orders));
			dgDocuments.Bind(sql, "IDOrder");

			if (!Ustawienia.RodzajeTransportu)
			{
				// nie wyświetlamy kolumn związanych z transportem jezeli nie używamy rodzajów transportu
				dgDocuments.HideColumn("Rodzaj transportu");
				dgDocuments.HideColumn("Numer transportu");
			}

			// The full-list mode hides these same currency columns, plus the default-currency
			// amount columns, in Load instead.
			if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
			{
				dgDocuments.HideColumn("Kurs");
				dgDocuments.HideColumn("Data kursu");
			}

			// Dedicated columns are looked up under the "Orders" table name together with the
			// document type.
			DedicatedColumnHelper.HideLimitedDedicatedColumns(dgDocuments, m_documentType, "Orders");

		}
		#endregion

		#region pomocnicze

		// wszystkie zamowienia wybranego typu
		public frmOrders(RRM documentType)
		{
			// Rejects non-order types before any DAO or manager is created, because both are cast
			// to order-specific classes below.
			if (!DocHlpr.IsOrderType(documentType))
				throw new ArgumentException("document type not order: " + documentType);
		
			m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(documentType);
			m_manager = (OrderManager)DocumentManagerFactory.CreateManager(documentType);
			m_documentType = documentType;
			m_documentTemplate = DocumentTypeManager.Instance[documentType];

			InitializeComponent();
			T.Translate(this);

			// The title is the translated template name plus the translated "lista dokumentów"
			// suffix, joined by " - ".
			this.Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");
			this.Icon = ResourcesUtils.GetIconForDocumentType(documentType);
			// This subscription to a static event is removed in frmDocuments_FormClosed. Without
			// that, the closed form would stay referenced and keep getting events.
			Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

			// ustalenie identyfikatora sesji kontrolki 
			dgDocuments.Session.KeyMode = SessionKeyModes.Predefined;
			dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();

			dgDocuments.HideColumn("IDOrder");
			if (!Ustawienia.RodzajeTransportu)
			{
				// nie wyświetlamy kolumn związanych z transportem jezeli nie używamy rodzajów transportu
				dgDocuments.HideColumn("Rodzaj transportu");
				dgDocuments.HideColumn("Numer transportu");
			}

			DedicatedColumnHelper.HideLimitedDedicatedColumns(dgDocuments, m_documentType, "Orders");

			gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
			// Registers the date filter periods on the "Data dokumentu" column. The chosen period
			// index is saved on close and restored in Load.
			gridToolbar.AddDateFilterPeriods(T.R("Data dokumentu") + ": ", "Data dokumentu",
				GridToolbarCtrl.PERIOD_ALL, GridToolbarCtrl.PERIOD_THIS_YEAR, GridToolbarCtrl.PERIOD_THIS_MONTH,
				GridToolbarCtrl.PERIOD_LAST_MONTH, GridToolbarCtrl.PERIOD_THIS_WEEK, GridToolbarCtrl.PERIOD_LAST_SEVEN_DAYS,
				GridToolbarCtrl.PERIOD_TODAY, GridToolbarCtrl.PERIOD_OTHER);

			// Adds a filter over the distinct values of the Status column.
			gridToolbar.AddGroupedValuesFilter(T.R("Status") + ": ", "Status");

			// m_selectedList is still false in this constructor, so the copy button is shown here.
			btnCopy.Visible = !this.m_selectedList;

			WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);
		}

		#endregion

		/// <summary>
		/// Reloads only when the form is not disposed, the grid is bound, and the event's
		/// RodzajRuchu equals this form's document type. Changes to other document types are
		/// ignored. The reload keeps the current page and selection.
		/// </summary>
		private void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
		{
			if ((!this.IsDisposed) && (dgDocuments.IsBinded) && (e.RodzajRuchu == m_documentType))
				dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
		}

		private void frmDocuments_Load(object sender, EventArgs e)
		{
			// The ID-list mode has already bound its grid in the constructor and needs none of the
			// setup below.
			if (this.m_selectedList) return;

			// When the setting is on, only dedicated columns whose Type is "String" become
			// editable in the grid. Their edits go through dgDocuments_DGCEditCellValidating and
			// then dgDocuments_DGCEditCellValueChanged.
			if (Ustawienia.DocumentFieldsEditOnGrid)
			{
				List<DedicatedColumn> orderDedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns(
					"Orders", true, m_documentType);
				foreach (DedicatedColumn dedCol in orderDedCols)
				{
					if (dedCol.Type == "String")
					{
						dgDocuments.SetColumnTextEditMode(dedCol.Name);
					}
				}
			}

			if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
			{
				dgDocuments.HideColumn("Wartość w walucie domyślnej");
				dgDocuments.HideColumn("Kwota netto w walucie domyślnej");
				dgDocuments.HideColumn("Kwota brutto w walucie domyślnej");
			}

			// For each of the two order types, the relation column with the matching label is
			// hidden.
			if (this.DocumentType == RRM.ZamowienieDoDostawcy)
			{
				dgDocuments.HideColumn("Powiązane ZD");
			}

			if (this.DocumentType == RRM.ZamowienieOdOdbiorcy)
			{
				dgDocuments.HideColumn("Powiązane ZO");
			}

			// Offers get none of the four "Do zrealizowania" columns.
			if (this.DocumentType == RRM.Oferta)
			{
				dgDocuments.HideColumns("Do zrealizowania - ilość", "Do zrealizowania - wartość", "Do zrealizowania - wartość brutto", "Do zrealizowania - wartość netto");
			}

			// The code treats -1 as "no saved index". With a saved index of, say, 3, Bind gets
			// true, the filter is set to index 3, and the first page is then loaded explicitly.
			// With -1, Bind gets false and no extra reload follows.
			var savedDateFilterIndex = LoadSettingInt(m_documentTemplate.ShortName + "DocumentDateFilterIndex");
			bool dryBind = savedDateFilterIndex != -1;
			BindGrid(dryBind);

			if (savedDateFilterIndex != -1)
			{
				gridToolbar.SetDateFilterSelectedIndex("Data dokumentu", savedDateFilterIndex);
				dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LoadFirstPage);
			}

			// Generate items exist only for ZamowienieOdOdbiorcy. The "Dodaj WZ" permission adds
			// the WZ item. The "Dodaj FV" permission adds invoice, receipt and bulk invoice items,
			// and the invoice item under generate-and-send. The bulk item is created with the
			// Faktura type and then relabelled.
			if (m_documentType == RRM.ZamowienieOdOdbiorcy)
			{
				if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ"))
					AddGenerateButton(mnuGenerate, RRM.Sprzedaz, mnuGenerateWZ_Click);
				if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj FV"))
				{
					AddGenerateButton(mnuGenerate, RRM.Faktura, mnuGenerateFV_Click);
					AddGenerateButton(mnuGenerate, RRM.Paragon, mnuGeneratePar_Click);
					var item = AddGenerateButton(mnuGenerate, RRM.Faktura, mnuGenerateBulkFV_Click);
					item.Text = T.R("Faktura zbiorcza");

					AddGenerateButton(mnuGenerateAndSend, RRM.Faktura, mnuGenerateAndSendFV_Click);
				}
			}

			// Empty drop-downs are hidden, which covers other order types and users who lack both
			// permissions.
			if (mnuGenerate.DropDownItems.Count == 0)
				mnuGenerate.Visible = false;

			if (mnuGenerateAndSend.DropDownItems.Count == 0)
				mnuGenerateAndSend.Visible = false;

			// The operation name is derived from the document type, so each order type has its own
			// edit permission that controls the Zmiana menu.
			if (!PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetEditDocumentOperationName(DocumentType)))
			{
				mnuChange.Visible = false;
			}
		}
		
		/// <summary>
		/// The later checks override the earlier ones, so the archive query wins over the VAT
		/// query, and the VAT query wins over the default. For example, UseVat on with the archive
		/// toggle checked binds Orders.OrdersArchived.sql. All three queries get the same
		/// parameters: order type, current warehouse ID and ShowUserDocsOnly.
		/// </summary>
		private void BindGrid(bool dryBind)
		{
			var sql = "Orders.OrdersDetailed.sql";
			if (Ustawienia.UseVat)
				sql = "Orders.OrdersDetailedVat.sql";
			if (this.chkArchive.Checked)
				sql = "Orders.OrdersArchived.sql";
			
			dgDocuments.Bind(db.R(sql), "IDOrder", dryBind, 
				new SqlParameter("@OrderType", m_documentType),
				new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
		}

		private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
		{
			// Adding is ignored in archive view; chkArchive_Click also disables the add button
			// there.
			if (this.chkArchive.Checked)
				return;
			Program.g_FormaGlowna.OtworzFormeMDI(new frmOrderEdit(this.m_documentType));
		}

		private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
		{
			// Negative IDs mean there is no usable selection. In archive view the document opens
			// with the IsArchive flag; otherwise no flags are passed.
			if (e.SelectedRowID >= 0)
				Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, m_documentType, chkArchive.Checked ? frmMain.OpenDocumentFlags.IsArchive : 0);
		}

		// usuwanie dokumentu
		private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
		{
			if (this.chkArchive.Checked)
				return;

			if (e.SelectedRowsIDs.Count == 0)
				return;

			// One confirmation covers all selected rows, and each row is then handled on its own.
			if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == System.Windows.Forms.DialogResult.Yes)
			{
				ComplexDialogResult crOldFlowRels = null;
				foreach (object row in e.SelectedRowsIDs)
				{
					// Non-int row IDs are skipped silently.
					if (!(row is int))
						continue;

					int rowId = (int)row;

					try
					{
						// For a document with flow relations, the question is asked for the first
						// such document and again for each later one, unless the user ticked
						// "remember". For example, with three selected rows where the first two
						// are related, a remembered No skips both, while the unrelated third row
						// is still deleted.
						if (m_dao.ExistRelatedDocuments(rowId, m_documentType, DocumentRelationTypes.FlowRelation))
						{
							if ((crOldFlowRels == null) || (!crOldFlowRels.RememberChoice))
							{
								crOldFlowRels = MsgBox.ShowQuestionRC(
									"Uwaga: dokument @1 jest powiązany z dokumentami: @2. Czy na pewno chcesz go usunąć?",
									m_dao.GetNumber(rowId),
									ListHelper.ToString(m_dao.GetRelatedDocumentNumbers(rowId, m_documentType, DocumentRelationTypes.FlowRelation)));
							}

							if (crOldFlowRels.DialogResult != DialogResult.Yes)
								continue;
						}

						// A false result reports the DeleteDocument failure with db.LastError and
						// moves on to the next row.
						if (!m_dao.DeleteDocument((int)row))
						{
							MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
						}
					}
					catch (LMException ex)
					{
						MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
					}
				}

				// Runs once after the whole loop, not once per deleted row.
				Magazyny.OdswiezDaneTowarow(this);
				dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Removes the handler that the full-list constructor added. Any exception from the
				// removal is ignored so the rest of the close logic still runs.
				Magazyny.ZmodyfikowanoDaneRuchowEvent -= Magazyny_ZmodyfikowanoDaneRuchowEvent;
			}
			catch { }

			// The key is built the same way as in Load, from the template ShortName, so the next
			// full-list form of this type restores this index. A value of -1 is not saved.
			int index = gridToolbar.GetDateFilterSelectedIndex("Data dokumentu");
			if (index != -1)
				SaveSettingInt(m_documentTemplate.ShortName + "DocumentDateFilterIndex", index);

			// The toolbar is disposed here explicitly, after its filter index has been read above.
			if (gridToolbar != null && !gridToolbar.IsDisposed)
			{
				gridToolbar.Dispose();
			}
		}

		private void dgDocuments_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
		{
			this.OnSelvaRioException(sender, e);
		}

		private void frmOrders_RefreshView(object sender, RefreshViewEventArgs e)
		{
			// Refresh requests are ignored until the grid is bound.
			if (!this.dgDocuments.IsBinded)
				return;

			// OnlyIfPaging reloads only when the grid is in paging mode; Force always reloads.
			if ((e.Mode == RefreshViewModes.OnlyIfPaging && dgDocuments.PagingMode) || e.Mode == RefreshViewModes.Force)
			{
				dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
			}
		}

		
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Needs a bound grid and one selected row, so -1 ends here.
            if (!this.dgDocuments.IsBinded)
                return;
            int currentOrderID = dgDocuments.GetSelectedRowID();
            if (currentOrderID == -1)
                return;

		    // Non-offer orders are always copied with current sell prices. Offers let the user
		    // choose, with the last choice pre-checked and saved again after OK.
		    var copyFlags = OrderDAO.GenerateOrderFromOrderFlags.UseCurrentSellPrice;
		    if (m_documentType == RRM.Oferta)
		    {
		        var frmChoice = new frmChoice(T.R("Ceny na generowanym dokumencie...")); 
		        frmChoice.AddOption(T.R("kopiuj z oferty"), (int)OrderDAO.GenerateOrderFromOrderFlags.UseOfferPrices);
		        frmChoice.AddOption(T.R("użyj aktualnych cen sprzedaży"), (int)OrderDAO.GenerateOrderFromOrderFlags.UseCurrentSellPrice);
                frmChoice.SetOptionChecked(LoadSettingInt("CopyingOfferPricesOptFlag"));
		        if (frmChoice.ShowDialog(this) != DialogResult.OK)
		            return;
		        copyFlags = (OrderDAO.GenerateOrderFromOrderFlags) frmChoice.Result;
                SaveSettingInt("CopyingOfferPricesOptFlag", frmChoice.Result);
		    }

            try
            {
                // The copy is made for the current warehouse and user. It opens with
                // DeleteIfCancel, and the grid then tries to select the new row.
                int newOrderID = m_dao.CreateDocumentCopy(currentOrderID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, copyFlags);
				Program.g_FormaGlowna.OtworzDokument(newOrderID, m_documentType, frmMain.OpenDocumentFlags.DeleteIfCancel);
                dgDocuments.SelectRowWithID(newOrderID);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

		private void btnPDF_Click(object sender, EventArgs e)
		{
			List<object> rowsID = this.dgDocuments.GetSelectedRowsIDs();
			if (rowsID.Count == 0) return;
			// Every selected row ID goes to the inherited GeneratePDF together with this form's
			// document type.
			GeneratePDF(rowsID, this.m_documentType);
		}

		private void dgDocuments_DGCEditCellValueChanged(object sender, magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs e)
		{
			try
			{
				// The dedicated column list is fetched again on each edit. The edited grid column
				// is matched by Name, and the value is written to the mapped database column
				// dedCol.Column.
				List<DedicatedColumn> orderDedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns(
					"Orders", true, m_documentType);
				foreach (DedicatedColumn dedCol in orderDedCols)
				{
					if (dedCol.Name == e.ColumnName)
					{
						m_dao.Update(e.RowID, dedCol.Column, e.Value);
					}
				}
			}
			catch(Exception exc)
			{
				Trace.TraceError("Błąd podczas ustawiania wartości pola DGC: " + exc);
				e.ErrorMsg = exc.Message;
				e.Cancel = true;
			}
		}

		private void dgDocuments_DGCEditCellValidating(object sender, magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs e)
		{
			// Archive rows cannot be edited; the edit is cancelled with no message.
			if (chkArchive.Checked)
			{
				e.Cancel = true;
				return;
			}

			try
			{
				// m_manager decides per document; a false result cancels the edit with a
				// translated message.
				if (!m_manager.CanEdit(e.RowID))
				{
					e.ErrorMsg = T.R("Nie można edytować dokumentu.");
					e.Cancel = true;
				}
			}
			catch (Exception exc)
			{
				Trace.TraceError("Błąd podczas walidacji ręcznej zmiany wartości DGC: " + exc);
				e.ErrorMsg = exc.Message;
				e.Cancel = true;
			}
		}

		private void btnDocumentRelations_Click(object sender, EventArgs e)
		{
			// Works on one selected row only; -1 means no selection.
			int id = dgDocuments.GetSelectedRowID();
			if (id == -1) return;

			frmRelationsVisualization frm = new frmRelationsVisualization(id, m_documentType);
			Program.g_FormaGlowna.OtworzFormeMDI(frm);
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			// Imports with the Zamowienia template. DefaultPrice is passed as the price callback
			// for imported items.
			var frmImport = new magazyn.Forms.Documents.Import.frmImportMultipleDocuments(
				SzablonyImportu.Zamowienia(false), -1, m_documentType, DefaultPrice);

			frmImport.ImportAsSerials = false;
			// The list reloads, without keeping the selection, each time the import form reports a
			// loaded document.
			frmImport.DocumentLoadedEventHandler += this.btnImport_DocumentLoadedEventHandler;

			Program.g_FormaGlowna.OtworzFormeMDI(frmImport);
		}

		private void btnImport_DocumentLoadedEventHandler(object sender, EventArgs e)
		{
			dgDocuments.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
		}

		/// <summary>
		/// Price for an item ID and quantity at the current time, for this form's document type. It
		/// is used by the import form.
		/// </summary>
		public decimal DefaultPrice(int id, decimal qty)
		{
			return ArticlesHelper.Instance.GetDefaultPriceForDocument(id, qty, DateTime.Now, DocumentType);
		}
		
		private void btnUpdateDocumentFields_Click(object sender, EventArgs e)
		{
			var frm = new frmUpdateDocumentFields(m_documentType);
			frm.ShowDialog(this);
			// The grid reloads after the dialog closes, whatever result it returned.
			dgDocuments.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
		}

		private void mnuGenerateWZ_Click(object sender, EventArgs args)
		{
			var selectedDocsIDs = dgDocuments.GetSelectedRowsIDsInt();
			if (selectedDocsIDs.Count == 0)
				return;

			try
			{
				// The user picks whether only unrealized quantities or all quantities are copied,
				// and cancelling stops here. The chosen value is cast to
				// GenerateWZfromOrdersFlags.
				var frmChoice = new frmChoice(T.R("Proszę wybrać tryb kopiowania ilości z zamówień źródłowych:"));
				frmChoice.AddOption(T.R("Tylko niezrealizowane"), (int)OrderDAO.GenerateWZfromOrdersFlags.CopyOnlyQtysToRealize, true);
				frmChoice.AddOption(T.R("Wszystkie - również już zrealizowane"), (int)OrderDAO.GenerateWZfromOrdersFlags.CopyAllQtys);
				if (frmChoice.ShowDialog(this) != DialogResult.OK)
					return;

				// All selected orders produce a single WZ of type Sprzedaz, which opens with
				// DeleteIfCancel.
				int extDocID = m_dao.GenerateWZfromOrders(selectedDocsIDs, RRM.Sprzedaz, Ustawienia.IdUzytkownika, (OrderDAO.GenerateWZfromOrdersFlags)frmChoice.Result);
				Program.g_FormaGlowna.OtworzDokument(extDocID, RRM.Sprzedaz, frmMain.OpenDocumentFlags.DeleteIfCancel);

				var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
				// Items that need serial numbers were added with quantity 0, so the user is told
				// which document to edit.
				if (dao.ContainsItemsThatRequireSN(extDocID))
				{
					MsgBox.ShowWarning("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", dao.GetNumber(extDocID));
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
			}
		}

		private void mnuGenerateBulkFV_Click(object sender, EventArgs args)
		{
			var selectedDocsIDs = dgDocuments.GetSelectedRowsIDsInt();
			if (selectedDocsIDs.Count == 0)
				return;

			// A result of Question stops here without generating anything.
			InvoiceAlgorithms invAlg = UIHelper.GetInvoiceAlgorithm(true);
			if (invAlg == InvoiceAlgorithms.Question)	// zmienilismy ustawienia uzytkownika
				return;

			try
			{
				// All selected orders are merged into one Faktura. The foreign-currency hint below
				// checks only the first selected order.
				int newInvID = m_dao.GenerateInvoiceFromOrders(selectedDocsIDs, DocumentType, RRM.Faktura, invAlg);
				Program.g_FormaGlowna.OtworzDokument(newInvID, RRM.Faktura);

				if(m_dao.IsForeignCurrencyDocument(selectedDocsIDs[0], m_documentType))
                    MsgBox.ShowInfo("Uwaga: ceny na wygenerowanej fakturze należy przeliczyć zgodnie z odpowiednim kursem waluty.");
                
			}
			catch (LMValidationException)
			{
				MsgBox.ShowWarning("Generowanie zbiorczej faktury jest możliwe tylko dla dokumentów od tego samego kontrahenta, o tej samej walucie i typie oraz pochodzących z jednego magazynu");
			}
			catch (Logika.Exceptions.VatRateException)
			{
				MsgBoxDgc.ShowWarningQ("Poniższe towary w zaznaczonych dokumentach występują z różnymi stawkami VAT.",
					db.R("Orders.OrdersItemsVatMismatch.sql").Replace("@Orders", ListHelper.ToString(selectedDocsIDs)), "IDItem");
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
			}
		}

		private void mnuGenerateFV_Click(object sender, EventArgs args)
		{
			GenerateFvPar(RRM.Faktura);
		}

		private void mnuGeneratePar_Click(object sender, EventArgs args)
		{
			GenerateFvPar(RRM.Paragon);
		}

		private void GenerateFvPar(RRM dstDocType)
		{
			var selectedDocsIDs = dgDocuments.GetSelectedRowsIDsInt();
			if (selectedDocsIDs.Count == 0)
				return;

			// AutoGenerateWZ set to Auto always generates WZ, Ask asks once for the whole run, and
			// any other value never generates it.
			bool genWZ = Ustawienia.AutoGenerateWZ == AutoNeverAsk.Auto;
			if (Ustawienia.AutoGenerateWZ == AutoNeverAsk.Ask)
				if (MsgBox.ShowQuestion("Czy dla wygenerowanych dokumentów sprzedaży generować dokumenty WZ?") == DialogResult.Yes)
					genWZ = true;
                
			var orders = new List<Order>();
			foreach (int id in selectedDocsIDs)
			{
				orders.Add((Order)m_dao.GetDocument(new DocumentID(id, m_dao.GetDocumentType(id))));
			}
			// sortowanie po datach
			orders.Sort((x, y) => x.Date.CompareTo(y.Date));

			var fiscalDocNumbsToItemsWithSNs = new List<string>();
			var printerID = -1;
			// Fiscal printing is offered only for receipts with the setting on. No printers for
			// this machine, or a cancelled choice, ends the method before any document is
			// generated.
			if (dstDocType == RRM.Paragon && Ustawienia.UseFiscalPrintoutsOnReceipt)
			{
				if (MsgBox.ShowQuestion("Czy wydrukować wygenerowane paragony na drukarce fiskalnej?") == DialogResult.Yes)
				{
					var selectPrinterFrm = new frmComboInput(T.R("Wybór drukarki fiskalnej"), T.R("Proszę wybrać drukarkę fiskalną na której zostaną wydrukowane zaznaczone paragony."));
					foreach (int currPrinterID in FiscalPrinterManager.Instance.GetPrintersForCurrentMachine())
					{
						selectPrinterFrm.AddItem(FiscalPrinterManager.Instance.GetPrinterName(currPrinterID), currPrinterID);
					}
					if (selectPrinterFrm.ItemCount == 0 || selectPrinterFrm.ShowDialog(this) != DialogResult.OK)
						return;

					printerID = selectPrinterFrm.GetSelectedValue<int>();
				}
			}

		    try
		    {
                
		        var invDAO = (InvoiceDAO) DocumentDAOFactory.CreateDAO(dstDocType);
		        var invManager = (InvoiceManager) DocumentManagerFactory.CreateManager(RRM.Faktura);
		        var generatedDocuments = new List<int>();
		        int receiptPrintedCounter = 0;
		        bool askedForRecalculate = false;
		        bool shouldRecalculate = false;
		        foreach (var order in orders)
		        {
		            // An order that already has a related document of the target type is skipped
		            // with a warning; the others go on.
		            int invoiceID = m_dao.FindRelatedDocument(order.ID, order.Type, dstDocType);
		            if (invoiceID != -1)
		            {
		                MsgBox.ShowWarning("Faktura powiązana z zamówieniem @1 już istnieje: @2", order.Number,
		                    invDAO.GetNumber(invoiceID));
		                continue;
		            }

                    // Each order has its own try, so one failure is reported and the loop moves on
                    // to the next order.
                    try
                    {
		                invoiceID = m_dao.GenerateDocument(order.ID, order.Type, dstDocType, Ustawienia.IdUzytkownika);
		                generatedDocuments.Add(invoiceID);

		                // A WZ is built from the new invoice in the current warehouse and given
		                // automatic remarks. Order realizations are then updated from the invoice.
		                // WZ documents with serial-number items are collected for one warning at
		                // the end.
		                if (genWZ && invoiceID != -1)
		                {
		                    var extDocID = invDAO.GenerateWZFromInvoice(invoiceID, RRM.Sprzedaz,
		                        Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
		                    if (extDocID != -1)
		                    {
		                        var docDao = (DocumentDAO) DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
		                        docDao.SetDocumentRemarks(extDocID, T.R("Dokument utworzony automatycznie na podstawie faktury"));
		                        m_dao.UpdateOrderStatus(new DocumentID(invoiceID, dstDocType),
		                            OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);
		                        if (docDao.ContainsItemsThatRequireSN(extDocID))
		                        {
		                            fiscalDocNumbsToItemsWithSNs.Add(docDao.GetNumber(extDocID));
		                        }
		                    }
		                }

		                // With Ustawienia.SelviVik on, the invoice dates are set to the source
		                // order's date.
		                if (Ustawienia.SelviVik)
		                {
		                    invDAO.UpdateInvoiceDates(invoiceID, order.Date);
		                }

		                if (m_dao.IsForeignCurrencyDocument(order.ID, order.Type))
		                {
		                    // The currency question is asked only on the first foreign-currency
		                    // order, and that answer is reused for the rest. The rate date is the
		                    // invoice date minus one day, so an invoice dated the 10th uses the
		                    // 9th.
		                    if (!askedForRecalculate)
		                    {
		                        askedForRecalculate = true;
		                        shouldRecalculate =
		                            MsgBox.ShowQuestion(
		                                "Generujesz fakturę w walucie obcej. Czy ustawić kurs waluty na kurs z dnia poprzedzającego dokument oraz przliczyć ceny?"
		                                ) == DialogResult.Yes;
		                    }
		                    if (shouldRecalculate)
		                    {
		                        var inv = (Invoice) invDAO.GetDocument(invoiceID);
		                        try
		                        {
		                            // The wait cursor is reset on both success and failure, and a
		                            // failed recalculation does not stop generation.
		                            this.Cursor = Cursors.WaitCursor;
		                            invManager.UpdateCurrencyRateAndRecalculate(inv.ID, inv.Date.AddDays(-1));
		                            this.Cursor = Cursors.Default;
		                        }
		                        catch (Exception exc)
		                        {
		                            this.Cursor = Cursors.Default;
		                            MsgBox.ShowError(exc,
		                                "Nie udało się przeliczyć cen na fakturze @1: @2", inv.Number,
		                                exc.Message);
		                        }
		                    }
		                }

		                if (printerID != -1)
		                {
		                    // CancelPrinting sets printerID to -1, which stops printing for the
		                    // remaining orders while generation goes on.
		                    PrintOnFiscalPrinterResults result = PrintOnFiscalPrinter(invoiceID, printerID);
		                    if (result == PrintOnFiscalPrinterResults.Printed)
		                        receiptPrintedCounter++;
		                    else if (result == PrintOnFiscalPrinterResults.CancelPrinting)
		                        printerID = -1;
		                }
		            }
		            catch (Exception ex)
		            {
		                MsgBox.ShowError(ex, "Nie udało się wygenerować faktury z zamówienia @1: @2", order.Number, ex.Message);
		            }
		        }
                    
		        // The summary appears only if something was generated. A read-only invoice list
		        // then opens, filtered by SQL to the generated IDs.
		        if (generatedDocuments.Count > 0)
		        {
		            var resultText = Str.Fmt(T.R("Wygenerowano dokumentów: @1"), generatedDocuments.Count);
		            if (receiptPrintedCounter > 0)
		                resultText += Environment.NewLine +
		                              Str.Fmt(T.R("Wydrukowano paragonów: @1"), receiptPrintedCounter);
		            MsgBox.ShowInfo(resultText);

		            frmInvoices frmGeneratedInvs = new frmInvoices(dstDocType);
		            frmGeneratedInvs.SearchQuery = db.R("Invoices.InvoicesDetailedForIDS.sql").Replace("@IDS",
		                ListHelper.ToString(generatedDocuments));
		            frmGeneratedInvs.Text = T.R("Wygenerowane dokumenty sprzedaży");
		            frmGeneratedInvs.EnableModify = false;
		            Program.g_FormaGlowna.OtworzFormeMDI(frmGeneratedInvs);
		            if (fiscalDocNumbsToItemsWithSNs.Count > 0)
		            {
		                MsgBox.ShowWarning(
		                    "W wygenerowanych dokumentach towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokumenty @1.",
		                    ListHelper.ToString(fiscalDocNumbsToItemsWithSNs));
		            }
		        }
		    }
		    catch (Exception ex)
		    {
		        MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
		    }
		}

		/// <summary>
		/// Returns Printed only when PrintReceiptOnFiscalPrinter reports success; a false result
		/// falls through to NotPrinted. Timeouts, and FPException without NeedToShowStacktrace,
		/// return CancelPrinting so the caller stops printing. Any other exception shows an error
		/// and returns NotPrinted. The printer is disposed by the using block, and the finally
		/// block resets the cursor.
		/// </summary>
		private PrintOnFiscalPrinterResults PrintOnFiscalPrinter(int invID, int printerID)
		{
			var receiptMgr = (ReceiptManager)DocumentManagerFactory.CreateManager(RRM.Paragon);
			Invoice documentToPrint = (Invoice)receiptMgr.InvDAO.GetDocument(invID);
			try
			{
				this.Cursor = Cursors.WaitCursor;
				using (IFiscalPrinter printer = FiscalPrinterFactory.CreatePrinter(printerID))
				{
					if (receiptMgr.PrintReceiptOnFiscalPrinter(printer, documentToPrint))
						return PrintOnFiscalPrinterResults.Printed;
				}
			}
			catch (Exception ex) when (ex is TimeoutException || (ex is FPException && !((ex as FPException).NeedToShowStacktrace)))
			{
				this.Cursor = Cursors.Default;
				MsgBox.ShowWarning("Nie udało się wydrukować paragonu @1: @2 \n Pomijam drukowanie pozostałych paragonów.", documentToPrint.Number, ex.Message);
				return PrintOnFiscalPrinterResults.CancelPrinting;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				MsgBox.ShowError(ex, "Nie udało się wydrukować paragonu @1: @2", documentToPrint.Number, ex.Message);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			return PrintOnFiscalPrinterResults.NotPrinted;
		}
		private enum PrintOnFiscalPrinterResults { Printed, NotPrinted, CancelPrinting }

		private void mnuGenerateAndSendFV_Click(object sender, EventArgs args)
		{
			if (Ustawienia.CurrentUser.EmailPassword == "")
			{
				MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
				return;
			}

			// At least one selected order is needed.
			List<int> ids = this.dgDocuments.GetSelectedRowsIDsInt();
			if (ids.Count == 0)
				return;

			// The generate-and-send dialog makes Faktura documents from the selected orders. The
			// grid reloads after it closes, whatever the dialog returned.
			frmGenerateAndSend frm = new frmGenerateAndSend(ids, m_documentType, RRM.Faktura);

			frm.ShowDialog(this);
			dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
		}

		private void btnRefreshStatus_Click(object sender, EventArgs e)
		{
			try
			{
				// Both the generation and realization statuses are recalculated for each selected
				// order. An exception stops the remaining orders and skips the reload.
				foreach (var id in dgDocuments.GetSelectedRowsIDsInt())
					m_dao.UpdateOrderStatusInternal(new DocumentID(id, m_documentType), OrderDAO.UpdateOrderStatusFlags.UpdateGenerations | OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);
				dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
			}
			catch (Exception exc)
			{
				MsgBox.ShowExceptionMonit(exc);
			}
		}

		private void chkArchive_Click(object sender, EventArgs e)
		{
			var showArchived = chkArchive.Checked;
			// Switching to an empty archive is undone at once: the toggle is unchecked and the
			// view stays as it was.
			if (showArchived && !m_dao.ExistArchivedDocuments())
			{
				MsgBox.ShowInfo("Archiwum jest puste.");
				chkArchive.Checked = false;
				return;
			}

			// In archive view, delete and edit are removed from the toolbar rather than just
			// disabled, while the other actions are disabled.
			gridToolbar.BtnDeleteRow.Available = !showArchived;
			gridToolbar.BtnEditRow.Available = !showArchived;
			gridToolbar.BtnAddRow.Enabled = !showArchived;
			btnImport.Enabled = !showArchived;
			btnPDF.Enabled = !showArchived;
			btnCopy.Enabled = !showArchived;
			mnuGenerate.Enabled = mnuGenerateAndSend.Enabled = !showArchived;
			btnRefreshStatus.Enabled =
			btnDocumentRelations.Enabled = !showArchived;
			// Both the DAO and the manager's OrdDAO switch to archive mode, and BindGrid then
			// picks the archived query because chkArchive is checked.
			this.m_dao.IsArchive = showArchived;
			this.m_manager.OrdDAO.IsArchive = showArchived;
			BindGrid(false);
		}

		private void mnuChangeStatus_Click(object sender, EventArgs e)
		{
			// IDs are captured before the dialog opens; the chosen status ID is applied to all of
			// them.
			var ids = dgDocuments.GetSelectedRowsIDsInt();
			var frmChoice = new frmComboInput(T.R("Zmiana statusu zamówień"), T.R("Status zamówienia"));
			frmChoice.AddItemsRange(m_dao.GetAvailableStatuses());
			
			if (frmChoice.ShowDialog(this) == DialogResult.OK)
			{
				ChangeSelectedDocumentsProperty(ids, frmChoice.GetSelectedValue<int>(), (id, newValue) => m_dao.SetOrderStatus(id, (int)newValue));
			}
		}

		private void mnuChangePaymentType_Click(object sender, EventArgs e)
		{
			var ids = dgDocuments.GetSelectedRowsIDsInt();
			var frmChoice = new frmComboInput(T.R("Zmiana rodzaju płatności"), T.R("Rodzaj płatności"));
			frmChoice.AddItemsRange(PaymentTypesDAO.Instance.GetValuesAsComboItems());

			if (frmChoice.ShowDialog(this) == DialogResult.OK)
			{
				// The selected payment type's int value is applied to every captured ID.
				ChangeSelectedDocumentsProperty(ids, frmChoice.GetSelectedValue<int>(), (id, newValue) => m_dao.SetPaymentType(id, (int)newValue));
			}
		}

		private void mnuChangeRemarks_Click(object sender, EventArgs e)
		{
			var ids = dgDocuments.GetSelectedRowsIDsInt();
			var frmInput = new frmTextInput(T.R("Zmiana uwag dokumentów"), T.R("Uwagi"), "", 2000) { Multiline = true };

			if (frmInput.ShowDialog(this) == DialogResult.OK)
			{
				// The entered text replaces the remarks on every captured document.
				ChangeSelectedDocumentsProperty(ids, frmInput.Result, (id, newValue) => m_dao.SetDocumentRemarks(id, (string)newValue));
			}
		}

		/// <summary>
		/// Every change runs between BeginTransaction and CommitTransaction. Documents that are
		/// locked, or blocked for their date, are warned about and left unchanged, while the rest
		/// are still changed. An exception rolls back the whole run, including changes made earlier
		/// in the loop. The grid reloads in every case, even for an empty ID list.
		/// </summary>
		private void ChangeSelectedDocumentsProperty(List<int> ids, object newValue, Action<int, object> changer)
		{
			try
			{
				db.BeginTransaction();
				foreach (int rowID in ids)
				{
					if (LocksDAO.Instance.IsLocked(rowID, LockTypes.Order) || this.m_dao.IsDocumentBlocked(rowID, this.DocumentType, this.m_dao.GetDocumentDate(rowID)))
					{
						MsgBox.ShowWarning("Nie można modyfikować dokumentu @1.", this.m_dao.GetNumber(rowID));
					}
					else
					{
						changer(rowID, newValue);
					}
				}
				db.CommitTransaction();
			}
			catch (Exception ex)
			{
				db.RollbackTransactionSafe();
				MsgBox.ShowExceptionMonit(ex);
			}

			dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
		}
	}
}
