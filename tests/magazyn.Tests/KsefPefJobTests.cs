using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.eFaktury.KSeF;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.eFaktury.PEF.Model;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.PEF;
using System.Windows.Forms;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Sending invoices to KSeF and sharing them in PEF through the program's service classes as the
    /// invoice list's buttons call them, against the e-invoicing stand-in (tests/run, MAGAZYN_EINVOICING_PORT),
    /// with the company's data saved as the settings window saves them.
    /// </summary>
    [Collection("Database")]
    public class KsefPefJobTests
    {
        const string CompanyNip = "1234563218", BuyerNip = "5260250274";
        static readonly string StandIn = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MAGAZYN_EINVOICING_PORT") ?? "14340");
        readonly InvoiceDAO m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);

        public KsefPefJobTests(DatabaseFixture database)
        {
            Session.Open();
            Contractor firm = ContractorDAO.Instance.GetFirm();
            firm.Nip = CompanyNip;
            firm.Regon = "012345675";
            firm.City = "Kraków";
            firm.Code = "30-001";
            firm.StreetAddr = "Rynek 1";
            firm.CountryID = CountryDAO.Instance.GetIdForCode("PL");
            Ustawienia.Firm = firm;
            Ustawienia.ZapiszDaneFirmy();
        }

        /// <summary>Today's sales invoice (a number outside the numbering, whose gaps another test reads) of the company for a buyer with a NIP and country: 2 x 10.00 net at 23%.</summary>
        int NewInvoice()
        {
            int id = m_dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, InvoiceAlgorithms.Netto);
            int buyer = ContractorDAO.Instance.CreateContractor(true, true, false, Session.Unique("Nabywca"), "Warszawa", "00-001", "Prosta 2", BuyerNip, "123456785", null);
            ContractorDAO.Instance.SetCountryID(buyer, "PL");
            m_dao.SetDocumentAccount(id, buyer);
            int company = ContractorDAO.Instance.GetMainCompanyAccountID(false);
            m_dao.SetCompanyID(id, company);
            m_dao.SetDocumentNumber(id, Session.Unique("FV e"));
            Session.InvoiceLine(m_dao, id, Session.Item("eFaktura"), 2, 10.00m, 12.30m);
            return id;
        }

        /// <summary>
        /// Wyślij do KSeF for two invoices opens a session with the company's token, the session's status gives each
        /// its KSeF number and the UPO asked for the invoices' session (as Pobierz UPO does) lists both; an invoice whose XML breaks the FA(2) schema
        /// (as the send wizard may hand it on) is refused with the stand-in's reason.
        /// </summary>
        [Fact]
        public async Task KsefNumbersAndUpoForTwoInvoicesAndAnInvalidOneRefused()
        {
            Properties.Settings.Default["KsefTestApiUrl"] = StandIn + "/ksef-test/api";
            Ustawienia.KsefUseTestServer = true;
            Ustawienia.KsefUseDemoServer = false;
            Ustawienia.KsefToken = Guid.NewGuid().ToString("N");
            KsefService.ClearInstances();
            var errors = new List<Exception>();
            var sent = new List<Invoice>();
            foreach (int id in new[] { NewInvoice(), NewInvoice() })
            {
                var invoice = (Invoice)m_dao.GetDocument(id);
                Invoice done = await KsefService.GetInstance(invoice.CompanyID).SendInvoice(invoice, errors.Add);
                Assert.True(m_dao.PersistKsefData(done));
                sent.Add(done);
            }
            Assert.Empty(errors);
            KsefService service = KsefService.GetInstance(sent[0].CompanyID);
            string session = sent[0].KsefSessionReferenceNumber;
            Assert.Equal(session, sent[1].KsefSessionReferenceNumber);

            var wrong = (Invoice)m_dao.GetDocument(NewInvoice());
            string xml = new magazyn.Logika.eFaktury.KSeF.Adapters.v_2.InvoiceAdapter(wrong.ID, new KsefMapping()).ToKsefInvoiceXML((m, e) => errors.Add(e));
            Assert.DoesNotContain("KwotaAkcyzy", xml);
            wrong = await service.SendInvoice(xml.Replace("<P_15>", "<P_15>x"), wrong, errors.Add);
            wrong = await service.CheckInvoiceStatus(wrong, errors.Add);
            Assert.Equal(InvoiceKsefStatuses.Rejected, wrong.KsefStatus);
            Assert.Contains("P_15", wrong.KsefError);

            List<Invoice> accepted = await service.CheckSessionStatus(session, sent, errors.Add);
            Assert.Equal(2, accepted.Count);
            Assert.All(accepted, i => Assert.Equal(InvoiceKsefStatuses.Accepted, i.KsefStatus));
            Assert.All(accepted, i => Assert.StartsWith(CompanyNip + "-" + DateTime.UtcNow.ToString("yyyyMMdd") + "-", i.KsefNumber));
            Assert.Equal(new[] { session }, m_dao.GetNotUPOsKsefSessions(sent.Select(i => i.ID).ToList()));
            string upo = await service.FetchUPO(session, errors.Add);
            Assert.Empty(errors);
            Assert.True(m_dao.SaveUPOSafe(session, upo));
            Assert.All(accepted, i => Assert.Contains(i.KsefNumber, upo));
            Assert.DoesNotContain(wrong.Number, upo);
        }

        // Faktury › Wyślij do KSEF za pomocą kreatora on two invoices, sent, then Drukuj: the sending grid's rows on paper
        [Fact]
        public void SendWizardPrintsTheSentInvoicesRows()
        {
            Properties.Settings.Default["KsefTestApiUrl"] = StandIn + "/ksef-test/api";
            Ustawienia.KsefToken = Guid.NewGuid().ToString("N");
            KsefService.ClearInstances();
            var invoices = new[] { NewInvoice(), NewInvoice() }.Select(id => (Invoice)m_dao.GetDocument(id)).ToList();
            string text;
            using (var wizard = new Forms.KSeF.frmKsefSendWizard(invoices))
            {
                wizard.Show();
                for (int i = 0; i < 3; i++)
                    Session.Call(wizard, "wizard_NaciscietoPrzyciskDalej", null, EventArgs.Empty);   // Dalej up to step 4, which sends
                for (int i = 0; i < 150 && !Session.Field<ToolStrip>(wizard, "tsSending").Enabled; i++, Thread.Sleep(200))
                    Application.DoEvents();   // the send loop ends, its rows "Wysłano. Oczekuję na KSeF..."
                var faktura = Session.Field<DataGridViewColumn>(wizard, "colInvoice");   // as wide as its numbers, not its header
                Assert.True(faktura.Width >= TextRenderer.MeasureText(invoices[0].Number, faktura.DataGridView.Font).Width, "Faktura " + faktura.Width);
                text = PrintingJobTests.Printed(wizard, expect: "Status wysy");   // the grid's headers
            }
            Assert.NotNull(text);   // the title alone while no column was found visible
            Assert.All(invoices, i => Assert.Contains(i.Number.Split(' ')[2].Substring(0, 4), text));   // each row: its number
        }

        // The result box of Faktury › KSEF › Wyślij do KSEF (MsgBoxDgv.ShowInfo), given the rows of one invoice refused for
        // its buyer's missing country and one sent: it shows each number and status whole, beside each other
        [Fact]
        public void SendResultBoxShowsNumbersAndErrorsWhole()
        {
            var log = new System.Data.DataTable();
            log.Columns.Add("Faktura");
            log.Columns.Add("Status wysyłki");
            log.Rows.Add("FV/7/12/2026", "Błąd w fakturze: Nieustawiony kraj dla Nabywca bez kraju sp. z o.o.");
            log.Rows.Add("FV/8/12/2026", "Wysłano");
            string cut = null;
            using (MasterDataJobTests.Answer(new List<string>(), box =>
            {
                var grid = Session.Field<DataGridView>(box, "dgv");
                int right = 0;
                cut = string.Join(", ", grid.Columns.Cast<DataGridViewColumn>().Where(c => (right += c.Width) > grid.ClientSize.Width
                    || c.Width < TextRenderer.MeasureText((string)log.Rows[0][c.Index], grid.Font).Width).Select(c => c.HeaderText + " " + c.Width));
                box.DialogResult = DialogResult.OK;
            }))
                Forms.Utils.MsgBoxDgv.ShowInfo("Poprawnie wysłane faktury do KSEF: 1 z 2:", log);
            Assert.Equal("", cut);
        }

        // Faktury › Wyślij do KSEF za pomocą kreatora, Dalej: step 2's mapping grid is shown in the window, where step 1's list was
        [Fact]
        public void SendWizardShowsTheSecondStepInTheWindow()
        {
            using (var wizard = new Forms.KSeF.frmKsefSendWizard(new List<Invoice> { (Invoice)m_dao.GetDocument(NewInvoice()) }))
            {
                wizard.Show();
                Session.Field<Button>(Session.Field<Forms.Wizard.ucWizard>(wizard, "wizard"), "btnDalej").PerformClick();
                var grid = Session.Field<Control>(wizard, "columnMappingGrid");
                var shown = wizard.RectangleToClient(grid.RectangleToScreen(grid.ClientRectangle));
                Assert.True(wizard.ClientRectangle.Contains(shown), shown + " outside " + wizard.ClientRectangle);
            }
        }

        /// <summary>
        /// Udostępnij w PEF sends the invoice to the buyer's NIP; the buyer, a participant of the broker, gets the
        /// document in its queue, reads it into a purchase invoice and confirms it, which the sender hears of.
        /// </summary>
        [Fact]
        public async Task PefInvoiceReachesTheBuyerAndIsReadIntoAPurchaseInvoice()
        {
            Properties.Settings.Default["PefInfiniteTestAuthUrl"] = StandIn + "/pef-infinite-test";
            Ustawienia.PefBroker = PefBrokers.Infinite;
            Ustawienia.PefUseTestServer = true;
            Func<string, Task<List<PefMessage>>> signIn = async nip =>
            {
                PefService.Instance.ClearAuthorization();
                Ustawienia.PefLogin = nip;
                Ustawienia.PefPass = "haslo " + nip;
                return await PefService.Instance.GetPendingMessages();
            };
            await signIn(BuyerNip);
            await signIn(CompanyNip);
            int invoice = NewInvoice();
            string document = await PefService.Instance.PostInvoice(invoice);
            Assert.Equal(invoice, m_dao.GetDocWithPefID(document));

            List<PefMessage> received = await signIn(BuyerNip);
            Assert.Contains(received, m => m.MessageType == PefMessageTypes.DocumentReceived && m.PefDocumentId == document);
            Invoice purchase = await PefService.Instance.GetDocument(document, Magazyny.AktualnyMagazyn.Id);
            Assert.Equal(m_dao.GetNumber(invoice), purchase.Number);
            // booked with its seller (the company's NIP here) as the contractor, not its buyer
            Assert.Equal(CompanyNip, ContractorDAO.Instance.GetContractor(m_dao.GetAccountID(purchase.ID)).Nip);
            Assert.Equal(24.60m, m_dao.GetGrossValue(purchase.ID, InvoiceValueTypes.Absolut));

            List<PefMessage> told = new List<PefMessage>();
            for (int i = 0; i < 50 && !told.Any(m => m.Message.Contains("Odczytany")); i++)
            {
                await Task.Delay(200);
                told.AddRange(await signIn(CompanyNip));
            }
            Assert.Contains(told, m => m.PefDocumentId == document && m.Message.Contains("Odczytany"));
        }

        /// <summary>
        /// Udostępnij w PEF to a buyer that is no participant of the broker: the broker's send-error message, with no
        /// main window listening for it, is taken off the queue and the next poll goes on.
        /// </summary>
        [Fact]
        public async Task PefSendErrorForAnUnknownBuyerLeavesTheQueue()
        {
            Properties.Settings.Default["PefInfiniteTestAuthUrl"] = StandIn + "/pef-infinite-test";
            Ustawienia.PefBroker = PefBrokers.Infinite;
            Ustawienia.PefUseTestServer = true;
            PefService.Instance.ClearAuthorization();
            Ustawienia.PefLogin = CompanyNip;
            Ustawienia.PefPass = "haslo " + CompanyNip;
            await PefService.Instance.GetPendingMessages();
            int invoice = NewInvoice();
            int unknown = ContractorDAO.Instance.CreateContractor(true, true, false, Session.Unique("Nabywca"), "Gdańsk", "80-001", "Długa 3", "9542751368", "123456785", null);
            ContractorDAO.Instance.SetCountryID(unknown, "PL");
            m_dao.SetDocumentAccount(invoice, unknown);
            await PefService.Instance.PostInvoice(invoice);

            Assert.Empty(await PefService.Instance.GetPendingMessages());
            Assert.Empty(await PefService.Instance.GetPendingMessages());
        }
    }
}
