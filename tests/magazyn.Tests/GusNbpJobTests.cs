using System;
using System.Windows.Forms;
using magazyn.Forms.Currencies;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// The REGON register (GUS button of the settings), NBP's rates and the activation server, on their
    /// stand-in stubs/GusNbp (tests/run starts it, MAGAZYN_GUSNBP_PORT), where the settings point the program.
    /// </summary>
    [Collection("Database")]
    public class GusNbpJobTests
    {
        public GusNbpJobTests(DatabaseFixture database)
        {
            Session.Open();
            string server = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MAGAZYN_GUSNBP_PORT") ?? "14380");
            Properties.Settings.Default["GusBirUrl"] = server + "/wsBIR/UslugaBIRzewnPubl.svc";
            Properties.Settings.Default["NbpUrl"] = server + "/kursy/xml/";
            Ustawienia.ActivatorUrl = server + "/LMAct/activator.ashx";
        }

        [Fact]
        public void GusButtonFillsTheCompanyOfAKnownNipAndReportsAnUnknownOne()
        {
            // the .NET release the GUS button asks for, as ./start writes it into Mono's registry
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full").SetValue("Release", 528040);
            using (var form = new frmUstawienia(false))
            {
                Field<TextBox>(form, "txtNIP").Text = "774-000-14-54";
                Assert.Empty(SettingsAndServiceJobTests.Answering(() => Call(form, "btnGUS_Click", form, EventArgs.Empty)));
                Assert.Equal("HURTOWNIA NOWAK SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ", Field<TextBox>(form, "txtNazwaFirmy").Text);
                Assert.Equal("ul. Chemików 7/2", Field<TextBox>(form, "txtUlica").Text);
                Assert.Equal("09-400", Field<TextBox>(form, "txtKodPocztowy").Text);
                Assert.Equal("142000174", Field<TextBox>(form, "txtRegon").Text);

                Field<TextBox>(form, "txtNIP").Text = "1111111111";
                Assert.Contains("Brak firmy o podanym NIP.", SettingsAndServiceJobTests.Answering(() => Call(form, "btnGUS_Click", form, EventArgs.Empty)));
            }
        }

        [Fact]
        public void FiftyGusPressesInARowEachAnswerAtOnce()
        {
            // now and then a press waited out WCF's minute and showed a timeout box; on a loaded machine a
            // press that does not hang takes a few seconds (3,6 s seen), so the bound stands between the two
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full").SetValue("Release", 528040);
            using (var form = new frmUstawienia(false))
                for (int i = 0; i < 50; i++)
                {
                    Field<TextBox>(form, "txtNIP").Text = i % 2 == 0 ? "774-000-14-54" : "1111111111";
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    var messages = SettingsAndServiceJobTests.Answering(() => Call(form, "btnGUS_Click", form, EventArgs.Empty));
                    Assert.True(watch.ElapsedMilliseconds < 20000 && messages.Count == i % 2, "press " + i + ": " + watch.ElapsedMilliseconds + " ms " + string.Join("; ", messages));
                }
        }

        [Fact]
        public void NbpDownloadStoresTheTablesRatesOfTheYear()
        {
            // Towary › Kursy walut, EUR, "pobierz" for 2026: the stand-in's three tables of that year
            int eur = CurrencyDAO.Instance.FindCurrency("EUR");
            frmMain main0 = Program.g_FormaGlowna;
            using (var main = new frmMain())
            using (var form = new frmCurrencyRates())
            {
                Program.g_FormaGlowna = main;
                try
                {
                    Field<ComboBox>(form, "cmbCurrencies").SelectedValue = eur;
                    var messages = SettingsAndServiceJobTests.Answering(() => Call(form, "btnDownloadAllRates_Click", form, EventArgs.Empty), "2026");
                    Assert.True(CurrencyDAO.Instance.ExistsCurrencyRate(Ustawienia.DefaultCurrency.ID, eur, new DateTime(2026, 12, 7)), string.Join("; ", messages));
                    Assert.True(CurrencyDAO.Instance.ExistsCurrencyRate(Ustawienia.DefaultCurrency.ID, eur, new DateTime(2026, 12, 9)));
                    // a second download skips the stored ones (NBP's rates are kept as EUR to PLN)
                    Assert.Contains("Utworzono 0 kursów walut. Pominięto 3 kursów które były już zapisane w bazie danych.",
                        SettingsAndServiceJobTests.Answering(() => Call(form, "btnDownloadAllRates_Click", form, EventArgs.Empty), "2026"));
                }
                finally
                {
                    Program.g_FormaGlowna = main0;
                }
            }
        }

        [Fact]
        public void RateOfADayBetweenTwoTablesIsTheEarlierTables()
        {
            // as a document editor fetches the rate of its date
            int eur = CurrencyDAO.Instance.FindCurrency("EUR");
            var rate = new NBPproxy().GetCurrencyRate(Ustawienia.DefaultCurrency.ID, eur, new DateTime(2026, 12, 8));
            Assert.Equal(new DateTime(2026, 12, 7), rate.Date);
            Assert.Equal(4.2378m, rate.Rate);
        }

        [Fact]
        public void ActivationIsRefusedAndTheLicenceStaysNotActive()
        {
            LicenceStatuses before = ActivationManager.Instance.LicenceStatus;
            try
            {
                var status = new ActivatorStub(KA.OdczytKoduAktywacyjnego(), null).ActivateSynchronous();
                Assert.Equal(ActivationStatuses.ConnectionError, status);
                Assert.Equal(LicenceStatuses.NotActive, ActivationManager.Instance.LicenceStatus);
            }
            finally
            {
                ActivationManager.Instance.LicenceStatus = before;
            }
        }
    }
}
