using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;

namespace magazyn.Tests
{
    /// <summary>
    /// The state the program has after login and opening a warehouse (frmMain.PerformLogin sets
    /// Ustawienia.IdUzytkownika, frmWarehouses sets Magazyny.AktualnyMagazyn, then the settings and document
    /// types are read): admin in "Magazyn główny". Also the rows the tests share, made through the program's
    /// own DAOs under unique names, and the runners that read reports back.
    /// </summary>
    internal static class Session
    {
        public static void Open()
        {
            Ustawienia.IdUzytkownika = 1;
            if (Magazyny.AktualnyMagazyn == null || Magazyny.AktualnyMagazyn.Id != 1)
                Magazyny.AktualnyMagazyn = new Magazyn(1, SelvaRioDAO.Instance.GetWarehouseName(1), SelvaRioDAO.Instance.GetWarehouseSymbol(1));
            Ustawienia.WczytajUstawieniaZBazy();
            Magazyny.WczytajUstawienia();
        }

        public static string Unique(string prefix)
        {
            // without "ff": the printouts' fonts set it as one ligature glyph, which pdftotext reads back as U+FB00 or drops
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8).Replace("ff", "f0");
        }

        public static int Vat23
        {
            get { return VatHelper.Instance.GetVatRateID("23%"); }
        }

        public static int Item(string prefix = "Towar")
        {
            return ArticlesDAO.Instance.AddArticle(Unique(prefix), Guid.NewGuid().ToString("N").Substring(0, 12), false);
        }

        public static int Contractor(string prefix = "Kontrahent")
        {
            return ContractorDAO.Instance.CreateContractor(true, true, false, Unique(prefix), "Kraków", "30-001", "Rynek 1", null, null, null);
        }

        /// <summary>A warehouse document (PZ, WZ, …) in the open warehouse with one line per (item, quantity, price), as the document editor saves it.</summary>
        public static int Document(RRM type, DateTime date, int contractorID, params (int item, decimal qty, decimal price)[] lines)
        {
            return SaveDocument(type, date, contractorID, lines).doc;
        }

        /// <summary>A delivery (PZ) of one item; returns its line, the delivery issues take from.</summary>
        public static int Delivery(int item, decimal amount, decimal price, DateTime? date = null)
        {
            return SaveDocument(RRM.Dostawa, date ?? DateTime.Now, 0, new[] { (item, amount, price) }).line;
        }

