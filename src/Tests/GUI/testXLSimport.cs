using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Model.Documents;
using magazyn.Tests.Base;

namespace magazyn.Tests.GUI
{
    public class testXLSimport : GUITestCase
    {
// Identyfikator dokumentu powstałego w wyniku importu dokumentu z XLS
private int m_docID = -1;
// Ustawiamy flagę:
//  - true - jeśli towary mają zostać wczytane jako towary SN
//  - false - jeśli towary maja zostać wczytane jako towary standardowe
private bool m_useSN;
// Odwołanie do okna dokumentu, do którego importowany jest plik XLS
private frmDocumentEdit m_frmDocEdit;
private FormTester m_testDocEdit;
// Ścieżka do pliku 
private string m_xlsFilePath;

        private delegate bool frmImportDokumentow_OpenedDelegate(frmImportDokumentow frm);

        #region Testy zasadnicze

        public void TestPZ()
        {
            // The WithSN and WithoutSN tests run once with summing on and once with it off. Every
            // run creates new articles with new barcodes, so the two runs do not mix their stock.
            Ustawienia.SumDuplicatesAtImport = true;
            TestPZWithSN();
            TestPZWithoutSN();
            // This static setting keeps its last value after the method ends, so any test that
            // runs later sees false.
            Ustawienia.SumDuplicatesAtImport = false;
            TestPZWithSN();
            TestPZWithoutSN();
        }

        public void TestWZ()
        {
            Ustawienia.SumDuplicatesAtImport = true;
            TestWZWithoutSN();
            Ustawienia.SumDuplicatesAtImport = false;
            TestWZWithoutSN();
        }

        #endregion

        #region Metody pomocnicze

        #region Testy przyjęć
        /// <summary>
        /// Import z pliku XLS.
        ///     1. Tworzymy pliki PZ zawierający towary SN.
        ///     2. Przygotowujemy dane:
        ///         - Tworzymy towary SN (3):
        ///             + towar1, towar2, towar3;
        ///         - Tworzymy plik XLS z danymi w którym:
        ///             + towar1 zamieszczony w wierszu 1 zawiera
        ///             jeden numer seryjny
        ///             + towar2 zamieszczony w wierszach 2 i 4
        ///             zawiera w sumie dwa numery seryjne
        ///             + towar3 zamieszczony w wierszach 3 i 5
        ///             zawiera w sumie dwa numery seryjne
        ///     3. Importujemy plik do dokumentu PZ.
        ///     4. Wynik:
        ///         - towar1 ma jeden numer seryjny
        ///         - towar2 i towar3 mają po dwa numery seryjne;
        /// </summary>
        public void TestPZWithSN()
        {
            // m_useSN makes ImportWatch answer "yes" to the question box during the import, so the
            // imported articles are loaded as serial-number articles.
            Ustawienia.NumerySeryjne = true;
            m_useSN = true;
            // A fresh GUID prefix makes every serial number unique between runs, so one run's
            // serials cannot clash with those already in the database.
            string numser = Guid.NewGuid().ToString();
            int[] ids = new int[3];
            string[] kodyKreskowe = new string[3]; // kody kreskowe importowanych towarów
            // Przygotowanie towarów SN
            // Towar 1
            ids[0] = AddArticle("towar1", 0, 3, false);
            ArticlesDAO.Instance.UpdateUseSerialNumbers(ids[0], true);
            kodyKreskowe[0] = Barcode;
            // Towar 2
            ids[1] = AddArticle("towar2", 0, 4, false);
            ArticlesDAO.Instance.UpdateUseSerialNumbers(ids[1], true);
            kodyKreskowe[1] = Barcode;
            // Towar 3
            ids[2] = AddArticle("towar3", 0, 5, false);
            ArticlesDAO.Instance.UpdateUseSerialNumbers(ids[2], true);
            kodyKreskowe[2] = Barcode;
            // Towar2 and towar3 each appear twice with different serial numbers. The import should
            // collect both serials under one article.
            object[] myData = new object[]{
                    new object[]{kodyKreskowe[0], numser + "a1sn1"},
                    new object[]{kodyKreskowe[1], numser + "a2sn1"},
                    new object[]{kodyKreskowe[2], numser + "a3sn1"},
                    new object[]{kodyKreskowe[1], numser + "a2sn2"},
                    new object[]{kodyKreskowe[2], numser + "a3sn2"}};
            Dictionary<string, Type> myCols = new Dictionary<string, Type>
                {
                    {"Kod kreskowy", typeof (string)},
                    {"Numer seryjny", typeof (string)},
                };
            CreateXLSFile(myData, myCols);
            // Przyjęcie towaru z przygotowanego tworzonego w funkcji pliku XLS
            ImportFileToDocument(RRM.Dostawa);
            // Sprawdzamy czy numery seryjne zgadzają się
            CheckSerials(ids[0], new List<string> { numser + "a1sn1" });
            CheckSerials(ids[1], new List<string> { numser + "a2sn1", numser + "a2sn2" });
            CheckSerials(ids[2], new List<string> { numser + "a3sn1", numser + "a3sn2" });
        }

