/*
 * Imports barcode-collector data into an existing warehouse document. Import runs the external
 * reader program from the settings, waits for it and reads its output file. Each line is split by
 * the configured separator and resolved to an article by its code, and the lines are gathered into
 * a list of ImportDataRow objects, with duplicates optionally merged. The list is then checked
 * against stock for emission types and added to the document, either through ImportManager or by
 * matching each row to a specific delivery. Progress is reported through the ImportStep event, and
 * the reader's log file is shown in error messages.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Locations;
using magazyn.Forms.Utils;
using magazyn.Forms.Warehouses;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Logika.DataImport {
    /// <summary>
    /// Built for one document (type, id, date) and one price delegate; Import is the entry point
    /// and may show several modal dialogs, so it is meant to run on the UI thread.
    /// </summary>
    public class CollectorImporter {
        #region fields
        /// <summary>
        /// Selects the document DAO and decides which branches Import takes: serial mode, location
        /// comparison, precise linking and emission checks.
        /// </summary>
        private RRM m_documentType;
        private DateTime m_documentDate;
        /// <summary>
        /// Called with an article id and an amount; its result is divided by the amount to get a
        /// unit price, and it is also passed on to ImportManager.ImportRow.
        /// </summary>
        private ImportManager.PriceCalculatorDelegate DefaultPrice;

        private DAO.Documents.IDocumentDAO m_documentDAO;
        private int m_documentID = -1;

        /// <summary>
        /// Raised once per read line with (line number, total lines), once with (0, 0) before the
        /// emission check, and once per row added to the document.
        /// </summary>
        public event EventHandler<CollectorImportEventArgs> ImportStep;
        #endregion fields

        /// <summary>
        /// The DAO is created from the document type; Import later casts it to DocumentDAO to read
        /// the document's location.
        /// </summary>
        public CollectorImporter(RRM docType, int docID, DateTime date, ImportManager.PriceCalculatorDelegate priceCalc) {
            m_documentID = docID;
            m_documentType = docType;
            m_documentDate = date;
            DefaultPrice = priceCalc;

            this.m_documentDAO = DAO.Documents.DocumentDAOFactory.CreateDAO(this.m_documentType);
        }

        #region methods
        /// <summary>
        /// Resolves the program-directory placeholder in the configured log path and returns the
        /// file's text, or an empty string (with a trace warning) when the file is missing.
        /// </summary>
        public string GetLog() {
            var logFile = Ustawienia.ImportLog;
            logFile = logFile.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            if (!File.Exists(logFile)) {
                Trace.TraceWarning("Brak pliku LOG: " + logFile);
                return "";
            }
            return this.ReadLogFile(logFile);
        }
        /// <summary>
        /// Returns the number of rows added to the document. Cancelled dialogs, a timeout, an empty
        /// or missing output file and failed checks all return 0. The early returns during reading
        /// return importedCount, which is still 0 at that stage because it is only incremented
        /// while rows are added.
        /// </summary>
        public int Import() {
            var serialMode = false;
            // Serial mode applies only to warehouse-transfer types with serial numbers enabled,
            // and only after the user confirms it. Each line is then read as code followed by
            // serial instead of quantity and price.
            if (DocHlpr.IsWarehouseTransferType(m_documentType) && Ustawienia.NumerySeryjne) {
                if (MsgBox.ShowQuestion("Czy importowane dane obsługują numery seryjne w formacie <Kod kreskowy>+<SN>?") == DialogResult.Yes) {
                    serialMode = true;
                }
            }

            // Despite its name, this flag is only used when merging duplicates: it keeps rows with
            // different prices apart, while for Remanent and Korekta the prices are averaged
            // instead.
            var compareLocations = false;
            if (m_documentType != RRM.Remanent && m_documentType != RRM.Korekta) {
                compareLocations = true;
            }

            // Precise linking keeps every line as its own row and ties it to a specific delivery,
            // and only for MM, sales and internal issue.
            var preciseDeliveryLinking = false;
            if (Ustawienia.PreciseCollectorImport) {
                if (m_documentType == RRM.PrzesuniecieMM || 
                    m_documentType == RRM.Sprzedaz || 
                    m_documentType == RRM.RozchodWewnetrzny) {
                    preciseDeliveryLinking = true;
                }
            }

            var dstMagID = -1;
            frmWarehouseSelect frmMag = null;
            // A transfer needs a destination warehouse; a cancelled dialog or a non-positive id
            // ends the import before the external program is started.
            if (m_documentType == RRM.PrzesuniecieMM) {
                frmMag = new frmWarehouseSelect();
                if (frmMag.ShowDialog() != DialogResult.OK) {
                    return 0;
                }
                dstMagID = frmMag.DstWarehouseID;
                if (dstMagID <= 0) {
                    return 0;
                }
            }
            Application.DoEvents();
            var program = Ustawienia.ImportProgram;
            var param = Ustawienia.ImportParamtery;
            var wynik = Ustawienia.ImportPlik;
            var logFile = Ustawienia.ImportLog;
            var separator = Ustawienia.ImportSeparator;

            // The placeholders are replaced before use, and the output path is quoted into the
            // parameters so paths with spaces reach the reader program as one argument.
            program = program.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            logFile = logFile.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            wynik = wynik.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            param = param.Replace("<PLIK_WYNIKOWY>", "\"" + wynik + "\"");
            // An old log is removed so that any log shown later comes from this run; a failed
            // delete is ignored.
            if (File.Exists(logFile)) {
                try {
                    File.Delete(logFile);
                } catch {
                }
            }
            // The reader is started in its own directory and given up to 60000 ms. If it is still
            // running after that, its main window is closed when it responds, or it is killed
            // otherwise, and the import ends with 0.
            if (File.Exists(program)) {
                var psi = new ProcessStartInfo(program, param) {
                    WorkingDirectory = FileUtils.Katalog(program)
                };
                var p = Process.Start(psi);
                if (!p.HasExited) {
                    p.WaitForExit(60000);
                    if (!p.HasExited) {
                        if (p.Responding) {
                            p.CloseMainWindow();
                        } else {
                            p.Kill();
                        }
                        MsgBox.ShowInfo("Program odczytujący dane nie zwrócił rezultatu przez ponad 60 sekund i został zamknięty. \r\n Zawartość pliku log: \r\n @1", ReadLogFile(logFile));
                        return 0;
                    }
                }
            } else {
                // When the reader program is missing, the user can still import an output file
                // left from an earlier run.
                if (MsgBox.ShowQuestion("Brak programu odczytującego dane z kolektora: @1 Czy kontynuować odczyt pliku?", new object[] { program }) == DialogResult.No) {
                    return 0;
                }
            }

            LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie importu danych z kolektora."));
            if (File.Exists(wynik)) {
                var wynikFI = new FileInfo(wynik);
                // An empty output file ends the import, and the log text is included in the
                // message.
                if (wynikFI.Length == 0) {
                    MsgBox.ShowInfo("Plik z danymi @1 jest pusty \r\n Zawartość pliku log: \r\n @2", wynik, ReadLogFile(logFile));
                    return 0;
                }
                // The first pass only counts lines, blank ones included, to give ImportStep its
                // total; the file is reopened for the real read.
                var sr = new StreamReader(wynik, Encoding.Default, true);
                var totalDataRows = 0;
                string line;
                while ((line = sr.ReadLine()) != null) {
                    totalDataRows++;
                }
                sr.Close();
                sr = new StreamReader(wynik, Encoding.Default, true);
                int importedCount = 0;

                var importContext = new ImportContext();

                var ls = new List<ImportDataRow>();
                bool importError = false;
                int globalDstLocation = 0;
                int currentLine = 0;

                // Column positions come from database queries and are 1-based, so every field is
                // read as ss[field - 1]; 0 means the column is not configured.
                var codeField = magazyn.db.SqlInt("TerminalFields.CODE.sql");
                var nameField = magazyn.db.SqlInt("TerminalFields.NAME.sql");
                var qtyField = magazyn.db.SqlInt("TerminalFields.QTY.sql");
                var priceField = magazyn.db.SqlInt("TerminalFields.PRICE.sql");
                var locationField = magazyn.db.SqlInt("TerminalFields.LOCATION.sql");
                var expiryField = magazyn.db.SqlInt("TerminalFields.EXPIRY.sql");

                while ((line = sr.ReadLine()) != null) {
                    var lineStart = System.DateTime.Now;
                    currentLine++;
                    Console.Write("Importowanie lini " + currentLine + "...");
                    String[] ss = line.Split(new String[] { separator }, StringSplitOptions.None);
                    // Blank lines are skipped without affecting the progress line counter.
                    if (ss.Length < 1 || line == "") {
                        continue;
                    }
                    // Checked on every line, because a line with fewer fields than the configured
                    // code or name column cannot be indexed. For example, a code column of 3 with
                    // a two-field line stops the import.
                    if (codeField > ss.Length || nameField > ss.Length || codeField == 0) {
                        MsgBox.ShowError("Nieprawidłowa konfiguracja danych z kolektora. Proszę poprawić konfigurację w menu Program/Ustawienia/Kolektor");
                        sr.Dispose();
                        return importedCount;
                    }
                    var kod = ss[codeField - 1].Trim();
                    // Without a name column, the code doubles as the name offered when creating a
                    // missing article.
                    var nazwa = kod;
                    if (nameField > 0) {
                        nazwa = ss[nameField - 1].Trim();
                    }
                    // Looks the article up by code in the current warehouse; 0 means not found.
                    // The user may then create the article, and the id from the edit form replaces
                    // it (it stays 0 if nothing was saved).
                    int id = db.SqlInt("Towar.ZnajdzPoKodzie.sql", new SqlParameter("@Kod", kod), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                    if (id == 0) {
                        if (MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", kod) == DialogResult.Yes) {
                            var frmED = new frmEdycjaTowaru(nazwa, kod);
                            frmED.ShowDialog();
                            id = frmED.m_IDTowaru;
                        }
                    }

                    // An id of 0 is always skipped; a negative id is skipped only in serial mode.
                    if (id == 0 || (id < 0 && serialMode)) {
                        continue;
                    }

                    if (serialMode) {
                        if (ss.Length < 2) {
                            continue;
                        }
                        // The serial is always taken from the second field, whatever the
                        // configured code column.
                        var sn = ss[1];
                        if (!importError) {
                            decimal d = 0;
                            // A small number in the serial field suggests the file holds
                            // quantities, not serials, so the user is asked whether to go on.
                            if (decimal.TryParse(sn, out d) && d < 10) {
                                if (MsgBox.ShowQuestion("Program SelvaRio oczekuje danych 'Kod + numer seryjny'. W polu 'numer seryjny' odczytano wartość: @1 \r\n Czy kontynuować import danych?", new object[] { d }) == DialogResult.No) {
                                    sr.Dispose();
                                    return importedCount;
                                }
                            }
                        }

                        // With duplicate summing on, further serials of the same article are
                        // attached to the existing row instead of creating a new one.
                        var dr = ImportManager.GetDataRow(ls, id);
                        if (dr != null && Ustawienia.SumDuplicatesAtImport) {
                            dr.AddSerial(sn);
                        } else {
                            ls.Add(new ImportDataRow(id, sn));
                        }
                    } else {
                        // Without a quantity column, each line counts as 1. The value is parsed
                        // with the invariant culture, so a decimal point is expected, as in "2.5".
                        decimal amount = 1;
                        if (qtyField > 0 && qtyField <= ss.Length) {
                            var ok = decimal.TryParse(ss[qtyField - 1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
                            if (!importError && !ok) {
                                MsgBox.ShowError("Niepoprawny format danych. Odczytana ilość to: @1", ss[qtyField - 1]);
                                sr.Dispose();
                                return importedCount;
                            }
                        }

                        // The default unit price is the delegate's total divided by the amount;
                        // for example, 30 for amount 3 gives 10. Amount 0 leaves the price at 0. A
                        // price column, when configured, replaces it, and an unparsable value
                        // stops the import.
                        decimal price = 0;
                        if (amount != 0) {
                            price = DefaultPrice(id, amount) / amount;
                        }
                        if (priceField > 0 && priceField <= ss.Length) {
                            if (!decimal.TryParse(ss[priceField - 1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out price)) {
                                MsgBox.ShowError("Niepoprawny format danych. Odczytana cena to: @1", ss[priceField - 1]);
                                sr.Dispose();
                                return importedCount;
                            }
                        }

                        // A location of -1 means none. With a location column, the code is looked
                        // up in the destination warehouse for MM and in the current one otherwise,
                        // and an unknown code (-1 from the query) can be created after asking the
                        // user.
                        var dstLoc = -1;
                        if (Ustawienia.WarehouseLocations) {
                            if (locationField > 0 && locationField <= ss.Length) {
                                importContext.LocationColumnImport = true;
                                var wid = Magazyny.AktualnyMagazyn.Id;
                                if (m_documentType == RRM.PrzesuniecieMM) {
                                    wid = dstMagID;
                                }
                                var wl_code = ss[locationField - 1].Trim();
                                if (String.IsNullOrEmpty(wl_code)) {
                                    dstLoc = -1;
                                } else {
                                    dstLoc = magazyn.db.SqlInt("WarehouseLocations.IDfromCode.sql", new SqlParameter("@LocationCode", wl_code), new SqlParameter("@IDMagazynu", wid));
                                    if (dstLoc == -1) {
                                        if (MsgBox.ShowQuestion("Lokalizacja o nazwie '@1' nie istnieje. Czy dodać taką lokalizację?", new object[] { wl_code }) == DialogResult.Yes) {
                                            dstLoc = magazyn.db.SqlInt("WarehouseLocations.Insert.sql", new SqlParameter("@LocationCode", wl_code), new SqlParameter("@IDMagazynu", wid));
                                        } else {
                                            dstLoc = -1;
                                        }
                                    }
                                }
                            } else if (DocHlpr.IsPositiveType(m_documentType)) {
                                if (globalDstLocation == 0) {
                                    var frmLS = new frmLocationSelect();
                                    frmLS.Info = String.Format("Proszę podać docelową lokalizację dla dostawy towaru {0} w ilości {1:0.00} {2}:", ArticlesDAO.Instance.GetArticleName(id), amount, ArticlesDAO.Instance.GetArticleUnit(id));
                                    if (frmLS.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK) {
                                        dstLoc = frmLS.SelectedLocationID;
                                        if (frmLS.RememberChoice) {
                                            globalDstLocation = dstLoc;
                                        }
                                    }
                                } else {
                                    dstLoc = globalDstLocation;
                                }
                            }
                        }

                        // The expiry date stays ERROR_DATE unless batches are enabled and the
                        // column holds a value. It must be in day-month-year form with dashes,
                        // otherwise the import stops.
                        var expiry = magazyn.db.ERROR_DATE;
                        if (Ustawienia.Serie && expiryField > 0 && expiryField <= ss.Length) {
                            var date = ss[expiryField - 1].Trim();
                            if (!string.IsNullOrEmpty(date)) {
                                try {
                                    expiry = DateTime.ParseExact(date, "dd-MM-yyyy", null);
                                } catch (FormatException) {
                                    MsgBox.ShowWarning("Nieprawidłowy format daty @1. Data powinna być w formacie: dzień-miesiąc-rok", date);
                                    sr.Dispose();
                                    return importedCount;
                                }
                            }
                        }

                        if (preciseDeliveryLinking) {
                            // A price of -1 marks a missing price column, so the delivery search
                            // treats the price as null. The raw line is kept for the report of
                            // lines that failed.
                            var dr = new ImportDataRow(id, amount, priceField > 0 ? price : -1, "", dstLoc, expiry);
                            dr.SrcWarehouse = Magazyny.AktualnyMagazyn.Id;
                            dr.DstWarehouse = dstMagID;
                            dr.DataLine = line;
                            ls.Add(dr);
                        } else {
                            // A line is merged only with a row of the same article and the same
                            // location, and only when duplicate summing is on; expiry is not
                            // compared.
                            var dr = ImportManager.GetDataRow(ls, id);
                            if (dr != null && dr.Location == dstLoc && Ustawienia.SumDuplicatesAtImport) {
                                if (compareLocations) {
                                    if (dr.Price == price) {
                                        dr.Amount += amount;
                                    } else {
                                        ls.Add(new ImportDataRow(id, amount, price, "", dstLoc, expiry));
                                    }
                                } else {
                                    // The weighted average price is computed before the amount
                                    // grows. For example, 2 at 10 plus 3 at 20 gives (20 + 60) / 5
                                    // = 16 with amount 5. The guard avoids dividing by zero when
                                    // the amounts cancel out.
                                    if (dr.Amount + amount != 0) {
                                        dr.Price = (dr.Amount * dr.Price + amount * price) / (dr.Amount + amount);
                                    }
                                    dr.Amount += amount;
                                }
                            } else {
                                ls.Add(new ImportDataRow(id, amount, price, "", dstLoc, expiry));
                            }
                        }
                    }

                    if (ImportStep != null) {
                        ImportStep(this, new CollectorImportEventArgs(currentLine, totalDataRows, T.R("Czytanie danych z pliku:")));
                    }
                    Application.DoEvents();
                    Console.WriteLine("done in " + System.DateTime.Now.Subtract(lineStart).TotalSeconds + " sec.");
                }

                // For emission types, CheckAndUpdateEmissions checks available stock and may
                // change the rows; a false result abandons the whole import.
                if (DocHlpr.IsEmissionType(m_documentType)) {
                    if (ImportStep != null) {
                        ImportStep(this, new CollectorImportEventArgs(0, 0, T.R("Weryfikowanie dostępnej ilości towarów. Proszę czekać...")));
                        Application.DoEvents();
                    }
                    if (!ImportManager.Instance.CheckAndUpdateEmissions(ls, m_documentType, m_documentDate, serialMode)) {
                        sr.Dispose();
                        return 0;
                    }
                }

                // AUTO match deliveries
                if (preciseDeliveryLinking) {
                    // The precise path adds the rows itself and returns its own count, so the loop
                    // below is not used.
                    importedCount = DoPreciseDeliveryMatch(ls, dstMagID);
                } else {
                    // Sprawdzam czy jest jedna lokalizacja na dokumencie LUB lokalizacja zdefiniowana w DOC
                    var docLocation = ((DAO.Documents.DocumentDAO)this.m_documentDAO).GetDocumentLocationID(this.m_documentID);
                    var importLocation = (locationField > 0);
                    if (Ustawienia.WarehouseLocations && Ustawienia.KeepOneLocationOnDocuments 
                        && !serialMode
                        && !ImportManager.Instance.CheckOneLocationOnImportData(ls, m_documentType, importLocation, m_documentDate, docLocation, importContext)) {

                        sr.Dispose();
                        return 0;
                    }

                    // Dodaje do dokumentu
                    foreach (var dr in ls) {
                        // Non-positive amounts are skipped, except for Remanent, where an
                        // inventory count may legitimately be zero.
                        if (dr.Amount <= 0 && m_documentType != RRM.Remanent) {
                            continue;
                        }

                        ImportManager.ImportRowStatus status;
                        if (serialMode) {
                            var sErrorMsg = "";
                            status = ImportManager.Instance.ImportRowWithSerials(m_documentID, m_documentType, m_documentDate,
                                dstMagID, dr,
                                ref sErrorMsg,
                                importContext);
                        } else {
                            status = ImportManager.Instance.ImportRow(m_documentID, m_documentType, dstMagID, dr, DefaultPrice, importContext);
                        }

                        // Only Done counts as imported. IgnoreAll stops the remaining rows, and
                        // any other status just skips the row.
                        if (status == ImportManager.ImportRowStatus.Done) {
                            importedCount++;
                            if (this.ImportStep != null) {
                                this.ImportStep(this, new CollectorImportEventArgs(importedCount, ls.Count, T.R("Dodawanie towarów do dokumentu:")));
                            }
                        } else if (status == ImportManager.ImportRowStatus.IgnoreAll) {
                            break;
                        }

                        Application.DoEvents();
                    }
                }
                // The reader stays open through the whole process because each early return above
                // also has to dispose it.
                sr.Close();
                sr.Dispose();

                LogsDAO.Instance.AddCustomLog(T.R("Zakończenie importu danych z kolektora."));

                return importedCount;
            } else {
                MsgBox.ShowInfo("Brak pliku wynikowego z danymi: @1 \r\n Zawartość pliku log: \r\n @2", wynik, ReadLogFile(logFile));
            }

            return 0;
        }

        /// <summary>
        /// For each row, searches for a matching delivery by date, article, location, expiry, price
        /// and amount. The first match takes the whole amount; otherwise the user picks deliveries
        /// in a dialog. Rows that are skipped or fail are listed at the end, and the method returns
        /// the number of elements added.
        /// </summary>
        private int DoPreciseDeliveryMatch(List<ImportDataRow> rows, int dstMagID) {
            var ignored = new List<ImportDataRow>();
            int elementCounter = 0;
            foreach (var row in rows) {
                try {
                    var chosenDeliveryID = new Dictionary<int, decimal>();
                    var serial = "";
                    using (var r = new dbReader("ElementuRuchuMagazynowego.PreciseDeliverySearch.sql",
                        new SqlParameter("@date", this.m_documentDate),
                        new SqlParameter("@ItemID", row.ArticleID),
                        new SqlParameter("@LocID", SqlUtils.Nullable(row.Location, -1)),
                        new SqlParameter("@ExpiryDate", SqlUtils.Nullable(row.ExpiryDate)),
                        new SqlParameter("@Price", SqlUtils.Nullable(row.Price, -1m)),
                        new SqlParameter("@Amount", row.Amount)
                    )) {
                        if (r.Read()) {
                            // The single found delivery receives the whole row amount, and its
                            // batch number becomes the element's serial.
                            chosenDeliveryID.Add(r.ColumnInt("IDElementuPZ"), row.Amount);
                            serial = r.Column("NumerSerii");
                        } else {
                            var frm = new frmSelectDeliveryForEmission(row, this.m_documentDate, this.m_documentID);
                            DialogResult result = frm.ShowDialog(Program.g_FormaGlowna);
                            // Abort or Cancel stops all remaining rows, while Ignore skips only
                            // this one; both are recorded in the final report.
                            if (result == DialogResult.Abort || result == DialogResult.Cancel) {
                                ignored.Add(row);
                                break;
                            }
                            if (result == DialogResult.Ignore) {
                                ignored.Add(row);
                                continue;
                            }
                            // The dialog's map gives the amount taken from each chosen delivery,
                            // and only the first delivery's batch number is used as the serial.
                            chosenDeliveryID = frm.DeliveriesMap;
                            foreach (var delivery in frm.Deliveries) {
                                serial = delivery.BatchNumber;
                                break;
                            }
                        }
                    }


                    ImportManager.Instance.AddEmissionDocumentElement(this.m_documentID, this.m_documentType, this.m_documentDate, 
                        row.ArticleID, row.Amount, row.Price, row.Comment, row.Location, row.ExpiryDate, 
                        serial,
                        row.DstWarehouse,
                        chosenDeliveryID);
                    elementCounter++;

                    if (ImportStep != null) {
                        ImportStep(this, new CollectorImportEventArgs(elementCounter, rows.Count, T.R("Dodawanie towarów do dokumentu:")));
                        Application.DoEvents();
                    }

                } catch (Exception ex) {
                    ignored.Add(row);
                    Trace.TraceError("Wyjątek podczas importowania z kolektora: " + ex);
                    if (MsgBox.ShowQuestion(
                        "Wystąpił błąd podczas importowania towaru @1: @2. Czy chcesz kontynuować importowanie pozostałych towarów?\n\nNaciśnij TAK jeśli chcesz kontynuować.\nNaciśnij NIE jeśli chcesz przerwać import.", 
                        new object[] { ArticlesDAO.Instance.GetArticleName(row.ArticleID), ex.Message }) 
                        == DialogResult.No) {
                        break;
                    }
                }
            }

            // Each line that was not imported is shown with the article name and the raw collector
            // line kept in DataLine.
            if (ignored.Count > 0) {
                var details = new StringBuilder();
                foreach (var ig in ignored) {
                    details.Append(ArticlesDAO.Instance.GetArticleName(ig.ArticleID)).Append(" [").Append(ig.DataLine).Append("]\r\n");
                }
                MessageBoxEx.Show(T.R("Nie udało się zaimportować następujących linii z kolektora:"), details.ToString(), "Niezaimportowane towary");
            }
            return elementCounter;
        }

        /// <summary>
        /// Returns an empty string when the file is missing; the default encoding is used unless
        /// the file starts with a byte-order mark.
        /// </summary>
        private string ReadLogFile(string logFile) {
            var log = "";
            if (File.Exists(logFile)) {
                StreamReader sr = new StreamReader(logFile, Encoding.Default, true);
                log = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }
            return log;
        }
        #endregion methods
    }

    /// <summary>
    /// ImportedRowsCount holds the current position, either the line being read or the number of
    /// rows added; TotalCount holds the matching total, and Log holds the stage message.
    /// </summary>
    public class CollectorImportEventArgs : EventArgs {
        #region overrides
        private int m_totalCount;
        public int TotalCount {
            get { return m_totalCount; }
            set { m_totalCount = value; }
        }
        private int m_importedRowsCount;
        public int ImportedRowsCount {
            get { return m_importedRowsCount; }
            set { m_importedRowsCount = value; }
        }
        private string m_log;
        public string Log {
            get { return m_log; }
            set { m_log = value; }
        }
        #endregion overrides

        /// <summary>
        /// The first argument is the current position and is stored as ImportedRowsCount.
        /// </summary>
        public CollectorImportEventArgs(int current, int total, string log) {
            m_totalCount = total;
            m_importedRowsCount = current;
            m_log = log;
        }
    }
}
