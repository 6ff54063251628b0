/*
 * Lets the user assign, clear or reset keyboard shortcuts of menu entries shown in a tree.
 * InitTree reads the menu rows for the current user and active modules, links them under a
 * data-less root keyed -1, and FillTree turns them into TreeNodes whose Tag holds the
 * MenuDataObject. Selecting a node runs OnSelected, which sets the Assign and Clear buttons from
 * the entry's shortcut type. A captured key is validated, checked against reserved and existing
 * shortcuts, stored through SelvaRioDAO and applied to the main form. Closing the form asks
 * ShrotcutsManager to reload shortcuts.
 */
using magazyn.Commons.DataStructures;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Modules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Settings
{
    public partial class frmShortcutKeys : Form
    {
        private IContainer components;
        private TreeView treMenuItems;
        private TextBox txtShortcut;
        private Label label1;
        private Button btnSave;
        private Button btnClose;
        private ErrorProvider errorP;
        private Button btnDefault;
        private Button btnClear;

        public frmShortcutKeys()
        {
            InitializeComponent();

            T.Translate(this);
        }

        /// <summary>
        /// The tree is filled first, so OnSelected can then set the buttons; with no node selected
        /// both stay disabled.
        /// </summary>
        private void frmShortcutKeys_Load(object sender, EventArgs e)
        {
            //wczytanie wszystkich itemów
            InitTree();

            //odpali procedure onSelected - ustawia dostępność przycisków dla wybranej pozycji
            OnSelected();
        }

        #region Events
        /// <summary>
        /// Checks run in order: text present, proper key, not reserved, node selected, then
        /// Menu.ShortcutExists.sql; only after all pass is the key saved and applied.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            errorP.Clear();

            if (String.IsNullOrEmpty(txtShortcut.Text))
                return;

            KeysConverter converter = new KeysConverter();
            // The text is produced by KeysConverter in the KeyDown handler or OnSelected, so
            // converting it back gives the captured Keys value.
            Keys newShortcut = (Keys)converter.ConvertFromString(txtShortcut.Text);

            if (!IsProperShortcut(newShortcut))
            {
                MsgBox.ShowWarning("Użyto nieprawidłowego przycisku skrótu. Przy tworzeniu skrótów należy korzystać z przycisków funkcyjnych lub innych wraz z przyciskami Alt lub Ctrl");
                return;
            }

            if (IsReserved(newShortcut))
            {
                MsgBox.ShowWarning("Użyta kombinacja klawiszy jest zarezerwowana. Proszę użyć innej kombinacji.");
                return;
            }

            TreeNode node = treMenuItems.SelectedNode;
            if (node == null)
                return;            

            try
            {
                if (String.IsNullOrEmpty(txtShortcut.Text))
                {
                    MsgBox.ShowWarning("Nie wybrano żadnej kombinacji klawiszy");
                    errorP.SetError(txtShortcut, T.R("Nie wybrano żadnej kombinacji klawiszy"));

                    return;
                }

                MenuDataObject data = (MenuDataObject)node.Tag;
                data.Key = newShortcut;


                // The module flags and a null @Dedykowana match the ones used when loading the
                // tree; a count above 0 means the combination is taken and nothing is saved.
                if (db.SqlInt("Menu.ShortcutExists.sql", 
                        new SqlParameter("@Magazyn", ModuleManager.IsActive(ModuleCodes.Warehouse)),
                        new SqlParameter("@Faktury", ModuleManager.IsActive(ModuleCodes.Invoices)),
                        new SqlParameter("@Zamowienia", ModuleManager.IsActive(ModuleCodes.Orders)),
                        new SqlParameter("@Wypozyczalnia", ModuleManager.IsActive(ModuleCodes.Rental)),
                        new SqlParameter("@Rezerwacje", ModuleManager.IsActive(ModuleCodes.Reservations)),
                        new SqlParameter("@Dedykowana", DBNull.Value),
                        new SqlParameter("@MenuID", data.ID),
                        new SqlParameter("@Shortcut", data.Key)
                    ) > 0)
                {
                    MsgBox.ShowWarning("Taki skrót już istnieje. Wybierz inny skrót");
                    errorP.SetError(txtShortcut, T.R("Taki skrót już istnieje. Wybierz inny skrót"));

                    return;
                }

                // The key is stored before the main form tries to apply it, so a failure below
                // must write Keys.None back.
                SelvaRioDAO.Instance.UpdateShortcut(data);

                //metoda ma za zadanie przypisać nową kombinację klawiszy do odpowiedniej pozycji w menu / toolstrip(z poziomu mainFormProc)
                //zwraca true jeżeli udało się przypisać skrót
                if (Program.g_FormaGlowna.ShortcutKeyChanged(data))
                    node.Text = data.Name + " [" + data.Key.ToString() + "]";
                else
                {
                    // When the main form rejects the key, the stored shortcut is reset and the
                    // node label keeps its old text.
                    data.Key = Keys.None;
                    SelvaRioDAO.Instance.UpdateShortcut(data);

                    MsgBox.ShowWarning("Nie udało się zaktualizować skrótu. Użyto nieprawidłowego skrótu");
                }

                // Refreshes button states and shows the node's stored key in the box.
                OnSelected();
            }
            catch (Exception ex)
            {
                // Errors from the database or main form calls are shown with their message instead
                // of escaping the click handler.
                MsgBox.ShowError(ex, "Nie udało się przypisać skrótu: @1", ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtShortcut_KeyDown(object sender, KeyEventArgs e)
        {
            // The event is marked handled and the box shows key plus modifiers; Ctrl held with S
            // gives Keys.S | Keys.Control, shown by KeysConverter as "Ctrl+S".
            e.Handled = true;

            KeysConverter converter = new KeysConverter();
            
            txtShortcut.Text = converter.ConvertToString(e.KeyCode | e.Modifiers);
        }

        private void treMenuItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared before OnSelected so a node without a shortcut does not show the previous
            // node's key.
            txtShortcut.Text = "";

            OnSelected();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            TreeNode node = treMenuItems.SelectedNode;
            if (node == null)
                return;

            #region SQL

            MenuDataObject data = (MenuDataObject)node.Tag;
            // Clearing sets Keys.None, drops the bracketed key from the label, saves, and informs
            // the main form without checking its result.
            data.Key = Keys.None;
            node.Text = data.Name;

            SelvaRioDAO.Instance.UpdateShortcut(data);

            Program.g_FormaGlowna.ShortcutKeyChanged(data);

            #endregion

            txtShortcut.Text = "";

            OnSelected();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (MsgBox.ShowQuestion("Czy przywrócić domyślne ustawienia skrótów?") == System.Windows.Forms.DialogResult.Yes)
            {
                // SqlNonQuery returns false on failure, and db.LastError supplies the text shown.
                bool result = db.SqlNonQuery("Menu.DefaultShortcuts.sql");
                if (!result)
                {
                    MsgBox.ShowError("Nie udało się przywrócić domyślnych skrótów: @1", db.LastError);

                    return;
                }
                
                // Menus and toolbar are prepared again before the tree is rebuilt from the
                // database.
                Program.g_FormaGlowna.PrepareMenuAndToolbarShortcuts();

                // InitTree appends to the tree, so old nodes are removed first to avoid
                // duplicates.
                treMenuItems.Nodes.Clear();

                InitTree();
            }
        }
        #endregion
        #region Helpers
        private void OnSelected()
        {
            errorP.Clear();

            KeysConverter converter = new KeysConverter();
            TreeNode node = treMenuItems.SelectedNode;

            if (node == null)
                btnSave.Enabled = btnClear.Enabled = false;
            else
            {
                MenuDataObject data = (MenuDataObject)node.Tag;

                // Only Active and ActiveEvenIfNotVisible entries may take a shortcut; other types,
                // including NotVisible from a negative TypSkrotu, disable both buttons.
                if (data.ShortcutType == MenuShortcutTypes.ActiveEvenIfNotVisible || data.ShortcutType == MenuShortcutTypes.Active)
                {
                    btnSave.Enabled = true;

                    // Clear is enabled only when a key is set, and the box then shows that key.
                    if (data.Key > 0) //Keys.None = 0, jeżeli jest inne od None
                    {
                        txtShortcut.Text = converter.ConvertToString(data.Key);

                        btnClear.Enabled = true;
                    }
                    else
                        btnClear.Enabled = false;
                }
                else
                    btnSave.Enabled = btnClear.Enabled = false;
            }
        }

        /// <summary>
        /// ctrl + p, ctrl + alt + t, shift + ctrl + alt + l, shift + ctrl + alt + z
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool IsReserved(Keys key)
        {
            // Whole values are compared, so extra modifiers give a different key: Ctrl+Shift+P
            // matches none of these checks.
            if ((Keys.P | Keys.Control) == key)
                return true;
            if ((Keys.T | Keys.Control | Keys.Alt) == key)
                return true;
            if ((Keys.L | Keys.Shift | Keys.Control | Keys.Alt) == key)
                return true;
            if ((Keys.Z | Keys.Shift | Keys.Control | Keys.Alt) == key)
                return true;

            return false;
        }

        /// <summary>
        /// Accepts a bare function key, anything with Alt or Ctrl, or a function key with modifiers
        /// stripped: Ctrl+S passes by modifier, Shift+F5 passes only after stripping, Shift+S and a
        /// plain A fail.
        /// </summary>
        private bool IsProperShortcut(Keys key)
        {
            //jeżeli F1-F24 - przepuszczamy
            bool isF = (key >= Keys.F1 && key <= Keys.F24);

            //jeżeli jest wciśnięty którykolwiek z modifierów
            bool isModifier = (key & Keys.Alt) == Keys.Alt || (key & Keys.Control) == Keys.Control;

            //usunięcie bitów modifierów z wcisniętego przycisku
            key &= ~Keys.Alt;
            // Shift is also stripped, so Shift with a function key passes through the second range
            // check even though Shift alone does not count as a modifier.
            key &= ~Keys.Control;
            key &= ~Keys.Shift;

            //jeżeli F1 - F24 po usunięciu bitów
            bool isF2 = (key >= Keys.F1 && key <= Keys.F24);

            /*zezwalamy na skróty z F, skróty z Alt lub Ctrl oraz skróty,
             * które po usunięciu modifier'ów wciąż są skrótem z F*/
            return isF || isModifier || isF2;
        }

        private void InitTree()
        {
            //converter do wyświetlania skrótu jako String
            KeysConverter converter = new KeysConverter();

            //klasa pomocnicza do przechowywania "menu" w drzewie
            Dictionary<int, TreeDataNode> nodes = new Dictionary<int, TreeDataNode>();
            // Rows whose IDRodzica is -1 become children of this root, which holds no item.
            nodes[-1] = new TreeDataNode(null);

            using (dbReader dr = new dbReader("Menu.SelectShortcuts.sql",
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@Magazyn", ModuleManager.IsActive(ModuleCodes.Warehouse)),
                new SqlParameter("@Faktury", ModuleManager.IsActive(ModuleCodes.Invoices)),
                new SqlParameter("@Zamowienia", ModuleManager.IsActive(ModuleCodes.Orders)),
                new SqlParameter("@Wypozyczalnia", ModuleManager.IsActive(ModuleCodes.Rental)),
                new SqlParameter("@Rezerwacje", ModuleManager.IsActive(ModuleCodes.Reservations)),
                new SqlParameter("@Dedykowana", DBNull.Value)))
            {
                while (dr.Read())
                {
                    #region Read data
                    MenuDataObject item = new MenuDataObject();
                    item.ID = dr.ColumnInt("IDMenu");
                    item.Name = dr.Column("Nazwa");

                    int parentID = dr.ColumnInt("IDRodzica");
                    if (parentID != -1)
                        item.ParentID = parentID;
                    else 
                        item.ParentID = -1;

                    item.FormName = dr.Column("Klasa");
                    item.Condition = dr.Column("Warunek");
                    item.ValueIfFalse = dr.Column("WartoscFalse");
                    item.ValueIfTrue = dr.Column("WartoscTrue");
                    item.Variable = dr.Column("Zmienna");
                    item.Visible = dr.ColumnBool("Widocznosc");

                    int type = dr.ColumnInt("TypSkrotu");
                    // A negative TypSkrotu maps to NotVisible; other values are cast straight to
                    // the enum.
                    if (type < 0)
                        item.ShortcutType = MenuShortcutTypes.NotVisible;
                    else
                        item.ShortcutType = (MenuShortcutTypes)type;

                    int shortcut = dr.ColumnInt("Skrot");
                    // A Skrot of 0 or less leaves Key unassigned.
                    if (shortcut > 0)
                        item.Key = (Keys)shortcut;
                    #endregion

                    TreeDataNode node = new TreeDataNode(item);
                    // A repeated IDMenu replaces the earlier node; linking waits until all rows
                    // are read, so a child may come before its parent.
                    nodes[item.ID] = node;
                }
            }

            // The root has a null Item and is skipped here.
            foreach (TreeDataNode node in nodes.Values)
            {
                MenuDataObject obj = (MenuDataObject)node.Item;

                if (obj != null)
                {
                    // Each ParentID must be -1 or an IDMenu read above, or the dictionary indexer
                    // throws KeyNotFoundException.
                    nodes[obj.ParentID].Children.Add(node);
                }
            }

            FillTree(nodes[-1], null);
        }

        private void FillTree(TreeDataNode dataNode, TreeNode parent)
        {
            foreach (TreeDataNode child in dataNode.Children)
            {
                MenuDataObject item = (MenuDataObject)child.Item;
                // A hidden entry is skipped together with its whole subtree unless its type is
                // ActiveEvenIfNotVisible.
                if (!item.Visible && item.ShortcutType != MenuShortcutTypes.ActiveEvenIfNotVisible)
                    continue;

                KeysConverter converter = new KeysConverter();

                TreeNode node = new TreeNode(T.R(item.Name));
                node.Tag = item;

                // With a key set, the label becomes the translated name followed by the key in
                // brackets, e.g. "Name [Ctrl+S]".
                if (item.Key != Keys.None)
                    //KeysConverter - keys enum do stringa
                    node.Text = T.R(item.Name) + " [" + converter.ConvertToString(item.Key) + "]";

                if (parent == null)
                    treMenuItems.Nodes.Add(node);
                else
                    parent.Nodes.Add(node);

                // Recursion depth follows the depth of the menu hierarchy.
                FillTree(child, node);
            }
        }
        #endregion

        private void frmShortcutKeys_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs however the form is closed, so shortcut changes made here are always followed
            // by a reload.
            ShrotcutsManager.Instance.ReloadShortcuts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtShortcut is read-only, so its text comes from the handlers; errorP is created in
        /// components and disposed with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmShortcutKeys));
            this.treMenuItems = new TreeView();
            this.txtShortcut = new TextBox();
            this.label1 = new Label();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.errorP = new ErrorProvider(this.components);
            this.btnDefault = new Button();
            this.btnClear = new Button();
            ((ISupportInitialize)(this.errorP)).BeginInit();
            this.SuspendLayout();
            // 
            // treMenuItems
            // 
            this.treMenuItems.HideSelection = false;
            this.treMenuItems.Location = new Point(12, 12);
            this.treMenuItems.Name = "treMenuItems";
            this.treMenuItems.Size = new Size(285, 296);
            this.treMenuItems.TabIndex = 0;
            this.treMenuItems.AfterSelect += new TreeViewEventHandler(this.treMenuItems_AfterSelect);
            // 
            // txtShortcut
            // 
            this.txtShortcut.BackColor = SystemColors.Window;
            this.txtShortcut.Location = new Point(41, 327);
            this.txtShortcut.Name = "txtShortcut";
            this.txtShortcut.ReadOnly = true;
            this.txtShortcut.Size = new Size(175, 20);
            this.txtShortcut.TabIndex = 1;
            this.txtShortcut.KeyDown += new KeyEventHandler(this.txtShortcut_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(38, 311);
            this.label1.Name = "label1";
            this.label1.Size = new Size(81, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Przycisk skrótu:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(222, 325);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Przypisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(222, 395);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // errorP
            // 
            this.errorP.ContainerControl = this;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new Point(117, 354);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new Size(180, 23);
            this.btnDefault.TabIndex = 5;
            this.btnDefault.Text = "Przywróc ustawienia domyślne";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
            // 
            // btnClear
            // 
            this.btnClear.Image = Properties.Resources.Delete;
            this.btnClear.Location = new Point(12, 325);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(23, 23);
            this.btnClear.TabIndex = 6;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // frmShortcutKeys
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(309, 430);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtShortcut);
            this.Controls.Add(this.treMenuItems);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShortcutKeys";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zarządzanie przyciskami skrótów";
            this.Load += new EventHandler(this.frmShortcutKeys_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmShortcutKeys_FormClosing);
            ((ISupportInitialize)(this.errorP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
