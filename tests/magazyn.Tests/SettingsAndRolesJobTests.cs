/*
 * Drives the main window's settings, role and shortcut windows through handlers called by name,
 * using the Call and Field helpers. Each test checks both the state of their controls and what
 * they write to the database. Tests that open the settings window first make a fresh frmMain the
 * value of Program.g_FormaGlowna and run its database version update. They then let
 * SettingsAndServiceJobTests.Answering reply to the modal dialogs, returning false from the answer
 * callback for any form they leave to its default answers. The previous main window, the company
 * record, the document type blockade, the dedicated columns, the shortcut and the current user id
 * are put back in finally blocks, because the database is shared.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Settings;
using magazyn.Forms.Users;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>Company data of Program › Ustawienia, a role's rights on the main menu, the role window, shortcut keys.</summary>
    [Collection("Database")]
    public class SettingsAndRolesJobTests
    {
        public SettingsAndRolesJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void CompanyDataEditedInSettingsIsSavedAndReadBackForJpk()
        {
            // The whole company record is read before the change so the finally block can save it
            // back unchanged.
            Contractor before = ContractorDAO.Instance.GetFirm();
            string name = Unique("Firma");
            frmMain main0 = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    main.KontrolaWersji.AktualizujBazeDanych();
                    SettingsAndServiceJobTests.Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        // The question about network work is answered No; every other form except
                        // frmUstawienia keeps Answering's default reply.
                        if (f is MsgBox && ((MsgBox)f).Message.Contains("pracy sieciowej"))
                        {
                            f.DialogResult = DialogResult.No;
                            return true;
                        }
                        if (!(f is frmUstawienia)) return false;
                        Field<TextBox>(f, "txtNazwaFirmy").Text = name;     // Firma tab, as typed
                        Field<TextBox>(f, "txtNIP").Text = "7740001454";
                        // btnOK_Click is called directly to save the changes. DialogResult is then
                        // set to Cancel so the modal window closes and Answering's action can
                        // return.
                        Call(f, "btnOK_Click", f, EventArgs.Empty);
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                }
                // The new values are read through ContractorDAO and through Ustawienia.Firm. No
                // reload is called between the save and these checks, so the save itself must
                // update the settings' copy.
                Assert.Equal(name, ContractorDAO.Instance.GetFirm().Name);
                Assert.Equal("7740001454", Ustawienia.Firm.Nip);                 // what the JPK wizard and KSeF read
            }
            finally
            {
                Program.g_FormaGlowna = main0;
                ContractorDAO.Instance.SaveFirm(before);
                // The settings are reloaded after the restore so the in-memory company data
                // matches the record saved back.
                Ustawienia.WczytajUstawieniaZBazy();
            }
        }

        /// <summary>Program › Ustawienia › Dokumenty, "Wydanie zewnętrzne": its options' check boxes are as wide as their texts.</summary>
        [Fact]
        public void DocumentOptionsOfAnIssueShowWhole()
        {
            // Collects the texts of check boxes narrower than their preferred width, that is,
            // boxes whose caption would be cut.
            var cut = new System.Collections.Generic.List<string>();
            int shown = 0;
            frmMain main0 = Program.g_FormaGlowna;
            using (var main = new frmMain())
            {
                Program.g_FormaGlowna = main;
                main.KontrolaWersji.AktualizujBazeDanych();
                SettingsAndServiceJobTests.Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                {
                    if (!(f is frmUstawienia)) return false;
                    Field<TabControl>(f, "tabMain").SelectedTab = Field<TabPage>(f, "tabDocuments");
                    var types = Field<ListBox>(f, "lbDocumentTypes");
                    // FirstOrDefault leaves the selection null when the type is missing. In that
                    // case the check on shown below catches it.
                    types.SelectedItem = types.Items.Cast<object>().FirstOrDefault(t => t.ToString() == "Wydanie zewnętrzne");
                    var options = Field<TableLayoutPanel>(f, "tblDocumentOptions").Controls.OfType<CheckBox>().ToList();
                    // The count is checked as non-zero afterwards, so an empty options panel
                    // cannot pass the Assert.Empty check without testing anything.
                    shown = options.Count;
                    // PreferredSize.Width is the width a check box needs to show its whole text.
                    // Any box narrower than that cuts its caption.
                    cut.AddRange(options.Where(c => c.Width < c.PreferredSize.Width).Select(c => c.Text));
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
            }
            Program.g_FormaGlowna = main0;
            Assert.NotEqual(0, shown);
            Assert.Empty(cut);
        }

        /// <summary>Program › Ustawienia › Dokumenty, "Przecena" stored blocked from day 45 of the month: its options load, the day shows 31.</summary>
        [Fact]
        public void DocumentTypeBlockedFromADayPast31ShowsDay31()
        {
            // Starts at -1, which no day shows, so a window that never sets the value fails the
            // check.
            decimal shown = -1;
            Exception thrown = null;
            frmMain main0 = Program.g_FormaGlowna;
            DocumentType repricing = DocumentTypeManager.Instance[RRM.Przecena];
            // The type and value of the blockade are copied before the change so the finally block
            // can store them back.
            var before = new { repricing.BlockadeType, repricing.BlockadeValue };
            // Writes both columns for the repricing type and then reloads the document types, so
            // both the manager and the settings window read the stored values.
            Action<object, int> store = (type, value) =>
            {
                db.SqlNonQueryQ("UPDATE dbo.RodzajRuchuMagazynowego SET BlockadeType = @T, BlockadeValue = @V WHERE IDRodzajuRuchuMagazynowego = @ID",
                    new SqlParameter("@T", type), new SqlParameter("@V", value), new SqlParameter("@ID", repricing.Id));
                DocumentTypeManager.Instance.ReloadDocumentTypes();
            };
            // Day 45 is past the end of any month. The window is expected to clamp it, so 45 shows
            // as 31.
            store(BlockadeDocumentTypes.DayOfMonth, 45);
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    main.KontrolaWersji.AktualizujBazeDanych();
                    SettingsAndServiceJobTests.Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        if (!(f is frmUstawienia)) return false;
                        Field<TabControl>(f, "tabMain").SelectedTab = Field<TabPage>(f, "tabDocuments");
                        var types = Field<ListBox>(f, "lbDocumentTypes");
                        // An exception from the selection is caught and kept rather than thrown
                        // inside the answered dialog. The window is still closed, and the failure
                        // is reported by Assert.Null after the window has returned.
                        try { types.SelectedItem = types.Items.Cast<object>().First(t => t.ToString() == "Przecena"); }
                        catch (Exception x) { thrown = x; }
                        shown = Field<NumericUpDown>(f, "numBlockDocumentDays").Value;
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                }
                Assert.Null(thrown);
                Assert.Equal(31m, shown);
            }
            finally
            {
                Program.g_FormaGlowna = main0;
                store(before.BlockadeType, before.BlockadeValue);
            }
        }

        /// <summary>Program › Ustawienia › Kolumny: a column's name typed longer than 20 characters is refused with the warning and keeps its name; a shorter one is saved.</summary>
        [Fact]
        public void DedicatedColumnNameLongerThan20IsRefused()
        {
            // Two unique names are used. The first, with a word appended, is the text the test
            // expects to exceed the 20-character limit; the second is short enough to be accepted.
            string name = Unique("Kolor"), renamed = Unique("Barwa");
            // The column is created on the Kontrahent table, the same table the combo box selects
            // below, so its row can be found by id.
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("Kontrahent", "String", name);
            var names = new System.Collections.Generic.List<string>();
            frmMain main0 = Program.g_FormaGlowna;
            try
            {
                using (var main = new frmMain())
                {
                    Program.g_FormaGlowna = main;
                    main.KontrolaWersji.AktualizujBazeDanych();
                    var messages = SettingsAndServiceJobTests.Answering(() => Call(main, "ustawieniaToolStripMenuItem_Click", main, EventArgs.Empty), answer: f =>
                    {
                        if (f is MsgBox && ((MsgBox)f).Message.Contains("pracy sieciowej"))
                        {
                            f.DialogResult = DialogResult.No;
                            return true;
                        }
                        if (!(f is frmUstawienia)) return false;
                        Field<TabControl>(f, "tabMain").SelectedTab = Field<TabPage>(f, "tabKolumny");
                        var table = Field<ComboBox>(f, "cmbDCTable");
                        table.SelectedItem = table.Items.Cast<DCTableItem>().Single(i => i.TableName == "Kontrahent");
                        var grid = Field<DataGridView>(f, "dgvDedicatedColumns");
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((DedicatedColumn)r.DataBoundItem).Id == id);
                        // The same row is edited twice. After each commit, the bound item's Name
                        // is recorded, so names ends as [original, renamed] when the first edit is
                        // refused and the second is accepted.
                        foreach (string typed in new[] { name + " zielony", renamed })
                        {
                            grid.CurrentCell = row.Cells["colName"];
                            // BeginEdit(true) opens the cell's editor with its text selected.
                            // EditingControl is only non-null while the cell is being edited.
                            grid.BeginEdit(true);
                            grid.EditingControl.Text = typed;                               // as typed
                            grid.EndEdit();                                                 // Enter
                            names.Add(((DedicatedColumn)row.DataBoundItem).Name);
                        }
                        f.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                    // Answering collects the texts of the message boxes it answered, and the
                    // refusal must be among them.
                    Assert.Contains(messages, m => m.Contains("Maksymalna długość nazwy kolumny dedykowanej to 20 znaków"));
                }
                Assert.Equal(new[] { name, renamed }, names);
            }
            finally
            {
                Program.g_FormaGlowna = main0;
                // The columns are reloaded before the lookup so the list reflects the database.
                // Single throws if the column created above is already gone.
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent").Single(c => c.Id == id));
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        /// <summary>
        /// Depth-first search in pre-order: each node is tested before its children, and siblings
        /// in their order. The first node whose Text matches is returned, or null when none
        /// matches, so for duplicate texts the earlier branch wins.
        /// </summary>
        static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNode found = n.Text == text ? n : Node(n.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void NewRoleKeepsItsRowAndItsUserSeesOnlyTheGrantedMenus()
        {
            int roleID;
            using (var form = new frmRole())
            {
                // The form is shown so that its grid has rows to select.
                form.Show();
                var grid = Field<DataGridView>(form, "grdRoles");
                // A new role must come back selected in the grid by its own id. It must also
                // differ from role 1, which the administrator tests use.
                Call(form, "btnAdd_Click", form, EventArgs.Empty);
                roleID = Field<int>(form, "m_roleID");
                Assert.Equal(1, grid.SelectedRows.Count);
                Assert.Equal(roleID, (int)grid.SelectedRows[0].Cells[0].Value);
                Assert.NotEqual(1, roleID);
                Field<TextBox>(form, "txtRoleName").Text = Unique("Magazynier");
                // btnOK_Click saves the name while the rights are still unticked. The ticks below
                // are made afterwards, and the form is disposed without a second OK.
                Call(form, "btnOK_Click", form, EventArgs.Empty);              // rename: the role stays selected
                Assert.Equal(roleID, Field<int>(form, "m_roleID"));
                var tree = Field<TreeView>(form, "treRights");
                TreeNode documents = Node(tree.Nodes, "Dokumenty");
                documents.Checked = true;                                      // ticked by the user
                // The handler is called by hand with TreeViewAction.ByMouse, the action a user's
                // click reports. The rights checked later are saved only by these handler calls.
                Call(form, "treRights_AfterCheck", tree, new TreeViewEventArgs(documents, TreeViewAction.ByMouse));
                TreeNode delete = Node(tree.Nodes, "Usuń PZ");                  // an operation the code checks by name
                delete.Checked = false;
                Call(form, "treRights_AfterCheck", tree, new TreeViewEventArgs(delete, TreeViewAction.ByMouse));
            }
            // The login gets a unique text with its spaces removed. The user is bound to the new
            // role and is active.
            var user = new User { Name = Unique("Magazynier"), Login = Unique("m").Replace(" ", ""), RoleID = roleID, Active = true, LanguageID = 1 };
            user.ID = UserDAO.Instance.CreateUser(user);
            try
            {
                // The main window below reads the rights of this user. The finally block switches
                // back to user 1 even when an assertion fails.
                Ustawienia.IdUzytkownika = user.ID;
                using (var main = new frmMain())
                {
                    main.UstawWidocznoscKontrolek();
                    // Only menus granted under Dokumenty stay available or enabled; Raporty and
                    // Kontrahenci are hidden, and the product groups item is disabled. "Dodaj PZ"
                    // is allowed, while "Usuń PZ", unticked by hand, is denied.
                    Assert.True(Field<ToolStripMenuItem>(main, "magazynToolStripMenuItem").Available);
                    Assert.True(Field<ToolStripMenuItem>(main, "dostawyToolStripMenuItem").Enabled);
                    Assert.False(Field<ToolStripMenuItem>(main, "raportyToolStripMenuItem").Available);
                    Assert.False(Field<ToolStripMenuItem>(main, "kontrahenciToolStripMenuItem").Available);
                    Assert.False(Field<ToolStripMenuItem>(main, "mnuGrupyTowarow").Enabled);
                    Assert.True(PermissionsDAO.Instance.IsOperationAllowed("Dodaj PZ"));
                    Assert.False(PermissionsDAO.Instance.IsOperationAllowed("Usuń PZ"));
                }
            }
            finally
            {
                Ustawienia.IdUzytkownika = 1;
            }
        }

        [Fact]
        public void ShortcutSetInTheWindowReachesTheNestedMenuItemAtOnce()
        {
            frmMain main0 = Program.g_FormaGlowna;
            using (var main = new frmMain())
            using (var form = new frmShortcutKeys())
            {
                // The shortcut window applies its keys to Program.g_FormaGlowna, so the test's
                // main window is installed there first.
                Program.g_FormaGlowna = main;
                try
                {
                    Call(form, "frmShortcutKeys_Load", form, EventArgs.Empty);
                    var tree = Field<TreeView>(form, "treMenuItems");
                    tree.SelectedNode = Node(tree.Nodes, "Stany w aktywnym magazynie");
                    Field<TextBox>(form, "txtShortcut").Text = "Ctrl+Alt+F11";
                    // The shortcut is typed as text and saved. The nested menu item of the main
                    // window must then carry the parsed keys without any reload.
                    Call(form, "btnSave_Click", form, EventArgs.Empty);
                    Assert.Equal(Keys.Control | Keys.Alt | Keys.F11, Field<ToolStripMenuItem>(main, "stanMagazynuToolStripMenuItem").ShortcutKeys);
                }
                finally
                {
                    // btnClear_Click runs in finally on the node still selected, whether or not
                    // the assertion passed.
                    Call(form, "btnClear_Click", form, EventArgs.Empty);
                    Program.g_FormaGlowna = main0;
                }
            }
        }

        /// <summary>A role without the toolbar's right: its user's main window keeps the toolbar hidden although his setting shows it (shown empty, Mono threw on its zero height).</summary>
        [Fact]
        public void ToolbarStaysHiddenForARoleWithoutItsRight()
        {
            int roleID;
            using (var form = new frmRole())
            {
                form.Show();
                // A new role with nothing ticked has no right to the toolbar.
                Call(form, "btnAdd_Click", form, EventArgs.Empty);             // a new role: nothing ticked
                roleID = Field<int>(form, "m_roleID");
            }
            var user = new User { Name = Unique("Kasjer"), Login = Unique("k").Replace(" ", ""), RoleID = roleID, Active = true, LanguageID = 1 };
            user.ID = UserDAO.Instance.CreateUser(user);
            try
            {
                Ustawienia.IdUzytkownika = user.ID;
                // The user's own setting asks for the toolbar, so a hidden toolbar must come from
                // the role alone.
                Assert.True(Ustawienia.CurrentUser.UserSettings.ShowMainToolBar);
                using (var main = new frmMain())
                {
                    main.UstawWidocznoscKontrolek();
                    // the toolbar's own flag: Visible reads false in a main window not shown
                    Assert.False((bool)typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Field<ToolStrip>(main, "mainToolbar")));
                }
            }
            finally
            {
                Ustawienia.IdUzytkownika = 1;
            }
        }

        /// <summary>Pomoc › Funkcje dedykowane "log": the log file stamps a line of 00:30 with 00:30, not 12:30.</summary>
        [Fact]
        public void LogFileStampsHalfPastMidnightAsZeroHour()
        {
            // The "log" code is run through the main window's handler so that a FileTraceListener
            // is installed.
            using (var main = new frmMain())
                SettingsAndServiceJobTests.Answering(() => Call(main, "mnuFunkcjeDedykowane_Click", main, EventArgs.Empty), "log");
            // Single requires exactly one file listener among the trace listeners.
            FileTraceListener log = Trace.Listeners.OfType<FileTraceListener>().Single();
            try
            {
                var at = new TraceEventCache();
                // The event cache's private time is set to 00:30 today in local time, stored as
                // UTC. Without it, the cache would take the current time. A 12-hour hour format
                // would print this time as 12:30:00.
                typeof(TraceEventCache).GetField("dateTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(at, DateTime.Today.AddMinutes(30).ToUniversalTime());
                string text = Unique("Zapis");
                log.TraceEvent(at, "magazyn", TraceEventType.Information, 0, text);
                log.Flush();
                // FileShare.ReadWrite lets the test read the file while the listener still holds
                // it open.
                using (var reader = new StreamReader(new FileStream(FileUtils.GetLogFilePath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd") + " 00:30:00", reader.ReadToEnd().Split('\n').Last(l => l.Contains(text)));
            }
            finally
            {
                // The listener is removed and disposed so later tests do not keep writing to the
                // log file.
                Trace.Listeners.Remove(log);
                log.Dispose();
            }
        }
    }
}
