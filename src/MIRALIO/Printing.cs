namespace magazyn.MIRALIO
{
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Drawing.Printing;
    using magazyn.MIRALIO.Model.DAO;
    using magazyn.MIRALIO.Model.Items;
    using magazyn.MIRALIO.Model.Print;
    using magazyn.MIRALIO.Model.Serializers;
    using magazyn.MIRALIO.Utils;
    using System.Xml.Serialization;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;
    using magazyn.MIRALIO.UI.Dialogs;
    using magazyn.MIRALIO.Model;

    /// <summary>
    /// Klasa wydruku.
    /// Odpowiada za drukowanie wydruków VTCwPrint w programie.
    /// </summary>
    public static class Printing
    {

        /// <summary>
        /// Domyślna precyzji dla liczb zmiennoprzecinkowych.
        /// </summary>
        public static int DefaultPrecision = 2;
        
        /// <summary>
        /// Sprawdza, czy nazwa zawiera któryś z wzorców.
        /// </summary>
        /// <param name="name">nazwa</param>
        /// <param name="patterns">Tablica stringów wzorca</param>
        /// <returns>Czy nazwa pasuje do któregoś wzorca</returns>
        private static bool PatternMatch(string name, string[] patterns)
        {
            foreach(string pattern in patterns)
                if (name.ToLower().Contains(pattern)) return true;
            return false;            
        }

        /// <summary>
        /// Static funkcja aktualizacji precyzji w zapisanych szablonach na ustawioną liczbę.
        /// Iteruje przez wszystkie szablony w bazie danych.
        /// </summary>
        public static void UpdatePrecision(int precision, params string[] patterns)
        {
            System.Diagnostics.Trace.TraceInformation("Aktualizuję precyzję w zapisanych szablonach na "+precision);
            // The new default is set before any template is read, so it stays in force even if the
            // connection or every template update fails below.
            DefaultPrecision = precision;
            int alltemplates = 0;
            int updatedtemplates = 0;
            string sql = db.R("Szablony.ReadAllDane.sql");

            using (SqlConnection conn = db.GetConnection())
            {
                if (conn == null)
                {
                    // This exception is not caught here. A missing connection ends the whole
                    // update before any template is counted.
                    throw new Exception(T.R("Brak połączenia z bazą danych"));
                }

                using (SqlCommand command = new SqlCommand(sql, conn))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            alltemplates++;
                            // The read query must return the template id as an int in column 0 and
                            // the XML text in column 1. Any other type makes the casts throw.
                            int id = (int)reader[0];
                            string Dane = ((string)reader[1]);

                            // Each template is handled in its own try block, so one template that
                            // fails to parse or save is logged and the loop goes on with the next.
                            try
                            {
                                // Odczyt danych
                                StringReader stringReader = new StringReader(Dane);
                                XmlSerializer serializer = new XmlSerializer(typeof(MIRALIOSerializer));
                                MIRALIOSerializer miralioSerializer;

                                miralioSerializer = (MIRALIOSerializer)serializer.Deserialize(stringReader);

                                bool updated = false;

                                foreach (MIRALIOItemBase item in miralioSerializer.ItemList)
                                {
                                    // A float column item is rewritten only when its own column
                                    // name matches a pattern. A table item is checked column by
                                    // column, and only columns marked IsPrecisionable are changed.
                                    if ((item is MIRALIOFloatColumnItem) && PatternMatch(((MIRALIOFloatColumnItem)item).ColumnName, patterns))
                                    {
                                        // Zapisywalny element.
                                        ((MIRALIOFloatColumnItem)item).Precision = precision;
                                    }
                                    else if (item is MIRALIOTableItem)
                                    {
                                        // Przeglądamy ustawienia wszystkich kolumn pod kątem tego czy da się zaokrąglić.
                                        foreach (ColumnProperties prop in ((MIRALIOTableItem)item).ColumnProperties)
                                        {
                                            // Both conditions must hold, so a matching column that
                                            // cannot be rounded keeps its stored precision.
                                            if (prop.IsPrecisionable && PatternMatch(prop.ColumnName, patterns))
                                            {
                                                prop.Precision = precision;
                                            }
                                        }
                                    }

                                    updated = true;
                                }

                                if (updated)
                                {
                                    // Zapis danych.
                                    StringWriter data = new StringWriter();
                                    // The template is written back with the same XmlSerializer
                                    // that read it, so the stored XML keeps the same root type.
                                    serializer.Serialize(data, miralioSerializer);

                                    // Aktualizacja w bazie.
                                    db.SqlNonQuery("Szablony.Update.sql",
                                        new SqlParameter("@IDSzablonu", id),
                                        new SqlParameter("@Dane", data.ToString()));
                                }

                                updatedtemplates++;
                            }
                            catch (Exception e)
                            {
                                // The failed template counts in alltemplates but not in
                                // updatedtemplates, so the final log line shows how many were
                                // skipped.
                                System.Diagnostics.Trace.TraceWarning("Nie udało się zaktualizować precyzji w szablonie " + id + ". Wyjątek: " + e);
                            }                            
                        }
                        
                    }
                }
            }
            // Example: with 40 templates read and 3 failing, the log reads 37 of 40.
            System.Diagnostics.Trace.TraceInformation("Zaktualizowano szablonów: " + updatedtemplates + " z " + alltemplates);
        }
        
        /// <summary>
        /// Funkcja wydruku.
        /// Drukuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz wysyłając na wybrane ilości kopii.
        /// Wyświetla podgląd wydruku.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="copies">Ilość kopii.</param>
        /// <returns>Status drukowania.</returns>
        public static string PrintTemplate(int TemplateID, string sqlQuery, int copies)
        {
            // Every failure in this method is turned into a returned message, and an empty string
            // means success. Callers must check the returned text and cannot rely on an exception.
            try
            {
                // Odczyt z bazy danych
                string serializedData = db.SqlString("Szablony.ReadDane.sql", new SqlParameter("@IDSzablonu", TemplateID));
                MIRALIOSerializer serializer = new MIRALIOSerializer();
                
                // Utworzenie elementów drukowania z odczytanych z bazy danych
                StringReader stringReader = new StringReader(serializedData);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MIRALIOSerializer));
                
                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(stringReader);

                // Czy ustawiona drukarka pasuje
                if (new PrinterSettings() { PrinterName = serializer.PrinterName }.IsValid == false)
                {
                    /* Wybranie innej drukarki jeżeli po walidacji nie zwraca poprawnego rezultatu 
                     * (czyli wybrana drukarka nie jest zdefiniowana lub jest niedostępna z jakiegoś innego powodu). */
                    PrinterSettings settings = new PrinterSettings();
                    // Printer and paper are replaced together, so the paper name always belongs to
                    // the printer that is used.
                    serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
                }

                // Inicjalizacja pobierania danych
                DataManager.Instance.Initialize(db.GetConnection(), false, sqlQuery);
                DataManager.Instance.InitializeDataFromDB();

                Model.TemplateSettings settings2 = new Model.TemplateSettings(serializer.Language);

                // Ustaw połączenie dla elementów wydruku
                MIRALIOSerializer.SetupItems(serializer.ItemList, settings2);

                // Pobranie rozmiaru strony
                Size pSize = PrinterUtils.Instance.GetPageSize(serializer.PrinterName, serializer.PaperName);
                // An empty size means the printer has no paper with that name. The preview is
                // stopped with a message asking the user to fix the template settings.
                if (pSize == Size.Empty)
                {
                    string err = string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName);
                    throw new Exception(err);
                }

                if (serializer.Landscape)
                {
                    // Landscape swaps the two sides. For example, 827 x 1169 becomes 1169 x 827.
                    pSize = new Size(pSize.Height, pSize.Width);
                }

                // Pobranie parametrów nadruku wydruku.
                PrinterUtils.Instance.PrintDocument.DefaultPageSettings.Landscape = serializer.Landscape;

                // Pobieranie marginesów
                SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                Margins hardMargin = serializer.Margin;
                if (hardMargin == null)
                {
                    // Margins take left, right, top and bottom. Hard margin width goes to left and
                    // right, and height goes to top and bottom. The int cast truncates, so 16.7
                    // becomes 16.
                    hardMargin = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);
                }
                
                // Zainicjalizuj wydruk.
                if(serializer.PrintingMode == null) serializer.PrintingMode = new PrintingMode();
                // A value of 0 or less keeps the copy count stored in the template.
                if (copies > 0) serializer.PrintingMode.CopyCount = copies;

                // Drukowanie.
                using (PrintoutGenerator printer = new PrintoutGenerator(serializer.ItemList, pSize, serializer.PrintingMode,
                    serializer.DeserializeConcatMgr(serializer.ItemList), hardMargin))
                {
                    // Wydrukuj.
                    printer.GeneratePrintPreview(serializer.PrinterName, serializer.PaperName);

                    // Zwróć OK
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Zwróć opis wyjątku.
                return T.R("Wystąpił błąd podczas generowania podglądu wydruku") + "\r\n" +  ex.Message;
            }
        }

        /// <summary>
        /// Eksportuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery do PDF.
        /// Zostaje otwarty systemowy Save as dialog.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="copies">Ilość kopii. -1 := ignoruj.</param>
        /// <returns>Status drukowania</returns>
        public static string ExportToPDF(int TemplateID, string sqlQuery, int copies)
        {
            try {
                // Only a missing PdfSharp file is turned into a message. Any other load error
                // leaves this method as an exception, because this try is outside the main one.
                System.Reflection.Assembly.Load("PdfSharp");
            }
            catch (FileNotFoundException)
            {
                return T.R("Brak biblioteki PdfSharp.dll Proszę przeinstalować oprogramowanie.");
            }

            try
            {
                // Odczyt  z bazy danych.
                string serializedData = db.SqlString("Szablony.ReadDane.sql", new SqlParameter("@IDSzablonu", TemplateID));
                MIRALIOSerializer serializer = new MIRALIOSerializer();

                // Utworzenie elementów drukowania z odczytanych z bazy danych.
                StringReader stringReader = new StringReader(serializedData);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MIRALIOSerializer));

                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(stringReader);

                // czy ustawiona drukarka pasuje
                if (new PrinterSettings() { PrinterName = serializer.PrinterName }.IsValid == false)
                {
                    /* Wybranie innej drukarki jeżeli po walidacji nie zwraca poprawnego rezultatu 
                     * (czyli wybrana drukarka nie jest zdefiniowana lub jest niedostępna z jakiegoś innego powodu). */
                    PrinterSettings settings = new PrinterSettings();
                    serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
                }

                // Inicjalizacja pobierania danych
                DataManager.Instance.Initialize(db.GetConnection(), false, sqlQuery);
                DataManager.Instance.InitializeDataFromDB();

                Model.TemplateSettings templateSettings = new Model.TemplateSettings(serializer.Language);

                // Ustaw połączenie dla elementów wydruku
                MIRALIOSerializer.SetupItems(serializer.ItemList, templateSettings);

                // Pobieranie marginesów
                SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                Margins hardMargin = serializer.Margin;
                if (hardMargin == null)
                {
                    hardMargin = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);
                }

                // Pobranie rozmiaru strony
                Size pSize = PrinterUtils.Instance.GetPageSize(serializer.PrinterName, serializer.PaperName);
                if (pSize == Size.Empty)
                {
                    string err = string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName);
                    throw new Exception(err);
                }

                if (serializer.Landscape)
                {
                    pSize = new Size(pSize.Height, pSize.Width);
                }

                // Inicjalizuj parametry wydruku.
                if (serializer.PrintingMode == null) serializer.PrintingMode = new Model.Print.PrintingMode();
                // The -1 passed by callers that ignore copies falls through here and keeps the
                // template's count.
                if (copies > 0) serializer.PrintingMode.CopyCount = copies;

                // Drukowanie.
                using (PrintoutGenerator printer = new PrintoutGenerator(serializer.ItemList, pSize, serializer.PrintingMode,
                    serializer.DeserializeConcatMgr(serializer.ItemList), hardMargin))
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "PDF File (*.pdf)|*.pdf";

                    // Pokaż SaveAs Dialog.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The file name is given to the generator before the export thread starts,
                        // because ExportToPDF on the generator writes to PdfExportFile.
                        printer.PdfExportFile = saveFileDialog.FileName;

                        // Za pomocą progress Dialog'u zrób Async.
                        ProgressDialog.StopThreadDelegate stopThreadDelegate = printer.CancelExportToPDFThread;

                        // StartLoading runs the export through ThreadStart and reads progress from
                        // the two getter delegates. Cancel is the result when the user stops it,
                        // and the stop delegate is handed over so the thread can be cancelled.
                        DialogResult d = new ProgressDialog(
                            new ThreadStart(printer.ExportToPDF), 
                            stopThreadDelegate,
                            printer.GetPDFGenerationMaxProgressValue, 
                            printer.GetPDFGenerationProgressValue, 
                            T.R("Generowanie pliku PDF...")) { Text = T.R("Eksport do PDF") }.StartLoading();

                        // After a cancel, the file is not opened and the method still returns an
                        // empty string.
                        if (d == DialogResult.Cancel)
                        {
                            System.Diagnostics.Trace.TraceInformation("Anulowano generowanie pliku PDF");
                        }
                        else {
                            // Otwieranie wygenerowanego kliencie.

                            try
                            {
                                // The finished file is opened with the program Windows associates
                                // with .pdf. A failure here is reported on its own and does not
                                // discard the exported file.
                                System.Diagnostics.Process.Start(saveFileDialog.FileName);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Trace.TraceError("Nie udało się otworzyć pliku " + saveFileDialog.FileName);
                                return T.R("Nie udało się otworzyć pliku PDF") + " "  + e.Message;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Wyjątek podczas generowania PDF: " + ex);
                // The error is shown to the user here and also returned as text, so a caller that
                // shows the returned text shows it twice.
                MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania PDF: @1", ex);
                return "Wystąpił następujący podczas generowania PDF: "+ ex.Message;
            }
            
            // zwróc OK!
            return "";
        }

        /// <summary>
        /// Drukuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz subQuery.
        /// Wyświetla podgląd wydruku.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="subQuery">Zapytanie pomocnicze.</param>
        /// <param name="copies">Ilość kopii.</param>
        /// <param name="allowRoundingsOnDocuments">Czy pojawi się monit o zaokrąglenie wartości</param>
        /// <returns>Status drukowania.</returns>
        public static string PrintTemplate(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, MIRALIOParameter miralioParam, bool allowRoundingsOnDocuments)
        {
            try
            {
                // Odczyt z bazy danych
                string serializedData = db.SqlString("Szablony.ReadDane.sql", new SqlParameter("@IDSzablonu", TemplateID));
                MIRALIOSerializer serializer = new MIRALIOSerializer();

                // Utworzenie elementów drukowania z odczytanych z bazy danych
                StringReader stringReader = new StringReader(serializedData);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MIRALIOSerializer));

                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(stringReader);

                // Czy ustawiona drukarka pasuje
                if (new PrinterSettings() { PrinterName = serializer.PrinterName }.IsValid == false)
                {
                    /* Wybranie innej drukarki jeżeli po walidacji nie zwraca poprawnego rezultatu 
                     * (czyli wybrana drukarka nie jest zdefiniowana lub jest niedostępna z jakiegoś innego powodu). */
                    PrinterSettings settings = new PrinterSettings();
                    serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
                }
                
                // Inicjalizacja pobierania danych
                DataManager.Instance.Initialize(db.GetConnection(), false, sqlQuery, subQuery, miralioParam);

                DataManager.Instance.InitializeDataFromDB();

                Model.TemplateSettings templateSettings = new Model.TemplateSettings(serializer.Language);

                //Ustawianie atrybutu pozwalającego na zaokrąglanie wielkości
                templateSettings.AllowShowRoundingsOnReports = allowRoundingsOnDocuments;

                // Ustaw połączenie dla elementów wydruku
                MIRALIOSerializer.SetupItems(serializer.ItemList, templateSettings);

                // get page size
                Size pSize = PrinterUtils.Instance.GetPageSize(serializer.PrinterName, serializer.PaperName);
                if (pSize == Size.Empty)
                {
                    string err = string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName);
                    throw new Exception(err);
                }

                if (serializer.Landscape)
                {
                    pSize = new Size(pSize.Height, pSize.Width);
                }

                // Pobranie parametrów nadruku wydruku.
                PrinterUtils.Instance.PrintDocument.DefaultPageSettings.Landscape = serializer.Landscape;

                // Pobieranie marginesów
                SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                Margins hardMargin = serializer.Margin;
                if (hardMargin == null)
                {
                    hardMargin = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);
                }
                
                // Zainicjalizuj wydruk.
                if (serializer.PrintingMode == null) serializer.PrintingMode = new Model.Print.PrintingMode();
                if (copies > 0) serializer.PrintingMode.CopyCount = copies;

                // Drukowanie.
                using (PrintoutGenerator printer = new PrintoutGenerator(serializer.ItemList, pSize,
                    serializer.PrintingMode, serializer.DeserializeConcatMgr(serializer.ItemList), hardMargin))
                {

                    // Wydrukuj
                    printer.GeneratePrintPreview(serializer.PrinterName, serializer.PaperName);

                    // Zwróć OK!
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Zwróć opis wyjątku.
                return "Wystąpił problem podczas generowania podglądu wydruku: "+ ex.Message;
            }
        }
        /// <summary>
        /// Drukuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz subQuery.
        /// Wyświetla podgląd wydruku.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="subQuery">Zapytanie pomocnicze.</param>
        /// <param name="copies">Ilość kopii.</param>
        /// <returns>Status drukowania.</returns>
        public static string PrintTemplate(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies)
        {
            // There is no parameter, and rounding is allowed by default.
            return PrintTemplate(TemplateID, sqlQuery, subQuery, copies, null, true);
        }

        /// <summary>
        /// Eksportuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz subQuery.
        /// Zostaje otwarty systemowy Save as dialog.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="subQuery">Zapytanie pomocnicze.</param>
        /// <returns>Status drukowania</returns>
        public static string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery)
        {
            // A value of -1 keeps the template's copy count, and the empty file name makes the
            // user pick the file in a dialog.
            return ExportToPDF(TemplateID, sqlQuery, subQuery, -1, "");
        }
                
        /// <summary>
        /// Eksportuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz subQuery do PDF.
        /// Zostaje otwarty systemowy Save as dialog.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="subQuery">Zapytanie pomocnicze.</param>
        /// <param name="copies">Ilość kopii. -1 := ignoruj.</param>
        /// <param name="fileName">Nazwa pliku, do którego mają być wysłane wygenerowane dane. Jeżeli pusty, to użytkownik otrzyma okno wyboru pliku.</param>
        /// <param name="allowRoundingsOnDocuments">Czy pojawi się monit o zaokrąglenie wartości</param>
        /// <returns>Status drukowania</returns>
        public static string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, string fileName, MIRALIOParameter miralioParam, bool allowRoundingsOnDocuments)
        {

            try
            {
                System.Reflection.Assembly.Load("PdfSharp");
            }
            catch (FileNotFoundException)
            {
                return T.R("Brak biblioteki PdfSharp.dll Proszę przeinstalować oprogramowanie.");
            }

            try
            {
                // Odczyt  z bazy danych.
                string serializedData = db.SqlString("Szablony.ReadDane.sql", new SqlParameter("@IDSzablonu", TemplateID));
                MIRALIOSerializer serializer = new MIRALIOSerializer();

                // Utworzenie elementów drukowania z odczytanych z bazy danych.
                StringReader stringReader = new StringReader(serializedData);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MIRALIOSerializer));

                serializer = (MIRALIOSerializer)xmlSerializer.Deserialize(stringReader);

                // czy ustawiona drukarka pasuje
                if (new PrinterSettings() { PrinterName = serializer.PrinterName }.IsValid == false)
                {
                    /* Wybranie innej drukarki jeżeli po walidacji nie zwraca poprawnego rezultatu 
                     * (czyli wybrana drukarka nie jest zdefiniowana lub jest niedostępna z jakiegoś innego powodu). */
                    PrinterSettings settings = new PrinterSettings();
                    serializer.PrinterName = settings.PrinterName;
                    serializer.PaperName = settings.DefaultPageSettings.PaperSize.PaperName;
                }

                // Inicjalizacja pobierania danych
                DataManager.Instance.Initialize(db.GetConnection(), false, sqlQuery, subQuery, miralioParam);

                DataManager.Instance.InitializeDataFromDB();

                Model.TemplateSettings templateSettings = new Model.TemplateSettings(serializer.Language);

                //Ustawianie atrybutu pozwalającego na zaokrąglanie wielkości
                templateSettings.AllowShowRoundingsOnReports = allowRoundingsOnDocuments;

                // Ustaw połączenie dla elementów wydruku
                MIRALIOSerializer.SetupItems(serializer.ItemList, templateSettings);

                // Pobieranie marginesów
                SizeF hardMargins = PrinterUtils.Instance.GetHardMargins(serializer.PrinterName, serializer.PaperName);
                Margins hardMargin = serializer.Margin;
                if (hardMargin == null)
                {
                    hardMargin = new Margins((int)hardMargins.Width, (int)hardMargins.Width, (int)hardMargins.Height, (int)hardMargins.Height);
                }

                // Pobranie rozmiaru strony
                Size pSize = PrinterUtils.Instance.GetPageSize(serializer.PrinterName, serializer.PaperName);
                if (pSize == Size.Empty)
                {
                    string err = string.Format(T.R("W domyślnej drukarce szablonu brak jest papieru o nazwie '{0}'. Proszę wybrać odpowiedni papier w ustawieniach szablonu."), serializer.PaperName);
                    throw new Exception(err);
                }

                if (serializer.Landscape)
                {
                    pSize = new Size(pSize.Height, pSize.Width);
                }

                // Inicjalizuj parametry wydruku.
                if (serializer.PrintingMode == null) serializer.PrintingMode = new Model.Print.PrintingMode();
                if (copies > 0) serializer.PrintingMode.CopyCount = copies;

                // Drukowanie.
                using (PrintoutGenerator printer = new PrintoutGenerator(serializer.ItemList, pSize, serializer.PrintingMode,
                    serializer.DeserializeConcatMgr(serializer.ItemList), hardMargin))
                {
                    string fName = fileName;

                    // Only the empty string opens the dialog. A null fileName is not equal to ""
                    // and is passed on to the generator as it is.
                    if (fileName == "")
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "PDF File (*.pdf)|*.pdf";

                        // Pokaż SaveAs Dialog.
                        if (saveFileDialog.ShowDialog() != DialogResult.OK)
                        {
                            // A cancelled save dialog returns an empty string, the same as
                            // success, and nothing is generated.
                            return "";
                        }

                        fName = saveFileDialog.FileName;
                    }

                    // Both paths end here with one file name, taken either from the caller or from
                    // the dialog.
                    printer.PdfExportFile = fName;
                    // Za pomocą progress Dialog'u zrób Async.
                    ProgressDialog.StopThreadDelegate stopThreadDelegate = printer.CancelExportToPDFThread;

                    DialogResult d = new ProgressDialog(
                        new ThreadStart(printer.ExportToPDF),
                        stopThreadDelegate,
                        printer.GetPDFGenerationMaxProgressValue,
                        printer.GetPDFGenerationProgressValue,
                        T.R("Generowanie pliku PDF...")) { Text = T.R("Eksport do PDF") }.StartLoading();

                    if (d == DialogResult.Cancel)
                    {
                        System.Diagnostics.Trace.TraceInformation("Anulowano generowanie pliku PDF");
                    }
                    else {
                        // The file is opened only when the user chose it in the dialog. A caller
                        // that passes a file name gets the file without it being opened.
                        if (fileName == "")
                        {
                            // Otwieranie wygenerowanego kliencie.

                            try
                            {
                                System.Diagnostics.Process.Start(fName);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Trace.TraceError("Nie udało się otworzyć pliku " + fName);
                                return T.R("Nie udało się otworzyć pliku PDF") + " " + e.Message;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Wyjątek podczas generowania PDF: " + ex);
                MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania PDF: @1", ex);
                // The returned message uses ex.Message only, while the trace line above logs the
                // full exception.
                return "Wystąpił następujący podczas generowania PDF: " + ex.Message;
            }

            // zwróc OK!
            return "";
        }

        /// <summary>
        /// Eksportuje szablon wydruku o zadanym ID uzupełniając dane na podstawie sqlQuery oraz subQuery do PDF.
        /// Zostaje otwarty systemowy Save as dialog.
        /// </summary>
        /// <param name="TemplateID">ID szablonu wydruku.</param>
        /// <param name="sqlQuery">Zapytanie SQL.</param>
        /// <param name="subQuery">Zapytanie pomocnicze.</param>
        /// <param name="copies">Ilość kopii. -1 := ignoruj.</param>
        /// <param name="fileName">Nazwa pliku, do którego mają być wysłane wygenerowane dane. Jeżeli pusty, to użytkownik otrzyma okno wyboru pliku.</param>
        /// <returns>Status drukowania</returns>
        public static string ExportToPDF(int TemplateID, string sqlQuery, SubQuery[] subQuery, int copies, string fileName)
        {
            // There is no parameter, and rounding is allowed.
            return ExportToPDF(TemplateID, sqlQuery, subQuery, copies, fileName, null, true);
        }

    }

}
