/*
 * Lists items in a paged dynamic grid with a toolbar. It runs in one of two modes, chosen in Load.
 * The default mode shows the item card list for the current warehouse. Before binding, it hides
 * grid columns and buttons according to active modules, settings and permissions. The dedicated
 * mode binds a caller-supplied query and id column, and hides every button that creates, removes,
 * copies, joins or builds documents. Toolbar handlers read the grid's selected row ids, open
 * editing, history, labels, join, import and bulk-change forms, and reload the grid after changes.
 * A static item-modified event is subscribed in Load and removed on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using magazyn.Commons.Events;
using magazyn.DynamicGrid;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Modules;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// A form hosting the grid dgcArticles and its toolbar gtcArticles. The toolbar is attached to
    /// the grid in InitializeComponent, and most actions go through the grid's selection.
    /// </summary>
    public class frmArticles : SelvaRioForm
    {
        /// <summary>
        /// When non-empty, Load binds this query instead of the item list and hides the editing
        /// buttons. It stays null with the parameterless constructor.
        /// </summary>
        private string m_dedicatedQuery = null;

        /// <summary>
        /// Row-id column for the dedicated query. It is only read when m_dedicatedQuery is
        /// non-empty.
        /// </summary>
        private string m_idColumn = null;
        /// <summary>
        /// Parameters bound with the dedicated query. Through the params constructor this is an
        /// empty array when the caller passes no extra arguments.
        /// </summary>
        private SqlParameter[] m_sqlParams = null;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passes straight through to the toolbar. In the dedicated-query mode Load forces it to
        /// false, so a value set before the form loads is overwritten there.
        /// </summary>
        public Boolean ShowBtnDelete
        {
            get
            {
                return this.gtcArticles.ShowBtnDeleteRow;
            }
            set
            {
                this.gtcArticles.ShowBtnDeleteRow = value;
            }
        }



        /// <summary>
        /// Passes through to the toolbar. Like ShowBtnDelete, Load resets it to false when a
        /// dedicated query is used.
        /// </summary>
        public Boolean ShowBtnAdd
        {
            get
            {
                return this.gtcArticles.ShowBtnAddRow;
            }
            set
            {
                this.gtcArticles.ShowBtnAddRow = value;
            }
        }

        /// <summary>
        /// Only stores the query, id column and parameters. Binding waits until Load, so grid
        /// settings such as the session key can still be changed between construction and showing.
        /// </summary>
        public frmArticles(String title, String query, String idColumn, params SqlParameter[] sqlParams)
        {
            this.InitializeComponent();
            T.Translate(this);
            this.Text = title;

            this.m_dedicatedQuery = query;
            this.m_sqlParams = sqlParams;
            this.m_idColumn = idColumn;
        }

        /// <summary>
        /// The title carries the warehouse name read at construction time. Load later binds the
        /// list for the current warehouse id.
        /// </summary>
        public frmArticles()
        {
            this.InitializeComponent();
            T.Translate(this);
            this.Text = T.R("Kartoteka towarów dla magazynu") + " '" + Magazyny.CurrentWarehouseName + "'";
        }

        /// <summary>
        /// Visibility rules from WidocznoscKontrolek are applied first. Each branch below then only
        /// hides further buttons or columns.
        /// </summary>
        private void frmArticles_Load(object sender, EventArgs e)
        {
            WidocznoscKontrolek.UstawDlaObiektu(this);

            // An empty string counts the same as null here, so it selects the default item list.
            if (!string.IsNullOrEmpty(this.m_dedicatedQuery))
            {
                this.gtcArticles.ShowBtnAddRow = false;
                this.gtcArticles.ShowBtnDeleteRow = false;
                this.btnCopyArticle.Visible = this.btnItemComponents.Visible = this.btnJoinItems.Visible = false;
                this.btnCreateDocument.Visible = false;
                // The dedicated branch sets neither the connection string nor the user id before
                // binding. It binds with whatever the grid already holds.
                this.dgcArticles.Bind(this.m_dedicatedQuery, this.m_idColumn, this.m_sqlParams);
            }
            else
            {
                //ustawienia kontrolki listy
                string articleQuery = db.R("Towar.KartotekaTowarow.sql");
                // The connection string and user id are set before Bind below, which uses them to
                // read data.
                this.dgcArticles.ConnectionString = db.BuildConnectionString();


                this.dgcArticles.UserID = Ustawienia.IdUzytkownika;


                // Filters grouped by the values of the Status and Grupa columns, plus a hint box
                // on the Nazwa column.
                this.gtcArticles.AddGroupedValuesFilter(T.R("Status:"), "Status");
                this.gtcArticles.AddGroupedValuesFilter(T.R("Grupa:"), "Grupa");
                this.gtcArticles.ShowHintTextBox("Nazwa", 100);

                // Totals for stock value and quantity, shown under the grid.
                this.dgcArticles.AddSummedColumn("Wartość", T.R("Suma wartości magazynu:"));
                this.dgcArticles.AddSummedColumn("Stan", T.R("Łączna ilość na stanie:"));

                // Minimum and maximum stock columns appear only when the Warehouse module is
                // active.
                if (!ModuleManager.IsActive(ModuleCodes.Warehouse))
                {
                    this.dgcArticles.HideColumn("Stan Minimalny");
                    this.dgcArticles.HideColumn("Stan Maksymalny");
                }

                if (!Ustawienia.UseVat)
                {
                    this.dgcArticles.HideColumn("Stawka VAT");
                    this.dgcArticles.HideColumn("Cena sprzedaży brutto");
                }

                if (!Ustawienia.AllowItemComponents)
                {
                    this.dgcArticles.HideColumn("Ilość składowych");
                }
                // The button follows the same setting that hides the components-count column just
                // above.
                btnItemComponents.Visible = Ustawienia.AllowItemComponents;

                //ukryj kolumny zwiazane z zamówieniami
                if (!ModuleManager.IsOrdersActive())
                {
                    this.dgcArticles.HideColumn("Zamówione");
                    this.dgcArticles.HideColumn("Dostępne");
                }

                if (!ModuleManager.IsRentalActive())
                {
                    this.dgcArticles.HideColumn("Domyślna cena netto wypożyczenia");
                    this.dgcArticles.HideColumn("Domyślna cena brutto wypożyczenia");
                    this.dgcArticles.HideColumn("Domyślna kaucja netto wypożyczenia");
                    this.dgcArticles.HideColumn("Domyślna kaucja brutto wypożyczenia");
                    this.dgcArticles.HideColumn("Domyślna jednostka wypożyczenia");
                    this.dgcArticles.HideColumn("Nazwa usługi na fakturze");
                }
                if (!ModuleManager.IsReservationsActive())
                {
                    this.dgcArticles.HideColumn("Zarezerwowano");
                }

                // The default supplier column depends on the permission named Dostawcy.
                if (!PermissionsDAO.Instance.IsOperationAllowed("Dostawcy"))
                {
                    this.dgcArticles.HideColumn("Domyślny dostawca");
                }

                if (!Ustawienia.NumerySeryjne)
                {
                    this.dgcArticles.HideColumn("Obsługa numerów seryjnych");
                }

                //przepisanie parametrów do listy
                SqlParameter[] artParams = new SqlParameter[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Lang", T.Language), new SqlParameter("@IncludeProforma", Ustawienia.IncludeProformaInOrderedItems) };
                // The item list takes three parameters: the current warehouse id, the language and
                // the proforma setting. Its row ids come from the IDTowaru column, which the edit,
                // delete and history handlers receive as SelectedRowID.
                this.dgcArticles.Bind(articleQuery, "IDTowaru", artParams);

                // Hiding of price and purchase-price columns runs after Bind. Some columns are
                // hidden by more than one rule, for example the gross sale price when VAT is off.
                this.SetUpColumnsVisibility();
                // Subscribed only in the default mode. FormClosed removes it in both modes, and
                // removing a handler that was never added does nothing.
                Magazyny.ZmodyfikowanoDaneTowarowEvent += new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent);

                // Joining items is offered only to users allowed the operation named Usuń Towar.
                this.btnJoinItems.Visible = PermissionsDAO.Instance.IsOperationAllowed("Usuń Towar");
                // Fills the drop-down with document types. Each sub-item's Tag holds the
                // DocumentType that newDocumentSubItem_Click reads.
                DocHlpr.FillCreateDocumentDropDownMenuForItems(this.btnCreateDocument, new DocHlpr.MenuItemClickedDelegate(this.newDocumentSubItem_Click));
            }
        }

        /// <summary>
        /// Replaces the grid's session key with a fixed one. It takes the strong generated key and
        /// appends "_" and the postfix, so a postfix of picker gives the strong key followed by
        /// _picker. Different postfixes give the same grid separate session keys.
        /// </summary>
        public void SetDGCPredefinedSessionKey(string keyPostfix)
        {
            this.dgcArticles.Session.KeyMode = SessionKeyModes.Predefined;
            this.dgcArticles.Session.Key = this.dgcArticles.GenerateSessionKey(SessionKeyModes.Strong) + "_" + keyPostfix;
        }

        private void SetUpColumnsVisibility()
        {
            if (!Ustawienia._WidocznoscCen()) //ukryj kolumny z wartością i ceną, żeby nie dało się przełączyć na ich widoczność
            {
                this.dgcArticles.HideColumn("Wartość");
                this.dgcArticles.HideColumn("Cena Zakupu");
                this.dgcArticles.HideColumn("Cena Sprzedaży");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu netto");
                this.dgcArticles.HideColumn("Cena sprzedaży brutto");
                this.dgcArticles.HideColumn("Cena sprzedaży netto");
            }
            // A separate switch covers purchase prices only: markup, purchase and suggested
            // purchase prices, stock value and margin.
            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                this.dgcArticles.HideColumn("Domyślny narzut");
                this.dgcArticles.HideColumn("Cena Zakupu");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu netto");
                this.dgcArticles.HideColumn("Wartość");
                this.dgcArticles.HideColumn("Domyślna marża");
            }

            // Without VAT, both the gross and net variants of the suggested purchase and sale
            // prices are hidden, not only the gross ones.
            if (!Ustawienia.UseVat)
            {
                this.dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu netto");
                this.dgcArticles.HideColumn("Cena sprzedaży brutto");
                this.dgcArticles.HideColumn("Cena sprzedaży netto");
            }
            // Applies only when Invoices is active and neither Warehouse nor Orders is. Then all
            // three suggested-purchase-price columns are hidden.
            if (ModuleManager.IsActive(ModuleCodes.Invoices) && !ModuleManager.IsActive(ModuleCodes.Warehouse) && !ModuleManager.IsActive(ModuleCodes.Orders))
            {
                this.dgcArticles.HideColumn("Sugerowana cena zakupu");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu brutto");
                this.dgcArticles.HideColumn("Sugerowana cena zakupu netto");
            }
        }

        /// <summary>
        /// Reloads in place, keeping the current page and selection, whenever item data is reported
        /// changed elsewhere.
        /// </summary>
        private void Magazyny_ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e)
        {
            // With OptimizeSelvaRio on, item-change notifications never reload this list.
            if (Ustawienia.OptimizeSelvaRio) return;

            // Skipped until Bind has run, so an event raised before Load finishes does not reload
            // an empty grid.
            if (this.dgcArticles.IsBinded)
            {
                this.dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Opens an empty item editor as an MDI child. The grid is not reloaded here.
        /// </summary>
        private void gtcArticles_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            frmEdycjaTowaru form = new frmEdycjaTowaru();
            Program.g_FormaGlowna.OtworzFormeMDI(form);
        }

        private void gtcArticles_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            Trace.TraceInformation("gtcArticles_BtnEditRowClicked called...");
            // Ids of zero or below open nothing.
            if (e.SelectedRowID > 0)
            {
                frmEdycjaTowaru form = new frmEdycjaTowaru(e.SelectedRowID);
                Program.g_FormaGlowna.OtworzFormeMDI(form);
            }
        }

        private void gtcArticles_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // One confirmation covers every selected row. Ids that are not int are skipped. Each
            // item is deleted on its own, so one failure shows its message and the loop carries
            // on. The grid is reloaded once after the loop.
            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone towary?") == DialogResult.Yes)
            {
                foreach (object selID in e.SelectedRowsIDs)
                {
                    if (selID is int)
                        this.DeleteRow((int)selID);
                }
                this.dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// A GetMaterialLibID result of -1 means there is no materials library, so no question is
        /// asked and the library flag is false. Otherwise the user decides. For example, an item
        /// with a library and the answer No gives Delete(id, true, false). When Delete reports
        /// false, the names of the documents using the item are listed if any exist; otherwise a
        /// general dependency message is shown.
        /// </summary>
        public void DeleteRow(Int32 id)
        {
            Boolean deleteLibrary = ArticlesDAO.Instance.GetMaterialLibID(id) == -1 ? false : (MsgBox.ShowQuestion("Towar @1 ma przypisaną bibliotekę surowców. Czy ją również chcesz usunąć?", art.Name(id)) == DialogResult.Yes);
            Boolean removed = ArticlesDAO.Instance.Delete(id, true, deleteLibrary);

            if (!removed)
            {
                List<String> documents = ArticlesDAO.Instance.GetDocumentNamesForArticle(id);
                if (documents.Count > 0)
                    MsgBox.ShowError("Nie można usunąć towaru, gdyż został on wykorzystany na dokumentach: @1", ListHelper.ToString(documents));
                else
                    MsgBox.ShowError("Nie można usunąć towaru, ze względu na zależności w bazie. np. towar jest używany na dokumentach magazynowych.");
            }
        }

        /// <summary>
        /// Opens the history only when the MDI parent is frmMain. In any other host the click does
        /// nothing.
        /// </summary>
        private void gtcArticles_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            if (this.MdiParent is frmMain)
            {
                frmArticlesHistory form = new frmArticlesHistory(e.SelectedRowID);
                ((frmMain)this.MdiParent).OtworzFormeElementowMagazynowych(form);
            }
        }

        /// <summary>
        /// Requires a bound grid and at least one selected row. The label mode is then chosen in a
        /// dialog, and cancelling it stops here.
        /// </summary>
        private void btnLabels_Click(object sender, EventArgs e)
        {
            if (!this.dgcArticles.IsBinded)
                return;

            List<object> selIDs = this.dgcArticles.GetSelectedRowsIDs();
            if (selIDs == null || selIDs.Count == 0)
            {
                MsgBox.ShowInfo("Zaznacz towary dla których chcesz wydrukować etykiety");
                return;
            }

            // The joined id list replaces the @WHERE_ID token in the query text by string
            // substitution. It is not passed as an SQL parameter.
            String idsStr = ListHelper.ToString(selIDs);

            frmArticleLabelsMode frm = new frmArticleLabelsMode();
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            // Each mode turns the selected item ids into the ids of one template: items for
            // template 1, delivery lines (IDElementuPZ) for template 12, and serial numbers for
            // template 13.
            if (frm.ArticleLabelsMode == ArticleLabelsModes.OnStock)
            {
                String query = db.R("Szablony.1.Towary.sql").Replace("@WHERE_ID", idsStr);
                // Only the on-stock query receives the grid's current sort column and direction.
                query = db.InjectOrderBy(query, this.dgcArticles.SortedColumn, this.dgcArticles.SortAscending);

                frmWydrukEtykiet printForm = new frmWydrukEtykiet(1, query);
                printForm.ShowDialog();
            }
            else if (frm.ArticleLabelsMode == ArticleLabelsModes.Deliveries)
            {
                List<int> articleDelsIDs = new List<int>();

                // Delivery lines are read from the detailed stock as of getdate(), so only current
                // deliveries of the selected items are printed.
                using (dbReader dbR = new dbReader("SELECT IDElementuPZ FROM StanySzczegolowo(getdate()) WHERE IDTowaru IN (@WHERE_ID)".Replace("@WHERE_ID", idsStr)))
                {
                    while (dbR.Read())
                    {
                        articleDelsIDs.Add(dbR.ColumnInt("IDElementuPZ"));
                    }
                }

                // When no selected item has a current delivery, a warning is shown and no print
                // form opens.
                if (articleDelsIDs.Count == 0)
                {
                    MsgBox.ShowWarning("Wybrany towar nie posiada żadnych aktualnych dostaw.");
                    return;
                }

                String query = db.R("Szablony.12.Dostawy.sql").Replace("@WHERE_ID", ListHelper.ToString(articleDelsIDs));

                frmWydrukEtykiet printForm = new frmWydrukEtykiet(12, query);
                printForm.ShowDialog();
            }
            else if (frm.ArticleLabelsMode == ArticleLabelsModes.SN)
            {
                List<int> articleSNIDs = new List<int>();

                // The query returns IDTowaru too, but only IDSerialNumber is collected.
                using (dbReader dbR = new dbReader("SELECT [IDTowaru],[IDSerialNumber] FROM [dbo].[SerialNumberStock] WHERE IDTowaru IN (@WHERE_ID)".Replace("@WHERE_ID", idsStr)))
                {
                    while (dbR.Read())
                    {
                        articleSNIDs.Add(dbR.ColumnInt("IDSerialNumber"));
                    }
                }

                if (articleSNIDs.Count == 0)
                {
                    MsgBox.ShowWarning("Wybrany towar nie posiada numerów seryjnych.");
                    return;
                }

                String query = db.R("Szablony.13.NumerySeryjne.sql").Replace("@WHERE_ID", ListHelper.ToString(articleSNIDs));

                frmWydrukEtykiet printForm = new frmWydrukEtykiet(13, query);
                printForm.ShowDialog();
            }
        }

        /// <summary>
        /// A resize reloads the bound grid in place, keeping its page and selection. An unbound
        /// grid is skipped.
        /// </summary>
        private void frmArticles_Resize(object sender, EventArgs e)
        {
            if (this.dgcArticles.IsBinded)
                this.dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// The event is static, so the handler must be removed or the closed form stays referenced
        /// and keeps reloading. Any exception from removing it is swallowed, and the toolbar is
        /// then disposed unless that has already happened.
        /// </summary>
        private void frmArticles_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Magazyny.ZmodyfikowanoDaneTowarowEvent -= Magazyny_ZmodyfikowanoDaneTowarowEvent;
            }
            catch { }

            if (this.gtcArticles != null && !this.gtcArticles.IsDisposed)
                this.gtcArticles.Dispose();
        }

        /// <summary>
        /// The base form handles the exception first. The form then closes when the event args
        /// report Serverd.
        /// </summary>
        private void dgcArticles_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            this.OnSelvaRioException(sender, e);
            if (e.Serverd)
                this.Close();
        }

        /// <summary>
        /// GetSelectedRowID returns -1 when no row is selected. An item that requires serial
        /// numbers is refused before the components form opens.
        /// </summary>
        private void btnItemComponents_Click(object sender, EventArgs e)
        {
            Int32 selectedId = this.dgcArticles.GetSelectedRowID();
            if (selectedId == -1)
                return;

            if (SerialNumbersDAO.Instance.RequireSerials(selectedId))
            {
                MsgBox.ShowWarning("Towary obsługujące numery seryjne, nie mogą jednocześnie obsługiwać składowych towarów.");
                return;
            }

            frmComposedItems form = new frmComposedItems(selectedId);
            Program.g_FormaGlowna.OtworzFormeMDI(form);
        }

        /// <summary>
        /// Refresh requests from the base form reload in place, keeping page and selection, and
        /// only once the grid is bound.
        /// </summary>
        private void frmArticles_RefreshView(object sender, EventArgs e)
        {
            if (this.dgcArticles.IsBinded)
                dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Works only with exactly one selected row; any other count does nothing. The copy is
        /// written to the database before its editor opens. Confirming selects the new row, and
        /// cancelling deletes the copy again. The library question is asked only for products that
        /// have a library; copyLib stays true in every other case. Any exception is shown as an
        /// error message.
        /// </summary>
        private void btnCopyArticle_Click(object sender, EventArgs e)
        {
            try
            {
                List<object> selIDs = this.dgcArticles.GetSelectedRowsIDs();
                if (selIDs.Count == 1)
                {
                    // The row id is cast straight to int, since the item list binds IDTowaru as
                    // its id column.
                    int id = (int)selIDs[0];
                    bool copyLib = true;
                    if (art.IsProduct(id) && ArticlesDAO.Instance.GetMaterialLibID(id) != -1)
                        copyLib = MsgBox.ShowQuestion("Czy skopiować również bibliotekę surowców?") == DialogResult.Yes;

                    int copyID = ArticlesDAO.Instance.CreateCopy(id, copyLib);
                    frmEdycjaTowaru frm = new frmEdycjaTowaru(copyID) { VerifyItemUniqueness = true };
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.dgcArticles.SelectRowWithID(copyID);
                    }
                    else
                    {
                        ArticlesDAO.Instance.Delete(copyID);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Kopiowanie towaru nie powiodło się: @1", ex.Message);
            }
        }

        /// <summary>
        /// The document type comes from the Tag set by DocHlpr when it filled the menu. A click
        /// from a sender that is not a menu item, or a tag that is not a DocumentType, does
        /// nothing.
        /// </summary>
        private void newDocumentSubItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
                return;

            try
            {
                Object tag = ((ToolStripMenuItem)sender).Tag;
                if (tag is DocumentType)
                {
                    DocumentType docType = tag as DocumentType;
                    List<Int32> selIDs = new List<int>();
                    foreach (Object obj in this.dgcArticles.GetSelectedRowsIDs())
                    {
                        selIDs.Add((int)obj);
                    }

                    // The selected ids and row data are passed together. A result of -1 means no
                    // document was created and nothing opens. Otherwise the document opens with
                    // DeleteIfCancel.
                    Int32 newDocID = DocHlpr.CreateDocumentForItems(docType.Type, selIDs, this.dgcArticles.GetSelectedData());
                    if (newDocID != -1)
                    {
                        Program.g_FormaGlowna.OtworzDokument(newDocID, docType.Type, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Needs at least two selected items. CanJoinItems separates a blocking column, which stops
        /// the join, from columns that merely differ, which need the user's confirmation. Every
        /// item is then checked for serial numbers and archive status, and the first item that
        /// fails aborts with a warning. After OK the grid selects the item the dialog reports as
        /// DstItem.
        /// </summary>
        private void btnJoinItems_Click(object sender, EventArgs e)
        {
            List<int> selectedIDs = this.dgcArticles.GetSelectedRowsIDsInt();
            if (selectedIDs.Count < 2)
                return;

            string invalidColumn;
            List<string> notEqualColumns;
            if (!ArticlesDAO.Instance.CanJoinItems(selectedIDs, out invalidColumn, out notEqualColumns))
            {
                MsgBox.ShowWarning("Nie można połączyć towarów. Zaznaczone towary mają różne wartości w kolumnie @1", invalidColumn);
                return;
            }
            if (notEqualColumns.Count > 0)
            {
                DialogResult dr = MsgBox.ShowQuestion("Zaznaczone towary mają różne wartości w kolumnach: @1. Czy na pewno chcesz kontynuować?", ListHelper.ToString(notEqualColumns));
                if (dr != DialogResult.Yes)
                    return;
            }

            // These checks run only after the column comparison and confirmation. A failing item
            // therefore aborts even after the user has agreed to continue.
            foreach (int id in selectedIDs)
            {
                // sprawdzam, czy połączenie towarów z numerami seryjnymi
                if (Ustawienia.NumerySeryjne && SerialNumbersDAO.Instance.RequireSerials(id))
                {
                    MsgBox.ShowWarning("Nie można łączyć towarów obsługujących numery seryjne: @1", ArticlesDAO.Instance.GetArticleName(id));
                    return;
                }

                if (ArticlesDAO.Instance.IsArchive(id))
                {
                    MsgBox.ShowWarning("Łączyć można tylko niearchiwalne towary.");
                    return;
                }
            }
            frmJoinItems frm = new frmJoinItems(selectedIDs);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.dgcArticles.SelectRowWithID(frm.DstItem);
            }
        }

        /// <summary>
        /// Opens the import wizard as an MDI child. The grid is not reloaded here.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            Program.g_FormaGlowna.OtworzFormeMDI(new frmImportArticlesWizard());
        }

        /// <summary>
        /// Passes every row id that FetchAllRowsIDs returns, not only the selected rows. The grid
        /// reloads in place only when the wizard returns OK.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            frmUpdateArticlesWizard form = new frmUpdateArticlesWizard(dgcArticles.FetchAllRowsIDs());
            if (form.ShowDialog() == DialogResult.OK)
                dgcArticles.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticles));
            magazyn.DalnoZa.Utils.Session session = new magazyn.DalnoZa.Utils.Session();
            this.dgcArticles = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtcArticles = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnLabels = new System.Windows.Forms.ToolStripButton();
            this.btnCopyArticle = new System.Windows.Forms.ToolStripButton();
            this.btnItemComponents = new System.Windows.Forms.ToolStripButton();
            this.btnJoinItems = new System.Windows.Forms.ToolStripButton();
            this.btnCreateDocument = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnChange = new System.Windows.Forms.ToolStripButton();
            this.gtcArticles.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgcArticles
            // 
            this.dgcArticles.AllowDescriptionRows = false;
            this.dgcArticles.AllowUpDownItemsOrdering = false;
            this.dgcArticles.AutoLinkItemAndAccountColumns = true;
            this.dgcArticles.BackColor = System.Drawing.SystemColors.Window;
            this.dgcArticles.BlockDataReloading = false;
            this.dgcArticles.BlockRowManipulation = false;
            this.dgcArticles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcArticles.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcArticles.ColumnsToHide")));
            this.dgcArticles.ConnectionString = null;
            this.dgcArticles.DescRowNrColumn = null;
            this.dgcArticles.DescRowsNullColumn = null;
            this.dgcArticles.DescRowTextColumn = null;
            this.dgcArticles.DescRowTextMaxLength = 100;
            this.dgcArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcArticles.FiltersTable = "Filters";
            this.dgcArticles.GridSettingsTable = "GridSettings";
            this.dgcArticles.HiddenColumnsThreshold = 10;
            this.dgcArticles.IsBinded = false;
            this.dgcArticles.IsWarehouseIndependent = false;
            this.dgcArticles.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcArticles.LinkAccountNameColumn = "Kontrahent";
            this.dgcArticles.LinkItemIdColumn = "IDTowaru";
            this.dgcArticles.LinkItemNameColumn = "Nazwa";
            this.dgcArticles.Location = new System.Drawing.Point(0, 25);
            this.dgcArticles.MultiSelect = true;
            this.dgcArticles.Name = "dgcArticles";
            this.dgcArticles.NoSelectionAtFirstLoad = false;
            this.dgcArticles.PagingMode = true;
            this.dgcArticles.PagingModeSwithingEnabled = true;
            this.dgcArticles.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = SessionKeyModes.Strong;
            session.UserID = -1;
            this.dgcArticles.Session = session;
            this.dgcArticles.SettingsLoaded = false;
            this.dgcArticles.ShowCloseButton = false;
            this.dgcArticles.Size = new System.Drawing.Size(992, 448);
            this.dgcArticles.SortAscending = true;
            this.dgcArticles.SortedColumn = null;
            this.dgcArticles.SqlParameters = null;
            this.dgcArticles.SqlQuery = null;
            this.dgcArticles.TabIndex = 1;
            this.dgcArticles.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgcArticles_SelvaRioExceptionEventHandler);
            // 
            // gtcArticles
            // 
            this.gtcArticles.DynamicGrid = this.dgcArticles;
            this.gtcArticles.EditOnDblClick = true;
            this.gtcArticles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnLabels,
            this.btnCopyArticle,
            this.btnItemComponents,
            this.btnJoinItems,
            this.btnChange,
            this.btnCreateDocument});
            this.gtcArticles.Location = new System.Drawing.Point(0, 0);
            this.gtcArticles.Name = "gtcArticles";
            this.gtcArticles.ShowBtnAddRow = true;
            this.gtcArticles.ShowBtnDeleteRow = true;
            this.gtcArticles.ShowBtnEditRow = true;
            this.gtcArticles.ShowBtnExportToExcel = true;
            this.gtcArticles.ShowBtnHistory = true;
            this.gtcArticles.ShowBtnOpen = false;
            this.gtcArticles.ShowBtnPrint = true;
            this.gtcArticles.Size = new System.Drawing.Size(992, 25);
            this.gtcArticles.TabIndex = 0;
            this.gtcArticles.Text = "gridToolbarCtrl1";
            this.gtcArticles.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcArticles_BtnEditRowClicked);
            this.gtcArticles.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcArticles_BtnHistoryClicked);
            this.gtcArticles.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcArticles_BtnDeleteRowClicked);
            this.gtcArticles.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcArticles_BtnAddRowClicked);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnLabels
            // 
            this.btnLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLabels.Name = "btnLabels";
            this.btnLabels.Size = new System.Drawing.Size(68, 22);
            this.btnLabels.Text = "Etykiety";
            this.btnLabels.Click += new System.EventHandler(this.btnLabels_Click);
            // 
            // btnCopyArticle
            // 
            this.btnCopyArticle.Image = global::magazyn.Properties.Resources.Copy;
            this.btnCopyArticle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyArticle.Name = "btnCopyArticle";
            this.btnCopyArticle.Size = new System.Drawing.Size(61, 22);
            this.btnCopyArticle.Text = "Kopiuj";
            this.btnCopyArticle.Click += new System.EventHandler(this.btnCopyArticle_Click);
            // 
            // btnItemComponents
            // 
            this.btnItemComponents.Image = global::magazyn.Properties.Resources.MenuKM_en;
            this.btnItemComponents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemComponents.Name = "btnItemComponents";
            this.btnItemComponents.Size = new System.Drawing.Size(117, 22);
            this.btnItemComponents.Text = "Składowe towaru";
            this.btnItemComponents.Click += new System.EventHandler(this.btnItemComponents_Click);
            // 
            // btnJoinItems
            // 
            this.btnJoinItems.Image = global::magazyn.Properties.Resources.arrow_join;
            this.btnJoinItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnJoinItems.Name = "btnJoinItems";
            this.btnJoinItems.Size = new System.Drawing.Size(61, 22);
            this.btnJoinItems.Text = "Połącz";
            this.btnJoinItems.Click += new System.EventHandler(this.btnJoinItems_Click);
            // 
            // btnCreateDocument
            // 
            this.btnCreateDocument.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnCreateDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateDocument.Name = "btnCreateDocument";
            this.btnCreateDocument.Size = new System.Drawing.Size(131, 22);
            this.btnCreateDocument.Text = "Utwórz dokument";
            // 
            // btnChange
            // 
            this.btnChange.Image = global::magazyn.Properties.Resources.discount;
            this.btnChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(67, 22);
            this.btnChange.Text = "Zmiana";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // frmArticles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 473);
            this.Controls.Add(this.dgcArticles);
            this.Controls.Add(this.gtcArticles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArticles";
            this.Text = "Kartoteka Towarów";
            this.Load += new System.EventHandler(this.frmArticles_Load);
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmArticles_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmArticles_FormClosed);
            this.Resize += new System.EventHandler(this.frmArticles_Resize);
            this.gtcArticles.ResumeLayout(false);
            this.gtcArticles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Bound to dgcArticles through its DynamicGrid property in InitializeComponent, and
        /// disposed in FormClosed.
        /// </summary>
        private GridToolbarCtrl gtcArticles;
        private ToolStripButton btnLabels;
        private ToolStripButton btnCopyArticle;
        private ToolStripButton btnItemComponents;
        private ToolStripButton btnJoinItems;
        /// <summary>
        /// Protected, unlike the other controls, so derived forms can reach the create-document
        /// button and the grid.
        /// </summary>
        protected ToolStripDropDownButton btnCreateDocument;
        protected DynamicGridCtrl dgcArticles;
        private ToolStripButton btnImport;
        private ToolStripButton btnChange;
    }
}
