/*
 * Shows invoice sales broken down by VAT rate, filtered by the checked warehouses, a date range
 * and an optional contractor. The constructor loads the user's warehouses, all checked, and stores
 * their IDs in m_selectedWarehouses. Load, RefreshView and filter changes all call ReloadData,
 * which splices per-rate columns and the warehouse ID list into the SQL text and then binds the
 * grid with date and contractor parameters.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.DalnoZa.Utils;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
    public partial class frmInvoiceSellReport : SelvaRioForm
    {
        /// <summary>
        /// Warehouse IDs placed into the query on each reload; the item-check handler keeps this
        /// list current.
        /// </summary>
        private List<int> m_selectedWarehouses = new List<int>();

        public frmInvoiceSellReport()
        {
            InitializeComponent();

            T.Translate(this);

            lormenexAccount.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            // magazyny
            chlWarehouses.Items.Clear();
            using (var db = new dbReader("Magazyn.Combo.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
            {
                while (db.Read())
                {
                    var index = chlWarehouses.Items.Add(new ComboItem(db.Column("Nazwa"), db.ColumnInt("IDMagazynu")));
                    // Every warehouse starts checked, matching chkSelectAll's initial Checked
                    // state.
                    if (index >= 0)
                        chlWarehouses.SetItemChecked(index, true);
                }
            }

            m_selectedWarehouses = GetSelectedWarehouses();
        }

        private void frmInvoiceSellReport_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            string query = db.R("Raporty.InvoiceSellReport.sql");

            // Runs on every reload, so VAT rates added to the table appear the next time the data
            // refreshes.
            query = SqlVatRatesInjection(query);
          
            // wybrane magazyny
            string warehouses = ListHelper.ToString(m_selectedWarehouses);
            // With no warehouse checked, the literal NULL is placed into the SQL in place of an
            // empty ID list.
            if(string.IsNullOrEmpty(warehouses))
                warehouses = "NULL";

            query = query.Replace("@MagIDs", warehouses);

            dgElements.AddSummedColumn("Wartość Netto", T.R("Wartość Netto łącznie") + ": ");
            dgElements.AddSummedColumn("Łączna kwota podatku", T.R("Kwota podatku łącznie") + ": ");
            dgElements.AddSummedColumn("Wartość faktury z podatkiem", T.R("Wartość Brutto łącznie") + ": ");
            dgElements.HiddenColumnsThreshold = 22;

            // The dates and contractor are passed as parameters, while the rate columns and
            // warehouse IDs are spliced into the query text.
            dgElements.Bind(query, "IDInvoice",
               new SqlParameter("@DateFrom", treDates.DataOd),
               new SqlParameter("@DateTo", treDates.DataDo),
               new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexAccount.SelectedID)));

        }

        private string SqlVatRatesInjection(string sql)
        {
            // Each rate adds two columns, and each expression ends with a comma, so the template
            // must keep another select item after @STAWKI; with no rates the placeholder becomes
            // empty.
            const string sqlToInject = "@STAWKI"; // wyrażenie w oryginalnym sql '( nie usuwać )'
            string injection = "";

            // dla wszystkich stawek doklej wyrażenia obliczające sprzedaż w danej stawce i kwotę podatku w tej stawce
            using (var db = new dbReader(@"SELECT [IDVatRate] ,[Name] FROM [VatRates]"))
            {
                while (db.Read())
                {
                    injection += " ISNULL(dbo.[InvoiceNetValueForIDVat](i.IDInvoice, " + db.ColumnInt("IDVatRate") + ", 1), 0) AS '" + EscapeAlias(T.R("Sprzedaż w stawce") + " " + db.Column("Name")) + "',\n";
                    injection += " ISNULL(dbo.[InvoiceVATValueForIDVat](i.IDInvoice, " + db.ColumnInt("IDVatRate") + ", 1), 0) AS '" + EscapeAlias(T.R("Kwota podatku w stawce") + " " + db.Column("Name")) + "',\n";
                }
            }

            return sql.Replace(sqlToInject, injection);
        }

        private static string EscapeAlias(string alias)
        {
            // Translated rate names go inside single-quoted aliases, so a quote is doubled, e.g.
            // a'b becomes a''b, and null becomes empty.
            return alias == null ? "" : alias.Replace("'", "''");
        }

        private List<int> GetSelectedWarehouses()
        {
            var selected = new List<int>();
            foreach (var item in chlWarehouses.CheckedItems)
                selected.Add(((ComboItem)item).Value);

            return selected;
        }
     

        /// <summary>
        /// Reloads only once the grid is bound, so events raised by the date tree, contractor box
        /// or ResizeEnd before the first Load do nothing.
        /// </summary>
        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            if(dgElements.IsBinded)
                ReloadData();
        }

        /// <summary>
        /// ItemCheck fires before CheckedItems changes, so the list is rebuilt from the old state
        /// and then the clicked item is added or removed per e.NewValue; e.g. with A and B checked,
        /// unchecking B gives {A}.
        /// </summary>
        private void chlWarehouses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // sprawdz czy zaznaczono
            m_selectedWarehouses = GetSelectedWarehouses();

            // pobierz zaznaczoną pozycję
            var clicked = ((ComboItem)chlWarehouses.Items[e.Index]).Value;

            // e.CurrentValue = Stara wartość (checked)
            // e.NewValue = Nowa wartość (unchecked)

            // jeżeli zaznaczono magazyn a nie był wcześniej na liście, to doklejamy
            if(e.NewValue == CheckState.Checked && !m_selectedWarehouses.Contains(clicked))
                m_selectedWarehouses.Add(clicked);

            // usuwanie zaznaczenia magazynu, który nie jest na liście
            if(e.NewValue == CheckState.Unchecked && m_selectedWarehouses.Contains(clicked))
                m_selectedWarehouses.Remove(clicked);

            // odśwież dane
            ReloadData();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Each item whose state changes raises ItemCheck, so the grid reloads once per changed
            // warehouse.
            for (int i = 0; i < chlWarehouses.Items.Count; ++i)
                chlWarehouses.SetItemCheckState(i, chkSelectAll.Checked ? CheckState.Checked : CheckState.Unchecked);
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            // Closes the report when the exception args have their Serverd flag set.
            if (e.Serverd)
                Close();
        }

        private void frmInvoiceSellReport_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
