/*
 * Scans C# sources, SQL scripts, the menu and movement-type tables and stored print templates for
 * user-facing text, and fails if any text has no matching PL row in Resources. In files, text
 * comes from arguments of the listed message and translation calls, from Text assignments in
 * designer files, and from quoted column aliases in SQL. Every candidate goes through GotMatch,
 * which drops noise and records missing text in m_cache with where it was found. Form classes
 * without a T.Translate(this call are recorded by path, and Test throws once, listing every entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using magazyn.Tests.Base;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using magazyn.MIRALIO.Model.Serializers;

namespace magazyn.Tests
{
    public class testTranslation : TestCase
    {
        /// <summary>
        /// Texts accepted as translated without a database lookup; IsStringInDB checks this list
        /// first.
        /// </summary>
        readonly List<string> IGNORE    = new List<string>(
            new string[] {   "PDF", "ProgressDialog", "EAN13", "UPCA", "CODE39", "CODE128", 
                            "gridToolbarCtrl1", "LIFO", "SelvaRio", "toolStrip1", "menuStrip1", "toolStripContainer1",
                            "Program będzie proponował ceny wydania towaru na podstawie domyślnych cen z karto",
                            "W ustawieniach towaru ustalamy cenę sprzedaży i program podpowiada tą cenę przy k",
                            "Program będzie obsługiwał kartotekę dostawców i odbiorców towaru oraz umożliwiał",
                            "\n ", "\n", "EmailSubject", "EmailText", "DocTypeID", "IDMagazynu", "DocumentType",
                            "ID", "FieldName", "DocumentID", "0,00", "Generuj Jednolity Plik Kontrolny"
            });
        /// <summary>
        /// Files skipped by bare file name, whatever folder they are in.
        /// </summary>
        readonly List<string> IGNORE_FILES    = new List<string>(
            new string[] {   "frmUstawieniaEVVATO.cs", "frmUstawieniaEVVATO.Designer.cs", "frmUstawieniaEmail.cs",
            "MsgBox.cs", "MsgBoxDgc.cs", "MessageBoxEx.cs", "frmDocumentElementEdit.cs", "SelvaRioDocForm.cs",
            "SelvaRioForm.cs", "frmJPKWizard.cs", "frmJPKWizard.Designer.cs", "frmJPKInvoicesWizard.cs", "frmJPKInvoicesWizard.Designer.cs",
            "JPKHelper.cs", "SelvaRioReportForm.cs", "frmUstawieniaSelgros.cs", "CoolPrintPreviewDialog.designer.cs",
            "frmOrderAnalyzeGenerator.cs", "frmOrderAnalyzeGenerator.Designer.cs",
            "InvoiceLinesForJPK.sql","VatLinesByType.sql", "InvoiceForJPK.sql",
            "frmExportToOptimaWizard.cs", "frmExportToOptimaWizard.Designer.cs", "JPKBuilder.cs", "SelvaRioDocumentsForm.cs",
            "frmJPKVatWizard.cs", "frmJPKVatWizard.Designer.cs",
            "frmGalberaReportZaladunki.cs", "frmGalberaReportZaladunki.Designer.cs",
            "JPKWizardBaseForm.cs", "JPKWizardBaseForm.Designer.cs"});
        /// <summary>
        /// Captures a double-quoted run, and because its character class includes both \w and \W it
        /// accepts any character, quotes included. AnalyzeLine removes each capture and matches
        /// again until nothing is left.
        /// </summary>
        Regex m_regex = new Regex("^.*(?<str>\"[\\w\\W\\d\\\\ /\\.\\t,@<\\-\\:>]*\").*$", RegexOptions.RightToLeft);
        /// <summary>
        /// Takes the text between the quotes of a designer line of the form ...Text = "..."; text
        /// holding characters outside the class, such as a semicolon or slash, does not match and
        /// is not checked.
        /// </summary>
        Regex m_designerRegex = new Regex("^.+Text\\s=\\s\"(?<str>[\\w\\s\\:\\-\"'\\,\\.\\(\\)%&]+)\".*$");
        /// <summary>
        /// Matches strings made only of non-word characters, which GotMatch discards.
        /// </summary>
        Regex m_nonwordRegex = new Regex("^\\W+$");

        /// <summary>
        /// Maps an untranslated text, or a form file's path, to where it was found; it is shared by
        /// every search so that each text is reported once.
        /// </summary>
        Dictionary<string, object> m_cache = new Dictionary<string, object>();
        /// <summary>
        /// Every prefix ends with an opening bracket, so TrimByPrefix cuts the whole call out of
        /// the line before its literals are analysed.
        /// </summary>
        static string[] PREFIXES = { "MsgBox.ShowWarningOrError(", "MsgBox.ShowError(", "MsgBox.ShowInfo(", "MsgBox.ShowWarning(", "MsgBox.ShowQuestion(", "MessageBox.Show(",
            "T.R(", "LocalizedDisplayNameAttribute(", "LocalizedDescriptionAttribute(", "MsgBox.ShowQuestionRC(", "Str.Fmt(" };

        public override void SetUp()
        {
            base.SetUp();
        }

        public override void Test()
        {
            DoSearch();
            DoSearchInMenuTable();
            DoSearchInTemplates();
            DoSearchInTable("[dbo].[RodzajRuchuMagazynowego]", "Nazwa");

            // Entries from the Menu table are listed by text alone; every other entry adds its
            // location after a tab.
            if (m_cache.Count > 0)
            {
                string msg = "";
                foreach (var kv in m_cache)
                {
                    msg += "\r\n" + kv.Key;
                    if ((kv.Value != null) && ((string)kv.Value != "tabela Menu"))
                        msg += "\t- " + kv.Value;
                }
                throw new Exception("Wykryto nie przetłumaczone teksty: " + msg);
            }
        }

        private void DoSearchInTable(string table, string column)
        {
            // Table and column names go straight into the query text, while the reader column is
            // looked up with square brackets trimmed, so a column passed as "[Nazwa]" is read as
            // Nazwa.
            using (dbReader reader = new dbReader("SELECT " + column + " FROM " + table))
            {
                while (reader.Read())
                {
                    string txt = reader.Column(column.Trim('[', ']'));
                    if (!IsStringInDB(txt) && !m_cache.ContainsKey(txt))
                        m_cache.Add(txt, "tabela " + table);
                }
            }
        }
        private void DoSearchInMenuTable()
        {
            using (dbReader reader = new dbReader("SELECT [Nazwa] FROM [Menu]"))
            {
                while (reader.Read())
                {
                    string txt = reader.Column("Nazwa");
                    if (!IsStringInDB(txt) && !m_cache.ContainsKey(txt))
                        m_cache.Add(txt, "tabela Menu");
                }
            }
        }
        private void DoSearch()
        {
            // The project root is taken as two levels above the working directory; C# files are
            // collected from every folder under it and SQL files only from its SQL subfolder.
            string directoryName = Directory.GetParent(Environment.CurrentDirectory).Parent.FullName;

            string[] dirsName = Directory.GetFiles(directoryName, "*.cs", SearchOption.AllDirectories);
            string[] sqlsName = Directory.GetFiles(directoryName+"\\SQL", "*.sql", SearchOption.AllDirectories);
            List<string> files = new List<string>(dirsName); files.AddRange(sqlsName);
            
            foreach (string file in files)
            {
                // POMIŃ PLIKI Z FOLDERU TESTS
                if (!file.Contains(@"\Tests\"))
                {
                    Console.WriteLine("Szukam dla pliku: " + file);
                    // A failure is rethrown with the file path in the message so the failing file
                    // is named, keeping the original exception as the inner one.
                    try
                    {
                        SearchForPatternsInFile(file);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wyjątek podczas analizowania pliku " + file + ": " + ex.Message, ex);
                    }
                }
            }
        }

        private void SearchForPatternsInFile(string file)
        {
            // POMIŃ PLIKI Z LISTY IGNORATORA
            if (IGNORE_FILES.Contains(Path.GetFileName(file))) return;

            bool isWindowForm = false;
            bool hasTranslate = false;
            bool isDesignerFile = false;
            // The designer test ignores case, while the SQL flag below is case-sensitive and
            // matches any path ending in sql.
            if (file.ToLower().Contains("designer.cs")) isDesignerFile = true;
            
            // jeśli jest to plik SQL, to bedziemy go skanować inaczej
            bool isSqlFile = false;
            if (file.EndsWith("sql")) isSqlFile = true;

            // C# files are read as code page 1250, except TemplatesHelper.cs, which is read as
            // UTF-8 like the SQL files.
            Encoding enc = Encoding.GetEncoding(1250);
            if (file.EndsWith("TemplatesHelper.cs"))
                enc = Encoding.GetEncoding("UTF-8");
            if (isSqlFile)
                enc = Encoding.GetEncoding("UTF-8");

            int lineNo = 0;
            using (StreamReader sr = new StreamReader(file, enc))
            {
                string line;
                // gdy tych znaków jest za dużo, następne linie konkatenuj do tej ...
                string prefix = "";

                while ((line = sr.ReadLine()) != null)
                {
                    // nie analizuj plików designer-a ale szukaj Text-ów w plikach .Designer.cs
                    if (isDesignerFile)
                    {
                        if (line.Contains("Dopasuj kolumny z Excela"))
                            Console.WriteLine("+");

                        // A designer line ending in + continues a string on the next line. Its
                        // last three characters, expected to be closing quote, space and plus, are
                        // dropped and the rest is kept in prefix. For example, this.l.Text = "Ala
                        // " + followed by "kot"; becomes this.l.Text = "Ala kot";.
                        if (line.TrimEnd().EndsWith("+"))
                        {
                            prefix += line.Substring(0, line.Length - 3).TrimStart().TrimStart('"');
                            // Joined lines still count, so a reported line number is that of the
                            // last line of the joined statement.
                            lineNo++;
                            continue;
                        }
                        else
                        {
                            if (prefix != "")
                            {
                                line = prefix + line.TrimStart().TrimStart('"');
                                prefix = "";
                            }
                        }
                    }
                    lineNo++;
                    line = line.Trim();
                    // omijaj komentarze
                    if (line.StartsWith("//") || line.StartsWith("--")) continue;

                    // rozpoczyna się definicja klasy dziedziczącej po Form
                    if (!isWindowForm)
                    {
                        // Once a form class declaration is seen, the file must also contain
                        // T.Translate(this, or its path is recorded after the scan.
                        if (line.Contains(": Form") || line.Contains(": SelvaRioForm"))
                            isWindowForm = true;
                    }
                    // wykryty został T
                    if (!hasTranslate)
                    {
                        if (isWindowForm && line.Contains("T.Translate(this"))
                            hasTranslate = true;
                    }
                    // szukamy fraz mogących występować na jednej linii
                    foreach (string pre in PREFIXES)
                    {
                        // The fragment always starts with pre, so Replace removes it and the loop
                        // ends; because Replace removes every copy, an identical call later on the
                        // same line is analysed only once.
                        while (line.Contains(pre))
                        {
                            string fragment = TrimByPrefix(line, pre);
                            // szukamy idenyfikatora tekstu zidentyfikowanego przez walidator w linii
                            AnalyzeLine(fragment, pre, file, lineNo);
                            line = line.Replace(fragment, "");
                        }
                    }                  
                    if (isDesignerFile)
                    {
                        if (line.Contains(".Text = "))
                            AnalyzeDesignerLine(line, file, lineNo);
                    }

                    // jeśli to jest plik SQL, to odszukaj taki string ' as '...'
                    if (isSqlFile)
                    {
                        if (line.ToLower().Contains(" as '"))
                            AnalyzeSqlLine(line, file, lineNo);
                    }
                }
            }
            // okno nie ma wywołania T.Translate
            if (isWindowForm && !hasTranslate)
                m_cache.Add(file, "NIEPRZETŁUMACZONE OKNO!!");
        }
        private void AnalyzeSqlLine(String line, String file, int lineNo)
        {
            String lowered = line.ToLower();
            int pos = lowered.IndexOf(" as '");
            if (pos == -1) return;

            // pos moves past " as '" to the first alias character, and count grows from 1 until
            // the next quote or the line end. For x AS 'Nazwa', pos is 6, count stops at 5 and
            // Nazwa is taken. The search runs on the lowered copy, but the text is cut from the
            // original line, so its case is kept.
            pos = pos + 5;
            int count = 1;
            while ((pos+count) < lowered.Length)
            {
                if (lowered[pos + count] == '\'') break;
                count++;
            }

            String res = line.Substring(pos, count);
            // An empty alias leaves only the closing quote, which this trim removes, so nothing is
            // checked.
            res = res.Trim(new char[] { ' ', '\t', '\r', '\n', '[', ']', '"', '\'' });

            if (res.Length > 0)
                GotMatch(res, file, lineNo);
        }

        private void AnalyzeDesignerLine(string line, string file, int lineNo)
        {
            Match match = m_designerRegex.Match(line);
            if (match != Match.Empty)
            {
                string str = match.Groups["str"].Value;
                // nie wyciągaj znaków '&'
                str = str.Replace("&", "");

                // Text made only of digits, percent signs, spaces and tabs is not checked.
                if (str.Trim('%', ' ', '\t', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length > 0)
                    GotMatch(str, file, lineNo);
            }
        }

        private string TrimByPrefix(string line, string prefix)
        {
            // przytnij nawiasy
            if (prefix[prefix.Length-1] != '(')
                return line;

            int startPos = line.IndexOf(prefix);
            int pos = startPos + prefix.Length;

            // Counting starts from the bracket in the prefix, and the substring ends at the
            // bracket that balances it; brackets inside string literals count too. For a = T.R("x
            // (y)") + b; it returns T.R("x (y)"), and with no balancing bracket it returns the
            // rest of the line.
            int brackets = 1;
            for(;pos <= (line.Length - 1); pos++)
            {
                if (line[pos] == ')') brackets--;
                if (line[pos] == '(') brackets++;

                if (brackets == 0)
                    return line.Substring(startPos, (pos - startPos) + 1);
            }
            return line.Substring(startPos);
        }

        private void AnalyzeLine(string line, string prefix, string file, int lineNo)
        {
            
            Console.WriteLine("Analizuję linie: " + line);
            Match m = m_regex.Match(line);
            if (m == Match.Empty)
            {
                Console.WriteLine(" >> NO MATCH: " + line);
                return;
            }
            while (m != Match.Empty)
            {
                // przytnij wykryte wyrażenie regularne i szukaj kolejnych wyrażeń
                GotMatch(m.Groups["str"].Value, file, lineNo);
                // Only the captured text is removed, so a call with several literals yields each
                // of them in turn.
                line = line.Remove(m.Groups["str"].Index, m.Groups["str"].Length);
                m = m_regex.Match(line);
            }
        }

        private void GotMatch(String txt, string file, int lineNo)
        {
            // After quotes, whitespace and & are trimmed, the next test skips text that is just an
            // escaped line break, or that is empty once \r\n or \n escapes, dots, colons and
            // spaces are removed, such as ": ".
            txt = txt.Trim('"', ' ', '\t', '\n', '\r', '&');

            // odrzuć przedrostki ze średnikami i pustą string-a
            if ((txt == @"\r\n") || (txt.Replace(@"\r\n", "").Trim('.', ':', ' ').Length == 0) || (txt.Replace(@"\n", "").Trim('.', ':', ' ').Length == 0)) return;
            if (String.IsNullOrEmpty(txt)) return;

            if (m_nonwordRegex.IsMatch(txt))
            {
                Console.WriteLine(" >>>>>>>>>>>>>> ODRZUCAM: " + txt);
                return;
            }

            if (m_cache.ContainsKey(txt)) return;
            if (!IsStringInDB(txt))
                m_cache.Add(txt, file + ":" + lineNo);
        }

        private bool IsStringInDB(string txt)
        {
            if (IGNORE.Contains(txt))
                return true;

            // Source text holds escape sequences where Resources may hold real control characters,
            // so the text is first looked up with \n, \r, \t and \\ converted, then as it stands.
            if (db.SqlIntQ(@"SELECT COUNT(*) FROM [Resources] WHERE [PL] = @txt", new SqlParameter("@txt",
                                txt.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t").Replace("\\\\", "\\"))) > 0)
                return true;

            if (db.SqlIntQ(@"SELECT COUNT(*) FROM [Resources] WHERE [PL] = @txt", new SqlParameter("@txt", txt)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Checks AnalyzeLine on a sample message line. It replaces m_cache and expects at least
        /// one entry, so the sample text must be missing from Resources.
        /// </summary>
        public void AnalyzeTest()
        {
            string line = "                MsgBox.ShowWarning(\"Brak uprawnień do zapisu w pliku @1 \r\n Szczegóły błędu: @2\", txtFile, ex.Message);";
            m_cache = new Dictionary<string, object>();
            AnalyzeLine(line, "MsgBox.ShowWarning(", "", 0);
            if (m_cache.Count == 0) throw new Exception("Błąd analizy!");
        }

        private void DoSearchInTemplates()
        {
            using (dbReader reader = new dbReader("SELECT * FROM Szablony"))
            {
                while (reader.Read())
                {
                    // Each row's Dane column holds the template XML, which is analysed under the
                    // row's NazwaSzablonu.
                    string data = reader.Column("Dane");
                    string name = reader.Column("NazwaSzablonu");
                    AnalyzeTemplate(name, data);
                }
            }
        }

        /// <summary>
        /// Only Label values of MIRALIOTextItem are checked, reported with line -1 under "SZABLON: "
        /// plus the template name.
        /// </summary>
        private void AnalyzeTemplate(string name, string xml)
        {
            MIRALIOSerializer cfg = new MIRALIOSerializer();
            StringReader reader = new StringReader(xml);
            // The XML is read through the serializer the factory creates for MIRALIOSerializer,
            // and the result replaces the instance created above.
            cfg = (MIRALIOSerializer)Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer)).Deserialize(reader);

            // sprawdzamy tłumaczenia tylko w PL dla szablonów bo tylko w okienku edycji szablonu jest wywołany translator
            if (cfg.Language != T.PL)
                return;
            
            Console.WriteLine(@"Analizuję szablon: " + name);

            foreach (magazyn.MIRALIO.Model.Items.MIRALIOItemBase item in cfg.ItemList)
                if (item is magazyn.MIRALIO.Model.Items.MIRALIOTextItem)
                {
                    magazyn.MIRALIO.Model.Items.MIRALIOTextItem txt = (magazyn.MIRALIO.Model.Items.MIRALIOTextItem) item;
                    
                    GotMatch(txt.Label, "SZABLON: " + name, -1);
                }

        }
    }
}
