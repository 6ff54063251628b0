/*
 * Runs an external collector-reading program named in settings, waits for it, then parses its
 * delimited output file into import rows for one warehouse document. Import drives the whole flow:
 * user prompts, starting the process, a first pass over the data file that only counts lines, a
 * second pass that builds and merges rows in a list, a stock check for outgoing document types,
 * and then one ImportManager call per row, raising ImportStep after each success. Column positions
 * come from TerminalFields queries and are 1-based, with 0 meaning the column is absent. GetLog
 * and ReadLogFile return the external program's log text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Diagnostics;

using System.Windows.Forms;

using magazyn;
using magazyn.Forms.Warehouses;
using ImportManager = magazyn.Logika.DataImport.ImportManager;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Holds only the constructor arguments in fields, so a single Import run keeps all of its
    /// working state in local variables.
    /// </summary>
    public class CollectorImporter
    {
        /// <summary>
        /// Selects which prompts appear, how duplicate lines merge and whether stock is checked
        /// before importing.
        /// </summary>
        private RodzajRuchowMagazynowych m_documentType;
        /// <summary>
        /// Passed on only when rows are imported with serial numbers.
        /// </summary>
        private DateTime m_documentDate;

        /// <summary>
        /// Raised after each row ImportManager accepts, with the running count and the line count
        /// of the data file as total; blank and skipped lines are counted in the total too, so
        /// progress may stop short of it.
        /// </summary>
        public event EventHandler<CollectorImportEventArgs> ImportStep;

        private int m_documentID = -1;

        /// <summary>
        /// Called with an article ID and a quantity, and the result is divided by that quantity, so
        /// it yields a total value; it must be non-null whenever a line without serials has a
        /// non-zero quantity.
        /// </summary>
        private ImportManager.PriceCalculatorDelegate DefaultPrice = null;

        /// <summary>
        /// Stores the arguments as given; nothing is validated here.
        /// </summary>
        public CollectorImporter(RodzajRuchowMagazynowych docType, int docID,
            DateTime date, ImportManager.PriceCalculatorDelegate priceCalc
            )
        {
            m_documentID = docID;
            m_documentType = docType;
            m_documentDate = date;
            DefaultPrice = priceCalc;
        }

        /// <summary>
        /// Resolves the &lt;KATALOG_PROGRAMU&gt; placeholder the same way Import does, and returns
        /// an empty string with a trace warning when the log file is absent.
        /// </summary>
        public string GetLog()
        {
            string logFile = Ustawienia.ImportLog;
            logFile = logFile.Replace("<KATALOG_PROGRAMU>", magazyn.Commons.Utils.FileUtils.ZnajdzKatalogGlownyProgramu());
            if (!File.Exists(logFile))
            {
                Trace.TraceWarning("Brak pliku LOG: " + logFile);
                return ""; 
            }

            return ReadLogFile(logFile);
        }

        /// <summary>
        /// Returns how many rows ImportManager accepted; every abort during file parsing returns 0,
        /// because the counter only grows in the final import loop.
        /// </summary>
        public int Import()
        {
            // Serial mode is offered only when serial numbers are enabled in settings and the
            // document is not an offer or an order; the answer holds for the whole run.
            bool ImportRowsWithSerials = false;
            if (m_documentType != RodzajRuchowMagazynowych.Oferta &&
                m_documentType != RodzajRuchowMagazynowych.ZamowienieDoDostawcy &&
                m_documentType != RodzajRuchowMagazynowych.ZamowienieOdOdbiorcy &&
                Ustawienia.NumerySeryjne) 
            {
                if (MsgBox.ShowQuestion("Czy importowane dane obsługują numery seryjne w formacie <Kod kreskowy>+<SN>?") == DialogResult.Yes)
                {
                    ImportRowsWithSerials = true;
                }
            }

            // For every type except Remanent and Korekta, a repeated article with the same price
            // adds to its row and a different price opens a new row; those two types merge repeats
            // into one row with a weighted average price.
            bool SumImportedRows = false;
            if (m_documentType != RodzajRuchowMagazynowych.Remanent &&
                m_documentType != RodzajRuchowMagazynowych.Korekta)
            {
                SumImportedRows = true;
            }

            int transferMagazineID = -1;

            // A transfer needs a target warehouse; closing the dialog or getting an ID of 0 or
            // less ends the import with 0, and other types keep -1.
            if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
            {
                frmWarehouseSelect wsel = new frmWarehouseSelect();
                if (wsel.ShowDialog() != DialogResult.OK)
                {
                    return 0;
                }
                else
                {
                    transferMagazineID = wsel.MagazineID;
                    if (transferMagazineID <= 0)
                    {
                        return 0;
                    }
                }
            }

            // Processes pending window messages so the form can repaint before the blocking wait
            // on the external program.
            Application.DoEvents();

            //wczytywanie i wykonywanie odpowiedniej komendy

            //parametry programu wczytującego 
            //<PLIK_WYNIKOWY> - plik z danymi dla programu magazyn
            //<LOG> - plik z danymi diagnostycznymi programu wczytującego

            //<KATALOG_PROGRAMU> - katalog w którym zainstalowany jest program magazyn

            Process collectorimport;

            // Exe, data and log paths get the program directory substituted; in the parameter
            // string only <PLIK_WYNIKOWY> is replaced, wrapped in quotes so a path with spaces
            // stays one argument.
            string importProgramExe = Ustawienia.ImportProgram;
            string importProgramParam = Ustawienia.ImportParamtery;
            string datafilePath = Ustawienia.ImportPlik; //<PLIK_WYNIKOWY>
            string logfilePath = Ustawienia.ImportLog; //<LOG>
            // Used as a whole string when splitting lines, so it may be longer than one character.
            string separator = Ustawienia.ImportSeparator; //<SEPARATOR>

            importProgramExe = importProgramExe.Replace("<KATALOG_PROGRAMU>", magazyn.Commons.Utils.FileUtils.ZnajdzKatalogGlownyProgramu());
            logfilePath = logfilePath.Replace("<KATALOG_PROGRAMU>", magazyn.Commons.Utils.FileUtils.ZnajdzKatalogGlownyProgramu());
            datafilePath = datafilePath.Replace("<KATALOG_PROGRAMU>", magazyn.Commons.Utils.FileUtils.ZnajdzKatalogGlownyProgramu());

            importProgramParam = importProgramParam.Replace("<PLIK_WYNIKOWY>", "\"" + datafilePath + "\"");

            //kasuj plik z logiem na dysku
            if (File.Exists(logfilePath))
            {
                // Deleting the old log means the log shown in later messages comes from this run;
                // a failed delete is ignored and the old text may then be shown.
                try
                { File.Delete(logfilePath); }
                catch
                { 
                }
            }

            if (File.Exists(importProgramExe))
            {
                //wykonaj 
                collectorimport = Process.Start(
                    new ProcessStartInfo(importProgramExe, importProgramParam)
                    {
                        WorkingDirectory = magazyn.Commons.Utils.FileUtils.Katalog(importProgramExe),
                    });
                
                // Waits up to 60000 ms; a program still running is asked to close its main window
                // if it responds, otherwise killed, and the import ends with 0 after showing its
                // log.
                collectorimport.WaitForExit(60000);
                if (!collectorimport.HasExited)
                {
                    if (collectorimport.Responding)
                    {
                        collectorimport.CloseMainWindow();
                    }
                    else
                    {
                        collectorimport.Kill();
                    }

                    MsgBox.ShowInfo("Program odczytujący dane nie zwrócił rezultatu przez ponad 60 sekund"
                        + " i został zamknięty. \r\n Zawartość pliku log: \r\n @1", ReadLogFile(logfilePath));
                    return 0;
                }

            }
            else
            {
                // With no program to run, answering Yes goes on to read whatever data file is
                // already on disk.
                if (MsgBox.ShowQuestion(
                    "Brak programu odczytującego dane z kolektora: @1 Czy kontynuować odczyt pliku?", importProgramExe) == DialogResult.No)
                {
                    return 0;
                }
            }

            //plik z wynikiem
            if (File.Exists(datafilePath))
            {
                // A zero-length data file shows the log and ends the import before any parsing.
                FileInfo fi = new FileInfo(datafilePath);
                if(fi.Length == 0)
                {
                    MsgBox.ShowInfo("Plik z danymi @1 jest pusty \r\n Zawartość pliku log: \r\n @2", datafilePath, ReadLogFile(logfilePath));
                    return 0;
                }

                //system kolektorow
                StreamReader dataFile = new StreamReader(datafilePath,
                    System.Text.Encoding.Default, true);

                int I = 0;
                int maxI = 0;

                string[] Row = null;

                string line = null;
                // First pass only counts lines; the reader is then reopened so parsing starts from
                // the top.
                while ((line = dataFile.ReadLine()) != null)
                {
                    maxI++;
                }

                dataFile.Close();

                dataFile = new StreamReader(datafilePath,
                    System.Text.Encoding.Default, true);

                // Collects merged rows; ImportManager.GetDataRow returns an existing row for the
                // article, or null when there is none yet.
                List<ImportDataRow> collectorImportData = new List<ImportDataRow>();

                bool useMsSerialManager = ImportRowsWithSerials;

                bool isReaderWithImei = false;
                while ((line = dataFile.ReadLine()) != null)
                {
                    // StringSplitOptions.None keeps empty fields so configured positions stay
                    // aligned; with ";" the line "590;;3" gives three fields.
                    Row = line.Split(new string[] { separator }, StringSplitOptions.None);

                    // Empty lines are skipped and do not affect the result.
                    if (Row.Length < 1 || line == "") continue; ; //blad danych

                    // Positions are read from the database for every line; a barcode position of 0
                    // or any position above the field count stops the import. A position equal to
                    // the field count is accepted: position 3 with 3 fields reads Row[2].
                    int codeIndex = db.SqlInt("TerminalFields.CODE.sql");
                    int nameIndex = db.SqlInt("TerminalFields.NAME.sql");

                    if (nameIndex > Row.Length || codeIndex > Row.Length || codeIndex == 0)
                    {
                        MsgBox.ShowError("Nieprawidłowa konfiguracja danych z kolektora. Proszę poprawić" 
                            + " konfigurację w menu Program/Ustawienia/Kolektor");
                        dataFile.Close();
                        return I;
                    }

                    // Without a name column the barcode doubles as the article name for the
                    // add-article form.
                    string barcode = Row[codeIndex - 1].Trim();
                    string articleName = barcode;
                    if (nameIndex > 0)
                    {
                        articleName = Row[nameIndex - 1].Trim();
                    }

                    // Looks the barcode up in the current warehouse; 0 means not found, and the
                    // user may create the article in the edit form, whose m_IDTowaru is then used.
                    int articleID = db.SqlInt("Towar.ZnajdzPoKodzie.sql",
                        new SqlParameter("@Kod", barcode), 
                        new SqlParameter("@IDMagazynu",Magazyny.AktualnyMagazyn.Id));

                    if (articleID == 0)
                    {
                        if (MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", barcode) == DialogResult.Yes)
                        {
                            frmEdycjaTowaru f = new frmEdycjaTowaru(articleName, barcode);
                            f.ShowDialog();

                            articleID = f.m_IDTowaru;
                        }
                    }

                    // Lines whose article still has ID 0 are dropped without a message.
                    if (articleID == 0)
                    {
                        continue; //Już nie szukamy podobnego towaru. Jak nie ma to nie ma
                    }

                    if (articleID < 0 && ImportRowsWithSerials)
                    {
                        continue;
                    }

                    // Serial mode always reads the serial from the second field, regardless of
                    // configured positions; a line with a single field adds nothing, and the
                    // quantity, price, location and expiry handling below is skipped.
                    if (useMsSerialManager)
                    {
                        if(Row.Length >= 2)
                        {
                            string serial = Row[1];

                            if (!isReaderWithImei)
                            {
                                //sprawdzamy czy to jest serial czy ilosc
                                decimal Test = 0;
                                // A serial that parses as a number below 10 looks like a quantity,
                                // so the user is asked; "3" triggers the question, "12345" does
                                // not. Answering No aborts with 0.
                                if (Decimal.TryParse(serial, out Test) && Test < 10)
                                {
                                    if (MsgBox.ShowQuestion("Program SelvaRio oczekuje danych 'Kod + numer seryjny'. W polu 'numer seryjny'" +
                                        " odczytano wartość: @1 \r\n Czy kontynuować import danych?", Test) == DialogResult.No)
                                    {
                                        dataFile.Close();
                                        return I;
                                    }
                                }
                            }

                            // With duplicate summing on, a repeated article collects all its
                            // serials in one row; otherwise each serial gets its own row.
                            ImportDataRow row = ImportManager.GetDataRow(collectorImportData, articleID);

                            if (row != null && Ustawienia.SumDuplicatesAtImport)
                            {
                                row.AddSerial(serial);
                            }
                            else
                            {
                                collectorImportData.Add(new ImportDataRow(articleID, serial));
                            }

                        }

                        continue;
                    }
                    else
                    {
                        // With no quantity column each line counts as 1, so repeated scans of one
                        // barcode add up through the merge below.
                        decimal Qty = 1;
                        int qtyIndex = db.SqlInt("TerminalFields.QTY.sql");
                        if (qtyIndex > 0 && qtyIndex <= Row.Length)
                        {
                            //pobranie ilosci towaru
                            string sQty = Row[qtyIndex - 1].Trim();

                            // Parsed with invariant culture, so the decimal separator must be '.';
                            // a value that fails to parse aborts the whole import with 0.
                            bool areQtysCorrect =
                                Decimal.TryParse(sQty, System.Globalization.NumberStyles.Number,
                                                System.Globalization.CultureInfo.InvariantCulture, out Qty);

                            if (!isReaderWithImei && !areQtysCorrect)
                            {
                                MsgBox.ShowError("Niepoprawny format danych. Odczytana ilość to: @1", Row[qtyIndex - 1]);
                                dataFile.Close();
                                return I;
                            }
                        }
                        // Unit price from the calculator: a total of 30 for quantity 3 gives 10.
                        // Quantity 0 leaves price 0 and avoids dividing by zero. A price column,
                        // when configured, overwrites this value.
                        decimal Price = 0;
                        if (Qty != 0)
                        {
                            Price = DefaultPrice(articleID, Qty) / Qty;
                        }
                        int priceIndex = db.SqlInt("TerminalFields.PRICE.sql");

                        if (priceIndex > 0 && priceIndex <= Row.Length)
                        {
                            bool isPriceSet = Decimal.TryParse(Row[priceIndex - 1].Trim(), System.Globalization.NumberStyles.Number,
                                            System.Globalization.CultureInfo.InvariantCulture, out Price);

                            // An unparsable price aborts the import before any row is imported.
                            if (!isPriceSet)
                            {
                                MsgBox.ShowError("Niepoprawny format danych. Odczytana cena to: @1", Row[priceIndex - 1]);
                                dataFile.Close();
                                return I;
                            }
                        }

                        //jezeli lokalizacja nie jest ustawiona - nie tworzymy nowej
                        int locationID = -1;
                        int locationIndex = db.SqlInt("TerminalFields.LOCATION.sql");
                        // Locations are read only when warehouse locations are enabled; an empty
                        // code means no location (-1), and an unknown code may be created on
                        // request, taking the ID returned by the insert query.
                        if (Ustawienia.WarehouseLocations && locationIndex > 0 && locationIndex <= Row.Length)
                        {
                            string locationCode = Row[locationIndex - 1].Trim();
                            
                            if (String.IsNullOrEmpty(locationCode))
                            {
                                locationID = -1;
                            }
                            else
                            {
                                locationID = db.SqlInt("WarehouseLocations.IDfromCode.sql", 
                                    new SqlParameter("@LocationCode", locationCode), 
                                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                                if (locationID == -1)
                                {
                                    if (MsgBox.ShowQuestion("Lokalizacja o nazwie '@1' nie istnieje. Czy dodać taką lokalizację?", locationCode) == DialogResult.Yes)
                                    {
                                        locationID = db.SqlInt("WarehouseLocations.Insert.sql", 
                                            new SqlParameter("@LocationCode", locationCode), 
                                            new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                                    }
                                    else
                                    {
                                        locationID = -1;
                                    }
                                }
                            }
                        }

                        // db.ERROR_DATE marks a row without an expiry date; dates are read only
                        // when series are enabled and must match day-month-year with dashes,
                        // otherwise the import aborts with 0.
                        DateTime ExpiryDate = db.ERROR_DATE;
                        int expiryIndex = db.SqlInt("TerminalFields.EXPIRY.sql");

                        if (Ustawienia.Serie && expiryIndex > 0 && expiryIndex <= Row.Length)
                        {
                            string exDate = Row[expiryIndex - 1].Trim();

                            if (!String.IsNullOrEmpty(exDate))
                            {
                                try 
                                { 
                                    ExpiryDate = DateTime.ParseExact(exDate, "dd-MM-yyyy", null); 
                                }
                                catch (FormatException)
                                {
                                    MsgBox.ShowWarning("Nieprawidłowy format daty @1. Data powinna być w formacie: dzień-miesiąc-rok", exDate);
                                    dataFile.Close();
                                    return I;
                                }
                            }
                        }

                        ImportDataRow row = ImportManager.GetDataRow(collectorImportData, articleID);

                        // Lines merge only when duplicate summing is on and the existing row has
                        // the same location; otherwise each line becomes a new row.
                        if (row != null && row.Location == locationID
                            && Ustawienia.SumDuplicatesAtImport)
                        {
                            if (SumImportedRows)
                            {
                                if (row.Price == Price)
                                    row.Amount += Qty;
                                else
                                {
                                    collectorImportData.Add(
                                        new ImportDataRow(articleID, Qty, Price, "", locationID, ExpiryDate)
                                        );
                                }
                            }
                            else
                            {
                                // Weighted average: a row of 2 at 10 plus a line of 3 at 15 gives
                                // (20 + 45) / 5 = 13 and amount 5. A zero total keeps the old
                                // price and avoids dividing by zero.
                                if ((row.Amount + Qty) != 0)
                                {
                                    //ważona średnia
                                    row.Price = (row.Amount * row.Price + Qty * Price) / (row.Amount + Qty);
                                }
                                row.Amount += Qty;
                            }
                        }
                        else
                        {
                            collectorImportData.Add(
                                new ImportDataRow(articleID, Qty, Price, "", locationID, ExpiryDate)
                                );
                        }
                       

                    }



                }//while ((line = dataFile.ReadLine()) != null)

                // Second phase: each merged row is checked and passed to ImportManager in list
                // order.
                foreach(ImportDataRow row in collectorImportData)
                {
                    decimal newAmount = row.Amount;

                    // For sales, returns to the supplier and transfers, stock is read at the
                    // document date stored in the database for m_documentID, not at
                    // m_documentDate.
                    if( m_documentType == RodzajRuchowMagazynowych.Sprzedaz || m_documentType == RodzajRuchowMagazynowych.ZwrotDoDostawcy || m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
                    {
                        DateTime documentDate = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));

                        decimal magazineAmount = db.SqlDec(
                             "Towar.StanWDniu.sql",
                             new SqlParameter("@DataMax", documentDate),
                             new SqlParameter("@IDTowaru", row.ArticleID)
                             );

                        string articleName = db.SqlString("Towar.Nazwa.sql", new SqlParameter("@IDTowaru", row.ArticleID));
                        if (magazineAmount < newAmount)
                        {
                            // Answering No stops the loop, keeping rows already imported; Yes cuts
                            // the row to stock, so amount 5 with stock 3 becomes 3 and only the
                            // first 3 serials are kept.
                            if (MsgBox.ShowQuestion("Brak wystarczającej ilości towaru @1: na stanie jest @2, ilość w pliku Excel to @3.\r\n Naciśnij 'Tak' aby kontynuować z ilością zmniejszoną do aktualnego stanu lub 'Nie' aby przerwać import."
                                , articleName, magazineAmount.ToString("n2"), newAmount.ToString("n2")) == DialogResult.No)
                            {
                                break;
                            }
                            newAmount = magazineAmount;
                            if (useMsSerialManager)
                            {
                                while ((decimal)row.Serials.Count > magazineAmount)
                                {
                                    row.Serials.RemoveAt(row.Serials.Count - 1);
                                }
                            }
                            row.Amount = magazineAmount;

                        }
                    }

                    // Rows with amount zero or below are skipped, including rows cut to empty or
                    // negative stock and negative quantities from the file.
                    if (row.Amount <= 0)
                    {
                        continue;
                    }

                    string err = "";
                    ImportManager.ImportRowStatus status;

                    // Serial rows go through ImportRowWithSerials with the document date; other
                    // rows go through ImportRow with the price calculator.
                    if (useMsSerialManager)
                    {
                        status = ImportManager.Instance.ImportRowWithSerials(m_documentID, m_documentType,
                            m_documentDate, transferMagazineID, row, ref err);
                    }
                    else
                    {
                        status = ImportManager.Instance.ImportRow(m_documentID, m_documentType, transferMagazineID, row, DefaultPrice);
                    }
                    // OK counts the row and reports progress; IgnoreAll ends the loop; any other
                    // status skips just this row.
                    if (status == ImportManager.ImportRowStatus.OK)
                    {
                        I++;
                        if (ImportStep != null)
                        {
                            ImportStep(this, new CollectorImportEventArgs(I, maxI, ""));
                        }
                    }
                    else if (status == ImportManager.ImportRowStatus.IgnoreAll)
                    {
                        break;
                    }
                    Application.DoEvents();
                }

                // The reader was already read to the end; it is closed here only after all rows
                // are imported.
                dataFile.Close();
                dataFile.Dispose();


                return I; //I  - licznik importowanych

            }
            else
            {
                // No data file after the external program ran: shows the path and the log, then
                // ends with 0.
                MsgBox.ShowInfo("Brak pliku wynikowego z danymi: @1 \r\n Zawartość pliku log: \r\n @2"
                    , datafilePath, ReadLogFile(logfilePath));

                return 0;
            }

        }

        /// <summary>
        /// Reads the whole file with the system default encoding, switching when a byte order mark
        /// is found; a missing file gives an empty string.
        /// </summary>
        private string ReadLogFile(string logFile)
        {
            string log = "";
            if (File.Exists(logFile))
            {
                StreamReader logtxt = new StreamReader(logFile,
                    System.Text.Encoding.Default, true);
                log = logtxt.ReadToEnd();
                logtxt.Close();
                logtxt.Dispose();
            }

            return log;
        }
    }



    /// <summary>
    /// Progress data sent with ImportStep; the importer always passes an empty log.
    /// </summary>
    public class CollectorImportEventArgs : EventArgs
    {
        private int m_totalCount;

        public int TotalCount
        {
            get { return m_totalCount; }
            set { m_totalCount = value; }
        }

        private int m_importedRowsCount;

        public int ImportedRowsCount
        {
            get { return m_importedRowsCount; }
            set { m_importedRowsCount = value; }
        }

        private string m_log;

        public string Log
        {
            get { return m_log; }
            set { m_log = value; }
        }
        
        /// <summary>
        /// The first argument is the running count and the second the total, the reverse of the
        /// order in which the properties are declared.
        /// </summary>
        public CollectorImportEventArgs(int current, int total, string log)
        {
            m_totalCount = total;
            m_importedRowsCount = current;
            m_log = log;
        }
    }


}