        /// <summary>
        /// Import z pliku XLS.
        ///     1. Tworzymy plik PZ, który zawiera towary bez SN.
        ///     2. Przygotowujemy dane:
        ///         - Tworzymy towary:
        ///             + towar1, towar2, towar3;
        ///         - Tworzymy plik XLS z danymi w którym:
        ///             + towar1 zamieszczony w wierszu 1 zawiera
        ///             ilość 5 i cenę 4;
        ///             + towar2 zamieszczony w wierszach 2 i 4
        ///             w sumie zawiera ilość 6 i wartość 6;
        ///             + towar3 zamieszczony w wierszach 3 i 5
        ///             w sumie zawiera ilość 7 i wartość 8;
        ///     3. Importujemy plik do dokumentu PZ.
        ///     4. Wynik:
        ///         - towar1 ma ilość 5
        ///         - towar2 ma ilość 6 i wartość 6, w 1 wierszu przy sumowaniu duplikatów, inaczej w 2
        ///         - towar3 ma ilość 7 i wartość 8, w 2 wierszach
        /// </summary>
        public void TestPZWithoutSN()
        {
            m_useSN = false;
            // Przygotowanie towarów standardowgo
            // Towar 1
            var idTowaru1 = AddArticle("towar1", 0, 3, false);
            string kodKresk1 = Barcode;
            // Towar 2
            var idTowaru2 = AddArticle("towar2", 0, 4, false);
            string kodKresk2 = Barcode;
            // Towar 3
            var idTowaru3 = AddArticle("towar3", 0, 5, false);
            string kodKresk3 = Barcode;
            // The boxed ints are written through the Int32 case and read back by the import as
            // quantity and unit price. Towar2: 3*1 + 3*1 = value 6 at quantity 6. Towar3: 6*1 +
            // 1*2 = value 8 at quantity 7. Towar1: 5*4 = value 20.
            object[] myData = new[]{
                new object[]{kodKresk1, 5, 4},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 6, 1},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 1, 2}};
            Dictionary<string, Type> myCols = new Dictionary<string, Type>
                {
                    {"Kod kreskowy", typeof (string)},
                    {"Ilość", typeof (decimal)},
                    {"Cena jednostkowa", typeof (decimal)},
                };
            CreateXLSFile(myData, myCols);
            // Przyjęcie towaru z przygotowanego tworzonego w funkcji pliku XLS
            ImportFileToDocument(RRM.Dostawa);
            // Sprawdzamy czy ilości zgadzają się
            //     Towar 1
            CheckAmount(idTowaru1, 5);
            //     Towar 2
            CheckAmount(idTowaru2, 6);
            CheckValue(idTowaru2, 6);
            //     Towar 3
            CheckAmount(idTowaru3, 7);
            CheckValue(idTowaru3, 8);

            // sprawdzamy czy wiersze w ObsługaTowaruDokumentów powstały tak jak trzeba
            // towar 3
            if (db.SqlIntQ(@"select count(*) from [ElementRuchuMagazynowego] where [IDTowaru] = @ArticleID AND [IDRuchuMagazynowego] = @DocID", 
                new SqlParameter("@ArticleID", idTowaru3), new SqlParameter("@DocID", m_docID)) != 2)
                throw new Exception("Towar " + idTowaru3 + " nie został dodany w dwóch wierszach!");

