/*
 * Shows the current warehouse's item groups as a tree and lets the user add, rename, move and
 * delete groups and set a group's pattern. Every change goes through ItemGroupsDAO, and LoadTree
 * then rebuilds the whole tree from the database and reselects the affected group. A node's Tag
 * holds its group ID, and -1 means "no group", both as a selection and as a parent. The pattern
 * button appears only if the caller sets PatternColumnData before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Item groups of the current warehouse as a tree (hierarchical mode). Groups are added under
    /// the selected one or at the top, renamed, given a barcode numbering pattern, moved by
    /// dragging and deleted.
    /// </summary>
    public partial class frmHierarchicalItemGroups : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// The pattern column of the flat group list: its length limit and validator apply here.
        /// </summary>
        public ComboItemsEditColumnData PatternColumnData { get; set; }

        public frmHierarchicalItemGroups()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmHierarchicalItemGroups_Load(object sender, EventArgs e)
        {
            // PatternColumnData is read only here and in btnPattern_Click, so it must be set
            // before Load, since the pattern handler uses it without a null check.
            btnPattern.Visible = PatternColumnData != null;
            // -1 matches no group, so the tree opens with nothing selected.
            LoadTree(-1);
        }

        /// <summary>
        /// Two passes: first every group of the warehouse is read into ID-keyed maps, then each
        /// node is attached to its parent. A child read before its parent (rows come sorted by
        /// name) therefore still lands in the right place. A selectID of -1, or one that no longer
        /// exists, leaves no selection.
        /// </summary>
        private void LoadTree(int selectID)
        {
            tvGroups.BeginUpdate();
            tvGroups.Nodes.Clear();

            Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();
            Dictionary<int, int> parents = new Dictionary<int, int>();
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT [IDGrupyTowarow], [Nazwa], [IDRodzic] FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] = @MagID ORDER BY [Nazwa]",
                db.Par("@MagID", Magazyny.AktualnyMagazyn.Id)))
            {
                while (r.Read())
                {
                    int id = r.ColumnInt("IDGrupyTowarow");
                    nodes[id] = new TreeNode(r.Column("Nazwa")) { Tag = id };
                    // -1 here is the value the attach pass below treats as "no parent".
                    parents[id] = r.ColumnInt("IDRodzic", -1);
                }
            }

            // A parent missing from this warehouse makes the group a top one.
            foreach (KeyValuePair<int, TreeNode> pair in nodes)
            {
                int parentID = parents[pair.Key];
                // A parent ID of -1, a parent outside the loaded set or the group's own ID all
                // make the node a top one. For example, A(1, parent -1), B(2, parent 1) and C(3,
                // parent 99) give A at the top with B under it, and C at the top.
                if (parentID != -1 && nodes.ContainsKey(parentID) && parentID != pair.Key)
                    nodes[parentID].Nodes.Add(pair.Value);
                else
                    tvGroups.Nodes.Add(pair.Value);
            }

            tvGroups.ExpandAll();
            tvGroups.EndUpdate();

            // Selection is set after EndUpdate, once all nodes are in place.
            if (nodes.ContainsKey(selectID))
                tvGroups.SelectedNode = nodes[selectID];
        }

        private int SelectedID
        {
            // The cast holds because LoadTree gives every node an int group ID as its Tag.
            get { return tvGroups.SelectedNode == null ? -1 : (int)tvGroups.SelectedNode.Tag; }
        }

        /// <summary>
        /// Returns a trimmed name of 1 to 100 characters, or null if the user cancels. After a
        /// warning the box reopens with the trimmed text still in it, so "  Tools " is shown again
        /// as "Tools".
        /// </summary>
        private string AskName(string title, string name)
        {
            while (InputBox.Show(title, T.R("Nazwa grupy:"), ref name) == DialogResult.OK)
            {
                name = (name ?? "").Trim();
                if (name == "")
                {
                    MsgBox.ShowWarning("Nazwa grupy nie może być pusta.");
                    continue;
                }
                if (name.Length > 100)
                {
                    MsgBox.ShowWarning("Nazwa grupy może mieć najwyżej 100 znaków.");
                    continue;
                }
                return name;
            }
            return null;
        }

        /// <summary>
        /// A parentID of -1 creates a top-level group. After the add, the tree is reloaded with the
        /// new group selected.
        /// </summary>
        private void AddGroup(int parentID)
        {
            string name = AskName(T.R("Nowa grupa towarów"), "");
            if (name == null)
                return;

            try
            {
                // Checked before Add, so a duplicate name stops here without a database write.
                if (ItemGroupsDAO.Instance.Exists(name))
                {
                    MsgBox.ShowWarning("Grupa o nazwie @1 już istnieje.", name);
                    return;
                }
                int id = ItemGroupsDAO.Instance.Add(name, parentID);
                LoadTree(id);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się dodać grupy: @1", ex.Message);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedID is -1, so this adds a top-level group just as
            // btnAddRoot does.
            AddGroup(SelectedID);
        }

        private void btnAddRoot_Click(object sender, EventArgs e)
        {
            AddGroup(-1);
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            int id = SelectedID;
            if (id == -1)
                return;

            string oldName = tvGroups.SelectedNode.Text;
            string name = AskName(T.R("Zmiana nazwy grupy"), oldName);
            // The comparison uses the trimmed name, so editing only the surrounding spaces changes
            // nothing.
            if (name == null || name == oldName)
                return;

            try
            {
                // Unlike AddGroup, the group's own ID is passed along with the name.
                if (ItemGroupsDAO.Instance.Exists(name, id))
                {
                    MsgBox.ShowWarning("Grupa o nazwie @1 już istnieje.", name);
                    return;
                }
                ItemGroupsDAO.Instance.Update(id, name);
                // Dedicated column limits keep group names, so they follow the rename as in the
                // flat list.
                Program.g_FormaGlowna.ItemGroupPostSave(id, oldName, name);
                LoadTree(id);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zmienić nazwy grupy: @1", ex.Message);
            }
        }

        private void btnPattern_Click(object sender, EventArgs e)
        {
            int id = SelectedID;
            if (id == -1)
                return;

            // A missing pattern starts the box empty. The loop ends on cancel, on a successful
            // save or on an unexpected error.
            string pattern = ItemGroupsDAO.Instance.GetNumberPattern(id)?.ToString() ?? "";
            while (InputBox.Show(PatternColumnData.Header, tvGroups.SelectedNode.Text, ref pattern) == DialogResult.OK)
            {
                pattern = pattern ?? "";
                // A MaxLength of 0 or less puts no limit on length. With MaxLength 10, a
                // 12-character pattern gets a warning and the box reopens.
                if (PatternColumnData.MaxLength > 0 && pattern.Length > PatternColumnData.MaxLength)
                {
                    MsgBox.ShowWarning("Wartość może mieć najwyżej @1 znaków.", PatternColumnData.MaxLength);
                    continue;
                }
                try
                {
                    if (PatternColumnData.Validator != null)
                        PatternColumnData.Validator(pattern);
                    ItemGroupsDAO.Instance.UpdatePattern(id, pattern);
                    return;
                }
                catch (LMLogicException ex)
                {
                    // A logic exception from the validator or the save only warns, and the loop
                    // reopens the box with the same text.
                    MsgBox.ShowWarningT(ex.Message);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się zapisać wzorca: @1", ex.Message);
                    return;
                }
            }
        }

        private void btnToRoot_Click(object sender, EventArgs e)
        {
            // A null target means the top level. MoveGroup does nothing when no node is selected
            // or the group is already at the top (Parent is null).
            MoveGroup(tvGroups.SelectedNode, null);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int id = SelectedID;
            if (id == -1)
                return;

            // Only groups without subgroups can be deleted, judged from the loaded tree.
            if (tvGroups.SelectedNode.Nodes.Count > 0)
            {
                MsgBox.ShowWarning("Nie można usunąć grupy, która ma podgrupy.");
                return;
            }
            if (MsgBox.ShowQuestion("Czy na pewno usunąć grupę @1?", tvGroups.SelectedNode.Text) != DialogResult.Yes)
                return;
            // The main form can still veto after the user has confirmed.
            if (!Program.g_FormaGlowna.ItemGroupDeleteCheck(id))
                return;

            try
            {
                ItemGroupsDAO.Instance.Delete(id);
                // -1 is used because the deleted group can no longer be selected.
                LoadTree(-1);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć grupy: @1", ex.Message);
            }
        }

        private void tvGroups_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // This renames tvGroups.SelectedNode, not e.Node.
            btnRename_Click(sender, e);
        }

        /// <summary>
        /// Puts the group under the target, or at the top for a null target. A group cannot go
        /// under itself or one of its own subgroups.
        /// </summary>
        private void MoveGroup(TreeNode node, TreeNode target)
        {
            // node == target covers a drop onto itself. node.Parent == target covers a group
            // already under the target, including a top group with a null target.
            if (node == null || node == target || node.Parent == target)
                return;
            // Walks up from the target. Meeting the node means the target lies in the node's own
            // subtree. For A > B > C, dropping A on C visits C, B, then A, and is refused.
            for (TreeNode t = target; t != null; t = t.Parent)
            {
                if (t == node)
                {
                    MsgBox.ShowWarning("Nie można przenieść grupy do jej własnej podgrupy.");
                    return;
                }
            }

            try
            {
                // -1 is stored as the parent when the group goes to the top.
                ItemGroupsDAO.Instance.UpdateParentID((int)node.Tag, target == null ? -1 : (int)target.Tag);
                LoadTree((int)node.Tag);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się przenieść grupy: @1", ex.Message);
            }
        }

        private void tvGroups_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode itself is the drag data, which is why DragOver and DragDrop
            // look for typeof(TreeNode).
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tvGroups_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void tvGroups_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            // e.X and e.Y are screen coordinates. GetNodeAt needs client ones and returns null
            // over empty space.
            Point pt = tvGroups.PointToClient(new Point(e.X, e.Y));
            // Dropping on empty space moves the group to the top.
            MoveGroup(node, tvGroups.GetNodeAt(pt));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
