using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.Forms.FiscalPrinters;
using magazyn.Forms.Weighing;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using Newtonsoft.Json.Linq;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Devices and outside programs against the stand-ins tests/run starts: the fiscal printer (stubs/FiscalPrinter,
    /// MAGAZYN_FISCALPRINTER_PORT: POSNET, POSNET Online, Thermal on three ports, its journal in
    /// MAGAZYN_FISCALPRINTER_STATE), the IT1 scale (stubs/Scales, MAGAZYN_SCALES_PORT, the weight in
    /// MAGAZYN_SCALES_WEIGHT) and the remote-help and Integrator programs the build puts beside magazyn.exe.
    /// </summary>
    [Collection("Database")]
    public class DeviceJobTests
    {
        static readonly int PrinterPort = int.Parse(Environment.GetEnvironmentVariable("MAGAZYN_FISCALPRINTER_PORT") ?? "6666");

        public DeviceJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>A fiscal printer on the stand-in, added in its edit window (OK saves only once the connection test passes).</summary>
        static int AddPrinter(FiscalPrinterProtocols protocol, int port)
        {
            using (var form = new frmFiscalPrinterEdit())
            {
                form.Show();
                Session.Field<LMTextBox>(form, "txtName").Text = Session.Unique(protocol.ToString());
                Session.Field<RadioButton>(form, "rbNetwork").Checked = true;
                Session.Field<LMTextBox>(form, "txtHost").Text = "127.0.0.1";
                Session.Field<LMTextBox>(form, "txtPort").Text = port.ToString();
                Session.Field<ComboBox>(form, "cmbProtocol").SelectedValue = (int)protocol;
                Session.Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return Session.Field<int>(form, "m_id");
            }
        }

        static JObject Journal()
        {
            return JObject.Parse(File.ReadAllText(Environment.GetEnvironmentVariable("MAGAZYN_FISCALPRINTER_STATE")));
        }

        // Ustawienia › drukarki fiskalne, then Paragony › Fiskalizuj (ReceiptManager) on a POSNET and a Thermal printer
        [Fact]
        public void ReceiptOfTwoLinesIsFiscalisedOnPosnetAndThermalPrinters()
        {
            foreach (var (protocol, port) in new[] { (FiscalPrinterProtocols.Posnet, PrinterPort), (FiscalPrinterProtocols.Thermal, PrinterPort + 2) })
            {
                int printerID = AddPrinter(protocol, port);
                var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Paragon);
                int receipt = dao.CreateDocument(RRM.Paragon, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                string first = Session.Unique("Chleb"), second = Session.Unique("Mleko");
                Session.InvoiceLine(dao, receipt, Logika.DAO.ArticlesDAO.Instance.AddArticle(first, Session.Unique("k").Replace(" ", ""), false), 2m, 10.00m, 12.30m);
                Session.InvoiceLine(dao, receipt, Logika.DAO.ArticlesDAO.Instance.AddArticle(second, Session.Unique("k").Replace(" ", ""), false), 1m, 10.00m, 10.80m, Logika.Helpers.VatHelper.Instance.GetVatRateID("8%"));

                int before = Journal()["Journal"].Count();
                Ustawienia.OpenDrawerAfterFiscalPrintout = true;
                try
                {
                    using (IFiscalPrinter printer = FiscalPrinterFactory.CreatePrinter(printerID))
                        Assert.True(new ReceiptManager(RRM.Paragon).PrintReceiptOnFiscalPrinter(printer, (Invoice)dao.GetDocument(receipt)));
                }
                finally { Ustawienia.OpenDrawerAfterFiscalPrintout = false; }

                // the drawer opens after the receipt (a Thermal printer has no drawer command)
                Assert.Equal(protocol == FiscalPrinterProtocols.Posnet ? new[] { "paragon", "szuflada" } : new[] { "paragon" },
                    Journal()["Journal"].Skip(before).Select(j => (string)j["Kind"]).ToArray());
                var entry = Journal()["Journal"].Last(j => (string)j["Kind"] == "paragon");
                Assert.Equal(35.40m, (decimal)entry["Total"]);
                Assert.Equal(new[] { first + ":A:24.60", second + ":B:10.80" },
                    entry["Lines"].Select(l => (string)l["Name"] + ":" + (string)l["Vat"] + ":" + ((decimal)l["Total"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray());
                Assert.Equal((int)entry["Number"], ((Invoice)dao.GetDocument(receipt)).FiscalPrintNumber);
            }
        }

        // Ustawienia › Drukarki fiskalne › Dodaj: the editor (CenterParent, 655 x 597) over its 347 px list at 66,66 opens on the screen
        [Fact]
        public void PrinterEditorOverItsListOpensOnTheScreen()
        {
            using (var list = new frmFiscalPrinters { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(66, 66) })
            {
                list.Show();
                var shown = System.Drawing.Rectangle.Empty;
                WarehouseDocumentEditorJobTests.Answering(() => Session.Call(list, "gridToolbar_BtnAddRowClicked", null, null),
                    f => { shown = f.Bounds; f.DialogResult = DialogResult.Cancel; });
                Assert.True(shown.Top >= Screen.PrimaryScreen.WorkingArea.Top && shown.Left >= 0, shown.ToString());
            }
        }

        // Ustawienia › Drukarki fiskalne › Edytuj: a printer added there opens in its editor, and its new name is stored
        [Fact]
        public void AddedPrinterIsEditedFromItsList()
        {
            int printerID = AddPrinter(FiscalPrinterProtocols.Posnet, PrinterPort);
            string name = Session.Unique("Kasa");
            using (var list = new frmFiscalPrinters())
            {
                list.Show();
                var grid = Session.Field<DynamicGrid.UI.Controls.DynamicGridCtrl>(list, "dgPrinters");
                Session.GridRows(grid);
                grid.SelectRowWithID(printerID);
                for (int i = 0; i < 200 && grid.GetSelectedRowID() != printerID; i++) { Application.DoEvents(); Thread.Sleep(50); }
                var messages = WarehouseDocumentEditorJobTests.Answering(() => Session.Call(list, "gridToolbar_BtnEditRowClicked", null, null), f =>
                {
                    Session.Field<LMTextBox>(f, "txtName").Text = name;
                    Session.Call(f, "btnOK_Click", null, EventArgs.Empty);
                });
                Assert.Empty(messages);
                var rows = Session.GridRows(grid);
                Assert.Equal(name, Session.Cell(rows, Session.RowWhere(rows, "IDFiscalPrinter", printerID), "Nazwa drukarki"));
            }
        }

        // the daily report (frmFiscalPrinters › raport dobowy) on a POSNET printer
        [Fact]
        public void DailyReportRunsOnThePrinter()
        {
            int printerID = AddPrinter(FiscalPrinterProtocols.Posnet, PrinterPort);
            int before = Journal()["Journal"].Count();
            using (IFiscalPrinter printer = FiscalPrinterFactory.CreatePrinter(printerID))
                printer.PrintDailyReport(DateTime.Now);
            Assert.Equal(new[] { "raport dobowy" }, Journal()["Journal"].Skip(before).Select(j => (string)j["Kind"]).ToArray());
        }

        // Ustawienia › drukarka fiskalna domyślna changed from one printer to another: the one chosen last is the default
        [Fact]
        public void DefaultPrinterIsTheOneChosenLast()
        {
            int first = AddPrinter(FiscalPrinterProtocols.Thermal, PrinterPort + 2), second = AddPrinter(FiscalPrinterProtocols.Thermal, PrinterPort + 2);
            FiscalPrinterManager.Instance.SaveDefaultFiscalPrinterID(first);
            FiscalPrinterManager.Instance.SaveDefaultFiscalPrinterID(second);
            Assert.Equal(second, FiscalPrinterManager.Instance.GetDefaultFiscalPrinterID());
        }

        // Wagi: a scale added in its edit window; the weight ticket's "pobierz wagę" (gross) reads the stand-in's weight
        [Fact]
        public void WeightTicketTakesTheScalesWeight()
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("MAGAZYN_SCALES_PORT") ?? "4001");
            File.WriteAllText(Environment.GetEnvironmentVariable("MAGAZYN_SCALES_WEIGHT"), "12480");
            int scale;
            using (var form = new frmWeighingMachineEdit(-1))
            {
                form.Show();
                Session.Field<LMTextBox>(form, "txtName").Text = Session.Unique("Waga");
                Session.Field<LMTextBox>(form, "txtHost").Text = "127.0.0.1";
                Session.Field<LMTextBox>(form, "txtPort").Text = port.ToString();
                Session.Field<LMTextBox>(form, "txtLivePort").Text = (port + 1).ToString();
                Session.Field<LMTextBox>(form, "txtFactor").Text = "1";
                Session.Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                scale = Session.Field<int>(form, "m_id");
            }
            Assert.Equal(12480m, Logika.Weighing.ScalesFactory.CreateScales(scale).ReadWeight());
        }

        // Pomoc › Zdalna pomoc techniczna starts its program from the program's folder
        [Fact]
        public void RemoteHelpStartsItsProgram()
        {
            string folder = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
            string log = Path.Combine(folder, "PomocTechniczna-idc6q7gmub.log");
            File.Delete(log);
            Environment.CurrentDirectory = folder;
            // the main window's menu handler, on a window that is not opened
            var main = (frmMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmMain));
            GC.SuppressFinalize(main);
            Session.Call(main, "mnuTeamViewer_Click", null, EventArgs.Empty);
            for (int i = 0; i < 40 && !File.Exists(log); i++)
                Thread.Sleep(250);
            Assert.Contains("Zdalna pomoc techniczna", File.ReadAllText(log));
        }
    }
}