            // towar 2. Liczba wierszy w ObsługaTowaruDokumentów zależy od tego czy podczas importu dokumentu suamowac duplikaty czy nie. Z zatem w tesetie jest IF
            int rowCount = 2;
            // Towar2's two rows are identical (3 at price 1). With summing on, they merge into one
            // row of 6. With summing off, they stay as two rows of 3.
            if (Ustawienia.SumDuplicatesAtImport)
                rowCount = 1;
            if (db.SqlIntQ(@"select count(*) from [ElementRuchuMagazynowego] where [IDTowaru] = @ArticleID AND [IDRuchuMagazynowego] = @DocID", 
                new SqlParameter("@ArticleID", idTowaru2), new SqlParameter("@DocID", m_docID)) != rowCount)
                throw new Exception("Towar " + idTowaru2 + " nie został dodany w " + rowCount + " wierszu!");

            // The file is deleted only when every check passes. If a check throws, the temp file
            // is left on disk.
            File.Delete(m_xlsFilePath);
        }

        /// <summary>
        /// Import z pliku XLS.
        ///     1. Tworzymy pliki PZ i WZ, które zawierają towary bez SN.
        ///     2. Przygotowujemy dane:
        ///         - Tworzymy towary:
        ///             + towar1, towar2, towar3;
        ///         - Tworzymy plik XLS z danymi w którym:
        ///             + towar1 zamieszczony w wierszu 1 zawiera
        ///             ilość 5 i cenę 4;
        ///             + towar2 zamieszczony w wierszach 2 i 4
        ///             w sumie zawiera ilość 6 i wartość 6;
        ///             + towar3 zamieszczony w wierszach 3 i 5
        ///             w sumie zawiera ilość 7 i wartość 8;
        ///     3. Importujemy plik do dokumentu PZ, a następnie do dokumentu WZ.
        ///     4. Wynik:
        ///         - ilości i wartości wszystkich towarów wynoszą 0
        ///         - w dokumencie WZ towar3 jest w 2 wierszach, towar2 w 1 wierszu przy sumowaniu duplikatów, inaczej w 2
        /// </summary>
        public void TestWZWithoutSN()
        {
            m_useSN = false;
            // Przygotowanie towarów standardowgo
            // Towar 1
            var idTowaru1 = AddArticle("towar1", 0, 3, false);
            string kodKresk1 = Barcode;
            // Towar 2
            var idTowaru2 = AddArticle("towar2", 0, 4, false);
            string kodKresk2 = Barcode;
            // Towar 3
            var idTowaru3 = AddArticle("towar3", 0, 5, false);
            string kodKresk3 = Barcode;
            object[] myData = new[]{
                new object[]{kodKresk1, 5, 4},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 6, 1},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 1, 2}};
            Dictionary<string, Type> myCols = new Dictionary<string, Type>
                {
                    {"Kod kreskowy", typeof (string)},
                    {"Ilość", typeof (decimal)},
                    {"Cena jednostkowa", typeof (decimal)},
                };
            CreateXLSFile(myData, myCols);
            // Przyjęcie towaru z przygotowanego tworzonego w funkcji pliku XLS
            ImportFileToDocument(RRM.Dostawa);
            // Rozchodowanie towaru z przygotowanego tworzonego w funkcji pliku XLS
            ImportFileToDocument(RRM.Sprzedaz);
            // Sprawdzamy czy ilości zgadzają się
            //     Towar 1
            CheckAmount(idTowaru1, 0);
            //     Towar 2
            CheckAmount(idTowaru2, 0);
            CheckValue(idTowaru2, 0);
            //     Towar 3
            CheckAmount(idTowaru3, 0);
            CheckValue(idTowaru3, 0);

            // sprawdzamy czy wiersze w ObsługaTowaruDokumentów powstały tak jak trzeba
            // towar 3
            if (db.SqlIntQ(@"select count(*) from [ElementRuchuMagazynowego] where [IDTowaru] = @ArticleID AND [IDRuchuMagazynowego] = @DocID",
                new SqlParameter("@ArticleID", idTowaru3), new SqlParameter("@DocID", m_docID)) != 2)
                throw new Exception("Towar " + idTowaru3 + " nie został dodany w dwóch wierszach!");

            // towar 2. Liczba wierszy w ObsługaTowaruDokumentów zależy od tego czy podczas importu dokumentu suamowac duplikaty czy nie. Z zatem w tesetie jest IF
            int rowCount = 2;
            if (Ustawienia.SumDuplicatesAtImport)
                rowCount = 1;
            if (db.SqlIntQ(@"select count(*) from [ElementRuchuMagazynowego] where [IDTowaru] = @ArticleID AND [IDRuchuMagazynowego] = @DocID",
                new SqlParameter("@ArticleID", idTowaru2), new SqlParameter("@DocID", m_docID)) != rowCount)
                throw new Exception("Towar " + idTowaru2 + " nie został dodany w " + rowCount + " wierszu(-ach)!");

            File.Delete(m_xlsFilePath);
        }

        /// <summary>
        /// Import z pliku XLS.
        ///     1. Tworzymy pliki z ASDB zawierający towary bez SN.
        ///     2. Przygotowujemy dane:
        ///         - Tworzymy towary:
        ///             + towar1, towar2, towar3;
        ///         - Tworzymy plik XLS z danymi w którym:
        ///             + towar1 zamieszczony w wierszu 1 zawiera
        ///             ilość 5 i cenę 4;
        ///             + towar2 zamieszczony w wierszach 2 i 4
        ///             w sumie zawiera ilość 6 i wartość 6;
        ///             + towar3 zamieszczony w wierszach 3 i 5
        ///             w sumie zawiera ilość 7 i wartość 8;
        ///     3. Importujemy plik do dokumentu ASDB, tworzymy na jego podstawie remanent i go zatwierdzamy.
        ///     4. Wynik:
        ///         - towar1 ma ilość 5 i wartość 20
        ///         - towar2 ma ilość 6 i wartość 6
        ///         - towar3 ma ilość 7
        ///         - każdy towar ma jedną dostawę
        /// </summary>
        public void TestASWithoutSN()
        {
            m_useSN = false;
            var inventoryData = new InventoryDAO();
            // Przygotowanie towarów standardowgo
            // Towar 1
            var idTowaru1 = AddArticle("towar1", 0, 3, false);
            string kodKresk1 = Barcode;
            // Towar 2
            var idTowaru2 = AddArticle("towar2", 0, 4, false);
            string kodKresk2 = Barcode;
            // Towar 3
            var idTowaru3 = AddArticle("towar3", 0, 5, false);
            string kodKresk3 = Barcode;
            object[] myData = new[]{
                new object[]{kodKresk1, 5, 4},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 6, 1},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 1, 2}};
            Dictionary<string, Type> myCols = new Dictionary<string, Type>
                {
                    {"Kod kreskowy", typeof (string)},
                    {"Ilość", typeof (decimal)},
                    {"Cena jednostkowa", typeof (decimal)},
                };
            CreateXLSFile(myData, myCols);
            // Przyjęcie towaru z przygotowanego tworzonego w funkcji pliku XLS

            var arkuszSpisowyID = ImportFileToDocument(RRM.ArkuszSpisowy);
            // Documents created by these DAO calls are added to m_documents by hand.
            // ImportFileToDocument only registers the document whose form it opened.
            m_documents.Add(new DocumentID(arkuszSpisowyID, RRM.ArkuszSpisowy));
            var remanentID = inventoryData.CreateArticlesSheetsBasedInventory(
                RRM.Remanent, new[]{arkuszSpisowyID}, Magazyny.AktualnyMagazyn.Id, 
                "Remanent testowy", false);
            m_documents.Add(new DocumentID(remanentID, RRM.Remanent));

            // Approving the inventory produces a separate correction document. Stock only changes
            // after this, which is why the checks come after approval.
            var korektaID = inventoryData.ApproveInventory(remanentID);
            m_documents.Add(new DocumentID(korektaID, RRM.Korekta));

            // Sprawdzamy czy ilości zgadzają się
            //     Towar 1
            CheckAmount(idTowaru1, 5);
            //     Towar 2
            CheckAmount(idTowaru2, 6);
            // Towar3's value is not checked. With mixed prices (6 at 1 and 1 at 2), a single
            // delivery can only hold it as total 8, and its unit price is not asserted.
            CheckAmount(idTowaru3, 7);
            CheckValue(idTowaru1, 20);
            CheckValue(idTowaru2, 6);
            // One delivery per article shows the inventory posted each article once, even though
            // the file had duplicate rows.
            CheckDeliveries(idTowaru1, 1);
            CheckDeliveries(idTowaru2, 1);
            CheckDeliveries(idTowaru3, 1);

            File.Delete(m_xlsFilePath);
        }

        /// <summary>
        /// Import z pliku XLS.
        ///     1. Tworzymy pliki z PPI zawierający towary bez SN.
        ///     2. Przygotowujemy dane:
        ///         - Tworzymy towary:
        ///             + towar1, towar2, towar3;
        ///         - Tworzymy plik XLS z danymi w którym:
        ///             + towar1 zamieszczony w wierszu 1 zawiera
        ///             ilość 5 i cenę 4;
        ///             + towar2 zamieszczony w wierszach 2 i 4
        ///             w sumie zawiera ilość 6 i wartość 6;
        ///             + towar3 zamieszczony w wierszach 3 i 5
        ///             w sumie zawiera ilość 7 i wartość 8;
        ///     3. Importujemy plik do dokumentu PPI i go zatwierdzamy.
        ///     4. Wynik:
        ///         - towar1 ma ilość 5 i wartość 20
        ///         - towar2 ma ilość 6 i wartość 6
        ///         - towar3 ma ilość 7
        ///         - każdy towar ma jedną dostawę
        /// </summary>
        public void TestINVWithoutSN()
        {
            m_useSN = false;
            var inventoryData = new InventoryDAO();
            // Przygotowanie towarów standardowgo
            // Towar 1
            var idTowaru1 = AddArticle("towar1", 0, 3, false);
            string kodKresk1 = Barcode;
            // Towar 2
            var idTowaru2 = AddArticle("towar2", 0, 4, false);
            string kodKresk2 = Barcode;
            // Towar 3
            var idTowaru3 = AddArticle("towar3", 0, 5, false);
            string kodKresk3 = Barcode;
            object[] myData = new[]{
                new object[]{kodKresk1, 5, 4},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 6, 1},
                new object[]{kodKresk2, 3, 1},
                new object[]{kodKresk3, 1, 2}};
            Dictionary<string, Type> myCols = new Dictionary<string, Type>
                {
                    {"Kod kreskowy", typeof (string)},
                    {"Ilość", typeof (decimal)},
                    {"Cena jednostkowa", typeof (decimal)},
                };
            CreateXLSFile(myData, myCols);
            // Przyjęcie towaru z przygotowanego tworzonego w funkcji pliku XLS

            var remanentID = ImportFileToDocument(RRM.Remanent);
            m_documents.Add(new DocumentID(remanentID, RRM.Remanent));

            var korektaID = inventoryData.ApproveInventory(remanentID);
            m_documents.Add(new DocumentID(korektaID, RRM.Korekta));

            // Sprawdzamy czy ilości zgadzają się
            //     Towar 1
            CheckAmount(idTowaru1, 5);
            //     Towar 2
            CheckAmount(idTowaru2, 6);
            CheckAmount(idTowaru3, 7);
            CheckValue(idTowaru1, 20);
            CheckValue(idTowaru2, 6);
            CheckDeliveries(idTowaru1, 1);
            CheckDeliveries(idTowaru2, 1);
            CheckDeliveries(idTowaru3, 1);

            File.Delete(m_xlsFilePath);
        }
        #endregion

        /// <summary>
        /// Wczytuje plik XLS z przygotowanymi danymi o autoUtworzenie dokumentu
        /// </summary>
        /// <param name="docType">Typ dokumentu, do którego zostanie wczytany plik XLS. Obsługiwane typy: PZ, WZ, AS DB, PPI</param>
        /// <returns>Identyfikator dokumentu, do którego wczytano plik XLS</returns>
        private int ImportFileToDocument(RRM docType)
        {
            // Otworzenie okna dokumentu tworzonego w wyniku importu
            m_frmDocEdit = new frmDocumentEdit(docType);
            m_testDocEdit = new FormTester(m_frmDocEdit);
            // The Load handler is attached before ShowDialog so the import button is clicked as
            // soon as the modal form loads. ShowDialog blocks until the save closes the form.
            m_frmDocEdit.Load += m_frmDocEdit_Load;
            // Pokaż formularz
            m_frmDocEdit.ShowDialog();
            // This is read after the dialog closes. The save triggered from
            // frmImportDokumentow_Opened has already given the document its ID.
            m_documents.Add(m_frmDocEdit.DocumentID);
            m_docID = m_frmDocEdit.DocumentID.ID;
            return m_docID;
        }

        /// <summary>
        /// Funkcja wywoływana po załadowaniu okna dokumentu.
        /// Klika przycisk zaimportuj w okna dokumentu, który następnie wyzwala import.
        /// Funkcja działa kiedy główny wątek przetwarza procedurę załadowania
        /// Funkcja działa przed import watch.
        /// </summary>
        /// <param name="sender">Obiekt o zdarzeniu Load, czyli załadowanego okna dokumentu</param>
        /// <param name="e">Informacja o zdarzeniu, domyślna, ignorujemy</param>
        private void m_frmDocEdit_Load(object sender, EventArgs e)
        {            
            // klikam przycisk zaimportuj
            m_testDocEdit.ButtonClickW("btnImport", true, ImportWatch);
        }

        /// <summary>
        /// Metoda przeszukuje aplikację w poszuiwaniu formularzy.
        /// Operujemy na formularzu okna import dokumentów (frmImportDokumentow).
        ///     * Kiedy pojawi się ta formatka
        ///     * Otwiera plik XLS
        ///     * Klika guzik zaimportuj na oknie importu
        /// Operujemy na okne komunikatów - MsgBox.
        /// Procedura korczy się po obsłużeniu okna importu albo kiedy główne okno dokumentu zostanie usunięte z pamięci
        /// </summary>
        private void ImportWatch()
        {
            // This polls the open forms until either the import window shows up or the document
            // form is disposed. The loop is the only way out besides finding the import window.
            while (!m_frmDocEdit.IsDisposed)
            {
                // The count is read again on every pass because forms can open and close on the UI
                // thread while this loop runs. Any exception this causes is swallowed by the
                // catch.
                for (int i=0; i < (Application.OpenForms.Count); i++)
                    try
                    {
                        if(Application.OpenForms[i] is frmImportDokumentow &&
                            Application.OpenForms[i].IsHandleCreated &&
                            Application.OpenForms[i].Visible)
                        {
                            frmImportDokumentow_Opened((frmImportDokumentow)Application.OpenForms[i]);
                            return;
                        }

                        // Question boxes that come up before the import window are answered by
                        // m_useSN: "yes" loads the articles as serial-number articles, "no" loads
                        // them as standard ones.
                        if (Application.OpenForms[i] is MsgBox &&
                            Application.OpenForms[i].Modal &&
                            ((MsgBox)Application.OpenForms[i]).Type == MsgBoxTypes.Question)
                        {
                            FormTester myMsgBox = new FormTester(Application.OpenForms[i]);
                            if (m_useSN)
                            {
                                myMsgBox.ButtonClick("btnTak", true);
                            }
                            else
                            {
                                myMsgBox.ButtonClick("btnNie", true);
                            }

                        }
                    }
                    catch
                    {
                        // ignoruj NIGDY NIE WIADOMO CO SIĘ MOŻE WYDARZYĆ
                        continue;
                    }

                // DELAY sets how often the loop polls. A shorter value means more passes over the
                // form list.
                Thread.Sleep(DELAY);
            }
            Trace.TraceInformation("Koniec pętli w ImportWatch...");
        }

        /// <summary>
        /// Funkcja wywoływana przez wątek zajmujący się okno importu dokumentu (frmImportDokumentow).
        /// Po jej wyzwoleniu procedura:
        ///     * Wczytuje plik XLS w oknie importu dokumentu (frmImportDokumentow)
        ///     * Klika zaimportuj na oknie frmImportDokumentow
        ///     * Zamyka komunikaty MsgBox z informacjami, klikając OK - MsgBoxWatcher
        ///     * Klika zapisz w oknie dokumentu
        /// </summary>
        /// <param name="frm">Otwarte okno importu dokumentu</param>
        /// <returns>Czy udała się operacja</returns>
        private bool frmImportDokumentow_Opened(frmImportDokumentow frm)
        {
            // When called from the watcher thread, the method runs itself again on the form's UI
            // thread. The result of that call is dropped, and true is returned either way.
            if (frm.InvokeRequired)
                try
                {
                    frm.Invoke(new frmImportDokumentow_OpenedDelegate(frmImportDokumentow_Opened), frm);
                    return true;
                }
                catch (InvalidOperationException)
                {
                    Trace.TraceWarning("UWAGA! Wyjątek InvalidOperationException w funkcji frmImportDokumentow_Opened przy próbie INVOKE");
                    return false;
                }

            // The method waits until the form is shown before loading the file. If the form is
            // never shown, this loop never ends.
            while (!frm.Visible)
                Thread.Sleep(DELAY);
            FormTester frmTest = new FormTester(frm);
            // wczytuję plik XLS do formularza
            frm.OdczytExcela(m_xlsFilePath, true, XLSImportTypes.OLEDB);
            // Import and save run in order. An information message after the import is closed by
            // MsgBoxWatcher before btnSave is clicked.
            frmTest.ButtonClickW("btnImport", true, MsgBoxWatcher);
            m_testDocEdit.ButtonClick("btnSave", true);
            return true;
        }

        /// <summary>
        /// Metoda przeszukuje okna MsgBox z informacjami i zamyka pierwsze znalezione.
        /// Procedura korczy się po zamknięciu komunikatu albo kiedy główne okno dokumentu zostanie usunięte z pamięci
        /// </summary>
        private void MsgBoxWatcher()
        {
            while (!m_frmDocEdit.IsDisposed)
            {
                for (int i = 0; i < (Application.OpenForms.Count); i++)
                {
                    // The IsDisposed check comes first because a box that is closing can still be
                    // in OpenForms. Only information boxes are closed here; question boxes are
                    // handled in ImportWatch.
                    if (!Application.OpenForms[i].IsDisposed &&
                        Application.OpenForms[i] is MsgBox &&
                        Application.OpenForms[i].Modal &&
                        ((MsgBox)Application.OpenForms[i]).Type == MsgBoxTypes.Information)
                    {
                        FormTester myMsgBox = new FormTester(Application.OpenForms[i]);
                        // Only the first information box found is closed, and then the watcher
                        // stops.
                        myMsgBox.ButtonClick("btnOK", false);
                        return;
                    }
                }
                Thread.Sleep(DELAY);
            }
        }

        /// <summary>
        /// Funkcja tworzy plik XLS, który zostanie wczytany w trakcie importu dokumentu
        /// </summary>
        /// <param name="data">Składowe wierszy, zawartych w pliku</param>
        /// <param name="columns">Opisy kolumn, nazwa-typ</param>
        private void CreateXLSFile(object[] data, Dictionary<string, Type> columns)
        {
            // Tworzenie pliku tymczasowego w systemie
            m_xlsFilePath = (Path.GetTempPath() ?? "");
            m_xlsFilePath = Path.Combine(m_xlsFilePath, System.Guid.NewGuid().ToString() + ".xls");
            // Parametry połączenia do ACCESS-a. Tworzy się plik XLS
            string strXLS = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                            "Data Source=" + m_xlsFilePath + ";" +
                            "Extended Properties=Excel 8.0;";
            // Tworzona jest tabela o nazwie SelvaRio z kolumnami ja w columns
            string strCreateTable = "CREATE TABLE SelvaRio(";
            // tworzenie nagłówków tabeli
            foreach (string key in columns.Keys)
                switch (columns[key].ToString())
                {
                    case "System.String":
                        // String columns are created as MEMO so that long values such as
                        // GUID-based serial numbers fit.
                        strCreateTable += "[" + key + "] MEMO,";
                        break;
                    case "System.DateTime":
                        strCreateTable += "[" + key + "] DATE,";
                        break;
                    case "System.Int32":
                        strCreateTable += "[" + key + "] Long,";
                        break;
                    case "System.Decimal":
                        // Decimal columns are stored as Double because the Excel driver has no
                        // decimal type.
                        strCreateTable += "[" + key + "] Double,";
                        break;
                    case "System.Float":
                        strCreateTable += "[" + key + "] Double,";
                        break;
                    default:
                        throw new Exception("Generowanie XLS: Nieobsługiwany typ: " +
                            columns[key].ToString() + "!");
                }
            // Each column definition ends with a comma. The trailing one is removed before closing
            // the bracket. An empty columns dictionary gives "CREATE TABLE SelvaRio();", which the
            // provider rejects.
            strCreateTable = strCreateTable.TrimEnd(new[] { ',' }) + ");";
            Trace.TraceInformation("Tworzę tabelę XLS: " + strCreateTable);

            using (OleDbConnection conn = new OleDbConnection(strXLS))
            {
                conn.Open();
                using (OleDbCommand cmdCreate = new OleDbCommand(strCreateTable, conn))
                {
                    cmdCreate.ExecuteNonQuery();
                }
                // Liczba wierszy zapisywanych do pliku XLS jest ograniczona, reszta jest ignorowana
                int counter = 0;
                foreach (object[] obj in data)
                {
                    StringBuilder cmdInx = new StringBuilder("INSERT INTO [SelvaRio] VALUES(");
                    // DoEvents keeps the message loop running while rows are written, in case this
                    // is called from the UI thread.
                    Application.DoEvents();
                    // wszystko powyżej maksymalnej liczby wierszy jest traktowane jako nadmiarowe do importu
                    if (++counter == 64000)
                        break;
                    // Zmienna odpowiedzialna za tworzenie parameterwów
                    OleDbParameter param = null;
                    foreach (object curItem in obj)
                    {

                        // A null or DBNull cell is written as SQL NULL and the loop moves on. It
                        // never reaches the "System.DBNull" case below, so that case never runs.
                        if (curItem == null || curItem is DBNull)
                        {
                            cmdInx.Append("NULL,");
                            continue;
                        }
                        Type curType = curItem.GetType();
                        switch (curType.ToString())
                        {
                            case "System.String":
                                // Apostrophes are doubled because values go into the INSERT text
                                // as literals rather than as parameters. A barcode or serial
                                // number containing ' would otherwise end the literal early and
                                // break the statement.
                                cmdInx.Append("'").Append(curItem.ToString().Replace("'", "''")).Append("',");
                                break;
                            case "System.DateTime":
                                DateTime dt = (DateTime)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString(dt)).Append(",");
                                break;
                            case "System.Byte":
                                byte b = (byte)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString((int)b)).Append(",");
                                break;
                            case "System.Single":
                                Single sng = (Single)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString((double)sng)).Append(",");
                                break;
                            case "System.Int32":
                                int myInt = (int)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString(myInt)).Append(",");
                                break;
                            case "System.Int64":
                                Int64 lng = (Int64)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString(lng)).Append(",");
                                break;
                            case "System.Decimal":
                                decimal dec = (decimal)curItem;
                                cmdInx.Append(SqlUtils.ToSQLString(dec)).Append(",");
                                break;
                            case "System.Double":
                                Double dbl = (Double)curItem;
                                cmdInx.Append(SqlUtils.ToString(dbl)).Append(",");
                                break;
                            case "System.Float":
                                Single s = (Single)curItem;
                                cmdInx.Append(SqlUtils.ToString((double)s)).Append(",");
                                break;
                            case "System.Boolean":
                                if ((bool)curItem)
                                    cmdInx.Append("1,");
                                else
                                    cmdInx.Append("0,");
                                break;
                            case "System.DBNull":
                                cmdInx.Append("'',");
                                break;

                            default:
                                throw new Exception("XLSGenerator: nie obsługiwany typ: " + curType.ToString());
                        }
                    }
                    using (OleDbCommand cmdInsert = new OleDbCommand(
                        cmdInx.ToString().TrimEnd(new[] { ',' }) + ");",
                        conn))
                    {
                        // param is never assigned, so this branch never runs. Every value in the
                        // INSERT comes from the literal text built above.
                        if (param != null)
                            cmdInsert.Parameters.Add(param);
                        cmdInsert.ExecuteNonQuery();
                    }
                }
                conn.Close();
            }
        }
        #endregion
    }
}
