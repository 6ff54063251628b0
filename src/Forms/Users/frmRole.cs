/*
 * Manages roles in two linked views: a grid of roles and a checkbox tree of menu permissions for
 * the selected role. The tree is built once on load from the menu rows of the active modules,
 * linked through m_mapMenuIdToTreeDataNode, whose key -1 is a root with no item. Selecting a grid
 * row sets m_roleID and re-checks the tree from that role's stored permissions. User checks and
 * unchecks are written to the database at once, node by node. Menu entries flagged for dedicated
 * permissions are drawn pink and lose their children; for them the matching form class is created
 * by reflection, and its control settings are compared and saved when it closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using magazyn.Commons.DataStructures;
using magazyn.Forms.Base;

using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Managers;
using System.Diagnostics;
using magazyn.Logika.Modules;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Permissions;

using System.Reflection;
using Assembly = System.Reflection.Assembly;

namespace magazyn.Forms.Users
{
    public partial class frmRole : SelvaRioForm
    {
        /// <summary>
        /// CheckByPermissions only sets Checked from a list of menu IDs and writes nothing;
        /// CheckAll and UnCheckAll also persist each node for m_roleID.
        /// </summary>
        private enum CheckTreeMode { CheckAll, UnCheckAll, CheckByPermissions };
        /// <summary>
        /// Menu ID to data node, key -1 being the root whose Item is null and whose children are
        /// the top-level entries. It is kept after loading so a node's children can be rebuilt when
        /// its dedicated flag is cleared.
        /// </summary>
        private Dictionary<int, TreeDataNode> m_mapMenuIdToTreeDataNode;
        /// <summary>
        /// Form permissions loaded when a dedicated-permissions form is opened; the closing handler
        /// compares them with what the form generates to decide whether anything changed.
        /// </summary>
        private FormPermissionsData m_fpData;

        //----------------------------------------------------------------------

        private int m_roleID = -1;
        /// <summary>
        /// m_roleID is -1 while no role is selected, and each handler that writes permissions or
        /// names returns early in that case.
        /// </summary>
        private PermissionsDAO m_dao = PermissionsDAO.Instance;

        //----------------------------------------------------------------------

        public frmRole()
        {
            InitializeComponent();
            T.Translate(this);
        }

        //----------------------------------------------------------------------
        // zdarzenia
        //----------------------------------------------------------------------

        private void frmRole_Load(object sender, EventArgs e)
        {
            // The grid is bound first so the end of InitPermissionsTree can find the selected row
            // and check the tree; any SelectionChanged raised during binding ran against a still
            // empty tree.
            RefreshRolesGrid();
            InitPermissionsTree();
        }

        //----------------------------------------------------------------------

        private void frmRole_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only when the window was opened as an MDI child of frmMain; it then calls that
            // form's UstawWidocznoscKontrolek.
            if (MdiParent is frmMain)
                ((frmMain)MdiParent).UstawWidocznoscKontrolek();
        }

        //----------------------------------------------------------------------

        private void frmRole_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler even while a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        //----------------------------------------------------------------------

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Every new role starts with the same translated placeholder name, so a second Add is
            // refused while a role with that name still exists; the -1 passed to the uniqueness
            // check excludes no role.
            string nazwa = T.R("Nowa rola...");

            // sprawdzenie czy istnieje już rola o podanej nazwie
            if (!m_dao.IsRoleNameUnique(nazwa, -1))
            {
                MsgBox.ShowWarning("Istnieje już rola o podanej nazwie.");
                return;
            }
            try
            {
                // Reselecting the new ID raises SelectionChanged, which loads the role's (empty)
                // permissions and name.
                int id = m_dao.CreateRole(nazwa);
                this.RefreshRolesGrid(id);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć nowej roli: @1", ex.Message);
            }
        }

        //----------------------------------------------------------------------

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_roleID < 0)
                return;

            // The role with ID 1 is never deleted.
            if (m_roleID == 1)
            {
                MsgBox.ShowWarning("Nie można usuwać roli administratora.");
                return;
            }

            try
            {
                // Any exception, not only a database dependency, ends in the same warning and is
                // otherwise discarded.
                m_dao.DeleteRole(m_roleID);
                this.RefreshRolesGrid();
            }
            catch
            {
                MsgBox.ShowWarning("Nie udało się usunąć roli z powodu zależności w bazie.");
            }
        }

        //----------------------------------------------------------------------

        private void treRights_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checked values set from code raise AfterCheck with TreeViewAction.Unknown, so only a
            // user's own click or key press cascades and writes to the database, and the cascade
            // below does not re-enter this handler.
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                // Starting at the clicked node, the whole subtree gets its new state and each node
                // is persisted; for a node with two children and one grandchild that is four
                // writes. A check also marks and saves the direct parent, one level only; an
                // uncheck leaves ancestors alone.
                CheckTree(e.Node, null, e.Node.Checked ? CheckTreeMode.CheckAll : CheckTreeMode.UnCheckAll);
                if (e.Node.Checked) 
                    CheckParent(e.Node);
            }
        }

        //----------------------------------------------------------------------

        private void grdRoles_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1; column 0 of the bound query holds the
            // role ID.
            if (grdRoles.SelectedRows.Count == 1)
            {
                m_roleID = (int)grdRoles.SelectedRows[0].Cells[0].Value;
                // After the tree is re-checked for the new role, replaying AfterSelect for the
                // current node refreshes the dedicated-permissions checkbox and button for that
                // role.
                RefreshPermissions(m_roleID);
                txtRoleName.Text = m_dao.GetRoleName(m_roleID);
                if (treRights.SelectedNode != null)
                    this.treRights_AfterSelect(this, new TreeViewEventArgs(treRights.SelectedNode));
            }
            else
                m_roleID = -1;
        }

        //----------------------------------------------------------------------

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK only renames the selected role; permission changes were already saved when
            // checked.
            if (m_roleID == -1)
                return;
            
            if (VerifyName())
            {
                // The grid is rebound and the renamed role reselected, which reloads its
                // permissions.
                m_dao.UpdateRoleName(txtRoleName.Text, m_roleID);
                RefreshRolesGrid(m_roleID);
            }
        }

        //----------------------------------------------------------------------

        private bool VerifyName()
        {
            if (m_roleID < 0)
            {
                Trace.TraceWarning("Brak zaznaczonej roli");
                return false;
            }

            // Only exactly empty text is rejected here.
            if (txtRoleName.Text == "")
            {
                MsgBox.ShowWarning("Nazwa roli nie może być pusta.");
                return false;
            }

            // The role's own ID is excluded, so saving an unchanged name passes.
            if (!m_dao.IsRoleNameUnique(txtRoleName.Text, m_roleID))
            {
                MsgBox.ShowWarning("Istnieje już rola o podanej nazwie.");
                return false;
            }

            return true;
        }

        //----------------------------------------------------------------------

        private void RefreshRolesGrid(int selectID = -1)
        {
            // Rebinding replaces all rows; column 1 is set to fill the remaining grid width.
            db.BindGridSimple(grdRoles, "Rola.Select.sql");
            grdRoles.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // With the default -1 the selection stays wherever binding left it.
            if (selectID < 0)
                return;
            // Only the given role stays selected (Mono keeps the bound grid's first row selected too).
            // Column 0 holds the role ID. Selecting the row raises SelectionChanged, which loads its permissions.
            grdRoles.ClearSelection();
            foreach (DataGridViewRow row in grdRoles.Rows)
            {
                if ((int)row.Cells[0].Value == selectID)
                    row.Selected = true;
            }
        }

        //----------------------------------------------------------------------

        private void InitPermissionsTree()
        {
            // The map is rebuilt from scratch; the root node with a null item anchors the
            // top-level entries.
            m_mapMenuIdToTreeDataNode = new Dictionary<int, TreeDataNode>();
            m_mapMenuIdToTreeDataNode[-1] = new TreeDataNode(null);

            // Pobieramy elementy Menu dla wszystkich aktywnych modułów
            using (dbReader reader = new dbReader("Menu.SelectByModules.sql",
                    new SqlParameter("@ModWar", ModuleManager.IsActive(ModuleCodes.Warehouse)),
                    new SqlParameter("@ModInv", ModuleManager.IsActive(ModuleCodes.Invoices)),
                    new SqlParameter("@ModOrd", ModuleManager.IsActive(ModuleCodes.Orders)),
                    new SqlParameter("@ModRent", ModuleManager.IsActive(ModuleCodes.Rental)),
                    new SqlParameter("@ModRes", ModuleManager.IsReservationsActive())
                    ))
            {
                // The query receives one flag per module, so only menu entries of active modules
                // come back.
                while (reader.Read())
                {
                    MenuDataObject item = new MenuDataObject();
                    item.ID = reader.ColumnInt("IDMenu");

                    item.Name = reader.Column("Nazwa");

                    // A parent ID of -1 marks a top-level entry, which attaches to the root under
                    // key -1.
                    int id_rodzica = reader.ColumnInt("IDRodzica");
                    if (id_rodzica != -1)
                        item.ParentID = id_rodzica;
                    else
                        item.ParentID = -1;

                    item.FormName = reader.Column("Klasa");
                    item.Condition = reader.Column("Warunek");
                    item.ValueIfFalse = reader.Column("WartoscFalse");
                    item.ValueIfTrue = reader.Column("WartoscTrue");
                    item.Variable = reader.Column("Zmienna");
                    item.Visible = reader.ColumnBool("Widocznosc");

                    TreeDataNode newTreeDataNode = new TreeDataNode(item);
                    // A repeated IDMenu overwrites the earlier node under the same key.
                    m_mapMenuIdToTreeDataNode[item.ID] = newTreeDataNode;
                }
            }

            // ustawienie zależności ojciec-dziecko
            foreach (TreeDataNode node in m_mapMenuIdToTreeDataNode.Values)
            {
                // The root has a null item and is skipped, so it is never attached as a child.
                MenuDataObject item = node.Item as MenuDataObject;
                if (item != null)
                {
                    // An entry whose parent ID is not in the map stays unattached and never
                    // appears in the tree.
                    if (m_mapMenuIdToTreeDataNode.ContainsKey(item.ParentID))
                    {
                        // rodzic istnieje
                        m_mapMenuIdToTreeDataNode[item.ParentID].Children.Add(node);
                    }
                    else
                    {
                        // nie znaleziono rodzica, ignorujemy
                        Trace.TraceWarning("Ignoruję błędny wpis w tabeli Menu: " + item + " ID: " + item.ID);
                    }
                }
            }

            // dodajemy do drzewa wszystkie elementy
            FillPermissionsTree(m_mapMenuIdToTreeDataNode[-1], null);

            // Applies the stored permissions when a row is already selected after the grid was
            // bound.
            if (grdRoles.SelectedRows.Count == 1)
                RefreshPermissions((int)grdRoles.SelectedRows[0].Cells[0].Value);
        }

        //----------------------------------------------------------------------

        private void FillPermissionsTree(TreeDataNode dataNode, TreeNode parent)
        {
            // Every non-root node carries a MenuDataObject, so the cast holds. An entry with
            // Visible false is skipped together with its whole subtree. Tag keeps the item so
            // handlers can read its ID, form name and condition.
            foreach (TreeDataNode childNode in dataNode.Children)
            {
                var item = childNode.Item as MenuDataObject;
                if (item.Visible)
                {
                    TreeNode treeNode = new TreeNode(TranslatePermissionName(item.Name));
                    treeNode.Tag = item;

                    if (parent == null)
                        treRights.Nodes.Add(treeNode);
                    else
                        parent.Nodes.Add(treeNode);

                    FillPermissionsTree(childNode, treeNode);
                }
            }
        }

        //----------------------------------------------------------------------

        private string TranslatePermissionName(string name)
        {
            return T.R(name);
        }

        //----------------------------------------------------------------------

        private void RefreshPermissions(int roleID)
        {
            // A role named exactly "Administrator" is shown read-only: name box disabled, OK
            // hidden and tree checkboxes turned off. Deletion is guarded by ID 1 instead.
            if (m_dao.GetRoleName(roleID) == "Administrator")
            {
                txtRoleName.Enabled = btnOK.Visible = treRights.CheckBoxes = false;
            }
            else
            {
                txtRoleName.Enabled = btnOK.Visible = treRights.CheckBoxes = true;
            }

            // Menu IDs this role holds, read from the role permission rows.
            List<int> permissions = new List<int>();
            using (dbReader reader = new dbReader("UprawnienieRoli.SelectForRole.sql",
                new SqlParameter("@RoleID", roleID)))
            {
                while (reader.Read())
                {
                    int idMenu = reader.ColumnInt("IDMenu");
                    permissions.Add(idMenu);
                }
            }

            // Only sets Checked; nothing is written back.
            foreach (TreeNode node in treRights.Nodes)
            {
                CheckTree(node, permissions, CheckTreeMode.CheckByPermissions);
            }
            List<int> dedicatedPermissions = PermissionsDAO.Instance.GetMenuIdsWithDedicatedPermissions(roleID);

            // Walks every tree node without recursion, pushing each node's children onto the
            // stack.
            MultiStack<TreeNode> stack = new MultiStack<TreeNode>(treRights.Nodes);

            while (stack.Count > 0)
            {
                TreeNode node = stack.Pop();
                stack.Push(node.Nodes);
                var item = node.Tag as MenuDataObject;
                // A node left pink by the previously shown role gets its colour reset, its
                // children rebuilt from the map and checked against this role's list.
                if (item.DedicatedFormPermissions)
                {
                    item.DedicatedFormPermissions = false;
                    node.BackColor = SystemColors.Window;
                    FillPermissionsTree(m_mapMenuIdToTreeDataNode[item.ID], node);
                    CheckTree(node, permissions, CheckTreeMode.CheckByPermissions);
                }

                // For a dedicated entry of this role the node turns pink and its children are
                // removed, so they cannot be edited in the tree.
                if (dedicatedPermissions.Contains(item.ID))
                {
                    item.DedicatedFormPermissions = true;
                    node.BackColor = Color.LightPink;
                    node.Nodes.Clear();
                }
            }
        }

        //----------------------------------------------------------------------

        private void CheckTree(TreeNode node, List<int> permissions, CheckTreeMode mode)
        {
            // The permissions list is read only in this mode; the other modes receive null.
            if (mode == CheckTreeMode.CheckByPermissions)
            {
                if (permissions.Contains((node.Tag as MenuDataObject).ID))
                    node.Checked = true;
                else
                    node.Checked = false;
            }
            else if (mode == CheckTreeMode.CheckAll)
            {
                node.Checked = true;
                // One database write per node, parent before children.
                m_dao.UpdatePermission(m_roleID, node.Tag as MenuDataObject, true);
            }
            else if (mode == CheckTreeMode.UnCheckAll)
            {
                node.Checked = false;
                m_dao.UpdatePermission(m_roleID, node.Tag as MenuDataObject, false);
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                CheckTree(childNode, permissions, mode);
            }
        }

        //----------------------------------------------------------------------

        private void CheckParent(TreeNode node)
        {
            // The parent must carry a MenuDataObject; nodes directly under the tree root have no
            // parent and are skipped.
            if (node.Parent != null && node.Parent.Tag is MenuDataObject)
            {
                node.Parent.Checked = true;
                m_dao.UpdatePermission(m_roleID, node.Parent.Tag as MenuDataObject, true);
            }
        }

        //----------------------------------------------------------------------

        private void btnDedicatedSettings_Click(object sender, EventArgs e)
        {
            // Needs both a selected tree node and a selected role.
            if (treRights.SelectedNode == null || m_roleID == -1)
                return;
            object item = treRights.SelectedNode.Tag;

            MenuDataObject mdo = item as MenuDataObject;
            if (mdo != null)
            {
                try
                {
                    // A null type means the form is created with its parameterless constructor;
                    // otherwise the document type is passed to its constructor and the result is a
                    // SelvaRioDocForm.
                    RRM docType = GetDocTypeFromCondition(mdo.Condition);

                    Assembly assembly = Assembly.GetExecutingAssembly();
                    // Matches on the bare class name across the running assembly; First throws
                    // when nothing matches, and the catch below reports it.
                    Type formType = assembly.GetTypes().First(tt => tt.Name == mdo.FormName);

                    SelvaRioForm child;

                    if (docType != null)
                        child = (SelvaRioDocForm)Activator.CreateInstance(formType, docType);
                    else
                        child = (SelvaRioForm)Activator.CreateInstance(formType);

                    // The closing and shown handlers are attached before anything is prepared.
                    // m_fpData is loaded before DoPermissionsDesign so the Shown handler has data
                    // to apply.
                    child.FormClosing += new FormClosingEventHandler(DedicatedPermissionsForm_FormClosing);
                    child.Shown += new EventHandler(DedicatedPermissionsForm_Shown);
                    child.PreparePermissionsDesign();
                    m_fpData = PermissionsDAO.Instance.GetFormPermissions(m_roleID, mdo.ID);
                    child.DoPermissionsDesign();
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                }
            }
        }

        //----------------------------------------------------------------------

        private void DedicatedPermissionsForm_Shown(object sender, EventArgs e)
        {
            // Applies the loaded settings to the form's controls once it is shown.
            if (m_fpData != null && sender is SelvaRioForm)
                (sender as SelvaRioForm).SetUpControlsForFormPermissions(m_fpData);
        }

        //----------------------------------------------------------------------

        private void DedicatedPermissionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is saved if no settings were loaded or the selected tree node holds no menu
            // item.
            if (m_fpData == null || !(treRights.SelectedNode.Tag is MenuDataObject))
                return;
            try
            {
                MenuDataObject item = (MenuDataObject)treRights.SelectedNode.Tag;
                FormPermissionsData fpData = (sender as SelvaRioForm).GenerateFormPermissions();
                // Unchanged settings close without a prompt; answering No discards the changes;
                // otherwise they are saved under the item's form name, the role and the menu ID.
                if (m_fpData.Equals(fpData))
                    return;
                if (MsgBox.ShowQuestion("Uprawnienia zostały zmienione. Czy chcesz zapisać zmiany?") == DialogResult.No)
                    return;
                PermissionsDAO.Instance.SaveFormPermissions(item.FormName, m_roleID, item.ID, fpData);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        //----------------------------------------------------------------------

        private RRM GetDocTypeFromCondition(string condition)
        {
            // With "&" only the text before the first "&" is used, as the comment below says:
            // "5&7" becomes "5". If that parses as an integer and the type exists it becomes
            // (RRM)5; any other text, including a number with no such type, is matched against
            // each type's DbName, and First throws when none matches.
            if (Str.IsEmpty(condition))
                return null;
            else if (condition.Contains("&"))
                // występuje warunek or - wybieramy pierwszy
                return GetDocTypeFromCondition(condition.Substring(0, condition.IndexOf('&')));
            else
            {
                int id;
                // zakładamy, że podane id odpowiada typowi dokumentu
                if (Int32.TryParse(condition, out id) && DocumentTypeManager.Instance.ExistsType(id))
                    return (RRM)id;

                // próbujemy odzyskać z formularza odpowiedni typ dokumentu
                return DocumentTypeManager.Instance.Types.First(
                    t => t.DbName == condition).Type;
            }
        }

        //----------------------------------------------------------------------

        private void treRights_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The dedicated option is offered only for a role that IsAdminRole rejects, an item
            // whose FormName is in the list below and whose untranslated Name begins with "Edytuj
            // ".
            MenuDataObject item = e.Node.Tag as MenuDataObject;
            if ((item != null) && !UserDAO.Instance.IsAdminRole(m_roleID))
            {
                chkDedicatedPermissions.Enabled = Str.InNoCase(item.FormName,
                        // lista nazw formularzy, z których warta korzystać
                        "frmDocumentEdit", "frmInvoiceEdit" , "frmOrderEdit", "frmAssembly", "frmBankDocEdit",
                        "frmCashDocEdit", "frmPurchaseInvoiceEdit", "frmRentalDocEdit", "frmReservationEdit",
                        "frmWeightDocEdit", "frmLibraryEdit", "frmEdycjaTowaru"
                    )
                    && item.Name.StartsWith("Edytuj ");

                if (chkDedicatedPermissions.Enabled)
                {
                    // Reflects the flag stored for this menu item and role.
                    chkDedicatedPermissions.Checked = PermissionsDAO.Instance.GetDedicatedFormPermissionsFlag(item.ID, m_roleID);
                }
                else
                {
                    chkDedicatedPermissions.Checked = false;
                }
            }
            else
            {
                chkDedicatedPermissions.Enabled = false;
                chkDedicatedPermissions.Checked = false;
            }
            // The edit button is usable only when the option is both available and switched on.
            btnEditDedicatedFormPermissions.Enabled = chkDedicatedPermissions.Enabled && chkDedicatedPermissions.Checked;
        }

        //----------------------------------------------------------------------

        private void chkDedicatedPermissions_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles Checked before raising Click, so Checked here already holds the
            // new state.
            if (treRights.SelectedNode == null)
                return;

            MenuDataObject menuItem = treRights.SelectedNode.Tag as MenuDataObject;
            if ((menuItem == null) || (m_roleID == -1))
                return;

            TreeNode node = treRights.SelectedNode;

            // The flag is kept on the item, mirrored on the edit button and persisted for this
            // role.
            menuItem.DedicatedFormPermissions = btnEditDedicatedFormPermissions.Enabled = chkDedicatedPermissions.Checked;
            PermissionsDAO.Instance.UpdateDedicatedFormPermissionsFlag(menuItem.ID, m_roleID, chkDedicatedPermissions.Checked);

            // Switching on turns the node pink and drops its children; switching off restores the
            // colour, rebuilds the children from the map and checks them against freshly read
            // permissions, without writing any.
            if (chkDedicatedPermissions.Checked)
            {
                node.BackColor = Color.LightPink;
                node.Nodes.Clear();
            }
            else
            {
                node.BackColor = SystemColors.Window;
                if (m_mapMenuIdToTreeDataNode.ContainsKey(menuItem.ID))
                {
                    FillPermissionsTree(m_mapMenuIdToTreeDataNode[menuItem.ID], node);
                    List<int> permissions = new List<int>();
                    using (dbReader reader = new dbReader("UprawnienieRoli.SelectForRole.sql",
                        new SqlParameter("@RoleID", m_roleID)))
                    {
                        while (reader.Read())
                            permissions.Add(reader.ColumnInt("IDMenu"));
                    }
                    CheckTree(node, permissions, CheckTreeMode.CheckByPermissions);
                }
            }
            // Forces a repaint so the colour change shows at once.
            treRights.Refresh();
        }
    }
}
