/*
 * Shows a filterable event log. A date tree and filter boxes feed SQL parameters into a paged
 * grid, and selecting a row turns that log entry into a readable sentence below the grid. The
 * constructor fills a table-name-to-label map. ReloadData reads the select script, inlines each
 * map entry as a quoted literal, then binds the grid with the current filter values. Filter edits,
 * the date tree, window resizing, the refresh button, RefreshView and log deletion all lead to
 * ReloadData. Selection makes its own lookups: the raw log row, its operation number and its table
 * name.
 */
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
    public partial class frmLogs : SelvaRioReportForm
    {
        public frmLogs()
        {
            // Must run before the lines below, because they use gridToolbar, which is created
            // here.
            InitializeComponent();
            T.Translate(this);
            // Keys are raw table names written as @Key placeholders in Logs.Select.sql, and values
            // are translated display labels. Distinct keys may share a label, as
            // RentalDocumentLines and ElementRuchuMagazynowego both do. Replacement is plain text,
            // so a new key must not be the start of another @name used in that script.
            m_tableMap["Assembly"] = T.R("Kompletacja");
            m_tableMap["Biblioteka"] = T.R("Biblioteka");
            m_tableMap["Currencies"] = T.R("Waluta");
            m_tableMap["CurrencyRates"] = T.R("Kurs walut");
            m_tableMap["DedicatedReports"] = T.R("Raport dedykowany");
            m_tableMap["DiscountAccounts"] = T.R("Rabat - kontrahent");
            m_tableMap["DiscountItems"] = T.R("Rabat - towar");
            m_tableMap["Discounts"] = T.R("Rabat");
            m_tableMap["DiscountThresholds"] = T.R("Rabat - próg");
            m_tableMap["ElementBiblioteki"] = T.R("Element biblioteki");
            m_tableMap["ElementRuchuMagazynowego"] = T.R("Element dokumentu");
            m_tableMap["InvoiceLines"] = T.R("Element faktury");
            m_tableMap["Invoices"] = T.R("Faktura");
            m_tableMap["Kontrahent"] = T.R("Kontrahent");
            m_tableMap["Magazyn"] = T.R("Magazyn");
            m_tableMap["OrderLines"] = T.R("Element zamówienia/oferty");
            m_tableMap["Orders"] = T.R("Zamówienie/oferta");
            m_tableMap["Rola"] = T.R("Rola");
            m_tableMap["RuchMagazynowy"] = T.R("Dokument");
            m_tableMap["SerialNumbers"] = T.R("Numery seryjne");
            m_tableMap["Szablony"] = T.R("Szablony wydruku");
            m_tableMap["Towar"] = T.R("Towar");
            m_tableMap["Uzytkownik"] = T.R("Użytkownik");
            m_tableMap["Logs"] = T.R("Logi");
            m_tableMap["CashDocuments"] = T.R("Kasa przyjmie");
            m_tableMap["RentalDocumentLines"] = T.R("Element dokumentu");
            m_tableMap["RentalDocuments"] = T.R("Dokument");
            m_tableMap["ReservationLines"] = T.R("Element rezerwacji");
            m_tableMap["Reservations"] = T.R("Rezerwacja");
            m_tableMap["WeightDocumentLines"] = T.R("Element dokumentu wagowego");
            m_tableMap["WeightDocuments"] = T.R("Dokument wagowy");
            m_tableMap["CustomDocumentLines"] = T.R("Element dokumentu definiowalnego");
            m_tableMap["CustomDocuments"] = T.R("Dokument definiowalny");
            m_tableMap["WarehouseLocations"] = T.R("Lokalizacja magazynowa");
            // Overrides the designer's ShowBtnDeleteRow = true, so only the main administrator
            // gets the delete action that purges logs.
            this.gridToolbar.ShowBtnDeleteRow = UserDAO.Instance.IsMainAdmin(Ustawienia.IdUzytkownika);
            this.gridToolbar.ShowHintTextBox("Parametr 1", 150);
        }

        private void frmLogs_Load(object sender, EventArgs e)
        {
            // Both combo boxes are bound before the first ReloadData, which reads their SelectedID
            // values.
            PreparePrintoutButtons(gridToolbar);
            // The warehouse list query takes the current user's ID, while the user list query gets
            // no parameters.
            lormenexWarehouse.BindFromFile("Magazyn.ComboLORMENEX.sql", "IDMagazynu", "Nazwa", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            lormenexUser.BindFromFile("Uzytkownik.Combo.sql", "IDUzytkownika", "NazwaUzytkownika");
            // The first load passes the OptimizeSelvaRio setting as dryBind. Every later reload
            // passes false.
            ReloadData(Ustawienia.OptimizeSelvaRio);
        }

        /// <summary>
        /// Filled once in the constructor and read only by ReloadData. The selection handler
        /// compares raw table names directly and does not use this map.
        /// </summary>
        private Dictionary<string, string> m_tableMap = new Dictionary<string, string>();

        /// <summary>
        /// dryBind is passed through to the grid. Load uses Ustawienia.OptimizeSelvaRio for it, and
        /// every later refresh passes false to force a real load.
        /// </summary>
        private void ReloadData(bool dryBind)
        {
            // The script text is reread on every call, so each reload substitutes placeholders
            // into fresh text rather than into an already rewritten query.
            string query = db.R("Logs.Select.sql");

            foreach (var it in m_tableMap)
            {
                // Single quotes inside a label are doubled so the literal stays valid SQL. For
                // example, a label O'Brien becomes 'O''Brien', and a null label becomes ''.
                query = query.Replace("@" + it.Key, "'" + (it.Value ?? "").Replace("'", "''") + "'");
            }

            // IDLog is passed as the grid's row key, which the selection handler later reads
            // through GetSelectedRowID. The date tree supplies the range bounds, and each text
            // filter and combo selection becomes one named parameter.
            dgElements.Bind(query, "IDLog", dryBind, new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo),
                new SqlParameter("@UserID", SqlUtils.NullableLORMENEX(lormenexUser.SelectedID)),
                new SqlParameter("@Operation", SqlUtils.Nullable(txtOperation.Text)),
                new SqlParameter("@Object", SqlUtils.Nullable(txtObject.Text)),
                new SqlParameter("@Comp", SqlUtils.Nullable(txtComputer.Text)),
                new SqlParameter("@ID", SqlUtils.Nullable(txtID.Text)),
                new SqlParameter("@WarehouseID", SqlUtils.NullableLORMENEX(lormenexWarehouse.SelectedID)));
        }

        private void ctrl_ValueChanged(object sender, EventArgs e)
        {
            // The designer starts IsBinded at false, so filter events raised before the first
            // bind, such as text changes or combo binding during Load, return here without
            // querying.
            if (!dgElements.IsBinded) return;
            // With OptimizeSelvaRio on, editing a filter does not requery. Only the refresh button or
            // RefreshView reload the grid.
            if (Ustawienia.OptimizeSelvaRio) return;
            ReloadData(false);
        }

        /// <summary>
        /// The base form handles the exception first, and the form then closes only when the event
        /// args flag Serverd is set.
        /// </summary>
        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
            if (e.Serverd) this.Close();
        }

        /// <summary>
        /// Raised by the base report form. It always forces a real reload with dryBind false.
        /// </summary>
        private void frmLogs_RefreshView(object sender, EventArgs e)
        {
            ReloadData(false);
        }

        private void dgElements_DataGridSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A result of -1 leaves the label showing the previous description instead of
                // clearing it.
                int id = dgElements.GetSelectedRowID();
                if (id == -1) return;
                // A missing raw row clears the label, so it never describes a different entry.
                Dictionary<string, object> data = LogsDAO.Instance.GetRawLogData(id);
                if (data == null)
                {
                    lblDescription.Text = "";
                    return;
                }

                // A four-slot sentence template: user, verb, object kind, object name.
                string baseInfo = T.R("Użytkownik {0} {1} {2} {3}.");
                string user = data["Użytkownik"].ToString();
                // The operation number and table name come from two separate queries keyed by the
                // row's IDLog, not from the raw data dictionary.
                int opNr = db.SqlInt("Logs.Operation.sql", new SqlParameter("@ID", data["IDLog"]));
                string tableName = db.SqlString("Logs.TableName.sql", new SqlParameter("@ID", data["IDLog"]));
                string op = "";
                // Verb mapping: 0 created, 1 modified, 2 deleted, 3 cleared, and any other value
                // gives "?". SerialNumbers uses its own verb for operation 0.
                if (opNr == 0)
                {
                    if (tableName == "SerialNumbers") op = "zapisał";
                    else op = T.R("utworzył");
                }
                else if (opNr == 1)
                    op = T.R("zmodyfikował");
                else if (opNr == 2)
                    op = T.R("usunął");
                else if (opNr == 3)
                    op = T.R("wyczyścił");
                else
                    op = "?";

                // Several document kinds share the noun "dokument". Tables not listed, such as
                // RentalDocuments, Reservations, CustomDocuments or Logs, leave this slot empty in
                // the sentence.
                string @object = "";
                if (tableName == "Assembly" || tableName == "Invoices" || tableName == "Orders" || tableName == "RuchMagazynowy"
                    || tableName == "CashDocuments" || tableName == "WeightDocuments")
                    @object = T.R("dokument");
                else if (tableName == "Biblioteka")
                    @object = T.R("bibliotekę");
                else if (tableName == "Currencies")
                    @object = T.R("walutę");
                else if (tableName == "CurrencyRates")
                    @object = T.R("kurs walut");
                else if (tableName == "DedicatedReports")
                    @object = T.R("raport dedykowany");
                else if (tableName == "DiscountAccounts" || tableName == "DiscountItems" || tableName == "Discounts" || tableName == "DiscountThresholds")
                    @object = T.R("rabat");
                else if (tableName == "ElementBiblioteki")
                    @object = T.R("element biblioteki");
                else if (tableName == "ElementRuchuMagazynowego" || tableName == "InvoiceLines" || tableName == "OrderLines" || tableName == "WeightDocumentLines")
                    @object = T.R("element dokumentu");
                else if (tableName == "Kontrahent")
                    @object = T.R("kontrahenta");
                else if (tableName == "Magazyn")
                    @object = T.R("magazyn");
                else if (tableName == "Rola")
                    @object = T.R("rolę");
                else if (tableName == "SerialNumbers")
                    @object = T.R("numery seryjne dla towaru");
                else if (tableName == "Szablony")
                    @object = T.R("szablon");
                else if (tableName == "Towar")
                    @object = T.R("towar");
                else if (tableName == "Uzytkownik")
                    @object = T.R("konto użytkownika");
                else if (tableName == "WarehouseLocations")
                    @object = T.R("lokalizację");

                // A null Parametr 1 or a missing key throws here, and the catch at the end turns
                // that into an error message in the label.
                string objectName = data["Parametr 1"].ToString();
                // Currency rates show the rate itself. For example, Parametr 1 "EUR", Parametr 2
                // "PLN" and Parametr 3 "4.30" give "1 EUR = 4.30 PLN".
                if (tableName == "CurrencyRates") objectName = "1 " + data["Parametr 1"].ToString() + " = " + data["Parametr 3"].ToString() + " " + data["Parametr 2"].ToString();
                // An empty name falls back to the record ID, for example "[ID: 57]".
                if (string.IsNullOrEmpty(objectName)) objectName = "[ID: " + data["ID"]?.ToString() + "]";

                baseInfo = string.Format(baseInfo, user, op, @object, objectName);


                // Only the tables below add detail. Some templates use string.Format with {n}
                // slots and others use Str.Fmt with @n slots, so the placeholder style must match
                // the call.
                string additionalInfo = "";
                if (tableName == "ElementRuchuMagazynowego")
                {
                    additionalInfo = string.Format(T.R("Towar {0}, ilość {1}, cena {2}."), data["Parametr 2"], data["Parametr 3"], data["Parametr 4"]);
                }
                else if (tableName == "InvoiceLines" || tableName == "OrderLines")
                {
                    additionalInfo = string.Format(T.R("Towar {0}, ilość {1}, cena netto {2}, cena brutto {3}."),
                        data["Parametr 2"], data["Parametr 3"], data["Parametr 4"], data["Parametr 5"]);
                }
                else if (tableName == "SerialNumbers")
                {
                    additionalInfo = string.Format(T.R("Ilość numerów seryjnych: {0}"), data["Parametr 2"].ToString());
                }
                else if (tableName == "Orders")
                {
                    // Orders read the date from Parametr 3 and the status from Parametr 2, which
                    // is the reverse of the other document types.
                    additionalInfo = Str.Fmt(T.R("Data: @1, Status: @2, Kontrahent: @3, Uwagi: @4"), 
                        data["Parametr 3"]?.ToString() ?? "", data["Parametr 2"]?.ToString() ?? "",
                        data["Parametr 4"]?.ToString() ?? "", data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "Invoices")
                {
                    additionalInfo = string.Format(T.R("Status: {0}, Kontrahent: {1}, Data płatności: {2}, Uwagi: {3}"), 
                        data["Parametr 2"]?.ToString() ?? "", data["Parametr 3"]?.ToString() ?? "",
                        data["Parametr 4"]?.ToString() ?? "", data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "CashDocuments")
                {
                    // Parametr 4 is skipped here, so remarks come from Parametr 5.
                    additionalInfo = Str.Fmt(T.R("Data: @1, Kontrahent: @2, Uwagi: @3"),
                        data["Parametr 2"]?.ToString() ?? "",
                        data["Parametr 3"]?.ToString() ?? "", 
                        data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "RentalDocuments")
                {
                    additionalInfo = Str.Fmt(T.R("Data: @1, Status: @2"),
                        data["Parametr 2"]?.ToString() ?? "",
                        data["Parametr 3"]?.ToString() ?? "");
                }
                else if (tableName == "Reservations")
                {
                    // The status is derived: Parametr 4 equal to "1" shows Active, and anything
                    // else, including null, shows Inactive.
                    additionalInfo = Str.Fmt(T.R("Data: @1, Status: @2, Kontrahent: @3, Uwagi: @4"), 
                        data["Parametr 2"]?.ToString() ?? "", (data["Parametr 4"]?.ToString() ?? "") == "1" ? T.R("Aktywna") : T.R("Nieaktywna"),
                        data["Parametr 3"]?.ToString() ?? "", data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "RuchMagazynowy")
                {
                    additionalInfo = Str.Fmt(T.R("Data: @1, Kontrahent: @2, Uwagi: @3"), 
                        data["Parametr 2"]?.ToString() ?? "",
                        data["Parametr 3"]?.ToString() ?? "", data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "WeightDocuments")
                {
                    additionalInfo = Str.Fmt(T.R("Data: @1, Kontrahent: @2, Uwagi: @3"), 
                        data["Parametr 2"]?.ToString() ?? "",
                        data["Parametr 3"]?.ToString() ?? "", data["Parametr 5"]?.ToString() ?? "");
                }
                else if (tableName == "WarehouseLocations")
                {
                    // Unlike the Str.Fmt branches, raw values go straight to string.Format, where
                    // null prints as empty.
                    additionalInfo = string.Format(T.R("Kod: {0} Czy archiwalny: {1} Priorytet: {2}"), 
                        data["Parametr 2"], data["Parametr 3"], data["Parametr 4"]);
                }

                string desc = baseInfo;
                // Detail is joined with a single space only when a branch produced some.
                if (!string.IsNullOrEmpty(additionalInfo)) desc += " " + additionalInfo;
                // A log purge replaces the whole sentence. Parametr 1 and 2 hold the purged range,
                // and the ID column holds the number of deleted events.
                if (tableName == "Logs")
                {
                    desc = string.Format(T.R("Użytkownik {0} usunął logi od {1} do {2}. Ilość usuniętych zdarzeń: {3}"), user,
                        data["Parametr 1"].ToString(), data["Parametr 2"].ToString(), data["ID"].ToString());
                }
                // Customer edits append which areas changed. Each non-empty Parametr 2 to 5 adds
                // one semicolon-ended segment. For example, only Parametr 3 and 5 set give
                // "Zmodyfikowano: Numery NIP lub Regon;Dane teleadresowe;".
                if (tableName == "Kontrahent" && opNr == 1)
                {
                    string scope = "";
                    if (!Str.IsEmpty(data["Parametr 2"]?.ToString() ?? "")) scope += T.R("Flagi Odbiorca/Dostawca/Pracownik;");
                    if (!Str.IsEmpty(data["Parametr 3"]?.ToString() ?? "")) scope += T.R("Numery NIP lub Regon;");
                    if (!Str.IsEmpty(data["Parametr 4"]?.ToString() ?? "")) scope += T.R("Uwagi lub Nr konta;");
                    if (!Str.IsEmpty(data["Parametr 5"]?.ToString() ?? "")) scope += T.R("Dane teleadresowe;");
                    if (!Str.IsEmpty(scope)) desc += " " + T.R("Zmodyfikowano:") + " " + scope;
                }

                lblDescription.Text = desc;
            }
            catch (Exception ex)
            {
                // Any failure while building the text is traced and shown in the label instead of
                // escaping the selection event.
                Trace.TraceError("Błąd podczas wyświetlania logów: " + ex);
                lblDescription.Text = T.R("Błąd logów") + ": " + ex.Message;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData(false);
        }

        /// <summary>
        /// Nothing is deleted unless the period dialog returns OK. Only its DateFrom is passed to
        /// DeleteLogs, and the grid is then reloaded with a real bind.
        /// </summary>
        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            frmDeletePeriodSelect frm = new frmDeletePeriodSelect();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                LogsDAO.Instance.DeleteLogs(frm.DateFrom);
                ReloadData(false);
            }
        }

        /// <summary>
        /// Supplies label/value pairs to the base report form. An empty combo text is reported as
        /// all warehouses or all users, and the dates use the short date format.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>
            {
            { T.R("Magazyn"), string.IsNullOrEmpty(lormenexWarehouse.Text) ? T.R("Wszystkie magazyny") : lormenexWarehouse.Text},
            { T.R("Użytkownik"), string.IsNullOrEmpty(lormenexUser.Text) ? T.R("Wszyscy użytkownicy") : lormenexUser.Text},
            { T.R("Data od"), treDates.DataOd.ToShortDateString()},
            { T.R("Data do"), treDates.DataDo.ToShortDateString()}
            }
            ;
        }
    }
}
