/*
 * An LMComboBox that, after ActivateTreeViewDropDown, shows a TreeView in a ToolStripDropDown
 * instead of the native list. WndProc catches the reflected CBN_DROPDOWN notification and opens
 * the tree popup. Picking a node copies its text into the combo, raises the selection events and
 * closes the popup. SelectedValue then reads and writes node Tags, searching the whole tree.
 * Before activation, SelectedValue uses the base combo.
 */
using magazyn.Logika.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Controls
{
    public class TreeComboBox : LMComboBox
    {
        private TreeView treeView;

        private ToolStripControlHost treeViewHost;

        private ToolStripDropDown dropDown;

        public bool IsTreeViewActivated { get { return treeView != null; } }

        public object SelectedValue
        {
            get
            {
                if (!IsTreeViewActivated) return base.SelectedValue;

                // The value is the selected node's Tag, or null when no node is selected.
                if (treeView.SelectedNode == null) return null;
                else
                    return treeView.SelectedNode.Tag;
            }
            set
            {
                if (!IsTreeViewActivated)
                {
                    base.SelectedValue = value;
                    return;
                }

                TreeNode node = FindNodeWithTag(treeView.Nodes, value);

                // A value that no node carries leaves the current selection unchanged.
                if (node != null)
                {

                    treeView.SelectedNode = node;
                    TreeView_AfterSelect(this, new TreeViewEventArgs(node));
                }
            }
        }

        public TreeComboBox() : base()
        {
        }

        public void ActivateTreeViewDropDown()
        {
            ComboValueType = ComboValueTypes.Int;

            treeView = new TreeView();
            treeView.BorderStyle = BorderStyle.None;
            treeView.HotTracking = true;
            // Keeps the selected node highlighted while the tree does not have focus.
            treeView.HideSelection = false;

            treeViewHost = new ToolStripControlHost(treeView);
            // With AutoSize off, the Width and Height set in ShowDropDown are used as given.
            treeViewHost.AutoSize = false;

            dropDown = new ToolStripDropDown();
            dropDown.Items.Add(treeViewHost);
            dropDown.Opened += DropDown_Opened;

            treeView.AfterSelect += TreeView_AfterSelect;
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.Text = e.Node.Text;

            this.OnSelectedItemChanged(EventArgs.Empty);
            this.OnSelectedIndexChanged(EventArgs.Empty);
            this.OnSelectedValueChanged(EventArgs.Empty);

            // Also closes the popup when the selection is set in code through SelectedValue.
            dropDown.Close();
        }

        private void DropDown_Opened(object sender, EventArgs e)
        {
            // Focuses the tree and sends a left-button-down at the tree's top-left screen point
            // through MouseOperations, then puts the cursor back where it was.
            treeView.Focus();

            MouseOperations.MousePoint startPos = MouseOperations.GetCursorPosition();

            Point p = treeView.PointToScreen(new Point(0, 0));

            MouseOperations.SetCursorPosition(p.X, p.Y);

            MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftDown);

            MouseOperations.SetCursorPosition(startPos);
        }

        public TreeView TreeView { get { return treeView; } }

        private void ShowDropDown()
        {
            // Before ActivateTreeViewDropDown, dropDown is null and nothing is shown.
            if (dropDown == null) return;

            if (treeView.Nodes.Count > 0)
            {
                int maxWidth, maxHeight;

                TraverseTreeAndCalcMaxWidthAndHeight(treeView.Nodes, out maxWidth, out maxHeight);

                // Height is the larger of DropDownHeight and the tree content bottom, capped at
                // the working area minus 100. For example, DropDownHeight 106, content 300 and a
                // 1040 working area give 300 plus the scrollbar height.
                this.treeViewHost.Height = Math.Min(DropDownHeight > maxHeight ? DropDownHeight : maxHeight, Screen.FromControl(this).WorkingArea.Height - 100);
                this.treeViewHost.Width = (DropDownWidth > maxWidth ? DropDownWidth : maxWidth);

                this.treeViewHost.Height += SystemInformation.HorizontalScrollBarHeight;
                this.treeViewHost.Width += SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                // An empty tree keeps whatever width the host already had.
                this.treeViewHost.Height = DropDownHeight;
            }

            dropDown.Show(this, 0, this.Height);
        }

        private void TraverseTreeAndCalcMaxWidthAndHeight(TreeNodeCollection nodes, out int maxWidth, out int maxHeight)
        {
            maxWidth = 0;
            maxHeight = 0;

            foreach (TreeNode curNode in nodes)
            {
                // Only expanded nodes are entered, so the size covers the nodes on display; the
                // result is the largest Right and Bottom of their Bounds.
                if (curNode.IsExpanded && curNode.Nodes.Count > 0)
                {
                    int w, h;

                    TraverseTreeAndCalcMaxWidthAndHeight(curNode.Nodes, out w, out h);

                    maxWidth = w > maxWidth ? w : maxWidth;
                    maxHeight = h > maxHeight ? h : maxHeight;
                }

                maxWidth = curNode.Bounds.Right > maxWidth ? curNode.Bounds.Right : maxWidth;
                maxHeight = curNode.Bounds.Bottom > maxHeight ? curNode.Bounds.Bottom : maxHeight;
            }
        }

        const int WM_USER = 0x0400;
        const int WM_REFLECT = WM_USER + 0x1C00;
        const int WM_COMMAND = 0x0111;
        const int CBN_DROPDOWN = 7;

        public static int HIWORD(int n)
        {
            // Returns the upper 16 bits, e.g. 0x00070005 gives 7.
            return (n >> 16) & 0xffff;
        }

        protected override void WndProc(ref Message m)
        {
            // The notification code sits in the high word of WParam; returning without calling
            // base replaces the native list with the tree popup.
            if (m.Msg == WM_REFLECT + WM_COMMAND && HIWORD((int)m.WParam) == CBN_DROPDOWN)
            {
                this.ShowDropDown();
                return;
            }

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null)
            {
                // Nulling the popup after disposal makes any later ShowDropDown do nothing.
                dropDown.Dispose();
                dropDown = null;
            }

            base.Dispose(disposing);
        }

        private TreeNode FindNodeWithTag(TreeNodeCollection nodes, object val)
        {
            // Depth-first and in order, returning the first node whose Tag equals val.
            foreach (TreeNode curNode in nodes)
            {
                if (val.Equals(curNode.Tag)) return curNode;

                if (curNode.Nodes != null && curNode.Nodes.Count > 0)
                {
                    TreeNode innerSearchresult = FindNodeWithTag(curNode.Nodes, val);
                    if (innerSearchresult != null) return innerSearchresult;
                }
            }
            return null;
        }
    }
}
