/*
 * Shows a filterable report of the items on orders and offers. The constructor fills each filter
 * control from SQL files and settings. Load prepares the print buttons and runs the first
 * ReloadData, which binds the grid. After that, any filter change or a RefreshView event rebuilds
 * the query with all current filter values. The Open button opens the document behind the selected
 * row, and GenerateFieldsMap turns the filters into labelled text for printouts.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;

namespace magazyn.Forms.Reports.Orders
{
    public partial class frmArticlesForOrders : SelvaRioReportForm
    {
        public frmArticlesForOrders()
        {
            InitializeComponent();
            T.Translate(this);

            #region Waluta

            // The currency filter is shown only when currencies are in use. When it is hidden,
            // ReloadData sends DBNull as @CurrencyID and GenerateFieldsMap prints the default
            // currency's short name.
            lblCurrency.Visible = cmbCurrency.Visible = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                db.BindCombo(cmbCurrency, "Currencies.SelectCurrenciesAll.sql",
                    "IDCurrency", "ShortName");
                cmbCurrency.SelectedValue = Ustawienia.DefaultCurrency.ID;
            }

            #endregion Waluta

            #region cmbType

            // Of the types GetOrderTypes returns, only the three named in the In call become
            // entries. Each entry keeps the int value of its RRM member, which ReloadData casts
            // back out of the ComboItem.
            foreach (int i in DocHlpr.GetOrderTypes())
            {
                RRM type = (RRM)i;
                if (DocHlpr.In(type,
                    RRM.ZamowienieDoDostawcy,
                    RRM.ZamowienieOdOdbiorcy,
                    RRM.Oferta)
                    )
                {
                    cmbType.Items.Add(new ComboItem(
                        T.R(DocumentTypeManager.Instance[type].Name), i));
                }
            }

            // ReloadData falls back to RRM.Oferta only while no type entry is selected.
            ComboHelper.SelectItemWithValue(cmbType, (int)RRM.ZamowienieDoDostawcy);

            #endregion cmbType

            #region cmbStatus

            db.BindCombo(cmbStatus, "OrderStatus.ComboStatusNull.sql",
                "IDOrderStatus", "Name");

            #endregion cmbStatus

            #region Towar

            // The item list is limited to the warehouse that is current when the form is built.
            // Changing cmbWarehouse later does not rebind this list.
            lormenexItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql",
                "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            #endregion Towar

            #region Kontrahent

            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql",
                "IDKontrahenta", "Nazwa");

            #endregion Kontrahent

            #region Magazyn

            // The warehouses listed depend on the current user ID. The selected value, including
            // the added all-warehouses entry, goes unchanged to @WarehouseID.
            db.BindComboAll(cmbWarehouse, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"),
                new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));

            #endregion Magazyn

            // This runs after the status combo is bound, so value 0 can match an entry. That value
            // is sent as @Status.
            cmbStatus.SelectedValue = 0;

            this.gridToolbar.ShowHintTextBox("Nazwa towaru", 100);

            #region Rodzaj transportu

            // When transport types are off, the box stays unbound and SelectedID stays
            // int.MinValue. @Transport then goes through NullableLORMENEX the same way as an empty
            // selection.
            if (Ustawienia.RodzajeTransportu)
            {
                lormenexTransport.BindFromFile("RodzajTransportu.SelectLORMENEX.sql",
                    "IDRodzajuTransportu", "Nazwa");
            }
            else
            {
                lormenexTransport.Visible = lblTransport.Visible = false;
            }

            #endregion Rodzaj transportu

            dgElements.NoLock = true;
        }

        private void frmArticlesForOrders_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(gridToolbar);
            // This first call binds the grid. Until it has run, ctrl_ValueChanged ignores the
            // change events raised while the constructor fills the combos.
            ReloadData();
        }

        #region ReloadData

        private void ReloadData()
        {
            int type = (int)RRM.Oferta;
            if (cmbType.SelectedItem != null)
            {
                type = ((ComboItem)cmbType.SelectedItem).Value;
            }
            string query = "Raporty.ItemsForOrders.sql";
            // The VAT setting picks one of two query files. Both receive the same parameter list
            // below.
            if (Ustawienia.UseVat)
                query = "Raporty.ItemsForOrdersVat.sql";

            // Columns are hidden again on every reload, before binding, so settings changed in the
            // meantime are applied.
            dgElements.HideColumn("IDOrder");

            if (!Ustawienia._WidocznoscCen())
            {
                dgElements.HideColumn("Wartość Netto");
                dgElements.HideColumn("Wartość Brutto");
                dgElements.HideColumn("Wartość");
                dgElements.HideColumn("Stawka VAT");
            }

            if (!Ustawienia.RodzajeTransportu)
            {
                dgElements.HideColumn("Rodzaj transportu");
                dgElements.HideColumn("Numer transportu");
            }

            object currency = DBNull.Value;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                currency = cmbCurrency.SelectedValue;
            }
            else
            {
                dgElements.HideColumn("Waluta");
            }
            // The summed columns are registered on every reload, before BindFromFile.
            dgElements.AddSummedColumn("Zrealizowano", T.R("Zrealizowano łącznie") + ": ");
            dgElements.AddSummedColumn("Do zrealizowania", T.R("Do zrealizowania łącznie") + ": ");

            dgElements.Session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;

            int idItem = lormenexItem.SelectedID;
            string itemName = "";
            string itemCode = "";
            string itemUnit = "";
            // int.MinValue is the "nothing selected" value of the hint box, so with no item chosen
            // name, code and unit go to the query as empty strings and @IDItem goes through
            // NullableLORMENEX.
            if (idItem != int.MinValue)
            {
                itemName = ArticlesDAO.Instance.GetArticleName(idItem);
                itemCode = ArticlesDAO.Instance.GetBarcode(idItem);
                itemUnit = ArticlesDAO.Instance.GetArticleUnit(idItem);
            }

            // IDTowaru is passed to the grid as the row key. Each HintTextBox ID goes through
            // NullableLORMENEX, while the combo values and dates are passed as they are.
            dgElements.BindFromFile(query, "IDTowaru",
                new SqlParameter("@Status", cmbStatus.SelectedValue),
                new SqlParameter("@IDItem", idItem.NullableLORMENEX()),
                new SqlParameter("@ItemName", itemName),
                new SqlParameter("@ItemCode", itemCode),
                new SqlParameter("@ItemUnit", itemUnit),
                new SqlParameter("@Type", type),
                new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@IDAccount", lormenexAccount.SelectedID.NullableLORMENEX()),
                new SqlParameter("@WarehouseID", cmbWarehouse.SelectedValue),
                new SqlParameter("@CurrencyID", currency),
                new SqlParameter("@Transport", lormenexTransport.SelectedID.NullableLORMENEX()));
        }

        #endregion ReloadData

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // Filter events fire only after the first bind has succeeded, so a failed first load
            // does not start queries again.
            if (dgElements.IsBinded)
                ReloadData();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);

            // jak serwer nie odpowiada przy pierwszym poleceniu a-la 
            // zbinduj kontrolke to zamknij sobie okno natychmiast.
            if (e.Serverd)
            {
                this.Close();
            }
        }

        private void frmArticlesForOrders_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void gridToolbar_BtnOpenClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            Dictionary<string, object> row = dgElements.GetFirstSelectedRow();

            // IDOrder is hidden but still present in the row data. The cast needs the stored value
            // to be a boxed int.
            if (row != null && row.ContainsKey("IDOrder"))
            {
                OrderDAO dao = new OrderDAO();
                int orderID = (int)row["IDOrder"];
                // The document type is read from the database for this order rather than taken
                // from cmbType, so the right document form opens.
                RRM orderType = dao.GetDocumentType(orderID);

                Program.g_FormaGlowna.OtworzDokument(orderID, orderType);
            }
        }

        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            string currency = Ustawienia.DefaultCurrency.ShortName;
            if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                // With currencies on, the printout shows the combo's display text, not the
                // selected ID.
                currency = cmbCurrency.Text;
            }
            // An empty account or item box is printed as the all-contractors or all-items caption.
            // The other filters print the text their combos show.
            return new Dictionary<string, string> {
                {T.R("Kontrahent"),string.IsNullOrEmpty(lormenexAccount.Text) ? T.R("Wszyscy kontrahenci") : lormenexAccount.Text},
                {T.R("Data od"),treDates.DataOd.ToShortDateString()},
                {T.R("Data do"),treDates.DataDo.ToShortDateString()},
                {T.R("Towar"),string.IsNullOrEmpty(lormenexItem.Text) ? T.R("Wszystkie towary") : lormenexItem.Text},
                {T.R("Magazyn"),cmbWarehouse.Text},
                {T.R("Waluta"),currency},
                {T.R("Status"),cmbStatus.Text},
                {T.R("Typ dokumentu"),cmbType.Text},
            };
        }
    }
}
