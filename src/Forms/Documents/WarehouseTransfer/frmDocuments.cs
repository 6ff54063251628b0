/*
 * Shows the documents of one RRM kind for the current warehouse in a paged grid, either as a
 * working list or, in select mode, as a picker whose chosen row IDs the caller reads from
 * SelectedIDs after an OK result. Construct fixes the kind, its template and DAO, then decides
 * which toolbar items exist from the kind, the permissions and the settings; Load binds the grid
 * through ReloadDocuments, which chooses the query text. The toolbar handlers call m_dao, open
 * editor or generator forms and then reload the grid, keeping the current page where they can.
 * btnArchive.Checked is shared state: it switches the query, the DAO's IsArchive flag and which
 * actions are usable. A handler added to the static Magazyny.ZmodyfikowanoDaneRuchowEvent in
 * Construct is removed again in frmDocuments_FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Import;
using magazyn.Forms.Documents.WarehouseTransfer.Helpers;
using magazyn.Forms.Reports;
using magazyn.Forms.Utils;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Properties;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
  public partial class frmDocuments : SelvaRioDocumentsForm
  {
    /// <summary>
    /// Filled only by btnClose_Click in select mode, with the int IDs of the selected rows; the
    /// caller reads it through SelectedIDs once the dialog returns OK.
    /// </summary>
    private List<int> m_selectedIDs = new List<int>();
    /// <summary>
    /// Passed to Bind only on the custom-query path, that is, when Query has been given a non-empty
    /// text.
    /// </summary>
    private List<SqlParameter> m_sqlParameters = new List<SqlParameter>();
    /// <summary>
    /// Created in Construct from DocumentDAOFactory for this form's kind and cast to DocumentDAO;
    /// the cast throws if the factory returns another IDocumentDAO type. btnArchive_Click switches
    /// its IsArchive flag.
    /// </summary>
    private DocumentDAO m_dao;
    private bool m_selectMode;
    /// <summary>
    /// Becomes true only at the end of frmDocuments_Load, so RefreshBlockButton ignores selection
    /// changes raised while the grid is first bound.
    /// </summary>
    private bool m_initialized;

    /// <summary>
    /// Looked up from DocumentTypeManager by kind; its Name goes into the title, its ShortName into
    /// the saved date-filter setting key, and its base type picks the icon.
    /// </summary>
    private DocumentType m_documentTemplate;
    public DocumentType DocumentTemplate
    {
      get { return m_documentTemplate; }
    }

    /// <summary>
    /// Null by default; when set to non-empty text, ReloadDocuments binds this text as it is, with
    /// m_sqlParameters, and skips the kind-based query choice and the column hiding.
    /// </summary>
    private string m_query = null;

    public List<int> SelectedIDs
    {
      get { return m_selectedIDs; }
      set { m_selectedIDs = value; }
    }


    /// <summary>
    /// Setting a query also hides btnArchive, because with m_query non-empty ReloadDocuments binds
    /// before it ever reads btnArchive.Checked, so the toggle would not change the list. Set it
    /// before Load for it to affect the first bind.
    /// </summary>
    public string Query
    {
      get { return m_query; }
      set 
      { 
        m_query = value; 
        btnArchive.Visible = false;
      }
    }
    
    public List<SqlParameter> SqlParameters
    {
      get { return m_sqlParameters; }
      set { m_sqlParameters = value; }
    }

    public bool Multiselect
    {
      get { return dgDocuments.MultiSelect; }
      set { dgDocuments.MultiSelect = value; }
    }

    /// <summary>
    /// Construct hides btnCopy for select mode and several kinds; setting this after construction
    /// overrides that choice.
    /// </summary>
    public bool ShowBtnCopy
    {
      get { return btnCopy.Visible; }
      set { btnCopy.Visible = value; }
    }

    /// <summary>
    /// Construct for standard use
    /// </summary>
    /// <param name="documentKind">Rodzaj dokumentu</param>
    public frmDocuments(RRM documentKind)
    {
      Construct(documentKind, false);
    }

    /// <summary>
    /// Construct for use where a document has to be chosen
    /// </summary>
    /// <param name="documentKind"></param>
    /// <param name="selectMode"></param>
    public frmDocuments(RRM documentKind, bool selectMode)
    {
      Construct(documentKind, selectMode);
    }

    /// <summary>
    /// Field setup comes before InitializeComponent, and every control change comes after it, since
    /// the controls only exist once it has run. For example, a Dostawa list in normal mode gets up
    /// to four generate items, a title ending in the "lista dokumentów" text, and the copy, import
    /// and block buttons, but not the report or show-all buttons.
    /// </summary>
    private void Construct(RRM documentKind, bool selectMode)
    {
      m_selectMode = selectMode;
      m_documentType = documentKind;
      m_documentTemplate = DocumentTypeManager.Instance[documentKind];
      m_dao = (DocumentDAO) DocumentDAOFactory.CreateDAO(documentKind);

      // The designer gives the grid a session keyed "_DynamicGridCtrl"; that key is replaced
      // below.
      InitializeComponent();
      T.Translate(this);

      if (m_selectMode)
      {
        Text = T.R(m_documentTemplate.Name) + " - " + T.R("wybierz dokument");
      }
      else
      {
        Text = T.R(m_documentTemplate.Name) + " - " + T.R("lista dokumentów");
      }

      Icon = ResourcesUtils.GetIconForDocumentType(m_documentTemplate.GetBaseType());

      // Static event; frmDocuments_FormClosed removes the handler so a closed form no longer
      // reloads its grid.
      Magazyny.ZmodyfikowanoDaneRuchowEvent += Magazyny_ZmodyfikowanoDaneRuchowEvent;

      // Switching to Predefined mode and appending the kind's session key string gives each
      // document kind a distinct grid session key.
      dgDocuments.Session.KeyMode = SessionKeyModes.Predefined;
      dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();
      if (m_selectMode)
        dgDocuments.BlockSaveSettings = true;

      // The ID columns stay in the data although hidden; IDRuchuMagazynowego is the key column
      // given to every Bind call.
      dgDocuments.HideColumn("IDMagazynu");
      dgDocuments.HideColumn("IDKontrahenta");
      dgDocuments.HideColumn("IDRodzajuRuchuMagazynowego");
      dgDocuments.HideColumn("IDRuchuMagazynowego");
      // Value columns are hidden when price visibility is off, and rate columns when currencies
      // are not used; ReloadDocuments hides further currency columns under the same setting.
      if (!Ustawienia._WidocznoscCen())
      {
        dgDocuments.HideColumn("Wartość Dokumentu");
        dgDocuments.HideColumn("Wartość Przeceniona");
      }

      if (!Ustawienia.UseCurrenciesOnWT)
      {
        dgDocuments.HideColumn("Kurs");
        dgDocuments.HideColumn("Data kursu");
      }

      // Newest documents first by default: sorted on Data, descending.
      dgDocuments.SortedColumn = "Data";
      dgDocuments.SortAscending = false;

      // For Kompletacja the account link uses the "Pracownik" column in place of the designer's
      // "Kontrahent".
      if (m_documentType == RRM.Kompletacja)
        dgDocuments.LinkAccountNameColumn = "Pracownik";

      // Generate items depend on the source kind and on permission: Dostawa can get WZ, RW, KM and
      // FVZ targets, Sprzedaz only Faktura, ZmianaLokalizacji three targets, and PrzesuniecieMM
      // one RW target whose handler first checks the destination warehouse.
      if (m_documentType == RRM.Dostawa)
      {
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ"))
          AddGenerateButton(RRM.Sprzedaz);
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj RW"))
          AddGenerateButton(RRM.RozchodWewnetrzny);
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj KM"))
          AddGenerateButton(RRM.Kompletacja);
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj FVZ"))
          AddGenerateButton(RRM.FakturaZakupowa);
      }
      else if (m_documentType == RRM.Sprzedaz)
      {
        if (PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetAddDocumentOperationName(RRM.Faktura)))
          AddGenerateButton(RRM.Faktura);
      }
      else if (m_documentType == RRM.ZmianaLokalizacji)
      {
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ"))
          AddGenerateButton(RRM.Sprzedaz);
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj KM"))
          AddGenerateButton(RRM.Kompletacja);
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj RW"))
          AddGenerateButton(RRM.RozchodWewnetrzny);
      }
      else if (m_documentType == RRM.PrzesuniecieMM && PermissionsDAO.Instance.IsOperationAllowed("Dodaj MM"))
        AddGenerateButton(RRM.RozchodWewnetrzny, GenerateRWfromMM);

      // With no item added, as for Remanent or a user lacking all the permissions, the Generate
      // dropdown is hidden.
      drpBtnGenerate.Visible = drpBtnGenerate.DropDownItems.Count > 0;

      DedicatedColumnHelper.HideLimitedDedicatedColumns(dgDocuments, m_documentType, "RuchMagazynowy");

      WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);

      gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);

      // The picker form keeps no saved size, centres on its parent, relabels Close as OK and shows
      // the Cancel button, which the designer set as the form's CancelButton with a Cancel result;
      // add, edit, delete, import and archive are removed.
      if (m_selectMode)
      {
        SizePersistenceFlags = SPF_IGNORE_ALL;
        StartPosition = FormStartPosition.CenterParent;
        btnClose.Text = "OK";
        btnCancel.Visible = true;

        gridToolbar.ShowBtnAddRow = false;
        gridToolbar.ShowBtnDeleteRow = false;
        gridToolbar.ShowBtnEditRow = false;

        btnImport.Visible = false;
        btnArchive.Visible = false;
      }
      else if (!PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetAddDocumentOperationName(m_documentType)))
        btnImport.Visible = false;

      // The period filter works on the Data column; the chosen index is saved on close and
      // restored in frmDocuments_Load.
      gridToolbar.AddDateFilterPeriods(T.R("Data dokumentu") + ": ", "Data",
        new string[] { GridToolbarCtrl.PERIOD_ALL, GridToolbarCtrl.PERIOD_THIS_YEAR, GridToolbarCtrl.PERIOD_THIS_MONTH,
          GridToolbarCtrl.PERIOD_LAST_MONTH, GridToolbarCtrl.PERIOD_THIS_WEEK, GridToolbarCtrl.PERIOD_LAST_SEVEN_DAYS, 
          GridToolbarCtrl.PERIOD_TODAY, GridToolbarCtrl.PERIOD_OTHER });

      if (m_selectMode || m_documentType == RRM.Remanent || m_documentType == RRM.PrzesuniecieMM || m_documentType == RRM.Korekta || m_documentType == RRM.ZmianaLokalizacji || m_documentType == RRM.ZmianaNrSerii)
      {
        btnCopy.Visible = false;
      }

      // Hides only the "import documents" item; the field-update item is handled by the check just
      // below.
      if (m_documentType == RRM.ZmianaLokalizacji || m_documentType == RRM.ZmianaNrSerii)
      {
        btnImportDocuments.Visible = false;
      }

      // Document field updates are offered only for Sprzedaz and ZwrotOdOdbiorcy lists.
      if (!m_documentType.In(RRM.Sprzedaz, RRM.ZwrotOdOdbiorcy))
        btnUpdateDocumentFields.Visible = false;

      if (m_documentType != RRM.Remanent)
        btnShowInventoryReport.Visible = false;

      //allowed only in MM documents list
      if (m_selectMode || m_documentType != RRM.PrzesuniecieMM)
        btnShowAll.Visible = false;

      if (DocumentType == RRM.Kompletacja)
        btnBlock.Visible = false;

    }

    /// <summary>
    /// Reloads only when the grid is already bound and the event concerns this form's kind, keeping
    /// the page and the selection.
    /// </summary>
    void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
    {
      if (dgDocuments.IsBinded && e.RodzajRuchu == m_documentType)
        dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
    }

    /// <summary>
    /// A stored index of -1 means none was saved. Example: stored index 2 gives dryBind true, then
    /// period 2 is applied to Data and the first page is loaded with that filter; with -1 the
    /// normal bind runs and no filter is applied.
    /// </summary>
    private void frmDocuments_Load(object sender, EventArgs e)
    {

      int storedIndex = LoadSettingInt(m_documentTemplate.ShortName + "DocumentDateFilterIndex");
      bool dryBind = storedIndex != -1;

      ReloadDocuments(dryBind);

      if (storedIndex != -1)
      {
        gridToolbar.SetDateFilterSelectedIndex("Data", storedIndex);
        dgDocuments.ReloadData(ReloadDataType.LoadFirstPage);
      }

      m_initialized = true;
    }

    /// <summary>
    /// Chooses the query text: the archive flag is tested first and wins over the kind, then the
    /// kinds in turn, with a general query as the last case. columnsCount stays 0, so the threshold
    /// is 7 for archive and Przecena, 8 for Kompletacja, and 5 for all others.
    /// </summary>
    private void ReloadDocuments(bool dryBind)
    {
      int columnsCount = 0;
      int hiddenColumnsThreshold = 7;

      string query = null;

      // Custom-query path: it returns before the threshold and the setting-driven column hiding,
      // and calls the Bind overload without dryBind.
      if (!string.IsNullOrEmpty(m_query))
      {
        dgDocuments.Bind(m_query, "IDRuchuMagazynowego", m_sqlParameters.ToArray());
        return;
      }

      // Archive mode ignores the kind, so every kind's archive list uses the same query text.
      if (this.btnArchive.Checked)
      {
        query = db.R("RuchMagazynowy.DokumentyArchiwum.sql");
        hiddenColumnsThreshold = 7;
      }
      else if (m_documentType == RRM.Przecena)
      {
        query = db.R("RuchMagazynowy.Przeceny.sql");
        hiddenColumnsThreshold = 7;
      }
      else if (m_documentType == RRM.PrzesuniecieMM || m_documentType == RRM.ZmianaLokalizacji ||
          m_documentType == RRM.ZmianaNrSerii)
      {
        query = db.R("RuchMagazynowy.PrzesunieciaMM.sql");
        hiddenColumnsThreshold = 5 + columnsCount;
      }
      else if (m_documentType == RRM.Dostawa)
      {
        query = db.R("RuchMagazynowy.DokumentyPZ.sql");
        hiddenColumnsThreshold = 5 + columnsCount;
      }
      else if (m_documentType == RRM.Kompletacja)
      {
        query = db.R("RuchMagazynowy.Assemblies.sql");
        hiddenColumnsThreshold = 8;

        // The document-state column is shown only when assembly rollback is allowed by the
        // settings.
        if (!Ustawienia.AllowRollbackAssemblyDocuments)
          dgDocuments.HideColumn("Stan dokumentu");
      }
      else if (m_documentType == RRM.Sprzedaz)
      {
        query = db.R("RuchMagazynowy.DokumentyWZ.sql");
        hiddenColumnsThreshold = 5 + columnsCount;
      }
      else if (m_documentType == RRM.BilansOtwarcia)
      {
        query = db.R("RuchMagazynowy.DokumentyBO.sql");
        hiddenColumnsThreshold = 5 + columnsCount;
      }
      else
      {
        query = db.R("RuchMagazynowy.Dokumenty.sql");
        hiddenColumnsThreshold = 5 + columnsCount;
      }

      // Setting-driven hiding runs on every reload, including archive reloads.
      if (!Ustawienia.RodzajeTransportu)
      {
        dgDocuments.HideColumn("Rodzaj transportu");
        dgDocuments.HideColumn("Numer transportu");
      }

      if (!Ustawienia.GrupyKosztow)
        dgDocuments.HideColumn("Grupa kosztów");

      if (!Ustawienia.UseCurrenciesOnWT)
      {
        dgDocuments.HideColumn("Wartość w walucie obcej");
        dgDocuments.HideColumn("Waluta dokumentu");
      }

      // The threshold is assigned before Bind so the bind can use it.
      dgDocuments.HiddenColumnsThreshold = hiddenColumnsThreshold;
      // @ShowOtherDocs is true only when btnShowAll is checked and the kind is PrzesuniecieMM; the
      // warehouse parameter is the warehouse current at bind time, not when the form was built.
      dgDocuments.Bind(query, "IDRuchuMagazynowego", dryBind,
        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
        new SqlParameter("@RodzajRuchu", m_documentType.TypeID),
        new SqlParameter("@Lang", T.Language),
        new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly),
        db.Par("@ShowOtherDocs", (btnShowAll.Checked && m_documentType == RRM.PrzesuniecieMM)));
    }

    /// <summary>
    /// Adding is refused while the archive is shown; -1 marks a new document for
    /// LoadWarehouseElementsForm.
    /// </summary>
    private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
    {
      //Nie mozna dodac dokumentu w archiwum
      if (btnArchive.Checked)
        return;

      LoadWarehouseElementsForm(true, -1);
    }

    /// <summary>
    /// Negative IDs are ignored; the archive flag is passed on so an archived document opens in
    /// archive mode.
    /// </summary>
    private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
    {
      if (e.SelectedRowID >= 0)
        LoadWarehouseElementsForm(false, e.SelectedRowID, btnArchive.Checked);
    }

    /// <summary>
    /// Does nothing in archive view or with no selection. One confirmation covers all selected
    /// rows; each row is then handled on its own, so a refusal, failed delete or LMException
    /// affects only that document. Stock data is refreshed and the grid reloaded after the loop,
    /// even if nothing was deleted.
    /// </summary>
    private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
    {
      //Nie mozna usuwac dokumentu w archiwum miesiecznym.
      if (btnArchive.Checked)
        return;

      if (e.SelectedRowsIDs.Count == 0)
        return;

      if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes)
      {
        foreach (object _val in e.SelectedRowsIDs)
        {
          // Only boxed int IDs are deleted; any other ID value is skipped silently.
          if (_val is int)
          {
            int idRuchuMagazynowego = (int)_val;
            // A new DAO for the form's kind is created for each document.
            DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(m_documentType);
            try
            {
              // When flow-related documents exist, a second question names them; answering
              // anything but Yes skips just this document.
              if (dao.ExistRelatedDocuments(idRuchuMagazynowego, m_documentType, DocumentRelationTypes.FlowRelation))
              {
                if (MsgBox.ShowQuestion("Uwaga: dokument @1 jest powiązany z dokumentami: @2. Czy na pewno chcesz go usunąć?",
                    dao.GetNumber(idRuchuMagazynowego), ListHelper.ToString(dao.GetRelatedDocumentNumbers(idRuchuMagazynowego, m_documentType, DocumentRelationTypes.FlowRelation)))
                    != DialogResult.Yes)
                  continue;
              }

              // A false result means the database refused the delete; db.LastError is shown as the
              // detail.
              if (!dao.DeleteDocument(idRuchuMagazynowego))
              {
                MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
              }
            }
            catch (LMException ex)
            {
              MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
            }
          }
        }

        //przeliczam ilosci towarow ktore ulegly zmianie
        //i zapiszuje do predefiniowanego magazynu
        Magazyny.OdswiezDaneTowarow(this);

        // The current page and the selection are kept after the deletions.
        dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
      }
    }

    /// <summary>
    /// In select mode at least one row must be selected; the IDs are cast to int, DialogResult is
    /// set to OK, and the form closes. Otherwise it just closes.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      if (m_selectMode)
      {
        List<object> selectedRowsIDs = dgDocuments.GetSelectedRowsIDs();
        if (selectedRowsIDs == null || selectedRowsIDs.Count == 0)
        {
          MsgBox.ShowWarning("Wybierz przynajmniej jeden dokument.");
          return;
        }

        // A new list is made, so a list the caller handed in through SelectedIDs is not changed.
        m_selectedIDs = new List<int>();

        foreach (var id in selectedRowsIDs)
        {
          m_selectedIDs.Add((int)id);
        }

        DialogResult = DialogResult.OK;

        Close();
      }
      else
        Close();
    }
    
    /// <summary>
    /// Removing the handler is wrapped so a failure there cannot stop the rest of the closing work.
    /// </summary>
    private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
    {
    	try 
    	{
        Magazyny.ZmodyfikowanoDaneRuchowEvent -= Magazyny_ZmodyfikowanoDaneRuchowEvent;
    	} catch 
    	{
    	}
      
      // The key matches the one read in frmDocuments_Load; -1 is not saved, so a previously stored
      // index stays in place.
      int selectedIndex = gridToolbar.GetDateFilterSelectedIndex("Data");
      if(selectedIndex != -1)
        SaveSettingInt(m_documentTemplate.ShortName + "DocumentDateFilterIndex", selectedIndex);
      
      if (gridToolbar != null && !gridToolbar.IsDisposed)
          gridToolbar.Dispose();
    }

    /// <summary>
    /// Unbound grids are skipped. Since &amp;&amp; binds tighter than ||, the test is (OnlyIfPaging
    /// and paging on) or Force.
    /// </summary>
    private void frmDocuments_RefreshView(object sender, RefreshViewEventArgs e)
    {
      if(!dgDocuments.IsBinded)
        return;
      
      if(e.Mode == RefreshViewModes.OnlyIfPaging && dgDocuments.PagingMode || e.Mode == RefreshViewModes.Force)
        dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
    }

    /// <summary>
    /// Copies the single selected document into the current warehouse for the current user, then
    /// opens it with DeleteIfCancel. Unfinished two-step assemblies are refused. Any exception is
    /// shown, and a copy created before the failure point is not removed here.
    /// </summary>
    private void btnCopy_Click(object sender, EventArgs e)
    {
      if (!dgDocuments.IsBinded)
        return;

      int documentId = dgDocuments.GetSelectedRowID();
      if (documentId == -1)
        return;

      if(m_documentType == RRM.Kompletacja)
      {
        Assembly assembly = (Assembly)m_dao.GetDocument(new DocumentID(documentId, m_documentType));
        if(assembly != null && assembly.IsTwoStepAssembly && !assembly.IsFinished)
        {
          MsgBox.ShowWarning("Kopiowanie dwuetapowej kompletacji o statusie niezakończonym, nie jest obsługiwane.");
          return;
        }
      }

      try
      {
        // Items exceeding stock are checked on the source document, before copying, as of now; the
        // warning is shown only after the copy is open.
        List<int> missingItems = m_dao.GetItemsExceedingStock(documentId, DateTime.Now, true);
        int newDocumentId = m_dao.CreateDocumentCopy(documentId, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
        Program.g_FormaGlowna.OtworzDokument(newDocumentId, m_documentType, frmMain.OpenDocumentFlags.DeleteIfCancel);

        // The serial-number notice refers to the new document's number.
        if (m_dao.ContainsItemsThatRequireSN(newDocumentId))
          MsgBoxMonits.ShowDocumentItemsSnZeroMonit(m_dao.GetNumber(newDocumentId));

        if(missingItems.Count > 0)
          MsgBoxMonits.ShowItemsExceedingStockMonit(missingItems);

        dgDocuments.SelectRowWithID(newDocumentId);
      }
      catch(Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
      }
    }

    /// <summary>
    /// Nothing happens with an empty selection. Under the "Sortuj jak w tabeli" setting, the saved
    /// sort of the document edit grid for this kind is used; if reading it fails, the column stays
    /// null and ascending false, and the PDF is still generated.
    /// </summary>
    private void btnPDF_Click(object sender, EventArgs e)
    {
      List<object> selectedIDs = dgDocuments.GetSelectedRowsIDs();
      if (selectedIDs.Count == 0)
        return;

      string sortedColumn = null;
      bool sortAscending = false;

      //Zapisuje ostatnie sortowanie na dokumentach
      if (Ustawienia.SortowanieNaDokumentach == "Sortuj jak w tabeli")
      {
        try
        {
          sortedColumn = GridSettingsDAO.Instance.GetGridSortedColumn("frmDocumentEdit_panelDG_dgElements_" + m_documentType.ToString(), out sortAscending);
        }
        catch (Exception ex)
        {
          Trace.TraceWarning("Nie udało się pobrać informacji o sortowaniu: " + ex);
          MsgBox.ShowError("Nie udało się pobrać informacji o sortowaniu. Przyjmuję domyślne wartości. Szczegóły błędu: " + ex.Message);
        }
      }
      
      GeneratePDF(selectedIDs, m_documentType, sortedColumn, sortAscending);
    }

    private void LoadWarehouseElementsForm(bool isNew, int selectedID)
    {
      LoadWarehouseElementsForm(isNew, selectedID, false);
    }

    /// <summary>
    /// Existing documents outside archive mode must belong to the current warehouse. For a
    /// different warehouse, PrzesuniecieMM opens a view-only dialog and other kinds show the
    /// warehouse name; either way nothing is edited. New documents (-1) skip this check.
    /// </summary>
    private void LoadWarehouseElementsForm(bool isNew, int selectedID, bool isArchive)
    {
      Form elementsForm = null;

      try
      {
        if (selectedID > 0 && !isArchive)
        {
          int documentWarehouseID = m_dao.GetDocumentWarehouseID(selectedID);

          if (documentWarehouseID != Magazyny.AktualnyMagazyn.Id)
          {
            //dla przesuniec mozna zobaczyc dokument na magazynie docelowym w trybie podgladu
            if (m_documentType == RRM.PrzesuniecieMM)
            {
              frmViewMMInDstWarehouse frm = new frmViewMMInDstWarehouse(selectedID, m_documentType);
              frm.ShowDialog(this);
            }
            else
            {
              MsgBox.ShowInfo("Aby otworzyć dokument przejdź do magazynu @1", SelvaRioDAO.Instance.GetWarehouseName(documentWarehouseID));
            }
            return;
          }
        }

        // Kompletacja uses frmAssembly for both new and existing documents; all other kinds use
        // frmDocumentEdit.
        if (m_documentType == RRM.Kompletacja)
        {
          if (isNew)
            elementsForm = new frmAssembly(m_documentType);
          else
            elementsForm = new frmAssembly(selectedID, m_documentType, isArchive);
        }
        else if (isNew && m_documentType == RRM.ZwrotDoDostawcy)
        {
          DocumentID rowID = null;
          frmSearch frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents, RRM.Dostawa);
          frm.StartPosition = FormStartPosition.CenterParent;
          //Zmieniona nazwa formy
          frm.Text = T.R("Wybór dokumentu korygowanego");
          frm.BlockAllWarehouses = true;
          if (frm.ShowDialog(this) == DialogResult.OK)
          {
            rowID = frm.SelectedDocumentID;
            if (rowID == null || rowID.Type != RRM.Dostawa)
            {
              MsgBox.ShowWarning("Wybrano dokument niewłaściwego typu. Należy wybrać dokument typu: @1",
                DocumentTypeManager.Instance[RRM.Dostawa].Name);
              return;
            }
          }

          elementsForm = new frmDocumentEdit(RRM.ZwrotDoDostawcy);
          if (rowID != null)
            ((frmDocumentEdit)elementsForm).RelatedDocumentID = rowID;
        }
        else if (isNew && m_documentType == RRM.ZwrotOdOdbiorcy)
        {
          DocumentID rowID = null;
          frmSearch frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents, RRM.Sprzedaz);
          frm.StartPosition = FormStartPosition.CenterParent;
          //Zmieniona nazwa formy
          frm.Text = T.R("Wybór dokumentu korygowanego");
          frm.BlockAllWarehouses = true;
          if (frm.ShowDialog(this) == DialogResult.OK)
          {
            rowID = frm.SelectedDocumentID;
            if (rowID == null || rowID.Type != RRM.Sprzedaz)
            {
              MsgBox.ShowWarning("Wybrano dokument niewłaściwego typu. Należy wybrać dokument typu: @1",
                DocumentTypeManager.Instance[RRM.Sprzedaz].Name);
              return;
            }
          }

          elementsForm = new frmDocumentEdit(RRM.ZwrotOdOdbiorcy);
          if (rowID != null)
            ((frmDocumentEdit)elementsForm).RelatedDocumentID = rowID;
        }
        else if(isNew)
        {
          elementsForm = new frmDocumentEdit(m_documentType);
        }
        else
        {
          elementsForm = new frmDocumentEdit(selectedID, isArchive);
        }
      
        // Without a frmMain MDI parent the form is shown modally; otherwise frmMain opens it.
        if (this.MdiParent == null || !(this.MdiParent is frmMain))
          elementsForm.ShowDialog();
        else
          ((frmMain)MdiParent).OtworzFormeElementowMagazynowych(elementsForm);

      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się otworzyć dokumentu @1", ex.Message);
        dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
      }
    }

    /// <summary>
    /// Opens the multi-document import as an MDI child, with this form's DefaultPrice as the price
    /// source, and reloads the grid each time a document is loaded.
    /// </summary>
    private void btnImport_Click(object sender, EventArgs e)
    {
      frmImportMultipleDocuments frm = new frmImportMultipleDocuments(
        SzablonyImportu.Dokumenty(m_documentType, false), -1, m_documentType,
        DefaultPrice);
      frm.ImportAsSerials = false;
      frm.DocumentLoadedEventHandler += frmImportDokumentow_DocumentLoadedEventHandler;
      Program.g_FormaGlowna.OtworzFormeMDI(frm);
    }
    
    private void frmImportDokumentow_DocumentLoadedEventHandler(object sender, EventArgs e)
    {
      dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
    }

    public decimal DefaultPrice(int id, decimal ilosc)
    {
        if (m_documentType == RRM.Dostawa || m_documentType == RRM.ZwrotDoDostawcy)
            return PurchasePriceForAmount(id, ilosc);
        else if (m_documentType == RRM.Sprzedaz || m_documentType == RRM.ZwrotOdOdbiorcy)
            return SellPriceForAmount(id, ilosc);
        else
            return ArticleValueForAmount(id, ilosc);
    }
    private decimal PurchasePriceForAmount(int id, decimal ilosc)
    {
        return db.SqlDec(
            "Towar.CenaZakupuDlaIlosci.sql",
            new SqlParameter("@IDTowaru", id),
            new SqlParameter("@Ilosc", ilosc));
    }

    private decimal SellPriceForAmount(int id, decimal ilosc)
    {
        return db.SqlDec(
            "Towar.CenaSprzedazyDlaIlosci.sql",
            new SqlParameter("@IDTowaru", id),
            new SqlParameter("@Ilosc", ilosc),
            new SqlParameter("@DataMax", DateTime.Now));
    }

    private decimal ArticleValueForAmount(int id, decimal ilosc)
    {
        return db.SqlDec(
            "Towar.WartoscDlaIlosci.sql",
            new SqlParameter("@IDTowaru", id),
            new SqlParameter("@Ilosc", ilosc),
            new SqlParameter("@DataMax", DateTime.Now));
    }

    private void AddGenerateButton(RRM dstDocType)
    {
      AddGenerateButton(dstDocType, GenerateSubItem_Click);
    }

    /// <summary>
    /// The item text is "Generuj" plus the target's short name, with an extra phrase when the
    /// source is a positive type or ZmianaLokalizacji and the target is a warehouse-transfer type.
    /// Tag stores the target kind, which GenerateSubItem_Click reads back.
    /// </summary>
    private void AddGenerateButton(RRM dstDocType, EventHandler handler)
    {
      ToolStripMenuItem btn = new ToolStripMenuItem();
      btn.Text = T.R("Generuj") + " " + DocumentTypeManager.Instance[dstDocType].ShortName;

      // Dostawa, MMOut - z dokumetu mozna wybrac pozycje ktore chcemy wygenerowac
      if (m_documentType.IsPositiveType() || m_documentType == RRM.ZmianaLokalizacji)
      {
        // WZ Faktura - mozna sprzedac pozycje z dostaw
        // RD Kompletacja - mozna wyklonac inn kompletacje z pozycji dostawy
        if (dstDocType.IsWarehouseTransferType())
          btn.Text += " " + T.R("tylko z wybranych dostaw");
      }

      btn.Tag = dstDocType;
      btn.Click += new EventHandler(handler);
      drpBtnGenerate.DropDownItems.Add(btn);
    }

    /// <summary>
    /// MM na inny magazyn moze poprzeć rozchód
    /// wewnętrzny z towarami docelymi tylko na magazynie docelowym
    /// </summary>
    private void GenerateRWfromMM(object sender, EventArgs e)
    {
      var idsRuchow = dgDocuments.GetSelectedRowsIDsInt();

      if (idsRuchow.Count == 0)
        return;

      //pobieram magazyny docelowe dla wybranych MM
      var dstWareh = m_dao.SelectIntList(
       db.R("PrzesunieciaMM.DstWarehousesForMMs.sql").Replace("@IDS", ListHelper.ToString(idsRuchow)), "IDMagazynu");

      //jezeli probowalo przesunac na inny magazyn niz aktualny (docelowy dla wybranych MM)
      if (!dstWareh.Contains(Magazyny.CurrentWarehouseID))
      {
        var warehNames = m_dao.SelectStringList(
          db.R("PrzesunieciaMM.DstWarehousesForMMs.sql").Replace("@IDS",
            ListHelper.ToString(idsRuchow)), "Nazwa");
        MsgBox.ShowWarning("Towary przesuwane są na magazyny: @1. Proszę otworzyć jeden z tych magazynów aby wygenerować Rozchód Wewnętrzny.", ListHelper.ToString(warehNames));
        return;
      }

      // The original sender is forwarded so its Tag still carries the RW target.
      GenerateSubItem_Click(sender, e);
    }

    /// <summary>
    /// Needs a menu item whose Tag is an RRM. For invoices, the selection is checked for one
    /// contractor and one currency, and sources already invoiced can be excluded one by one. Shift
    /// sources are replaced by their destination documents, warehouse-transfer targets confirm
    /// existing issues, and the generated document opens with DeleteIfCancel.
    /// </summary>
    private void GenerateSubItem_Click(object sender, EventArgs e)
    {
      if (!(sender is ToolStripMenuItem))
        return;

      ToolStripMenuItem btn = (ToolStripMenuItem)sender;

      if (!(btn.Tag is RRM))
        return;

      RRM dstDocType = (RRM)btn.Tag;
      IDocumentDAO dstDao = DocumentDAOFactory.CreateDAO(dstDocType);

      List<int> documentIDs = dgDocuments.GetSelectedRowsIDsInt();
      
      if (dstDocType.IsInvoiceType())
      {
        // Wszystkie pozycje na fakturze musza byc od tego samego kontrahenta
        if (!m_dao.TheSameContractor(documentIDs))
        {
          MsgBox.ShowWarning("Dokumenty źródłowe powinny pochodzić od tego samego kontrahenta.");
          return;
        }

        // ostrzeżenie że już wystawiono fakture na daną dostawę
        List<int> idsToExclude = new List<int>();

        // -1 means "no currency read yet"; the first document's currency becomes the reference for
        // every other document.
        int selectedIdCurrency = -1;
        foreach (int selectedId in documentIDs)
        {
          if (selectedIdCurrency == -1)
            selectedIdCurrency = m_dao.GetCurrencyID(selectedId);
          if (selectedIdCurrency != m_dao.GetCurrencyID(selectedId))
          {
            MsgBox.ShowWarning("Dokumenty źródłowe powinny mieć tę samą walutę.");
            return;
          }

          int invoiceId = m_dao.FindRelatedDocument(selectedId, m_documentType, dstDocType);
          // Answering No drops only that document; an empty list after the exclusions ends the
          // generation silently.
          if (invoiceId != -1 && MsgBox.ShowQuestion(
                  "Dla dokumentu @1 istnieje już faktura @2. Czy zafakturować dokument ponownie?",
                  m_dao.GetNumber(selectedId),
                  dstDao.GetNumber(invoiceId)
                  ) == DialogResult.No)
          {
            idsToExclude.Add(selectedId);
          }
        }
        
        ListHelper.RemoveMany<int>(documentIDs, idsToExclude);

        if (documentIDs.Count == 0)
        {
          return;
        }
      }

      //W przypadku generowania dokumentu ZM z dokumentu ZM trzeba wybrac najpierw dokument wynikowy dla zrodla - drugi element relacji.
      //Zmiany tresci niektorych dokumentow nie sa widoczne w tresci dokumentu docelowego, wiec musimy wziac za zrodlowy dokument ich korespondujacy.
      if (m_documentType == RRM.ZmianaLokalizacji || m_documentType == RRM.PrzesuniecieMM)
      {
        List<int> fixedDocumentIDs = new List<int>();

        // A selected source document is replaced by its destination; one without a destination
        // (-1) is dropped, and an empty result is traced and stops the generation.
        foreach (int docID in documentIDs)
        {
          // wybrany dokument docelowy
          if (((ArticleShiftDAO)m_dao).IsDestinationShiftDocument(docID))
            fixedDocumentIDs.Add(docID);
          else
          {//wybrany dokument zrodlowy -> pobor dokumentu docelowego
            int docDst = ((ArticleShiftDAO)m_dao).GetDestinationShiftDocument(docID);
            if (docDst != -1)
              fixedDocumentIDs.Add(docDst);
          }
        }

        documentIDs = fixedDocumentIDs;

        if (documentIDs.Count == 0)
        {
          Trace.TraceWarning("Empty document list");
          return;
        }
      }

      if (
        (dstDocType.IsWarehouseTransferType())
        && !MonitIfIssuesExists(documentIDs)
      )
        return;

      // Issues are limited to the source documents; Kompletacja targets also take their date from
      // the latest source document date.
      DocumentDAO.GenerateWTFromWTDocumentFlags flags = DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly;
      // dokumenty z kompletacji musza miec date egzekucji okreslana na podstawie maksymalnej wartosci dat zrodlowych dokumentow - wymog operacji Rollback Assembly
      if (dstDocType == RRM.Kompletacja)
        flags |= DocumentDAO.GenerateWTFromWTDocumentFlags.DocDateAsMaxSrcDocsDates;

      try
      {
        int id = m_dao.GenerateDocument(dstDocType, documentIDs, m_documentType, flags);
        Program.g_FormaGlowna.OtworzDokument(id, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
      }
    }

    /// <summary>
    /// Returns false only when some source already has issues and the user does not answer Yes;
    /// with no issues it returns true without asking.
    /// </summary>
    private bool MonitIfIssuesExists(List<int> ids)
    {
      //jezeli istnieja juz wydania z danego dokumentu zasobowego
      //zapytaj czy na pewno wygenerowac dokument
      List<string> docNames = new List<string>();

      foreach (int id in ids)
      {
        if (m_dao.ExistIssuessFromDocument(id))
          docNames.Add(m_dao.GetNumber(id));
      }

      if (docNames.Count > 0 && MsgBox.ShowQuestion(
          "Istnieją już wydania z następujących dokumentów:\n @1. \n Czy na pewno chcesz kontynuować?",
          ListHelper.ToString(docNames)) != DialogResult.Yes)
        return false;

      return true;
    }

    /// <summary>
    /// Works only for Remanent with an InventoryDAO; a correction ID of -1 means no correction was
    /// generated, so the report is refused.
    /// </summary>
    private void btnShowInventoryReport_Click(object sender, EventArgs e)
    {
      if (m_documentType != RRM.Remanent)
        return;

      if (!(m_dao is InventoryDAO))
        return;

      int remanentID = dgDocuments.GetSelectedRowID();      
      int correctionID = ((InventoryDAO)m_dao).GetGeneratedCorrectionID(remanentID);

      if (correctionID == -1)
      {
        MsgBox.ShowWarning("Raport remanentu dostępny jest tylko dla zatwierdzonych dokumentów.");
        return;
      }

      frmInventoryReport frm = new frmInventoryReport(remanentID, correctionID);
      Program.g_FormaGlowna.OtworzFormeMDI(frm);
    }

    private void btnShowAll_CheckedChanged(object sender, EventArgs e)
    {
      if (m_documentType != RRM.PrzesuniecieMM)
        return;

      ReloadDocuments(false);
    }

    private void btnUpdateDocumentFields_Click(object sender, EventArgs e)
    {
      frmUpdateDocumentFields frm = new frmUpdateDocumentFields(m_documentType);
      frm.ShowDialog(this);

      dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
    }

    /// <summary>
    /// With CheckOnClick, Checked is already toggled when Click runs. An empty archive resets the
    /// button and changes nothing else. Edit and delete are hidden through Available, while add and
    /// the other actions are only disabled. IsArchive is set before the reload.
    /// </summary>
    private void btnArchive_Click(object sender, EventArgs e)
    {
      bool isChecked = btnArchive.Checked;
      if (isChecked && !m_dao.ExistArchivedDocuments())
      {
        MsgBox.ShowInfo("Archiwum jest puste.");
        btnArchive.Checked = false;
        return;
      }          

      gridToolbar.BtnDeleteRow.Available = !isChecked;
      gridToolbar.BtnEditRow.Available = !isChecked;
      gridToolbar.BtnAddRow.Enabled = !isChecked;
      drpBtnGenerate.Enabled = !isChecked;
      btnImport.Enabled = !isChecked;
      btnPDF.Enabled = !isChecked;
      btnCopy.Enabled = !isChecked;
      m_dao.IsArchive = isChecked;

      ReloadDocuments(false);
    }

    private void dgDocuments_DataGridSelectionChanged(object sender, EventArgs e)
    {
      RefreshBlockButton();
    }

    /// <summary>
    /// Enabled only for exactly one selected row, and only for an administrator role or the
    /// document's creator. Text and image show the action that a click would take.
    /// </summary>
    private void RefreshBlockButton()
    {
      if (!m_initialized)
        return;

      var rowsIDs = dgDocuments.GetSelectedRowsIDsInt();
      if (rowsIDs.Count != 1)
      {
        btnBlock.Enabled = false;
        return;
      }

      // Grid reloading is blocked while the DAO is queried and is always released in finally, even
      // when a query throws.
      dgDocuments.BlockDataReloading = true;
      try
      {
        int rowID = rowsIDs[0];
        bool blockFlag = m_dao.IsBlockedFlagSet(rowID);
        btnBlock.Text = T.R(blockFlag ? "Odblokuj" : "Zablokuj");
        btnBlock.Image = blockFlag ? Resources.accepted : Resources.stop;

        var docUserID = m_dao.GetDocumentUserID(rowID, DocumentType);
        //admin and user who created the document can block or unblock it
        btnBlock.Enabled =
       
          // has Administrator role
           UserDAO.Instance.IsAdminRole(Ustawienia.CurrentUser.RoleID)
           //or document was created by current user
           || docUserID == Ustawienia.IdUzytkownika;
      }
      finally
      {
        dgDocuments.BlockDataReloading = false;
      }
    }

    /// <summary>
    /// Inverts the selected document's blocked flag, reloads the grid keeping the selection, then
    /// refreshes the button so it matches the new state.
    /// </summary>
    private void btnBlock_Click(object sender, EventArgs e)
    {
      var rowsIDs = dgDocuments.GetSelectedRowsIDsInt();
      if (rowsIDs.Count != 1)
        return;

      var curID = rowsIDs[0];
      if (m_dao.IsBlockedFlagSet(curID))
        m_dao.SetBlockedFlag(curID, false);
      else
        m_dao.SetBlockedFlag(curID, true);

      dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
      RefreshBlockButton();
    }
  }
}
