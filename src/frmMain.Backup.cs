/*
 * Backs up and restores the program's SQL Server database with T-SQL BACKUP and RESTORE, rebuilds
 * the user-defined parts of the main menu, and locks the session until someone logs in again.
 * Backup and restore share the archive folder setting "ArchiwizacjaKatalog". A successful backup
 * stores "DataArchiwizacji", which the backup reminder measures from. Restore first closes all MDI
 * windows and runs on its own connection to master, with connection pools cleared before and
 * after. It then reloads the cache, the settings and the warehouse. The menu rebuilders delete
 * what an earlier call added, so they can run again at any time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
        // Czas wykonania BACKUP/RESTORE [s]: kopia dużej bazy trwa dłużej niż zwykłe zapytanie.
        private const int BackupTimeout = 3600;

        #region Archiwizacja / dearchiwizacja

        /// <summary>
        /// Tworzy kopię zapasową bazy (BACKUP DATABASE ... TO DISK) w katalogu archiwizacji.
        /// Przy zamykaniu programu (<paramref name="przyZamykaniu"/>) używa katalogu z ustawień bez
        /// pytania, o ile ten istnieje; z menu zawsze daje wybrać katalog.
        /// </summary>
        private void UtworzBackup(bool przyZamykaniu)
        {
            string katalog = Ustawienia.WczytajUstawienie("ArchiwizacjaKatalog");
            // The folder dialog is skipped only when closing and the saved folder is set and
            // exists. From the menu, or when the saved folder is gone, the user must pick a
            // folder, and cancelling leaves without a backup.
            if (!przyZamykaniu || Str.IsEmpty(katalog) || !Directory.Exists(katalog))
            {
                // The saved folder is pre-selected only if it still exists, so the dialog never
                // starts at a missing path.
                if (!Str.IsEmpty(katalog) && Directory.Exists(katalog))
                    utworzBackupDialog.SelectedPath = katalog;
                if (utworzBackupDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                katalog = utworzBackupDialog.SelectedPath;
            }

            string nazwaBazy = DatabaseManager.GetDbName();
            // The file name is the database name plus a timestamp to the second
            // (yyyy-MM-dd_HH-mm-ss), so backups taken in different seconds get different files and
            // sort by time.
            string plik = Path.Combine(katalog, nazwaBazy + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".bak");

            Cursor = Cursors.WaitCursor;
            try
            {
                // Identifiers cannot be passed as parameters, so the database name is quoted by
                // NawiasyNazwy while the path goes in as @Plik. WITH INIT overwrites the backup
                // sets already in the target file instead of appending to them.
                string sql = "BACKUP DATABASE " + NawiasyNazwy(nazwaBazy) + " TO DISK = @Plik WITH INIT";
                if (!db.SqlNonQueryQ(sql, BackupTimeout, db.Par("@Plik", plik)))
                {
                    MsgBox.ShowError("Nie udało się utworzyć kopii zapasowej bazy danych: @1", db.LastError);
                    return;
                }
                // The date is stored only after success, because CheckIfCreateBackup counts the
                // next due time from this value.
                Ustawienia.ZapiszUstawienie(db.ToString(DateTime.Now), "DataArchiwizacji");
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // When closing, only the success message is suppressed; a failure was already reported
            // above.
            if (!przyZamykaniu)
                MsgBox.ShowInfo("Kopia zapasowa bazy danych została zapisana w pliku: @1", plik);
        }

        /// <summary>
        /// Przywraca bazę z pliku kopii (.bak) wybranego z katalogu dearchiwizacji: RESTORE DATABASE
        /// ... WITH REPLACE na połączeniu z bazą master, z plikami bazy przeniesionymi w miejsce
        /// plików obecnej bazy. Potem baza jest sprawdzana i magazyn otwierany na nowo.
        /// </summary>
        private void PrzywrocBackup()
        {
            string katalog = Ustawienia.WczytajUstawienie("ArchiwizacjaKatalog");
            if (!Str.IsEmpty(katalog) && Directory.Exists(katalog))
                przywrocBackupDialog.SelectedPath = katalog;
            if (przywrocBackupDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // Newest first, so pliki[0] is the most recent backup, which is used directly when it
            // is the only file.
            List<FileInfo> pliki = new DirectoryInfo(przywrocBackupDialog.SelectedPath).GetFiles("*.bak")
                .OrderByDescending(f => f.LastWriteTime).ToList();
            if (pliki.Count == 0)
            {
                MsgBox.ShowWarning("W katalogu @1 nie ma plików kopii zapasowej (*.bak).", przywrocBackupDialog.SelectedPath);
                return;
            }

            string plik = pliki[0].FullName;
            // The chooser appears only for more than one file; each entry shows the name and
            // modification time and carries the full path as its value.
            if (pliki.Count > 1)
            {
                frmComboInput wybor = new frmComboInput(T.R("Przywracanie kopii zapasowej"), T.R("Plik kopii zapasowej:"));
                foreach (FileInfo f in pliki)
                    wybor.AddItem(f.Name + " (" + f.LastWriteTime.ToString("yyyy-MM-dd HH:mm") + ")", f.FullName);
                if (wybor.ShowDialog(this) != DialogResult.OK)
                    return;
                plik = wybor.GetSelectedValue<string>();
            }

            if (MsgBox.ShowQuestion("Wszystkie dane w bieżącej bazie zostaną zastąpione danymi z kopii @1. Czy kontynuować?", Path.GetFileName(plik)) != DialogResult.Yes)
                return;

            // All MDI windows must close before the database is replaced; if this returns false,
            // the restore stops before anything has changed.
            if (!ZamknijWszystkieOknaMDI())
                return;

            Cursor = Cursors.WaitCursor;
            try
            {
                string nazwaBazy = DatabaseManager.GetDbName();
                string mdf = DatabaseManager.GetROWSFileName();
                string ldf = DatabaseManager.GetLOGFileName();
                // The logical file names are read from the backup itself for the MOVE clauses,
                // which put the restored files at the current database's physical paths.
                string mdfLogiczna = DatabaseManager.GetMdfLogicalFileNameFromBAK(plik);
                string ldfLogiczna = DatabaseManager.GetLdfLogicalFileNameFromBAK(plik);

                KA.UsunLicencje();

                // A database cannot be restored over a connection that is using it, so a copy of
                // the connection string targets master and drops AttachDBFilename. The pools are
                // cleared so that idle pooled connections of this process release the database.
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(DatabaseManager.WczytajConnectionString());
                csb.InitialCatalog = "master";
                csb.AttachDBFilename = "";
                SqlConnection.ClearAllPools();

                string nazwa = NawiasyNazwy(nazwaBazy);
                // Single-user mode with ROLLBACK IMMEDIATE disconnects other sessions, WITH
                // REPLACE overwrites the existing database, and the last statement restores
                // multi-user mode. Each MOVE clause is added only when both its logical name and
                // its target path are non-empty.
                string sql = "ALTER DATABASE " + nazwa + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;" + Environment.NewLine
                    + "RESTORE DATABASE " + nazwa + " FROM DISK = @Plik WITH REPLACE"
                    + (Str.IsEmpty(mdfLogiczna) || Str.IsEmpty(mdf) ? "" : ", MOVE @MdfLogiczna TO @Mdf")
                    + (Str.IsEmpty(ldfLogiczna) || Str.IsEmpty(ldf) ? "" : ", MOVE @LdfLogiczna TO @Ldf") + ";" + Environment.NewLine
                    + "ALTER DATABASE " + nazwa + " SET MULTI_USER;";

                bool ok;
                using (SqlConnection conn = new SqlConnection(csb.ConnectionString))
                {
                    conn.Open();
                    // All five parameters are always supplied, with nulls turned into empty
                    // strings, even when a MOVE clause was left out of the batch.
                    ok = db.SqlNonQueryQC(conn, sql, BackupTimeout,
                        db.Par("@Plik", plik), db.Par("@MdfLogiczna", mdfLogiczna ?? ""), db.Par("@Mdf", mdf ?? ""),
                        db.Par("@LdfLogiczna", ldfLogiczna ?? ""), db.Par("@Ldf", ldf ?? ""));
                }
                // The pools are cleared again so that later connections are opened fresh against
                // the restored database.
                SqlConnection.ClearAllPools();

                if (!ok)
                {
                    MsgBox.ShowError("Nie udało się przywrócić kopii zapasowej bazy danych: @1", db.LastError);
                    return;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się przywrócić kopii zapasowej bazy danych: @1", ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            MsgBox.ShowInfo("Przywrócono bazę danych z kopii @1.", Path.GetFileName(plik));
            // After success, the cache and the settings are reloaded from the restored data, and
            // the warehouse is reopened with selection and login forced.
            db.ClearCache();
            Ustawienia.WczytajUstawieniaZBazy();
            OpenWarehouse(true, true);
        }

        /// <summary>
        /// Trims brackets from both ends, doubles any remaining "]" and wraps the result in
        /// brackets, so a name that is already bracketed is not wrapped twice. For example,
        /// "[Magazyn]" stays "[Magazyn]", "a]b" becomes "[a]]b]" and null becomes "[]".
        /// </summary>
        private static string NawiasyNazwy(string nazwa)
        {
            return "[" + (nazwa ?? "").Trim('[', ']').Replace("]", "]]") + "]";
        }

        #endregion

        #region Menu budowane w czasie pracy

        /// <summary>
        /// Odbudowuje pozycje raportów dedykowanych w menu Raporty › Raporty dedykowane (za
        /// separatorem). Nazwa pozycji jest zmienną uprawnień raportu, tekst jest nazwą raportu,
        /// po której DedicatedReportItem_Click go odszukuje.
        /// </summary>
        private void ReloadDedicatedReportsMenuItems()
        {
            // Everything after the separator was added by an earlier call, so the loop keeps
            // deleting at separator + 1 until only the fixed items are left.
            int separator = mnuDedicatedReports.DropDownItems.IndexOf(toolStripSeparatorDedCols);
            while (mnuDedicatedReports.DropDownItems.Count > separator + 1)
                mnuDedicatedReports.DropDownItems.RemoveAt(separator + 1);

            // On this early return, and on the error return below, the menu stays empty but the
            // separator's visibility is left as it was.
            if (!UstawieniaSieci.IsConnectedToDB)
                return;

            List<string> nazwy;
            try
            {
                nazwy = DedicatedReportsDAO.Instance.GetNames();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("Nie udało się wczytać raportów dedykowanych: " + ex);
                return;
            }

            // Names are sorted by the current culture, ignoring case, so the menu order does not
            // depend on the order the DAO returns.
            nazwy.Sort(StringComparer.CurrentCultureIgnoreCase);
            foreach (string nazwa in nazwy)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(nazwa);
                item.Name = DedicatedReportsHelper.GetMenuItemName(nazwa);
                item.Click += new EventHandler(DedicatedReportItem_Click);
                mnuDedicatedReports.DropDownItems.Add(item);
            }
            // The separator is shown only when at least one report was added.
            toolStripSeparatorDedCols.Visible = nazwy.Count > 0;
        }

        /// <summary>
        /// Dodaje na końcu menu Dokumenty pozycje typów dokumentów zdefiniowanych przez
        /// użytkownika (nie-podstawowych). Pozycja niesie swój DocumentType w Tag, który
        /// UserDocumentTypeMenuItem_Click otwiera.
        /// </summary>
        private void ReloadDocumentsMenuItems()
        {
            ToolStripItemCollection items = magazynToolStripMenuItem.DropDownItems;
            // The loop walks backwards so that RemoveAt never shifts items it has not visited yet.
            // Only items tagged with a DocumentType and the separator tagged "UserDocumentTypes"
            // are removed, so repeated calls never duplicate entries.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].Tag is DocumentType || (items[i] is ToolStripSeparator && "UserDocumentTypes".Equals(items[i].Tag)))
                    items.RemoveAt(i);
            }

            if (!UstawieniaSieci.IsConnectedToDB || Ustawienia.IdUzytkownika < 0)
                return;

            // Only non-basic types are listed; when there are none, not even the separator is
            // added.
            List<DocumentType> typy = DocumentTypeManager.Instance.AvailableTypes.Where(t => !t.IsBasicType()).ToList();
            if (typy.Count == 0)
                return;

            items.Add(new ToolStripSeparator() { Tag = "UserDocumentTypes" });
            foreach (DocumentType typ in typy)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(typ.Name);
                item.Tag = typ;
                // The items stay disabled while no warehouse is open.
                item.Enabled = Magazyny.AktualnyMagazyn != null;
                item.Click += new EventHandler(UserDocumentTypeMenuItem_Click);
                items.Add(item);
            }
        }

        private void DocumentTypeManager_DocumentTypesReloaded(object sender, EventArgs e)
        {
            // The event can arrive on another thread. BeginInvoke re-raises it asynchronously on
            // the UI thread, and the menu is rebuilt only there.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<EventArgs>(DocumentTypeManager_DocumentTypesReloaded), sender, e);
                return;
            }
            ReloadDocumentsMenuItems();
        }

        private void frmMain_MdiChildActivate(object sender, EventArgs e)
        {
            RefreshTabBar();
        }

        #endregion

        #region Blokada sesji

        /// <summary>
        /// Blokuje sesję (brak aktywności albo zablokowanie stacji): okna zostają, ale praca jest
        /// możliwa dopiero po ponownym zalogowaniu. Zalogowanie innego użytkownika zamyka okna i
        /// przełącza użytkownika; rezygnacja kończy program.
        /// </summary>
        private void LockSession()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LockSession));
                return;
            }
            // The flag stops a second trigger from stacking another login dialog while one is
            // open. When no user is logged in, there is nothing to lock.
            if (m_isSessionLocked || Ustawienia.IdUzytkownika < 0)
                return;

            m_isSessionLocked = true;
            try
            {
                var f = new Forms.Users.frmLogin(T.R("Sesja została zablokowana. Zaloguj się ponownie."));
                // Cancelling the login ends the program; ShowCloseMonit is cleared before Close.
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    ShowCloseMonit = false;
                    Close();
                    return;
                }

                // The same user simply resumes with all windows kept. A different user replaces
                // the current one only after every MDI window has closed, and the controls are
                // then set up again for that user.
                if (f.UserID != Ustawienia.IdUzytkownika)
                {
                    if (!ZamknijWszystkieOknaMDI())
                    {
                        ShowCloseMonit = false;
                        Close();
                        return;
                    }
                    Ustawienia.IdUzytkownika = f.UserID;
                    UstawWidocznoscKontrolek();
                }
            }
            finally
            {
                // This runs on every exit path, so the flag is always released and the activity
                // monitor is reset.
                m_isSessionLocked = false;
                UserActivityMonitor.Instance.Reset();
            }
        }

        #endregion
    }
}
