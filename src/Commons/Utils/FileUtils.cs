/*
 * Static helpers for file names, paths, file contents, temp and log locations, NTFS access rules,
 * encoding detection and CSV separator detection. The only shared state is the character list
 * built once by the static constructor, which ToProperFileName and, through it, CreateTempFile
 * depend on. Error handling differs by method. Some report failure through a return value and a
 * trace entry. Others, such as KopiujPlik, Copy, ToBinary, DetectFileEncoding and
 * GrantFullAccessToDirectory, let exceptions reach the caller, so callers must know which style
 * each method uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;

namespace magazyn.Commons.Utils
{
    public class FileUtils
    {

        /// <summary>
        /// Characters that ToProperFileName replaces; the static constructor fills this list once,
        /// before any static member can run.
        /// </summary>
        private static List<char> m_invalidPathChars;
        static FileUtils()
        {
            m_invalidPathChars= new List<char>();
            m_invalidPathChars.AddRange(Path.GetInvalidPathChars());
            // Besides the system's invalid path characters, '/' and '-' are also replaced, so
            // "a-b/c" becomes "a_b_c".
            m_invalidPathChars.Add('/');
            m_invalidPathChars.Add('-');
        }

        /// <summary>
        /// Tworzy prawidłową dla systemu nazwę katalogu lub pliku zastępując wadliwe znaki literą _
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string CreateValidPath(string fileName)
        {
            // Uses the file-name set, which is stricter than the path set in ToProperFileName:
            // separators such as '\\' and ':' are replaced too, so "a:b\\c.txt" becomes
            // "a_b_c.txt". Null input throws on the first Replace.
            char[] invalidChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidChars)
            {
                fileName = fileName.Replace(c, '_');
            }
            return fileName;
        }

        /// <summary>
        /// Zamienia podaną nazwę pliku na taką, która jest akceptowalna przez system plików.
        /// </summary>
        /// <param name="name">Nazwa.</param>
        /// <returns></returns>
        public static string ToProperFileName(string name)
        {
            // Null yields an empty string instead of an exception, unlike CreateValidPath.
            if (name == null)
                return "";

            string fixedName = name;
            foreach (char c in m_invalidPathChars)
                fixedName = fixedName.Replace(c, '_');

            return fixedName;
        }

        /// <summary>
        /// An existing target is overwritten; the result is always true, and failures surface only
        /// as exceptions from CopyTo.
        /// </summary>
        public static bool KopiujPlik(string zKat, string doKat)
        {
            FileInfo file = new FileInfo(zKat);
            file.CopyTo(doKat, true);
            return true;
        }


        /// <summary>
        /// Streams the source in 1 MB chunks so a large file is never held in memory whole; the
        /// destination is created or truncated.
        /// </summary>
        public static void Copy(string srcFile, string dstFile)
        {
            int readPos = 0;
            int bufSize = 1024 * 1024;	// 1MB
            byte[] buf = new byte[bufSize];

            using (BinaryReader br = new BinaryReader(File.Open(srcFile, FileMode.Open, FileAccess.Read)))
            {
                using (BinaryWriter bw = new BinaryWriter(File.Open(dstFile, FileMode.Create)))
                {
                    int readCount;
                    // The loop ends after the first read that returns 0 at end of file; that last
                    // pass writes nothing.
                    do
                    {
                        readCount = br.Read(buf, readPos, bufSize);
                        bw.Write(buf, 0, readCount);
                    } while (readCount > 0);
                }
            }
        }

        #region Operacje na plikach i katalogach

        /// <summary>
        /// Zwraca bieżący katalog programu
        /// </summary>
        /// <returns></returns>
        public static string ZnajdzKatalogGlownyProgramu()
        {
            // Cuts at the last directory separator, so "C:\\App\\" becomes "C:\\App"; if the base
            // has no trailing separator, the last folder name is removed instead.
            string katprog = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            katprog = katprog.Substring(0, katprog.LastIndexOf(Path.DirectorySeparatorChar));
            return katprog;
        }

        /// <summary>
        /// Zapisuje binarną zawartość do pliku
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool ZapiszDopliku(string nazwa, byte[] data)
        {
            // Creates or truncates the file and writes all bytes; any exception, including one
            // from a null data array, is swallowed and reported as false.
            try
            {
                FileStream file = File.Create(nazwa);
                file.Write(data, 0, data.Length);
                file.Flush();
                file.Close();
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Na podstawie podanej nazwy pliku, zwraca jego bezpieczną wersję zawierającą tylko litery, cyfry, spacje i kropki.
        /// </summary>
        /// <param name="nazwa"></param>
        /// <returns></returns>
        public static string PoprawNazwe(string nazwa)
        {
            // Builds a new string keeping only ASCII digits, ASCII letters, spaces and dots; other
            // characters are dropped, not replaced, so "Zażółć #1.txt" becomes "Za 1.txt".
            string nowa = "";
            string stara = nazwa;
            for (int i=0;i<stara.Length;i++)
            {
                Char c = stara[i];
                switch (c)
                {
                    case ' ': break;
                    case '.': break;
                    default:
                        // The nested range tests skip (continue) any character that lies outside
                        // all three ASCII ranges, so it is never appended.
                        if (c < '0' || c > '9')
                            if (c < 'a' || c > 'z')
                                if (c < 'A' || c > 'Z')
                                    continue;
                        break;
                }
                nowa += c;
            }
            return nowa;
        }

        public static string Katalog(string nazwa)
        {
            // Returns the prefix up to and including the last backslash, so "C:\\dane\\plik.txt"
            // gives "C:\\dane\\". A string with no backslash, or whose last backslash is its first
            // character, comes back unchanged.
            int i = nazwa.LastIndexOf('\\');
            if (i > 0)
                return nazwa.Substring(0, i + 1);
            return nazwa;
        }

        /// <summary>
        /// Detects UAC file virtualization by creating a uniquely named empty file under the
        /// program folder and checking whether it appeared in the per-user VirtualStore copy of
        /// that folder. Returns that VirtualStore directory when it did, otherwise null; exceptions
        /// are traced and also give null.
        /// </summary>
        public static string GetUACVirtualizationFolder(string subFolder)
        {
            string virtFldr = null;
            try
            {
                // nazwa pliku: zawsze tymczasowy plik
                string tempName = Guid.NewGuid().ToString() + ".tmp";
                // pełna ścieżka do pliku tymczasowego:
                string srcPath = Path.Combine(Program.g_SciezkaProgramu, Str.IsEmpty(subFolder) ? tempName : Path.Combine(subFolder, tempName));
                // utwórz plik - jest to prawidłowy "symulator" dla wirtualizowanych plików
                using (FileStream f = File.Create(srcPath)) { }

                // tekstowa reprezentacja ścieżki do wirtualnego katalogu - miejsca, w którym system utworzył wirtualny zapis
                int diskTextIndex = Program.g_SciezkaProgramu.IndexOf(Path.VolumeSeparatorChar);
                if (diskTextIndex < 0)
                {
                    Trace.TraceWarning("Brak separatora dysku w ścieżce: " + Program.g_SciezkaProgramu);
                    // usuń plik tymczasowy
                    File.Delete(srcPath);
                    // bez separatora dysku nie da się wyznaczyć ścieżki wirtualnej, więc zwróć null
                    return null;
                }

                // Example: a program path "C:\\Program Files\\App" yields "VirtualStore\\Program
                // Files\\App", which is then rooted in LocalApplicationData, with the subfolder
                // and the probe file name appended below it.
                string strVStoreLocation = Path.Combine("VirtualStore", Program.g_SciezkaProgramu.Substring(diskTextIndex + 1).Trim(Path.DirectorySeparatorChar));
                strVStoreLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), strVStoreLocation.Trim(Path.DirectorySeparatorChar));
                // jeżeli jest podany podkatalog - to dodaj go na końcu pełnej ścieżki
                if (!Str.IsEmpty(subFolder))
                    strVStoreLocation = Path.Combine(strVStoreLocation, subFolder);
                // dodaj nazwę pliku, żeby sprawdzić czy plik istnieje w wirtualnym katalogu
                strVStoreLocation = Path.Combine(strVStoreLocation, tempName);

                // sprawdź czy występuje wirtualizacja
                if (File.Exists(strVStoreLocation))
                {
                    // Only the directory is returned; the probe file name is dropped.
                    virtFldr = Path.GetDirectoryName(strVStoreLocation);
                }
                // usuń plik tymczasowy
                File.Delete(srcPath);

            }
            catch (Exception exc)
            {
                Trace.TraceError("Wyjątek podczas detekcji virtualizacji:\r\n" + exc.ToString());
            }
            return virtFldr;
        }

        /// <summary>
        /// Odtwarza kodowanie podanego pliku
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Encoding DetectFileEncoding(string filename)
        {
            // Reads at most the first four bytes; in a shorter file the remaining bytes stay zero,
            // so an empty file matches no mark and yields null. The byte-order-mark tests run in
            // sequence and the first match wins. Null means no recognised mark, and the caller
            // must choose a default.
            byte[] binStart = new byte[4];

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                fs.Read(binStart, 0, 4);
            }

            // 2B 2F 76
            if (binStart[0] == 0x2b && binStart[1] == 0x2f && binStart[2] == 0x76)
            {
                return Encoding.UTF7;
            }
            // EF BB BF 
            if (binStart[0] == 0xef && binStart[1] == 0xbb && binStart[2] == 0xbf)
            {
                return Encoding.UTF8;
            }
            // FF FE 
            if (binStart[0] == 0xff && binStart[1] == 0xfe)
            {
                return Encoding.Unicode; //UTF-16LE
            }
            // FE FF 
            if (binStart[0] == 0xfe && binStart[1] == 0xff)
            {
                return Encoding.BigEndianUnicode; //UTF-16BE
            }
            // 00 00 FE FF
            if (binStart[0] == 0 && binStart[1] == 0 && binStart[2] == 0xfe && binStart[3] == 0xff)
            {
                return Encoding.UTF32;
            }

            return null;
        }


        /// <summary>
        /// Sprawdza poprawnosc ścieżki do pliku
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static bool IsPathValid(string path)
        {
            try
            {
                // Any exception from GetFullPath, for null, empty or malformed input, makes the
                // path invalid; whether the file exists is not checked.
                Path.GetFullPath(path);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sprawdza czy użytkownik ma odpowiednie uprawnienia do pliku. Jeżeli nie - próbuje je nadać.
        /// </summary>
        /// <param name="file">Ścieżka pliku.</param>
        /// <param name="mode">Prawa dostępu</param>
        /// <returns><c>true</c> gdy użytkownik ma wystarczające uprawnienia, a <c>false</c> gdy brak uprawnień i niemożliwe okazało się ich nadanie.</returns>
        public static bool EnsureFileAccess(string file, FileAccess mode)
        {
            Trace.TraceInformation("Sprwadzam uprawnienia dostępu do pliku: " + file);
            try
            {
                // The test is to open and close the file with the requested access; FileMode.Open
                // means nothing is created.
                File.Open(file, FileMode.Open, mode).Close();
                Trace.TraceInformation("Uprawnienia OK.");
                return true;
            }
            catch (UnauthorizedAccessException e)
            {
                // Only a denied access falls through to the granting step below; any IOException,
                // which includes a missing file, returns true above.
                Trace.TraceInformation("Brak uprawnień. Wyjątek: " + e.Message);
            }
            catch (IOException e)
            {
                // plik jest zablokowany - nie można sprawdzić uprawnień, uznajemy je za prawidłowe
                Trace.TraceInformation("Brak dostępu do pliku: " + e.Message);
                return true;
            }

            // The rule is added for the account running the process, using its full account name.
            string user = WindowsIdentity.GetCurrent().Name;
            Trace.TraceInformation("Próba nadania uprawnień dla użytkownika: " + user);
            try
            {
                FileSecurity acl = File.GetAccessControl(file);
                FileSystemRights rights;
                // Requested access maps to rights as Read to Read, Write to Write and ReadWrite to
                // FullControl; any other value throws, which the catch below turns into false.
                if (mode == FileAccess.Read)
                    rights = FileSystemRights.Read;
                else if (mode == FileAccess.Write)
                    rights = FileSystemRights.Write;
                else if (mode == FileAccess.ReadWrite)
                    rights = FileSystemRights.FullControl;
                else
                    throw new ArgumentException("unsupporeted value of mode");

                // The new allow entry is added to the existing ACL, which is then written back; no
                // existing entry is removed.
                acl.AddAccessRule(new FileSystemAccessRule(user, rights, AccessControlType.Allow));
                File.SetAccessControl(file, acl);
                Trace.TraceInformation("Nadawanie uprawnień zakończone.");
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się nadać uprawnień: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Wersja safe metody GrantFullAccessToDirectory - metoda nie rzuca wyjątków ew. błędy są logowane.
        /// </summary>
        /// <param name="katalog"></param>
        /// <param name="login"></param>
        /// <returns></returns>
        public static bool GrantFullAccessToDirectorySafe(string katalog, string login)
        {
            // Wraps GrantFullAccessToDirectory so that every failure, already rewrapped there with
            // a readable message, becomes a trace entry and false.
            try
            {
                GrantFullAccessToDirectory(katalog, login);
                return true;
            }
            catch (Exception exception)
            {
                Trace.TraceError("Błąd: {0}", exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Procedura przyznaje pełne prawa dostępu do katalogu dla podanego użytkownika
        /// </summary>
        /// <param name="katalog"></param>
        public static void GrantFullAccessToDirectory(string katalog, string login)
        {
            // An empty login skips the whole operation without error. A null login does not equal
            // "" and goes on, so its failure is rewrapped below.
            if (login != "")
            {
                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(katalog);
                    // With ObjectInherit plus InheritOnly, the rule applies to files inside the
                    // directory, not to the directory object itself.
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    // nowa reguła dostępu dziedziczona przez pliki w katalogu
                    dSecurity.AddAccessRule(new FileSystemAccessRule(login,
                                               FileSystemRights.FullControl,
                                               InheritanceFlags.ObjectInherit,
                                               PropagationFlags.InheritOnly,
                                               AccessControlType.Allow));
                    // UnauthorizedAccessException must be caught before SystemException, from
                    // which it derives; every other system error from SetAccessControl is reported
                    // as a missing directory.
                    try
                    {
                        dInfo.SetAccessControl(dSecurity);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        throw new Exception(T.R("Użytkownik nie ma uprawnień do zmiany zabezpieczeń"));
                    }
                    catch (SystemException)
                    {
                        throw new Exception(T.R("Nie odnaleziono katalogu") + " " + katalog);
                    }
                }
                catch (Exception e)
                {
                    // Every failure ends here, including the two rethrown just above, and is
                    // rethrown once more with the directory and an administrator hint, so callers
                    // get a plain Exception that carries the cause only in its text.
                    throw new Exception(T.R("Wystąpił błąd podczas zmiany praw katalogu") + ": \r\n" +
                                        katalog + "\r\n" + T.R("Zaloguj się jako ADMINISTRATOR i spróbuj ponownie") +
                                        ".\r\n" + T.R("Szczegóły błędu:") + e.Message);
                }
            }
        }

        /// <summary>
        /// Procedura przyznaje prawa do pliku
        /// </summary>
        /// <param name="file"></param>
        /// <param name="login"></param>
        public static bool GrantFullAccessToFile(string file, string login)
        {
            // Unlike the directory variant, this method reports through its return value. An empty
            // login gives true with no change, an unknown account gives true, and every other
            // failure is traced and gives false.
            if (login != "")
            {
                try
                {
                    FileInfo fInfo = new FileInfo(file);
                    FileSecurity fSecurity = fInfo.GetAccessControl();
                    // nowa reguła dostępu
                    fSecurity.AddAccessRule(new FileSystemAccessRule(login,
                                               FileSystemRights.FullControl,
                                               InheritanceFlags.None,
                                               PropagationFlags.None,
                                               AccessControlType.Allow));
                    // The two exceptions rethrown below are caught by the general handler of the
                    // outer try, so they end as a trace entry and false.
                    try
                    {
                        fInfo.SetAccessControl(fSecurity);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        throw new Exception(T.R("Użytkownik nie ma uprawnień do zmiany zabezpieczeń"));
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        throw new Exception(T.R("Nie odnaleziono pliku") + " " + file);
                    }
                }
                catch (IdentityNotMappedException)
                {
                    // the given login cannot be mapped to an account - access rights are left as they are
                    return true;
                }
                catch (Exception e)
                {
                    Trace.TraceWarning("Wystąpił błąd podczas zmiany praw plików bazy danych: \r\n" + file + "\r\n"+
                                        "Zaloguj się jako ADMINISTRATOR i spróbuj ponownie.\r\n Szczegóły błędu:" +
                                        e.Message);

                    return false;

                }
            }
            return true;
        }

        internal static string OmitUriPrefix(string path)
        {
            const string PRFIX3 = "file:///";
            const string PREFIX2 = "file://";
            if (path.StartsWith(PRFIX3, StringComparison.InvariantCultureIgnoreCase))
            {
                return path.Substring(PRFIX3.Length);
            }
            else if (path.StartsWith(PREFIX2, StringComparison.InvariantCultureIgnoreCase))
            {
                return path.Substring(PREFIX2.Length);
            }
            else
            {
                return path;
            }
        }

        /// <summary>
        /// Guesses the separator from up to five non-empty lines. A candidate qualifies only if it
        /// occurs equally often on every sampled line, and among qualifying candidates the one with
        /// the most occurrences wins.
        /// </summary>
        public static char DetectCSVSeparator(string file)
        {
            // tablica separatorów
            char[] possible = new char[] { ';', '|', ',', '\t', '^' };
            // tablica odpowiadająca powyższej i mówiąca o tym czy dany separator występuje
            // w równej ilości w kolejnych wierszach.
            bool[] pcolumnIntegrity = new bool[possible.Length];
            // For each candidate, holds its count on the most recently read line; -1 means no line
            // has been read yet.
            int[] maxColumns = new int[possible.Length];
            for (int i = 0; i < possible.Length; i++)
            {
                pcolumnIntegrity[i] = true;
                maxColumns[i] = -1;
            }
            try
            {
                // sprawdzana liczba linii
                int lineNum = 0;
                // Only the first five non-empty lines are sampled; empty lines do not count toward
                // this limit.
                int MaxLines = 5;
                // otwórz plik
                using (StreamReader reader = new StreamReader(file))
                {
                    // czytaj do końca / brak wymaganej liczby linii
                    while (!reader.EndOfStream)
                    {
                        // pobierz zawartość linii
                        string line = reader.ReadLine();
                        // jeżeli jest pusta - kolejna iteracja
                        if (Str.IsEmpty(line))
                            continue;
                        // sprawdź wszystkie zdefiniowane separatory
                        for (int i = 0; i < possible.Length; i++)
                        {
                            // pobierz liczbę separatorów
                            int columns = line.Length - line.Replace(possible[i].ToString(), "").Length;
                            // jeżeli jest to pierwsza linia - uznaj to jako reference
                            if (maxColumns[i] == -1)
                            {
                                maxColumns[i] = columns;
                            }
                            else
                            {
                                // jeżeli liczba separatorów się zmienia - uznaj ten separator za
                                // nic niewarty
                                if (maxColumns[i] != columns)
                                    pcolumnIntegrity[i] = false;
                                // The reference moves to the latest line, so counts are compared
                                // between consecutive lines; once a candidate loses integrity, it
                                // never regains it.
                                maxColumns[i] = columns;
                            }
                        }
                        // zwiększ licznik linii
                        lineNum++;
                        // jeżeli jesteśmy już 'wystarczająco daleko w pliku' to wyjdź z pętli
                        if (lineNum >= MaxLines)
                            break;

                    }
                }
            }
            catch (Exception e)
            {
                // A read error is only traced; the counts gathered so far still decide. An
                // unreadable file leaves every count at -1, so ';' is returned.
                Trace.TraceError("Błąd podczas szukania separatora pliku CSV: " + e.ToString());
            }
            // obierz najkonsekwentniejszy separator
            int result = 0;
            // Example: the lines "a;b,c" and "d;e" give ';' a count of 1 on both (consistent) and
            // ',' counts of 1 then 0 (inconsistent), so ';' stays the result. Index 0 stays the
            // result even when ';' itself was inconsistent, unless another consistent candidate
            // has a higher count.
            for (int i = 1; i < possible.Length; i++)
            {
                // domyślnie pierwszy separator to ';', bo jest on oczekiwany przy 'pustych' plikach;
                // inny separator jest lepszy, jeżeli:
                // - posiada cechę równej ilości w wierszach
                // - oraz liczba separatorów w tym przypadku jest wyższa
                if (pcolumnIntegrity[i] && maxColumns[i] > maxColumns[result])
                    result = i;
            }
            Trace.TraceInformation("Wykrywanie domyślnego separatora: " + possible[result]);
            return possible[result];
        }

        internal static byte[] ToBinary(string path)
        {
            // Loads the whole file into one array; a missing or locked file throws to the caller,
            // and files over int.MaxValue bytes are rejected before allocation.
            using (FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // 2GB files are enough
                if (source.Length > int.MaxValue)
                    throw new Exception("Too big plugin!!");

                byte[] buffer = new byte[source.Length];
                source.Read(buffer, 0, (int)source.Length);
                return buffer;
            }
        }

        internal static void SaveBinary(string tmpFileName, byte[] p)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal static string CreateTempFile(string name, string ext)
        {
            // The name is cleaned first, so null becomes "" and '-' or '/' become '_'.
            name = ToProperFileName(name);

            string fname = Path.Combine(Path.GetTempPath(), name + "." + ext);
            int number = 0;
            // Looks for a free name by appending _0, _1 and so on: if "raport.pdf" exists,
            // "raport_0.pdf" is tried next. Only the path is returned; no file is created here.
            while (File.Exists(fname))
            {
                fname = Path.Combine(Path.GetTempPath(), name + "_" + number++ + "." + ext);
            }

            return fname;
        }

        internal static string GetLogFilePath()
        {
            try
            {
                // The date, in yyyy_MM_dd form, is part of the name, so each day gets its own log
                // file.
                string name = "selvario_" + DateTime.Now.ToString("yyyy_MM_dd") + ".log";
                // katalog musi być zapisywalny dla kazdego
                string directory = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // podkatalog programu pod katalogiem AppData
                directory = Path.Combine(directory, Application.ProductName);
                // dodaj katalog
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                // kompletna nazwa pliku
                directory = Path.Combine(directory, name);

                return directory;
            }
            catch (Exception e)
            {
                // The fallback name carries no date, so every day shares one file in the current
                // working directory.
                Trace.TraceError("Nie udało się utworzyć pliku logów w katalogu %CommonApplicationData%: " + e);
                // nie udało się - utwórz w katalogu programu
                return Path.Combine(Environment.CurrentDirectory, "selvario.log");
            }
        }

        internal static string GetTempFileName()
        {
            // Shorthand that only builds a unique path, without creating the file.
            return GetTempFileName(false);
        }

        internal static string GetTempFileName(bool create)
        {
            // A GUID name makes clashes practically impossible; when create is set, an empty file
            // is created and closed at once so the name exists on disk.
            string name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".tmp");
            if (create)
            {
                using (var fs = File.Create(name))
                {
                    // just create
                }
            }

            return name;
        }

        #endregion
    }

    
    
}
