/*
 * Edits one line of an inter-warehouse shift document. The user picks an article, or a library
 * that the list shows under a negated ID, by list, search dialog, plain barcode or GS1 code, then
 * chooses source and destination warehouses, amount, deliveries and optional serial numbers. The
 * constructors resolve the document's DAO and date. Load binds the lists, and a selection change
 * cascades through OdswiezMagazyny and ReloadSupplies into the deliveries control.
 * m_blockReloading stops the quantity box and the deliveries control from re-triggering each
 * other. btnOK_Click runs SprawdzPoprawnoscKontrolek, then ZapisDoBazy, which writes each line as
 * a pair of element IDs, then PostSaveElement for optional grouping.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using magazyn.Logika;

using System.Data.SqlClient;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Binding;
using magazyn.Logika.Model.Items;
using magazyn.Controls;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Helpers;
using magazyn.Logika.GS1;
using magazyn.Locations;
using magazyn.Logika.Modules;
using magazyn.Properties;
using magazyn.Logika.DocumentEvents;
using magazyn.Commons.Utils;
using magazyn.Controls.DedicatedColumns;
using magazyn.HintTextBoxNS;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.SerialNumbers;
using magazyn.Forms;

using RestrictionRaport_DokumentyMagazynowe = magazyn.RRM;

namespace magazyn
{
    /// <summary>
    /// Przesunięcie MM LM
    /// </summary>
    public partial class frmEdycjaElementuPrzesunieciaMM : magazyn.Forms.Documents.frmDocumentElementEdit
    {
        /// <summary>
        /// ID of the edited line, returned by ElementID; -1 means no row exists yet, so
        /// SaveElement, which takes it by ref, inserts a new row and writes the new ID back here.
        /// ZapisDoBazy resets it to -1 between library components.
        /// </summary>
        protected int m_idElementUjemny = -1;
        /// <summary>
        /// Paired element of m_idElementUjemny; it is collected into positiveElementsIds after a
        /// save. The edit constructor looks it up by the related-element query, and -1 after that
        /// lookup makes Load refuse to edit and close the form.
        /// </summary>
        protected int m_idElementDodatni = -1;
        protected DocumentType m_rodzajRuchu;
        /// <summary>
        /// Amount, source warehouse and article as read from the stored line.
        /// SprawdzPoprawnoscKontrolek adds m_Ilosc back to available stock when the source and
        /// article are unchanged, so an edit isn't refused because of its own earlier issue.
        /// </summary>
        protected Decimal m_Ilosc;
        protected int m_IdMagazynu = -1;
        protected int m_IDTowaru;
        /// <summary>
        /// True when the add constructor was used. btnOK_Click sets it to false only after
        /// PostSaveElement has run, because grouping in PostSaveElement applies only to new lines.
        /// </summary>
        protected bool m_czyNowy;
        protected SelvaRioDAO m_selvarioDAO = SelvaRioDAO.Instance;
        protected SerialNumbersDAO m_serialsDAO = SerialNumbersDAO.Instance;
        /// <summary>
        /// W przypadku post-faktom odnotowania dostawy jaką pokrywa przesunięcie
        /// ustawiana jest data dokumentu na dzień wcześniej niż data dokumentu
        /// z którego pobierane są towary.
        /// </summary>
        protected DateTime m_documentDate;
        protected ArticlesDAO m_articlesDAO = ArticlesDAO.Instance;
        /// <summary>
        /// Cast from whatever DocumentDAOFactory returns for the document; a factory result of
        /// another type makes the constructor throw InvalidCastException before the form is built.
        /// </summary>
        protected ArticleShiftDAO m_dao;
        /// <summary>
        /// Set while the form itself writes txtIlosc or loads stored values. txtIlosc_TextChanged
        /// then skips redistribution, and ReloadSupplies returns at once, so a programmatic change
        /// doesn't re-split the deliveries.
        /// </summary>
        protected bool m_blockReloading;
        /// <summary>
        /// Filled by SumOfEmissionsForElement in the edit constructor. A positive m_amountLimit is
        /// the lowest quantity this line may be reduced to, and the out text lists the documents
        /// that use it, shown in the error message. For example, with a limit of 5 an entry of 3 is
        /// rejected.
        /// </summary>
        protected string m_amountLimitationDocuments = "";
        protected decimal m_amountLimit;
        /// <summary>
        /// Serial number to source delivery ID, built by btnSerials_Click. RecalculateSupplies
        /// turns it into per-delivery counts, ZapisDoBazyTowaru refuses a quantity below its Count,
        /// and it is replaced with an empty map whenever another article or library is selected.
        /// </summary>
        protected Dictionary<string, int> m_preferedSerials = new Dictionary<string, int>();

        /// <summary>
        /// Card of the selected positive article, read by CheckMinStock; it is set to null when the
        /// selection becomes int.MinValue.
        /// </summary>
        protected Article m_selectedArticle;

        /// <summary>
        /// True only while Load runs OdswiezDane; OdswiezMagazyny then skips auto-picking a
        /// destination warehouse, so WczytajDaneDoPol can set the stored one.
        /// </summary>
        protected bool m_isLoading;

        /// <summary>
        /// Set when ZapisDoBazyTowaru splits a new line into one pair per delivery; PostSaveElement
        /// then skips grouping for it.
        /// </summary>
        bool m_savedAsSeparateLines;

        /// <summary>
        /// Returns m_idElementUjemny; after a grouped save, PostSaveElement may have replaced it
        /// with the parent of the merged element.
        /// </summary>
        public override int ElementID
        {
            get
            {
                return this.m_idElementUjemny;
            }
        }

        /// <summary>
        /// The code treats int.MinValue from either warehouse list as "nothing selected";
        /// ReloadSupplies also stops for any negative source ID.
        /// </summary>
        protected virtual int SrcWarehouseID
        {
            get
            {
                return this.lormenexSrcWarehouse.SelectedID;
            }
        }

        protected virtual int DstWarehouseID
        {
            get
            {
                return this.lormenexDstWarehouse.SelectedID;
            }
        }

        public string Query_MagazynyDlaTowaru
        {
            get
            {
                return db.R("Magazyn.MagazynyDlaTowaru.sql").Replace("@DecimalPrec", Ustawienia.MiejscaCeny.ToString());
            }
        }

        /// <summary>
        /// Both a global setting and the PrzesuniecieMM document type are required. This gates the
        /// price controls' visibility, filling txtPrice from the deliveries, and every
        /// UpdateElementPrice call on save.
        /// </summary>
        protected bool SupportForPrices
        {
            get
            {
                return Ustawienia.PriceSupportOnInterbranchTransfer && DocType == RRM.PrzesuniecieMM;
            }
        }

        /// <summary>
        /// Add constructor. The DAO and document date are resolved first because the later list
        /// binds and stock checks all filter by m_documentDate; DocType is set before
        /// InitializeComponent. Setting txtIlosc.Text here already runs txtIlosc_TextChanged, since
        /// the designer wires that handler.
        /// </summary>
        public frmEdycjaElementuPrzesunieciaMM(DocumentType rodzajRuchu,
            int idRuchuMagazynowego)
        {
            m_dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(idRuchuMagazynowego);
            m_documentDate = m_dao.GetDocumentDate(idRuchuMagazynowego);
            DocType = rodzajRuchu.Type;
            InitializeComponent();
            T.Translate(this);

            uxDedicatedFields.DocumentType = RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM;

            Icon = ResourcesUtils.GetIconForDocumentType(rodzajRuchu.GetBaseType());

            txtIlosc.Text = Ustawienia.DomyslnaIlosc.ToString();

            if (Ustawienia.KursorWPoluKodu)
                ActiveControl = txtKodKreskowy;

            this.m_czyNowy = true;
            if (rodzajRuchu != null)
            {
                this.m_rodzajRuchu = rodzajRuchu;
                this.Text = T.R("Dodaj") + " " + T.R(rodzajRuchu.Name);
                this.m_documentID = idRuchuMagazynowego;
            }

            // Location controls start hidden or visible by setting but always disabled;
            // cmbDoMagazynu_SelectedIndexChanged enables them once a destination is chosen.
            ShowLocations(Ustawienia.WarehouseLocations);

            btnSerials.Visible = Ustawienia.NumerySeryjne;
        }

        /// <summary>
        /// Edit constructor. It finds the paired element for idElementuRuchuMagazynowego, then asks
        /// the DAO how much of the paired element has already been issued as of the document date.
        /// </summary>
        public frmEdycjaElementuPrzesunieciaMM(DocumentType rodzajRuchu,
            int idRuchuMagazynowego, int idElementuRuchuMagazynowego)
        {
            m_dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(idRuchuMagazynowego);
            m_documentDate = m_dao.GetDocumentDate(idRuchuMagazynowego);
            DocType = rodzajRuchu.Type;
            InitializeComponent();
            T.Translate(this);

            uxDedicatedFields.DocumentType = RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM;


            Icon = ResourcesUtils.GetIconForDocumentType(rodzajRuchu.GetBaseType());

            this.m_czyNowy = false;
            if (rodzajRuchu != null)
            {
                this.m_rodzajRuchu = rodzajRuchu;
                this.Text = T.R("Edytuj") + " " + T.R(rodzajRuchu.Name);
                this.m_idElementUjemny = idElementuRuchuMagazynowego;
                // Returns -1 when no element points to this one as related; Load reports that case
                // and closes the form.
                this.m_idElementDodatni = db.SqlInt("ElementuRuchuMagazynowego.ElementIDForRelatedElement.sql",
                    new SqlParameter("@RelatedElement", this.m_idElementUjemny));
                this.m_documentID = idRuchuMagazynowego;
            }

            // When part of this line has been issued further (m_amountLimit > 0), the article
            // chooser, barcode box, search button and destination warehouse are locked, and the
            // quantity may not drop below the limit. For example, if 4 units were moved on, only
            // the amount can be changed, down to 4.
            this.m_amountLimit = this.m_dao.SumOfEmissionsForElement(m_idElementDodatni, m_documentDate, out m_amountLimitationDocuments);
            if (m_amountLimit > 0m)
            {
                this.lormenexArticles.ReadOnly = true;
                this.btnWybierzTowar.Enabled = this.txtKodKreskowy.Enabled = false;
                this.lormenexDstWarehouse.Enabled = false;
            }

            if (Ustawienia.KursorWPoluKodu)
                ActiveControl = txtKodKreskowy;

            ShowLocations(Ustawienia.WarehouseLocations);

            btnSerials.Visible = Ustawienia.NumerySeryjne;
        }

        /// <summary>
        /// Load. The close is queued with BeginInvoke so it runs after the Load event returns
        /// rather than inside it.
        /// </summary>
        private void frmEdycjaElementuPrzesunieciaMM_Load(object sender, EventArgs e)
        {
            if (!m_czyNowy && m_idElementDodatni==-1)
            {
                MsgBox.ShowWarning("Nie można edytować bieżącego elementu dokumentu, gdyż powiązany z nim element przesunięcia międzymagazynowego został usunięty.");
                this.BeginInvoke(new MethodInvoker(Close));
                return;
            }

            txtPrice.Visible = lblPrice.Visible = SupportForPrices;
            // Applies the per-object visibility settings after the price controls, so those
            // settings have the final say.
            WidocznoscKontrolek.UstawDlaObiektu(this);

            // m_isLoading brackets only OdswiezDane, so the destination auto-pick in
            // OdswiezMagazyny is suppressed during the initial bind and stored-value load.
            m_isLoading = true;

            OdswiezDane();

            m_isLoading = false;
        }

        /// <summary>
        /// The designer sets KeyPreview, so Ctrl+F reaches this handler from any control on the
        /// form.
        /// </summary>
        private void frmEdycjaElementuPrzesunieciaMM_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F) WybierzTowar();
        }

        private void btnWybierzTowar_Click(object sender, EventArgs e)
        {
            WybierzTowar();
        }

        /// <summary>
        /// Opens the item search seeded with the typed text. If the chosen ID is missing from the
        /// current list, the list is rebound to non-archived articles of the current warehouse and
        /// the ID retried. If it is still missing, the user may copy the card into the current
        /// warehouse; the list is rebound and the copy selected.
        /// </summary>
        private void WybierzTowar()
        {
            var frmWyszukai = new magazyn.Forms.frmSearch(this.MdiParent as frmMain, magazyn.Forms.SearchFormSelectModes.Items)
            {
                SelectedItemName = lormenexArticles.Text
            };

            if (frmWyszukai.ShowDialog() == DialogResult.OK)
            {
                lormenexArticles.SelectedID = frmWyszukai.SelectedElement;

                if (lormenexArticles.SelectedID == int.MinValue)
                {
                    lormenexArticles.ClearBind();
                    lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveMM.sql", "IDTowaru", "Nazwa",
                        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                        new SqlParameter("@Date", m_documentDate));

                    lormenexArticles.SelectedID = frmWyszukai.SelectedElement;

                    if (lormenexArticles.SelectedID == int.MinValue)
                    {
                        if (MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") == DialogResult.Yes)
                        {
                            int newItemID = ArticlesDAO.Instance.CreateCopyInWarehouse(frmWyszukai.SelectedElement, Magazyny.AktualnyMagazyn.Id);
                            OdswiezDaneTowarow();
                            lormenexArticles.SelectedID = newItemID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Central reaction to the article choice. int.MinValue clears m_selectedArticle and
        /// returns. A positive ID is an article, and a negative one is a library whose ID is the
        /// negation. Both paths rebind the warehouses, reload and recalculate deliveries, and
        /// discard preferred serials from the previous choice.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                int articleId = lormenexArticles.SelectedID;

                if (articleId == int.MinValue)
                {
                    m_selectedArticle = null;
                    return;
                }

                // The price applies only to real articles, never to libraries, even when
                // SupportForPrices holds.
                lblPrice.Visible = txtPrice.Visible = SupportForPrices && articleId > 0;

                if (articleId > 0)
                {
                    m_selectedArticle = ArticlesDAO.Instance.GetArticle(articleId);

                    txtKodKreskowy.Text = db.SqlString("Towar.KodKreskowy.sql",
                        new SqlParameter("@IDTowaru", articleId));
                    lblJM.Text = db.SqlString("Towar.Jednostka.sql",
                        new SqlParameter("@IDTowaru", articleId));
                    // OdswiezMagazyny must come before ReloadSupplies, because the deliveries are
                    // bound for the source warehouse that OdswiezMagazyny selects.
                    OdswiezMagazyny();
                    ReloadSupplies(true);

                    if (SupportForPrices)
                    {
                        txtPrice.Value = uxDeliveries.Price;
                    }

                    m_preferedSerials = new Dictionary<string, int>();

                    // The serial button shows only when serials are enabled and this article's
                    // card allows them; libraries hide it below.
                    btnSerials.Visible = Ustawienia.NumerySeryjne && m_serialsDAO.AllowSerials(articleId);

                    CheckMinStock();
                }
                else
                {
                    // A library has no unit label; its code fills the barcode box.
                    Library lib = LibraryDAO.Instance.GetLibrary(-articleId);
                    txtKodKreskowy.Text = lib.Code;
                    lblJM.Text = "";
                    OdswiezMagazyny();
                    ReloadSupplies(true);

                    m_preferedSerials = new Dictionary<string, int>();

                    btnSerials.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the cascade is shown and swallowed, leaving the selection as the
                // control holds it.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Enter runs the lookup; focus moves to the amount only when FindByBarcode reports that a
        /// GS1 code was applied or the selection changed.
        /// </summary>
        private void txtKodKreskowy_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                if (FindByBarcode(txtKodKreskowy.Text, true))
                    txtIlosc.Focus();
        }

        /// <summary>
        /// Leaving the box repeats the lookup; FindByBarcode returns false without reselecting when
        /// the code already belongs to the selected article.
        /// </summary>
        private void txtKodKreskowy_Leave(object sender, EventArgs e)
        {
            FindByBarcode(txtKodKreskowy.Text, true);
        }

        /// <summary>
        /// Tries GS1 first; ParseSafe calls Gs1Parser_Parsed, which fills fields and calls back
        /// here with parseAsGs1First false, so there is no recursion. Otherwise the plain code is
        /// looked up in the current warehouse. It returns true only when GS1 was applied or a
        /// different article was selected; a blank code, an unchanged article or a match whose
        /// barcode equals the current one return false.
        /// </summary>
        private bool FindByBarcode(string code, bool parseAsGs1First)
        {
            try
            {
                if (parseAsGs1First)
                {
                    if (new Gs1Parser(Gs1Parser_Parsed).ParseSafe(code))
                    {
                        if (Ustawienia.AutoConfirmQuantity)
                        {
                            // With AutoConfirmQuantity a scanned GS1 code goes straight into the
                            // full OK path, validation included.
                            btnOK.PerformClick();
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas parsowania kodu GS1: @1", ex.Message);
                return false;
            }

            if (code.Trim() != "")
            {
                if (!lormenexArticles.NothingSelected
                    && Logika.Accelerators.art.Barcode(lormenexArticles.SelectedID) == code)
                {
                    return false;
                }

                int itemID = db.SqlInt("Towar.ZnajdzPoKodzie.sql",
                    new SqlParameter("@Kod", code),
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                if (itemID > 0)
                {
                    int curr = lormenexArticles.SelectedID;

                    // Two cards with the same barcode count as no change, so the current selection
                    // is kept.
                    if (curr != int.MinValue && ArticlesDAO.Instance.GetBarcode(curr) == ArticlesDAO.Instance.GetBarcode(itemID))
                    {
                        return false;
                    }

                    lormenexArticles.SelectedID = itemID;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Callback for a parsed GS1 code. GTIN identifiers pick the first of two code forms that
        /// exists as an item barcode and select that item. Weight or count identifiers set the
        /// amount only when the selected item's unit is kg or pcs respectively, otherwise a warning
        /// is shown, and identifier 91 fills the remarks. e.Applied is set for each recognised
        /// group, even when only a warning resulted.
        /// </summary>
        private void Gs1Parser_Parsed(Gs1Parser.Gs1ParserEventArgs e)
        {
            // GTIN
            if (e.Map.ContainsAny(Gs1IzTypes.IZ_00, Gs1IzTypes.IZ_01, Gs1IzTypes.IZ_02))
            {
                txtKodKreskowy.Text = ArticlesHelper.Instance.GetFirstExistingItemBarcode(new string[] { e.GetCode(true), e.GetCode(false) });

                FindByBarcode(txtKodKreskowy.Text, false);

                e.Applied = true;
            }

            // Read after the GTIN step, so the weight and quantity rules check the article that
            // the same scan may just have selected.
            int articleID = lormenexArticles.SelectedID;

            if (!lormenexArticles.NothingSelected)
            {
                // weight
                if (e.Map.ContainsAny(Gs1IzTypes.IZ_310N, Gs1IzTypes.IZ_330N))
                {
                    if (!ArticlesHelper.Instance.IsUnitKg(articleID))
                    {
                        MsgBox.ShowWarning("Nie można odczytać wagi z kodu GS1. Zmień jednostkę towaru na kg.");
                    }
                    else
                    {
                        txtIlosc.Value = e.GetWeight();
                    }

                    e.Applied = true;
                }

                // quantity
                if (e.Map.ContainsKey(Gs1IzTypes.IZ_37))
                {
                    if (!ArticlesHelper.Instance.IsUnitPcs(articleID))
                    {
                        MsgBox.ShowWarning("Nie można odczytać ilości z kodu GS1. Zmień jednostkę towaru na szt.");
                    }
                    else
                    {
                        txtIlosc.Value = e.GetQuantity();
                    }

                    e.Applied = true;
                }
            }

            // free 91
            if (e.Map.ContainsKey(Gs1IzTypes.IZ_91))
            {
                txtUwagi.Text = e.GetString(Gs1IzTypes.IZ_91);
                e.Applied = true;
            }

            // dodatkowe pola
            if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
            {
                // Dedicated fields read their own GS1 identifiers only when such columns are
                // defined for the element table.
                uxDedicatedFields.UpdateGs1Fields(e);
            }
        }

        /// <summary>
        /// Validation runs first and stops at its first error; only then is the data written.
        /// positiveElementsIds and negativeElementsIds are filled together, one entry per saved
        /// pair, so index i pairs them for PostSaveElement. Any exception keeps the form open and
        /// shows a message; db.LastError is cleared first so the logs show only this save's
        /// database error.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                db.LastError = "";

                List<int> positiveElementsIds;
                List<int> negativeElementsIds;

                if (SprawdzPoprawnoscKontrolek() && ZapisDoBazy(out positiveElementsIds, out negativeElementsIds))
                {
                    for (int i = 0; i < positiveElementsIds.Count; i++)
                    {
                        PostSaveElement(positiveElementsIds[i], negativeElementsIds[i]);
                    }

                    // The refresh receives m_czyNowy false so it treats the line as existing; this
                    // must follow the PostSaveElement loop, which reads the old value.
                    m_czyNowy = false; // ważne
                    Magazyny.OdswiezDaneElementow(this, m_documentID,
                        RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM, m_czyNowy);
                    DialogResult = DialogResult.OK;

                    // Remembered warehouses become the defaults that OdswiezMagazyny preselects
                    // for the next line.
                    UstawieniaWyszukiwania.PrzesuniecieMMz = this.SrcWarehouseID;
                    UstawieniaWyszukiwania.PrzesuniecieMMdo = this.DstWarehouseID;

                    Close();
                }
                else
                {
                    MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis danych.");
                }
            }
            catch (StockException sex)
            {
                MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 do dokonania wydania.", sex.ItemName);
            }
            catch (LMReservationsException rex)
            {
                Trace.TraceWarning("Błąd LMReservationsException przy zapisie danych WZ. DB: " + db.LastError + " \r\n EX: " + rex.Message);
                MsgBox.ShowWarning("Nie udało się zapisać elementu ze względu na istniejące rezerwacje towaru @1 na @2 @3.", rex.ItemName,
                    ArticlesHelper.Instance.CalculateReservation(rex.ItemID, m_documentDate).ToString(Fmt.FormatIlosci()),
                    ArticlesDAO.Instance.GetArticleUnit(rex.ItemID));
            }
            catch (LMLogicException llex)
            {
                Trace.TraceWarning("Błąd przy zapisie danych MM. DB: " + db.LastError + " \r\n EX: " + llex.Message);
                MsgBox.ShowWarning("Błąd przy zapisie danych: @1", llex.Message);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd przy zapisie danych MM. DB: " + db.LastError + " \r\n EX: " + ex);
                MsgBox.ShowError(ex, "Błąd przy zapisie danych: @1 \r\n Komunikat z bazy danych: @2", ex.Message, db.LastError);
            }
        }

        /// <summary>
        /// For a new single line with grouping enabled, TryGroupElement may merge it into an
        /// existing line and return that line's ID. The form then points both element IDs at the
        /// merged pair, so ElementID reports the surviving line. A grouping failure only warns,
        /// because the element is already saved.
        /// </summary>
        private void PostSaveElement(int positiveElementID, int negativeElementID)
        {
            if (m_czyNowy)
            {
                try
                {
                    if (Ustawienia.ItemGroupingOnWarehouseDocuments && !m_savedAsSeparateLines)
                    {
                        int newID = m_dao.TryGroupElement(positiveElementID, negativeElementID, m_documentID);
                        if (newID != positiveElementID)
                        {
                            m_idElementDodatni = newID;
                            m_idElementUjemny = m_dao.GetElementParentID(newID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowWarning("Grupowanie nie powiodło się: @1", ex.Message);
                }
            }
        }

        /// <summary>
        /// Enter in the amount box runs the whole OK handler directly, validation included.
        /// </summary>
        private void txtIlosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                btnOK_Click(this, new EventArgs());
        }

        /// <summary>
        /// MinStock of -1 disables the check. Stock is taken as of the document date, plus the
        /// stored amount of m_idElementDodatni when editing. The warning shows when the stock left
        /// after this amount falls under the minimum: with MinStock 10, stock 12 and amount 5, 10
        /// &gt; 7 shows it.
        /// </summary>
        private void CheckMinStock()
        {
            if (m_selectedArticle != null && m_selectedArticle.MinStock != -1)
            {
                decimal onStock = ArticlesHelper.Instance.OnStock(m_selectedArticle.ID, m_documentDate);
                if (!m_czyNowy)
                {
                    onStock += m_dao.GetAmountForElementID(m_idElementDodatni);
                }

                lblMinStock.Visible = m_selectedArticle.MinStock > (onStock - this.txtIlosc.DecValue);
                Console.WriteLine("ON STOCK: " + onStock);
            }
            else
            {
                lblMinStock.Visible = false;
            }
        }

        /// <summary>
        /// The minimum-stock label is updated even while blocked. Otherwise the text must parse to
        /// a value above zero and be no less than m_amountLimit before the deliveries are
        /// redistributed and the price refreshed. For example, with a limit of 5, an entry of 3
        /// only sets an error.
        /// </summary>
        private void txtIlosc_TextChanged(object sender, EventArgs e)
        {
            CheckMinStock();

            if (m_blockReloading)
            {
                return;
            }

            decimal amount = 0m;
            this.errorP.SetError(this.txtIlosc, "");

            if (!decimal.TryParse(this.txtIlosc.Text, out amount) || amount <= 0)
            {
                this.errorP.SetError(this.txtIlosc, T.R("Ilość musi być nieujemną liczbą."));
            }
            else if (m_amountLimit > 0m && amount < m_amountLimit)
            {
                errorP.SetError(this.txtIlosc, T.R("Minimalna ilość to") + " [" + m_amountLimit.ToString() + "] "
                    + T.R("ze względu na wykorzystanie w dokumentach:") + " " + m_amountLimitationDocuments);
            }
            else
            {
                RecalculateSupplies(amount);

                if (SupportForPrices)
                {
                    txtPrice.Value = uxDeliveries.Price;
                }
            }
        }

        /// <summary>
        /// A new source warehouse changes which deliveries exist, so they are rebound and
        /// redistributed over the current amount.
        /// </summary>
        private void cmbZmagazynu_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadSupplies(true);
        }

        /// <summary>
        /// Runs only when warehouse locations are enabled. Locations belong to the destination, so
        /// the list is rebound for it and the old selection cleared; with no destination the
        /// location box is disabled.
        /// </summary>
        private void cmbDoMagazynu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Ustawienia.WarehouseLocations)
            {
                return;
            }

            int magID = DstWarehouseID;

            if (magID == int.MinValue)
            {
                lormenexLocation.Enabled = false;
                return;
            }

            lormenexLocation.Enabled = true;
            ReloadLocations(magID);
            lormenexLocation.SelectedID = int.MinValue;
        }

        protected void ReloadLocations(int magID)
        {
            lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
                new SqlParameter("@IDMagazynu", magID),
                new SqlParameter("@IsArchive", false));
        }

        /// <summary>
        /// Needs a chosen destination; a location created in the dialog is selected directly by its
        /// new ID.
        /// </summary>
        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            int magID = DstWarehouseID;

            if (magID == int.MinValue)
            {
                return; // no selected warehouse
            }

            magazyn.Locations.frmWarehouseLocationsAdd frm = new magazyn.Locations.frmWarehouseLocationsAdd();
            frm.Warehouse = magID;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                lormenexLocation.SelectedID = frm.m_IDWarehouseLocation;
            }
        }

        /// <summary>
        /// Lists are bound first so stored IDs can be selected. For an existing line the stored
        /// values are loaded and the deliveries bound without recalculating, keeping the saved
        /// split instead of redistributing it.
        /// </summary>
        private void OdswiezDane()
        {
            OdswiezDaneTowarow();
            OdswiezMagazyny();

            if (m_idElementUjemny != -1)
            {
                WczytajDaneDoPol();
                ReloadSupplies(false);
            }
        }

        /// <summary>
        /// New lines may pick libraries. Edited lines bind Towar.LORMENEXArticlesNoArchiveMM.sql, and
        /// validation refuses library IDs when editing.
        /// </summary>
        protected virtual void OdswiezDaneTowarow()
        {
            if (m_czyNowy)
            {
                // Both lists are limited to the current warehouse and the document date; only the
                // new-line list also takes the UI language.
                lormenexArticles.BindFromFile("Towar.LORMENEXComboBibliotekaMM.sql", "IDTowaru", "Nazwa",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@Lang", T.Language),
                    new SqlParameter("@Date", m_documentDate));
            }
            else
            {
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveMM.sql", "IDTowaru", "Nazwa",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@Date", m_documentDate));
            }
        }

        /// <summary>
        /// Rebinds both warehouse lists for the selected article or library and preselects them;
        /// with nothing selected both are disabled. Articles use Query_MagazynyDlaTowaru, matched
        /// on name, barcode, unit, user and date, and libraries use the library query. The source
        /// is forced to the current warehouse under BlockSrcWarehouseOnMM. Otherwise the remembered
        /// value is used, or the current warehouse when none is remembered (0).
        /// </summary>
        private void OdswiezMagazyny()
        {
            int articleID = lormenexArticles.SelectedID;

            if (articleID == int.MinValue)
            {
                this.lormenexDstWarehouse.Enabled = this.lormenexSrcWarehouse.Enabled = false;
                return;
            }

            this.lormenexSrcWarehouse.ClearBind();
            this.lormenexDstWarehouse.ClearBind();

            if (this.lormenexArticles.SelectedID > 0)
            {
                Article selectedArticle = ArticlesDAO.Instance.GetArticle(articleID);

                this.lormenexDstWarehouse.Enabled = this.lormenexSrcWarehouse.Enabled = true;
                // Re-locks the destination that the line above just enabled, while an amount limit
                // is in force on an edited line.
                if (!this.m_czyNowy && m_amountLimit > 0m)
                {
                    this.lormenexDstWarehouse.Enabled = false;
                }

                lormenexSrcWarehouse.Bind(Query_MagazynyDlaTowaru, "IDMagazynu", "NazwaMagazynu",
                    new SqlParameter("@Nazwa", selectedArticle.Name),
                    new SqlParameter("@KodKreskowy", selectedArticle.Barcode),
                    new SqlParameter("@IDJednostkiMiary", selectedArticle.UnitID),
                    new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika),
                    new SqlParameter("@Date", m_documentDate));

                if (Ustawienia.BlockSrcWarehouseOnMM)
                {
                    lormenexSrcWarehouse.Enabled = false;
                    lormenexSrcWarehouse.SelectedID = Magazyny.AktualnyMagazyn.Id;
                }
                else
                {
                    lormenexSrcWarehouse.Enabled = true;
                    if (UstawieniaWyszukiwania.PrzesuniecieMMz == 0)
                    {
                        lormenexSrcWarehouse.SelectedID = Magazyny.AktualnyMagazyn.Id;
                    }
                    else
                    {
                        lormenexSrcWarehouse.SelectedID = UstawieniaWyszukiwania.PrzesuniecieMMz;
                    }
                }

                lormenexDstWarehouse.Bind(Query_MagazynyDlaTowaru, "IDMagazynu", "NazwaMagazynu",
                    new SqlParameter("@Nazwa", selectedArticle.Name),
                    new SqlParameter("@KodKreskowy", selectedArticle.Barcode),
                    new SqlParameter("@IDJednostkiMiary", selectedArticle.UnitID),
                    new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika),
                    new SqlParameter("@Date", m_documentDate),
                    db.Par("@DecimalPrec", Ustawienia.MiejscaIlosci));

                // With no remembered destination the same query is read and the first warehouse
                // differing from the source is chosen. During load this is skipped, and the method
                // returns before setting anything more.
                if (UstawieniaWyszukiwania.PrzesuniecieMMdo == 0)
                {
                    if (m_isLoading)
                    {
                        return;
                    }
                    using (dbReader dbReader = new dbReader(
                        dbReaderTypes.Query,
                        Query_MagazynyDlaTowaru,
                        new SqlParameter("@Nazwa", selectedArticle.Name),
                        new SqlParameter("@KodKreskowy", selectedArticle.Barcode),
                        new SqlParameter("@IDJednostkiMiary", selectedArticle.UnitID),
                        new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika),
                        new SqlParameter("@Date", m_documentDate)))
                    {
                        while (dbReader.Read())
                        {
                            if (dbReader.ColumnInt("IDMagazynu") != this.SrcWarehouseID)
                            {
                                lormenexDstWarehouse.SelectedID = dbReader.ColumnInt("IDMagazynu");
                                break;
                            }
                        }
                    }
                }
                else
                {
                    lormenexDstWarehouse.SelectedID = UstawieniaWyszukiwania.PrzesuniecieMMdo;
                }
            }
            else
            {
                lormenexDstWarehouse.Enabled = lormenexSrcWarehouse.Enabled = true;

                lormenexSrcWarehouse.BindFromFile("Magazyn.MagazynyDlaBiblioteki.sql", "IDMagazynu", "NazwaMagazynu",
                    new SqlParameter("@LibID", -articleID),
                    new SqlParameter("@Date", m_documentDate));

                if (Ustawienia.BlockSrcWarehouseOnMM)
                {
                    lormenexSrcWarehouse.Enabled = false;
                    lormenexSrcWarehouse.SelectedID = Magazyny.AktualnyMagazyn.Id;
                }
                else
                {
                    lormenexSrcWarehouse.Enabled = true;

                    if (UstawieniaWyszukiwania.PrzesuniecieMMz == 0)
                        lormenexSrcWarehouse.SelectedID = Magazyny.AktualnyMagazyn.Id;
                    else lormenexSrcWarehouse.SelectedID = UstawieniaWyszukiwania.PrzesuniecieMMz;
                }

                lormenexDstWarehouse.BindFromFile("Magazyn.MagazynyDlaBiblioteki.sql", "IDMagazynu", "NazwaMagazynu",
                    new SqlParameter("@LibID", -articleID),
                    new SqlParameter("@Date", m_documentDate));

                // For libraries with no remembered destination, the current warehouse is
                // preselected here, the same default as the source.
                if (UstawieniaWyszukiwania.PrzesuniecieMMdo == 0)
                    lormenexDstWarehouse.SelectedID = Magazyny.AktualnyMagazyn.Id;
                else lormenexDstWarehouse.SelectedID = UstawieniaWyszukiwania.PrzesuniecieMMdo;
            }
        }

        /// <summary>
        /// Loads the stored line with m_blockReloading set, so the SelectedItemChanged cascade
        /// doesn't rebind deliveries. The article is set first because its handler rebinds both
        /// warehouse lists; the stored barcode, unit and warehouses are written afterwards so the
        /// cascade can't overwrite them. Only a location ID of 0 or more is applied. The finally
        /// block restores the cursor and the flag even if reading throws.
        /// </summary>
        private void WczytajDaneDoPol()
        {
            m_blockReloading = true;

            try
            {
                Cursor = Cursors.WaitCursor;
                using (dbReader dbR = new dbReader("ElementuRuchuMagazynowego.SelectMM.sql",
                    new SqlParameter("@IDElementuRuchuMagazynowego", m_idElementUjemny)))
                {
                    if (dbR.Read())
                    {
                        m_IDTowaru = dbR.ColumnInt("IDTowaru");
                        lormenexArticles.SelectedID = m_IDTowaru;
                        this.txtKodKreskowy.Text = dbR.Column("KodKreskowy");
                        lblJM.Text = dbR.Column("Jednostka");
                        m_Ilosc = dbR.ColumnDec("Ilosc");
                        txtIlosc.Text = m_Ilosc.ToString(Fmt.FormatIlosci());
                        txtUwagi.Text = dbR.Column("Uwagi");
                        m_IdMagazynu = dbR.ColumnInt("IDMagazynuZ");
                        lormenexSrcWarehouse.SelectedID = dbR.ColumnInt("IDMagazynuZ");
                        lormenexDstWarehouse.SelectedID = dbR.ColumnInt("IDMagazynuDo");

                        int wlID = dbR.ColumnInt("IDWarehouseLocation");
                        if (wlID >= 0)
                        {
                            lormenexLocation.SelectedID = wlID;
                        }
                    }
                }

                if (SupportForPrices)
                {
                    txtPrice.Value = m_dao.GetElementPrice(m_idElementDodatni);
                }

                // Loads the remaining bound controls, such as dedicated fields, for the edited
                // element's row.
                MyBinding.Read(this, "IDElementuRuchuMagazynowego=" + m_idElementUjemny);
            }
            finally
            {
                Cursor = Cursors.Default;
                m_blockReloading = false;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, marking the control concerned.
        /// Libraries (negative IDs) are refused when editing. The same warehouse at both ends is
        /// allowed only with locations enabled or for another document type. Availability,
        /// reservations and serial rules are then checked per article or per library.
        /// </summary>
        protected bool SprawdzPoprawnoscKontrolek()
        {
            errorP.SetError(lormenexArticles, "");
            errorP.SetError(lormenexSrcWarehouse, "");
            errorP.SetError(lormenexDstWarehouse, "");

            int idTowaru = lormenexArticles.SelectedID;

            if (idTowaru == int.MinValue)
            {
                errorP.SetError(lormenexArticles, T.R("Wybierz towar"));
                return false;
            }

            if (idTowaru < 0 && !m_czyNowy)
            {
                errorP.SetError(lormenexArticles, T.R("Nieprawidłowy towar"));
                return false;
            }

            int zMagID = SrcWarehouseID;
            int doMagID = DstWarehouseID;

            if (zMagID == int.MinValue)
            {
                errorP.SetError(lormenexSrcWarehouse, T.R("Wybierz magazyn źródłowy"));
                return false;
            }

            if (doMagID == int.MinValue)
            {
                errorP.SetError(lormenexDstWarehouse, T.R("Wybierz magazyn docelowy"));
                return false;
            }

            if (zMagID == doMagID && !Ustawienia.WarehouseLocations 
                && DocType == RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM)
            {
                errorP.SetError(lormenexDstWarehouse, T.R("Magazyn docelowy nie może być tym samym magazynem co magazyn źródłowy"));
                return false;
            }

            errorP.SetError(txtIlosc, "");
            decimal dIlosc = 0;
            // Parsing uses the current culture; the later decimal.Parse calls here and in
            // ZapisDoBazy rely on this check having passed.
            if (!decimal.TryParse(txtIlosc.Text, out dIlosc))
            {
                errorP.SetError(txtIlosc, T.R("Niepoprawna wartość"));
                return false;
            }

            else if (dIlosc < 0)
            {
                errorP.SetError(txtIlosc, T.R("Wprowadź nieujemną liczbę"));
                return false;
            }

            if (!ValidateQuantity(idTowaru, txtIlosc, errorP))
            {
                return false;
            }

            if (m_amountLimit > 0m && dIlosc < m_amountLimit)
            {
                errorP.SetError(this.txtIlosc, T.R("Minimalna ilość to") + " [" + m_amountLimit.ToString() + "] "
                    + T.R("ze względu na wykorzystanie w dokumentach:") + " " + m_amountLimitationDocuments);
                return false;
            }

            if (idTowaru > 0)
            {
                // Resolves the article's card in the source warehouse; stock is read from that
                // card as of the document date. When editing with unchanged source and article the
                // old amount is added back: with 8 in stock and an old line of 3, up to 11 may be
                // entered.
                int targetExistingArticleID = db.SqlInt(
                    "Towar.SprawdzCzyIstnieje.sql",
                    new SqlParameter("@IDStaregoTowaru", idTowaru),
                    new SqlParameter("@IDMagazynuDocelowego", zMagID));

                decimal iDostepneWMagazynie = 0;

                if (targetExistingArticleID > 0)
                {
                    iDostepneWMagazynie = db.SqlDec("Towar.IloscTowaru.sql",
                        new SqlParameter("@IDTowaru", targetExistingArticleID),
                        new SqlParameter("@IDMagazynu", zMagID),
                        new SqlParameter("@DataMax", m_documentDate));
                }

                if (zMagID == m_IdMagazynu && m_IDTowaru == idTowaru)
                {
                    iDostepneWMagazynie += m_Ilosc;
                }

                // Warehouses that support negative stock skip the availability limit.
                if (decimal.Parse(txtIlosc.Text) > iDostepneWMagazynie && !Magazyny.AktualnyMagazyn.IsNegativeStockSupported())
                {
                    errorP.SetError(txtIlosc, T.R("Przesunięcie obejmuje więcej towaru niż jest to możliwe. Maksymalna ilość to") + " " + iDostepneWMagazynie.ToString(Fmt.FormatIlosci()) + " " + lblJM.Text);
                    return false;
                }

                // Location changes skip the reservation test. Otherwise what stays free after
                // reservations must cover the amount: available 10, reserved 4, amount 7 fails
                // because 6 < 7.
                if (ModuleManager.IsReservationsActive() && DocType != RestrictionRaport_DokumentyMagazynowe.ZmianaLokalizacji)
                {
                    decimal reservation = ArticlesHelper.Instance.CalculateReservation(idTowaru, m_documentDate);

                    if (reservation > 0 && iDostepneWMagazynie - reservation < txtIlosc.DecValue)
                    {
                        string error = Str.FormatMessage(T.R("Nie możesz wydać takiej ilości, ze względu istniejące rezerwacje na @1 @2"), Fmt.Qty(reservation), lblJM.Text);

                        errorP.SetError(txtIlosc, error);
                        return false;
                    }
                }

                decimal i = decimal.Parse(txtIlosc.Text);

                // Items that require serials accept whole numbers only; this uses the source card
                // found above.
                if (Ustawienia.NumerySeryjne && m_serialsDAO.RequireSerials(targetExistingArticleID) && i != Math.Floor(i))
                {
                    errorP.SetError(txtIlosc, T.R("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową."));
                    return false;
                }
            }
            else
            {
                int zLibID = -idTowaru;

                // Libraries containing serial-numbered items are refused outright, with a message
                // box instead of a field error.
                if (LibraryDAO.Instance.ContainsItemsThatRequireSN(zLibID))
                {
                    MsgBox.ShowWarning("Biblioteka zawiera towary które wymagają numerów seryjnych.");
                    return false;
                }

                decimal iDostepneWMagazynie = LibraryDAO.Instance.GetAvailableAmountInWarehouse(zLibID, m_documentDate, zMagID);

                if (iDostepneWMagazynie < dIlosc
                    && !Magazyny.AktualnyMagazyn.IsNegativeStockSupported())
                {
                    errorP.SetError(txtIlosc, T.R("Przesunięcie obejmuje więcej towaru niż jest to możliwe. Maksymalna ilość to") + " " + iDostepneWMagazynie.ToString(Fmt.FormatIlosci()));
                    return false;
                }

                if (ModuleManager.IsReservationsActive() && DocType != RestrictionRaport_DokumentyMagazynowe.ZmianaLokalizacji)
                {
                    decimal rezerwacja = LibraryDAO.Instance.GetReservedAmount(zLibID, m_documentDate);

                    if (rezerwacja > 0 && iDostepneWMagazynie - rezerwacja < dIlosc)
                    {
                        string error = Str.FormatMessage(T.R("Nie możesz wydać takiej ilości, ze względu istniejące rezerwacje na @1 @2"), Fmt.Qty(rezerwacja), "");

                        errorP.SetError(txtIlosc, error);
                        return false;
                    }
                }
            }

            // A location is required only when both settings are on and the location box is
            // visible.
            if (Ustawienia.WarehouseLocations && Ustawienia.ForceLocationSpecifying && lormenexLocation.NothingSelected && lormenexLocation.Visible)
            {
                errorP.SetError(lormenexLocation, T.R("Proszę wybrać lokalizację."));
                return false;
            }

            return true;
        }

        /// <summary>
        /// A library is saved as one line per component, each amount being the typed amount times
        /// the component's amount: 3 sets of a component with amount 2 give 6. Both IDs are reset
        /// to -1 after each component, so its successor is inserted, not written over it. Any
        /// component returning false stops the loop and the method returns false.
        /// </summary>
        protected bool ZapisDoBazy(out List<int> positiveElementsIds, out List<int> negativeElementsIds)
        {
            negativeElementsIds = new List<int>();
            positiveElementsIds = new List<int>();

            int idTowaru = lormenexArticles.SelectedID;
            decimal ilosc = decimal.Parse(txtIlosc.Text);

            if (idTowaru < 0)
            {
                int libID = -idTowaru;

                List<LibraryElement> lelements = LibraryDAO.Instance.GetLibraryElements(libID);

                foreach (LibraryElement el in lelements)
                {
                    decimal iloscTmp = ilosc * el.Amount;
                    if (!ZapisDoBazyTowaru(el.ArticleID, iloscTmp))
                    {
                        return false;
                    }

                    positiveElementsIds.Add(m_idElementDodatni);
                    negativeElementsIds.Add(m_idElementUjemny);

                    this.m_idElementUjemny = this.m_idElementDodatni = -1; // nowe elementy będą dodawane do bazy
                }
            }
            else
            {
                if (!ZapisDoBazyTowaru(idTowaru, ilosc))
                {
                    return false;
                }

                positiveElementsIds.Add(m_idElementDodatni);
                negativeElementsIds.Add(m_idElementUjemny);

                return true;
            }

            return true;
        }

        /// <summary>
        /// Saves one article's line. It resolves the source card, which must exist, and the
        /// destination card: an active card, or an archived one the user restores, or a copy the
        /// user agrees to. It then checks amount, serials, deliveries and batches. It writes one
        /// pair, or one pair per delivery, with prices, serials, dedicated fields and a line-saved
        /// event. It returns false for refusals the user sees; verification failures and database
        /// errors throw to btnOK_Click.
        /// </summary>
        private bool ZapisDoBazyTowaru(int idTowaru, decimal ilosc)
        {
            string sTowar = ArticlesDAO.Instance.GetArticleName(idTowaru);
            int zMag = SrcWarehouseID;
            int doMag = DstWarehouseID;
            List<Delivery> deliveries = uxDeliveries.Deliveries;
            int dstLocationId = GetDstLocation(deliveries);



            int targetExistingArticleID = db.SqlInt(
                "Towar.SprawdzCzyIstnieje.sql",
                new SqlParameter("@IDStaregoTowaru", idTowaru),
                new SqlParameter("@IDMagazynuDocelowego", zMag));

            if (targetExistingArticleID == 0) // towar nie istnieje w magazynie źródłowym
            {
                errorP.SetError(lormenexSrcWarehouse, Str.FormatMessage(T.R("Towar @1 nie istnieje w tym magazynie."), sTowar));
                return false;
            }

            int idtowaru2 = ArticlesDAO.Instance.GetItemIdInWarehouse(idTowaru, doMag);

            if (idtowaru2 == 0)
            {
                idtowaru2 = ArticlesDAO.Instance.GetItemIdInWarehouse(idTowaru, doMag, true);

                if (idtowaru2 != 0)
                {
                    if (MsgBox.ShowQuestion("Towar @1 istnieje w tym magazynie ale jest oznaczony jako archiwalny. Czy chcesz go przywrócić z archiwum?", sTowar) == DialogResult.Yes)
                    {
                        ArticlesDAO.Instance.SetArchive(idtowaru2, false);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Under Ustawienia.IsTelrifen a missing destination card is never created here.
                    if (Ustawienia.IsTelrifen)
                    {
                        MsgBox.ShowWarning("Brak kartoteki towaru @1 w docelowym magazynie.", sTowar);
                        return false;
                    }

                    if (MsgBox.ShowQuestion("Towar @1 nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?", sTowar) == DialogResult.Yes)
                    {
                        idtowaru2 = ArticlesDAO.Instance.CreateCopyInWarehouse(idTowaru, doMag);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (ilosc <= 0.0m)
            {
                errorP.SetError(txtIlosc, T.R("Ilość musi być nieujemną liczbą."));
                return false;
            }

            if (ilosc < m_preferedSerials.Count)
            {
                errorP.SetError(txtIlosc, T.R("Ilość nie może być mniejsza niż liczba zaznaczonych numerów seryjnych:") + " " + m_preferedSerials.Count);
                return false;
            }

            // For real articles the deliveries the user ticked must total exactly the amount;
            // libraries skip this because ReloadSupplies clears their deliveries.
            if (lormenexArticles.SelectedID > 0)
            {
                if (uxDeliveries.Amount != ilosc)
                {
                    errorP.SetError(this.txtIlosc, T.R("Niewłaściwa ilość towaru. Ilość towaru nie odpowiada ilości z zaznaczonych dostaw."));
                    return false;
                }
            }

            ArticleShiftElement oldElem = null;
            if (!m_czyNowy)
            {
                // Read before saving so DocumentLineSaved receives the line's old state next to
                // its new one.
                oldElem = (ArticleShiftElement)m_dao.GetElement(m_idElementUjemny);
            }

            m_dao.VerifyDeliveries(RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM, targetExistingArticleID, m_idElementUjemny, m_documentDate, deliveries);

            VerifyInterbranchCycle(deliveries);

            if (Ustawienia.IsTelrifen && oldElem != null && oldElem.RelatedOrderElement != null && ilosc > (oldElem.RelatedOrderElement.Amount - (oldElem.RelatedOrderElement.Realized - Math.Abs(oldElem.Amount))))
            {
                MsgBox.ShowWarning("Zapis elementu dokumentu ze wskazaną ilością spowoduje przekroczenie ilości zamówionej powiązanym dokumentem zamówienia: @1.", Fmt.Qty(oldElem.RelatedOrderElement.Amount));
                return false;
            }

            // When editing with batches enabled, deliveries from more than one batch are refused;
            // a new line in that case is split further below.
            if (Ustawienia.Serie && !m_dao.VerifyBatch(deliveries) && !m_czyNowy
                && DocHlpr.In(DocType, RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM, RestrictionRaport_DokumentyMagazynowe.ZmianaLokalizacji))
            {
                MsgBox.ShowWarning(
                    T.R("Przesunięcie magazynowe obejmuje więcej niż jedną serie towaru. Dodaj oddzielne linie na dokumencie dla każdej serii."));
                return false;
            }

            // Batch number comes from the first delivery with a positive amount and batch date
            // from the last one; with one used delivery both match. ERROR_DATE remains if none has
            // an amount.
            string batchNr = GetBatchNr(deliveries);
            DateTime batchDate = db.ERROR_DATE;
            foreach (Delivery d in deliveries) { if (d.Amount > 0) batchDate = d.BatchDate; }

            Dictionary<int, List<string>> serialNumbers = null;

            // zapisz definicje seryjne
            if (Ustawienia.NumerySeryjne && m_serialsDAO.AllowSerials(targetExistingArticleID))
            {
                if (!m_serialsDAO.AllowSerials(idtowaru2))
                {
                    MsgBox.ShowWarning("Nie można wykonać przesunięcia ponieważ w magazynie @1 brakuje numerów seryjnych dla towaru @2", m_selvarioDAO.GetWarehouseName(doMag), m_articlesDAO.GetArticleName(idtowaru2));
                    return false;
                }

                frmSerialNumbersWZ frmSerials = new Forms.SerialNumbers.frmSerialNumbersWZ(deliveries, m_idElementUjemny, targetExistingArticleID, m_documentDate, m_preferedSerials.Keys)
                {
                    AllowLooseMode = true,
                    Amount = ilosc.ToIntExc(),
                };

                if (frmSerials.NeedToShowDialog())
                {
                    if (frmSerials.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }

                serialNumbers = frmSerials.SerialNumbers;

                // In loose mode the deliveries are re-derived from the chosen serials, replacing
                // the user's split.
                if (frmSerials.LooseMode)
                {
                    deliveries = SerialNumbersDAO.Instance.GetDeliveriesForSerials(
                        serialNumbers[targetExistingArticleID],
                        targetExistingArticleID, m_documentDate, SerialNumbersDAO.NoDeliveryForSerialAction.Exception);
                }

                // Between different warehouses each serial must be unique at the destination, not
                // rented, and not flagged by the MM check query; the first failure aborts the
                // save.
                if (serialNumbers != null && serialNumbers.ContainsKey(targetExistingArticleID) && zMag != doMag)
                {
                    foreach (string sn in serialNumbers[targetExistingArticleID])
                    {
                        if (!m_serialsDAO.IsUnique(idtowaru2, sn, m_idElementDodatni, m_documentDate, doMag)
                            || m_serialsDAO.IsSerialRented(sn, idtowaru2))
                        {
                            MsgBox.ShowWarning("W docelowym magazynie dla wybranego towaru już istnieje numer seryjny @1. Należy wybrać inny numer seryjny.", sn);
                            return false;
                        }

                        using (dbReader r = new dbReader("SerialNumbers.CheckSerialForMM.sql",
                            new SqlParameter("@MMdate", m_documentDate),
                            new SqlParameter("@sn", sn),
                            new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness),
                            new SqlParameter("@ItemID", idtowaru2),
                            new SqlParameter("@DstMagID", doMag)))
                        {
                            if (r.Read() && r.ColumnDec("Znak") == 1m)
                            {
                                MsgBox.ShowWarning("W docelowym magazynie dodanie numeru seryjnego @1 zaburzy unikalność numerów seryjnych na dokumencie @2",
                                    sn, r.Column("NrDokumentu"));

                                return false;
                            }
                        }
                    }
                }
            }

            // A source card without serials can't feed a destination card that requires them.
            if (Ustawienia.NumerySeryjne && !m_serialsDAO.AllowSerials(targetExistingArticleID) && m_serialsDAO.RequireSerials(idtowaru2))
            {
                MsgBox.ShowWarning("Nie można wykonać przesunięcia ponieważ w magazynie @1 brakuje numerów seryjnych dla towaru @2", m_selvarioDAO.GetWarehouseName(zMag), m_articlesDAO.GetArticleName(targetExistingArticleID));
                return false;
            }

            if (serialNumbers != null)
            {
                // Serials must be present in the source warehouse and, when the warehouses differ,
                // absent from the destination as of the document date.
                m_serialsDAO.VerifySerialNumbersPresence(this.m_idElementUjemny,
                    targetExistingArticleID,
                    serialNumbers[targetExistingArticleID],
                    SerialNumberStockRelation.Present,
                    zMag,
                    m_documentDate);

                if (zMag != doMag)
                {
                    m_serialsDAO.VerifySerialNumbersPresence(this.m_idElementDodatni,
                        idtowaru2,
                        serialNumbers[targetExistingArticleID],
                        SerialNumberStockRelation.NotPresent,
                        doMag,
                        m_documentDate);
                }
            }


            // Split save. It needs a new line whose deliveries span more than one batch, one of
            // the two document types, and batches or separate lines enabled. Each delivery with a
            // positive amount gets its own pair, starting from IDs of -1 so each is inserted. Its
            // serial subset must match the delivery amount or an exception aborts the save; a
            // serial failure deletes that pair's element and rethrows.
            if (m_czyNowy
                && !m_dao.VerifyBatch(deliveries)
                && DocHlpr.In(DocType, RestrictionRaport_DokumentyMagazynowe.ZmianaLokalizacji, RestrictionRaport_DokumentyMagazynowe.PrzesuniecieMM)
                && (Ustawienia.Serie || Ustawienia.SaveDocElementAsSeparateLines))
            {
                // Utwórz oddzielna linie dla każdej serii pod spodem linii
                this.m_savedAsSeparateLines = true;
                foreach (Delivery d in deliveries)
                {
                    if (d.Amount <= 0)
                    {
                        continue;
                    }

                    Dictionary<int, decimal> localOut = new Dictionary<int, decimal>();
                    localOut.Add(d.Id, d.Amount);

                    List<string> localSns = null;

                    if (serialNumbers != null)
                    {
                        localSns = SerialNumbersUtils.SubsetFromDelivery(serialNumbers[targetExistingArticleID], d.Id, targetExistingArticleID, m_documentDate);

                        if (localSns.Count != d.Amount)
                        {
                            throw new Exception(Str.Fmt("SN count vs. delivery qty mismatch: @1 <> @2, Delivery: @3", localSns.Count, d.Amount, d.DocumentNumber));
                        }
                    }

                    m_idElementUjemny = -1;
                    m_idElementDodatni = -1;
                    // SaveElement receives only this delivery's amount and a one-entry delivery
                    // map, so each line carries exactly one batch.
                    m_dao.SaveElement(m_documentID, ref m_idElementUjemny, ref m_idElementDodatni, targetExistingArticleID, idtowaru2, d.Amount, this.txtUwagi.Text, Ustawienia.IdUzytkownika, d.BatchNumber, d.BatchDate, localOut, dstLocationId);

                    if (SupportForPrices && lormenexArticles.SelectedID > 0)
                    {
                        m_dao.UpdateElementPrice(m_idElementDodatni, txtPrice.DecValue);
                    }

                    if (localSns != null)
                    {
                        try
                        {
                            SerialNumbersDAO.Instance.SaveSerialNumbers(this.m_idElementUjemny, localSns);
                            SerialNumbersDAO.Instance.SaveSerialNumbers(this.m_idElementDodatni, localSns);

                            this.m_serialsDAO.AssertSN(this.m_idElementDodatni);
                            this.m_serialsDAO.AssertSN(this.m_idElementUjemny);

                            this.m_serialsDAO.CopyDedicatedFields(targetExistingArticleID, idtowaru2, localSns);
                        }
                        catch
                        {
                            m_dao.DeleteElement(m_idElementUjemny);
                            throw;
                        }
                    }

                    if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
                    {
                        // Dedicated field values are saved to both elements of the pair.
                        MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", this.m_idElementUjemny);
                        MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", this.m_idElementDodatni);
                    }

                    DocumentEventManager.Instance.DocumentLineSaved(this.m_documentID, m_rodzajRuchu.Type, oldElem, m_dao.GetElement(this.m_idElementUjemny));
                }
            }
            else
            {
                // dodanie pojedynczej linii
                m_dao.SaveElement(m_documentID, ref m_idElementUjemny, ref m_idElementDodatni, targetExistingArticleID, idtowaru2, ilosc, this.txtUwagi.Text, Ustawienia.IdUzytkownika, batchNr, batchDate, DeliveryUtils.MapFromList(deliveries), dstLocationId);
                if (SupportForPrices && lormenexArticles.SelectedID > 0)
                {
                    m_dao.UpdateElementPrice(m_idElementDodatni, txtPrice.DecValue);
                }
                if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
                {
                    MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", this.m_idElementUjemny);
                    MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", this.m_idElementDodatni);
                }

                try
                {
                    // Old serials of an edited line are removed first, so a save without serials
                    // leaves the line with none.
                    if (!m_czyNowy)
                    {
                        this.m_serialsDAO.DeleteSerialNumbers(this.m_idElementUjemny);
                        this.m_serialsDAO.DeleteSerialNumbers(this.m_idElementDodatni);
                    }

                    if (serialNumbers != null)
                    {
                        this.m_serialsDAO.SaveSerialNumbers(this.m_idElementUjemny, serialNumbers[targetExistingArticleID]);
                        this.m_serialsDAO.SaveSerialNumbers(this.m_idElementDodatni, serialNumbers[targetExistingArticleID]);

                        this.m_serialsDAO.AssertSN(this.m_idElementDodatni);
                        this.m_serialsDAO.AssertSN(this.m_idElementUjemny);

                        this.m_serialsDAO.CopyDedicatedFields(targetExistingArticleID, idtowaru2, serialNumbers[targetExistingArticleID]);
                    }
                }
                catch
                {
                    // On failure a newly added element is deleted by its negative ID and the
                    // exception is rethrown to btnOK_Click.
                    if (m_czyNowy)
                    {
                        db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql", new SqlParameter("@IDElementuRuchuMagazynowego", this.m_idElementUjemny));
                    }
                    throw;
                }

                DocumentEventManager.Instance.DocumentLineSaved(this.m_documentID, m_rodzajRuchu.Type, oldElem, m_dao.GetElement(this.m_idElementUjemny));
            }

            return true;
        }

        /// <summary>
        /// Returns the chosen destination location, or -1 when locations are off or none is chosen.
        /// </summary>
        protected virtual int GetDstLocation(List<Delivery> deliveries)
        {
            if (Ustawienia.WarehouseLocations && lormenexLocation.SelectedID != int.MinValue)
            {
                return lormenexLocation.SelectedID;
            }

            return -1;
        }

        /// <summary>
        /// Returns the batch of the first delivery with a positive amount, or "" when none has one.
        /// </summary>
        protected virtual string GetBatchNr(List<Delivery> deliveries)
        {
            foreach (Delivery d in deliveries)
            {
                if (d.Amount > 0)
                {
                    return d.BatchNumber;
                }
            }
            return "";
        }

        /// <summary>
        /// Each used delivery's Id is an element ID; its document is looked up and compared with
        /// the document linked to this shift. A match throws, aborting the save with the generic
        /// error message in btnOK_Click. Deliveries with zero amount are skipped.
        /// </summary>
        private void VerifyInterbranchCycle(List<Delivery> deliveries)
        {
            foreach (Delivery d in deliveries)
            {
                if (d.Amount == 0)
                {
                    continue;
                }

                int deliveryParentDocumentID = d.Id;
                int deliveryParentDocumentIDFromDB = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID", new SqlParameter("@ID", deliveryParentDocumentID));

                int parentID = db.SqlInt("RuchMagazynowy.IdPowiazanego.sql", new SqlParameter("@IDRuchuMagazynowegoZ", m_documentID));

                if (deliveryParentDocumentIDFromDB == parentID)
                {
                    throw new Exception(T.R("Nie można wykonywać przesunięcia w którym dokumentem dostawy jest bieżący dokument przesunięcia międzymagazynowego."));
                }
            }
        }

        #region Locations

        /// <summary>
        /// The location box starts disabled even when visible; a destination choice enables it.
        /// </summary>
        private void ShowLocations(bool visible)
        {
            lblLocation.Visible = lormenexLocation.Visible = btnAddLocation.Visible = visible;
            lormenexLocation.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Rebinds the deliveries list for the selected article's card in the source warehouse up
        /// to the document date, passing both element IDs, which are -1 for a new line. Libraries
        /// and services clear the list instead. It stops when reloading is blocked, no source is
        /// chosen, or the card lookup is negative. Recalculation follows only on request and for a
        /// positive parsed amount.
        /// </summary>
        private void ReloadSupplies(bool recalculate)
        {
            if (m_blockReloading)
            {
                return;
            }

            int idTowaru = lormenexArticles.SelectedID;

            if (idTowaru < 0 || ArticlesDAO.Instance.IsService(idTowaru))
            {
                uxDeliveries.Clear();
                return;
            }

            int idMagZrodlowy = SrcWarehouseID;

            if (idMagZrodlowy < 0)
            {
                return;
            }

            int idTowaruDoDostawy = db.SqlInt(
                "Towar.SprawdzCzyIstnieje.sql",
                new SqlParameter("@IDStaregoTowaru", idTowaru),
                new SqlParameter("@IDMagazynuDocelowego", idMagZrodlowy));

            if (idTowaruDoDostawy < 0)
            {
                return;
            }

            this.uxDeliveries.Bind("Raporty.CenyZakupuMM.sql", m_documentDate,
                new SqlParameter("@IDTowaru", idTowaruDoDostawy),
                new SqlParameter("@DataMax", m_documentDate),
                new SqlParameter("@IDElementuRuchuMagazynowego", m_idElementUjemny),
                new SqlParameter("@ExcludeElementID", m_idElementDodatni));


            decimal ilosc = 0;
            if (recalculate && decimal.TryParse(txtIlosc.Text, out ilosc) && ilosc > 0)
            {
                this.RecalculateSupplies(ilosc);
            }
        }

        /// <summary>
        /// Does nothing until deliveries are bound. Preferred serials are counted per delivery
        /// before redistribution: serials A and B from delivery 7 and C from delivery 9 give {7: 2,
        /// 9: 1}.
        /// </summary>
        private void RecalculateSupplies(decimal amount)
        {
            if (uxDeliveries.DeliveriesCount == 0)
            {
                return; // no data was prepared
            }

            m_blockReloading = true; // to block text changed event of the qty box

            Dictionary<int, decimal> dict = new Dictionary<int, decimal>();

            foreach (string sn in m_preferedSerials.Keys)
            {
                if (dict.ContainsKey(m_preferedSerials[sn]))
                {
                    dict[m_preferedSerials[sn]]++;
                }
                else
                {
                    dict[m_preferedSerials[sn]] = 1;
                }
            }

            this.uxDeliveries.Recalculate(amount, dict, "");

            m_blockReloading = false;
        }

        /// <summary>
        /// Shows the serial selector with the current picks. On OK the map is rebuilt from scratch:
        /// amount and deliveries are zeroed, then each serial adds one unit to its source delivery.
        /// A serial with no delivery is skipped after a warning.
        /// </summary>
        private void btnSerials_Click(object sender, EventArgs e)
        {
            int articleID = lormenexArticles.SelectedID;

            if (articleID == int.MinValue)
            {
                MsgBox.ShowWarning("Zaznacz towar");
                return;
            }

            Forms.SerialNumbers.frmSelectSerials frm = new Forms.SerialNumbers.frmSelectSerials(articleID, m_documentDate, m_rodzajRuchu.Type);
            frm.SerialNumbers = new List<string>(m_preferedSerials.Keys);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // zapisz tylko unikatowe
                List<string> lsns = frm.SerialNumbers;
                m_preferedSerials = new Dictionary<string, int>();
                txtIlosc.Value = 0m;
                RecalculateSupplies(0);

                foreach (string sn in lsns)
                {
                    Delivery srcDelivery = m_serialsDAO.GetDelivery(sn, articleID, m_documentDate);

                    if (srcDelivery == null)
                    {
                        MsgBox.ShowWarning("Brak dostawy dla numeru seryjnego @1", sn);
                        continue;
                    }

                    m_preferedSerials.Add(sn, srcDelivery.Id);

                    uxDeliveries.IncrementAmountForDelivery(srcDelivery.Id, 1, true);
                }
            }
        }

        /// <summary>
        /// Sets the print flag before saving. With no article selected the form is cancelled
        /// instead of validated.
        /// </summary>
        private void btnSaveAndPrint_Click(object sender, EventArgs e)
        {
            this.SaveAndPrintClicked = true;
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                btnCancel.PerformClick();
                return;
            }

            btnOK.PerformClick();
        }

        /// <summary>
        /// Copies the deliveries' total into the amount box under the block flag, so
        /// txtIlosc_TextChanged doesn't redistribute the deliveries the user just set by hand; the
        /// price follows when supported.
        /// </summary>
        private void uxDeliveries_AmountChanged(object sender, EventArgs e)
        {
            m_blockReloading = true;
            this.txtIlosc.Value = uxDeliveries.Amount;
            if (SupportForPrices)
            {
                txtPrice.Value = uxDeliveries.Price;
            }
            m_blockReloading = false;
        }
    }
}
