using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DbUtils
{
    /// <summary>
    /// Kontrola wersji bazy danych: porównuje wersję zapisaną w tabeli WersjaBazy ze skryptami
    /// aktualizacji wbudowanymi w program (zasoby magazyn.Aktualizacje.&lt;wersja&gt;.sql) i uruchamia
    /// po kolei każdy skrypt nowszy od wersji bazy. Każdy skrypt kończy się własnym wierszem
    /// WersjaBazy, więc po udanym przebiegu baza ma wersję ostatniego skryptu.
    /// </summary>
    public class KontrolaWersji
    {
        public enum AktualizujBazeDanychResults
        {
            /// <summary>Baza jest aktualna (albo właśnie została zaktualizowana).</summary>
            OK,
            /// <summary>Baza wymaga aktualizacji, a licencja nie obejmuje tej wersji programu.</summary>
            LicenceExpired,
            /// <summary>Nie udało się sprawdzić albo zaktualizować bazy.</summary>
            DBUpdateFailure
        }

        private const string PrefiksSkryptow = "magazyn.Aktualizacje.";
        private const string RozszerzenieSkryptow = ".sql";
        // Skrypty tworzące schemat mogą trwać dłużej niż zwykłe zapytania [s].
        private const int TimeoutSkryptu = 600;

        private AktualizujBazeDanychResults m_lastResult = AktualizujBazeDanychResults.DBUpdateFailure;

        /// <summary>
        /// Wynik ostatniego wywołania AktualizujBazeDanych (DBUpdateFailure, dopóki nie było żadnego).
        /// </summary>
        public AktualizujBazeDanychResults LastResult
        {
            get
            {
                return m_lastResult;
            }
        }

        /// <summary>
        /// Sprawdza wersję bazy i uruchamia brakujące skrypty aktualizacji.
        /// </summary>
        public AktualizujBazeDanychResults AktualizujBazeDanych()
        {
            m_lastResult = Aktualizuj();
            return m_lastResult;
        }

        private AktualizujBazeDanychResults Aktualizuj()
        {
            Version wersjaBazy;
            try
            {
                wersjaBazy = OdczytajWersjeBazy();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się odczytać wersji bazy danych: @1", ex.Message);
                return AktualizujBazeDanychResults.DBUpdateFailure;
            }

            List<KeyValuePair<Version, string>> skrypty = SkryptyNowszeNiz(wersjaBazy);
            if (skrypty.Count == 0)
                return AktualizujBazeDanychResults.OK;

            if (!KA.CzyMoznaAktualizowacBaze())
            {
                MsgBox.ShowWarning("Baza danych wymaga aktualizacji do wersji @1, ale licencja nie obejmuje aktualizacji programu wydanych po upływie roku od jej zakupu (@2). Program zostanie zamknięty.",
                    skrypty[skrypty.Count - 1].Key.ToString(), KA.DataZakupuLicencji().ToShortDateString());
                return AktualizujBazeDanychResults.LicenceExpired;
            }

            foreach (KeyValuePair<Version, string> skrypt in skrypty)
            {
                Program.SetSplashScreenStep(T.R("Aktualizacja bazy danych do wersji") + " " + skrypt.Key + "...");
                Trace.TraceInformation("KontrolaWersji: uruchamianie skryptu " + skrypt.Value);

                string tresc = WczytajSkrypt(skrypt.Value);
                if (!db.SqlNonQueryQ(tresc, TimeoutSkryptu))
                {
                    MsgBox.ShowError("Aktualizacja bazy danych do wersji @1 nie powiodła się: @2", skrypt.Key.ToString(), db.LastError);
                    return AktualizujBazeDanychResults.DBUpdateFailure;
                }
            }

            // Nowa baza dostaje domyślne szablony wydruku tak, jak przywraca je Pomoc > Przywrócenie domyślnych szablonów wydruku.
            if (wersjaBazy == null)
                frmMain.PrzywrocSzablonyWydruku();

            return AktualizujBazeDanychResults.OK;
        }

        /// <summary>
        /// Wersja zapisana w bazie; null, gdy w bazie nie ma jeszcze tabel programu (pusta baza).
        /// </summary>
        private static Version OdczytajWersjeBazy()
        {
            if (db.SqlInt("WersjaBazy.CzySaTabele.sql") != 7)
                return null;

            string numer = db.SqlString("WersjaBazy.AktualnyNumer.sql");
            Version wersja;
            if (Str.IsEmpty(numer) || !Version.TryParse(numer.Trim(), out wersja))
                throw new Exception(Str.IsEmpty(db.LastError) ? T.R("Brak wersji w tabeli WersjaBazy") : db.LastError);
            return wersja;
        }

        /// <summary>
        /// Skrypty aktualizacji nowsze od podanej wersji (wszystkie, gdy wersja jest null),
        /// posortowane rosnąco według wersji.
        /// </summary>
        internal static List<KeyValuePair<Version, string>> SkryptyNowszeNiz(Version wersjaBazy)
        {
            var skrypty = new List<KeyValuePair<Version, string>>();
            foreach (string nazwa in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                if (!nazwa.StartsWith(PrefiksSkryptow, StringComparison.Ordinal) || !nazwa.EndsWith(RozszerzenieSkryptow, StringComparison.OrdinalIgnoreCase))
                    continue;

                string numer = nazwa.Substring(PrefiksSkryptow.Length, nazwa.Length - PrefiksSkryptow.Length - RozszerzenieSkryptow.Length);
                Version wersja;
                if (!Version.TryParse(numer, out wersja))
                    continue;

                if (wersjaBazy == null || wersja > wersjaBazy)
                    skrypty.Add(new KeyValuePair<Version, string>(wersja, nazwa));
            }
            skrypty.Sort((a, b) => a.Key.CompareTo(b.Key));
            return skrypty;
        }

        private static string WczytajSkrypt(string nazwaZasobu)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(nazwaZasobu))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true))
            {
                // Skrypty instalujące szablony wydruku wstawiają je znacznikiem @XML_TEMPLATE{nazwa}, jak db.RBase.
                string tresc = reader.ReadToEnd();
                return tresc.Contains("@XML_TEMPLATE") ? db.InsertTemplates(tresc) : tresc;
            }
        }
    }
}