        static (int doc, int line) SaveDocument(RRM type, DateTime date, int contractorID, (int item, decimal qty, decimal price)[] lines)
        {
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(type);
            int id = dao.CreateDocument(type, date, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            if (contractorID > 0)
            {
                var doc = dao.GetDocument(id);
                doc.ContractorID = contractorID;
                dao.SaveDocument(doc);
            }
            int line = 0;
            foreach (var l in lines)
                line = dao.SaveElement(id, 0, l.item, l.qty, l.price, "", null);
            return (id, line);
        }

        /// <summary>10 of a new item bought at 5 an hour ago, 4 sold at 9 on a WZ that takes them from the delivery.</summary>
        public static (int item, int wz, int line) Sale(string prefix)
        {
            int item = Item(prefix);
            Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            var dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int wz = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            int line = dao.SaveDependiencies(wz, dao.GetDocumentDate(wz), 0, item, 4m, 9m, "", Ustawienia.IdUzytkownika, null);
            return (item, wz, line);
        }

        public static decimal Stock(int item)
        {
            return ArticlesDAO.Instance.OnStock(item, DateTime.Now.AddMinutes(1));
        }

        /// <summary>An invoice line the way frmInvoiceElementEdit saves a new one.</summary>
        public static int InvoiceLine(InvoiceDAO dao, int docID, int item, decimal amount, decimal priceNet, decimal priceGross, int vatRateID = -1)
        {
            var element = (InvoiceElement)dao.CreateDocumentElement();
            element.DocumentID = docID;
            element.ArticleID = item;
            element.Amount = amount;
            element.VatRateID = vatRateID == -1 ? Vat23 : vatRateID;
            element.PriceNet = priceNet;
            element.PriceGross = priceGross;
            element.Discount = 0;
            element.Comment = "";
            return dao.SaveElement(element);
        }

        /// <summary>An invoice of the date with one line per (item, quantity, net price) at the given VAT rate.</summary>
        public static int Invoice(RRM type, DateTime date, int vatRateID, params (int item, decimal qty, decimal net)[] lines)
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(type);
            int id = dao.CreateDocument(type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentDate(id, date);
            foreach (var l in lines)
                InvoiceLine(dao, id, l.item, l.qty, l.net, l.net, vatRateID);
            return id;
        }

        /// <summary>An order of the type for a new contractor with one line: qty x 10.00 net / 12.30 gross, as frmOrderEdit saves it.</summary>
        public static int Order(RRM type, int item, decimal qty)
        {
            var dao = new OrderDAO();
            int id = dao.CreateDocument(type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentAccount(id, Contractor());
            var element = (OrderElement)dao.CreateDocumentElement();
            element.DocumentID = id;
            element.ArticleID = item;
            element.Amount = qty;
            element.VatRateID = Vat23;
            element.PriceNet = 10.00m;
            element.PriceGross = 12.30m;
            element.Comment = "";
            dao.SaveElement(element);
            return id;
        }

        /// <summary>Runs a report's SQL script with the parameters its form passes.</summary>
        public static DataTable Report(string file, params SqlParameter[] pars)
        {
            return db.SqlSelect(file, pars);
        }

        /// <summary>Runs query text the way a form binds it after editing it (e.g. a list put in place of a parameter).</summary>
        public static DataTable Query(string query, params SqlParameter[] pars)
        {
            var table = new DataTable();
            using (SqlConnection conn = db.GetConnection())
            using (var command = new SqlCommand(query, conn))
            {
                command.Parameters.AddRange(pars);
                new SqlDataAdapter(command).Fill(table);
            }
            return table;
        }

        public static DataRow Row(DataTable table, string column, object value)
        {
            return table.Rows.Cast<DataRow>().SingleOrDefault(r => Equals(r[column], value));
        }

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// A report form without showing it: sets its date tree (when named) from yesterday to the day after
        /// tomorrow as the user picks it, lets its events run as after Load (m_zdarzenia), calls its refresh
        /// method and returns the rows of the named grid.
        /// </summary>
        public static DGDataTable RunForm(Form form, string reload, string grid = "dgElements", string dates = "treDates")
        {
            if (dates != null)
            {
                object tree = form.GetType().GetField(dates, Any).GetValue(form);
                tree.GetType().GetProperty("DataOd").SetValue(tree, DateTime.Today.AddDays(-1));
                tree.GetType().GetProperty("DataDo").SetValue(tree, DateTime.Today.AddDays(2));
            }
            form.GetType().GetField("m_zdarzenia", Any)?.SetValue(form, true);
            form.GetType().GetMethod(reload, Any, null, Type.EmptyTypes, null).Invoke(form, null);
            return Rows(form, grid);
        }

        public static object Cell(DGDataTable t, object[] row, string column)
        {
            return row[Array.IndexOf(t.ColumnsNames, column)];
        }

        public static object[] RowWhere(DGDataTable t, string column, object value)
        {
            int i = Array.IndexOf(t.ColumnsNames, column);
            return t.Rows.FirstOrDefault(r => Equals(Convert.ToString(r[i]), Convert.ToString(value)));
        }

        /// <summary>The rows of a form's grid once the form has bound it.</summary>
        public static DGDataTable Rows(Form form, string grid)
        {
            return GridRows((DynamicGridCtrl)form.GetType().GetField(grid, Any).GetValue(form));
        }

        /// <summary>
        /// The rows of a grid the form bound itself. The grid's own fetch runs on a thread: it ends before the form is
        /// disposed and the next test starts (left running, its requests and the next ones now and then ran into each other).
        /// </summary>
        public static DGDataTable GridRows(DynamicGridCtrl control)
        {
            object dao = typeof(DynamicGridCtrl).GetField("m_dao", Any).GetValue(control);
            (typeof(DynamicGridDAO).GetField("m_fetchingThread", Any).GetValue(dao) as System.Threading.Thread)?.Join();
            return control.FetchAllRows();
        }

        /// <summary>An item picked in a grid's combo cell: the cell clicked opens its list, the item is picked, a click elsewhere ends the edit.</summary>
        public static void Pick(DataGridView grid, DataGridViewCell cell, string item)
        {
            grid.CurrentCell = cell;
            var combo = (ComboBox)grid.EditingControl;
            combo.SelectedIndex = combo.FindStringExact(item);
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>Calls an object's (non-public) method, e.g. a form's event handler, without showing the form.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>An object's (non-public) field, e.g. a form's control.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }
    }
}
