/*
 * Design surface for a label or page template: a white panel the size of the paper shows the
 * margin frame or the label grid, and the template items are painted on it shifted by the margin
 * origin. Mouse and key handlers convert points to print-area coordinates, pick the topmost item
 * and move or resize the selection. While an item is being changed, m_internalChange holds back
 * per-step history, and one Changed entry is recorded when the gesture ends. All list changes go
 * through AttachItem and DetachItem, and undo or redo rebuilds items from clones of history
 * snapshots matched by Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.GraphicsAdapters;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.History;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO.UI.Panels;

namespace magazyn.MIRALIO.UI.Controls
{
    /// <summary>
    /// Powierzchnia projektowania szablonu: strona papieru z marginesami (w trybie wielu etykiet -
    /// podział na etykiety), na której leżą elementy szablonu. Elementy mają położenie względem
    /// lewego górnego rogu obszaru wydruku (po marginesach), w setnych częściach cala, rysowane 1:1.
    ///
    /// Kliknięcie zaznacza element (najwyżej leżący), przeciąganie przesuwa go, przeciąganie
    /// krawędzi zmienia rozmiar (w dozwolonych kierunkach). Kliknięcie w puste miejsce, gdy
    /// w palecie okna głównego wybrano rodzaj elementu, dodaje nowy element. Delete usuwa,
    /// strzałki przesuwają o 1. Zmiany trafiają do historii (cofnij/ponów).
    /// </summary>
    public class TemplateView : UserControl
    {
        /// <summary>
        /// The panel that is actually painted and receives mouse and key input; this control only
        /// hosts it at a fixed offset.
        /// </summary>
        private readonly MIRALIOPanel m_page = new MIRALIOPanel();
        /// <summary>
        /// List order is z-order: the last item is drawn last and is found first by HitTest.
        /// </summary>
        private List<MIRALIOItemBase> m_itemList = new List<MIRALIOItemBase>();
        private ItemConcatManager m_concatMgr = new ItemConcatManager();
        private PrintingMode m_printingMode = new PrintingMode();
        private TemplateSettings m_settings = new TemplateSettings();
        private HistoryManager m_historyManager;

        /// <summary>
        /// Default paper size in hundredths of an inch, also used by OrientedPaperSize whenever the
        /// stored size has a non-positive side.
        /// </summary>
        private Size m_paperSize = new Size(827, 1169);
        private Margins m_hardMargins;
        private Margins m_softMargins;

        private MIRALIOItemBase m_selected;
        private bool m_dragging;
        private bool m_dragChanged;
        /// <summary>
        /// Edge grabbed at mouse-down; None means the whole item is moved rather than resized.
        /// </summary>
        private MIRALIOItemBase.ETCEdges m_dragEdge = MIRALIOItemBase.ETCEdges.None;
        private Point m_dragStart;
        /// <summary>
        /// Item bounds at mouse-down; every mouse move is computed from this rectangle plus the
        /// total offset, not from the previous step, so rounding does not build up.
        /// </summary>
        private Rectangle m_dragStartRect;
        /// <summary>
        /// While true, Item_Changed ignores change events, so programmatic moves during drags, keys
        /// and undo do not create their own history entries.
        /// </summary>
        private bool m_internalChange;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        public event EventHandler ItemsChanged;
        public event EventHandler<ItemAddedEventArgs> ItemAddedEventHandler;
        public event EventHandler<HistoryChangedEventArgs> HistoryChangedEventHandler;

        public TemplateView()
        {
            m_page.BackColor = Color.White;
            m_page.Location = new Point(20, 20);
            m_page.Paint += Page_Paint;
            m_page.MouseDown += Page_MouseDown;
            m_page.MouseMove += Page_MouseMove;
            m_page.MouseUp += Page_MouseUp;
            m_page.OnKeyDownEventHandler = Page_KeyDown;
            Controls.Add(m_page);
            // Sets the panel size once at construction from the default paper, before any paper
            // size has been set.
            UpdatePageSize();
        }

        #region Właściwości

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MIRALIOMainForm MainForm { get; set; }

        /// <summary>
        /// Odległość (w jednostkach strony), z której krawędzie przesuwanego elementu przyciągają się
        /// do krawędzi innych elementów.
        /// </summary>
        [DefaultValue(5)]
        public int CorrelationMargin { get; set; } = 5;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MIRALIOItemBase> ItemList
        {
            get { return m_itemList; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemConcatManager ItemConcatManager
        {
            get { return m_concatMgr; }
        }

        [Browsable(false)]
        public PrintingMode PrintingMode
        {
            get { return m_printingMode; }
            // Null is replaced by a fresh PrintingMode, so the code below never has to check
            // m_printingMode for null.
            set { m_printingMode = value ?? new PrintingMode(); }
        }

        [Browsable(false)]
        public TemplateSettings Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value ?? new TemplateSettings();
                // Every item keeps its own reference to the settings, so a new object has to be
                // handed to all current items; AttachItem does the same for items added later.
                foreach (MIRALIOItemBase item in m_itemList)
                    item.TemplateSettings = m_settings;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HistoryManager HistoryManager
        {
            get { return m_historyManager; }
            set
            {
                // Unsubscribes from the old manager first, so that replacing it does not leave
                // events forwarded from a manager that is no longer in use.
                if (m_historyManager != null)
                    m_historyManager.HistoryChangedEventHandler -= HistoryManager_HistoryChanged;
                m_historyManager = value;
                if (m_historyManager != null)
                    m_historyManager.HistoryChangedEventHandler += HistoryManager_HistoryChanged;
            }
        }

        /// <summary>
        /// Rozmiar papieru (bez uwzględnienia orientacji).
        /// </summary>
        public Size PaperSize
        {
            get { return m_paperSize; }
            set { m_paperSize = value; }
        }

        /// <summary>
        /// Marginesy, na których drukarka nie drukuje.
        /// </summary>
        public Margins HardMargins
        {
            get { return m_hardMargins; }
            set { m_hardMargins = value; }
        }

        /// <summary>
        /// Marginesy ustawione przez użytkownika (zapisywane w szablonie).
        /// </summary>
        public Margins SoftMargins
        {
            get { return m_softMargins; }
            set { m_softMargins = value; }
        }

        public bool UseSoftMargins { get; set; }

        public bool Landscape { get; set; }

        [Browsable(false)]
        public bool IsTemplateChanged { get; set; }

        /// <summary>
        /// Marginesy obowiązujące na stronie: użytkownika albo drukarki.
        /// </summary>
        [Browsable(false)]
        public Margins PageMargins
        {
            // Soft margins win only when enabled and set; otherwise the hard margins are returned,
            // which may still be null.
            get { return UseSoftMargins && m_softMargins != null ? m_softMargins : m_hardMargins; }
        }

        /// <summary>
        /// Obszar wydruku (w trybie wielu etykiet - jednej etykiety).
        /// </summary>
        [Browsable(false)]
        public Size PageSize
        {
            get
            {
                Size paper = OrientedPaperSize;
                Margins margins = PageMargins ?? new Margins(0, 0, 0, 0);
                // Math.Max keeps both sides at least 1 even when the margins exceed the paper.
                int width = Math.Max(1, paper.Width - margins.Left - margins.Right);
                int height = Math.Max(1, paper.Height - margins.Top - margins.Bottom);
                if (IsMultiLabel)
                {
                    // Integer division by the grid: paper width 827 with 20 left and 20 right
                    // gives 787, and with 2 columns each label is 393 wide.
                    width = Math.Max(1, width / Math.Max(1, m_printingMode.Columns));
                    height = Math.Max(1, height / Math.Max(1, m_printingMode.Rows));
                }
                return new Size(width, height);
            }
        }

        private Size OrientedPaperSize
        {
            get
            {
                Size paper = m_paperSize.Width > 0 && m_paperSize.Height > 0 ? m_paperSize : new Size(827, 1169);
                // Landscape only swaps width and height; the stored PaperSize always stays in
                // portrait form.
                return Landscape ? new Size(paper.Height, paper.Width) : paper;
            }
        }

        private bool IsMultiLabel
        {
            get { return m_printingMode.PrintingModeTypeProp == PrintingMode.PrintingModeType.MultiLabel; }
        }

        private Point Origin
        {
            get
            {
                Margins margins = PageMargins;
                // With no margins known, item coordinates start at the top-left corner of the
                // paper.
                return margins == null ? Point.Empty : new Point(margins.Left, margins.Top);
            }
        }

        #endregion

        #region Strona

        /// <summary>
        /// Dopasowuje powierzchnię do rozmiaru papieru i orientacji.
        /// </summary>
        public void UpdatePageSize()
        {
            m_page.Size = OrientedPaperSize;
            m_page.Invalidate();
        }

        /// <summary>
        /// Nowy papier: rozdzielczość drukarki (do kodów kreskowych) i rozmiar strony.
        /// </summary>
        public void UpdatePageSize(Size resolution, Size pageSize)
        {
            // A non-positive page size is ignored and the previous paper is kept.
            if (pageSize.Width > 0 && pageSize.Height > 0)
                m_paperSize = pageSize;
            if (resolution.Width > 0 && resolution.Height > 0)
            {
                // Only the resolution's validity is checked here; it is not stored, but every
                // barcode item is marked to rebuild its image at the next draw.
                foreach (MIRALIOItemBase item in m_itemList)
                {
                    if (item is MIRALIOCodableItem)
                        ((MIRALIOCodableItem)item).InvalidateBarcode = true;
                }
            }
            UpdatePageSize();
        }

        public void RefreshView()
        {
            UpdatePageSize();
            Invalidate(true);
        }

        /// <summary>
        /// Punkt ekranu w układzie powierzchni strony.
        /// </summary>
        public Point PointToClient(int x, int y)
        {
            // The result is in panel coordinates, not print-area ones; the margin offset is not
            // subtracted here.
            return m_page.PointToClient(new Point(x, y));
        }

        private void Page_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Size paper = OrientedPaperSize;
            Point origin = Origin;
            Size area = PageSize;

            using (Pen marginPen = new Pen(Color.Silver) { DashStyle = DashStyle.Dash })
            {
                if (IsMultiLabel)
                {
                    // The grid is drawn from the origin in cells of PageSize, so any remainder
                    // left by the integer division stays as an undrawn strip on the right or
                    // bottom.
                    for (int r = 0; r < Math.Max(1, m_printingMode.Rows); r++)
                        for (int c = 0; c < Math.Max(1, m_printingMode.Columns); c++)
                            g.DrawRectangle(marginPen, origin.X + c * area.Width, origin.Y + r * area.Height, area.Width, area.Height);
                }
                else
                {
                    g.DrawRectangle(marginPen, origin.X, origin.Y, area.Width, area.Height);
                }
            }

            IGraphicsAdapter graphics = new GraphicsAdapter(g);
            // From here on, drawing uses print-area coordinates, matching item positions and
            // ToPage.
            g.TranslateTransform(origin.X, origin.Y);
            foreach (MIRALIOItemBase item in m_itemList)
            {
                // A failing item is traced and outlined in red, so one broken item does not stop
                // the rest from being drawn.
                try
                {
                    item.DrawItem(graphics);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceWarning("TemplateView: błąd rysowania elementu " + item + ": " + ex.Message);
                    using (Pen errorPen = new Pen(Color.Red))
                        g.DrawRectangle(errorPen, item.Point.X, item.Point.Y, item.ItemSize.Width, item.ItemSize.Height);
                }
            }
            if (m_selected != null)
            {
                using (Pen selection = new Pen(Color.Blue) { DashStyle = DashStyle.Dot })
                    g.DrawRectangle(selection, m_selected.Point.X - 1, m_selected.Point.Y - 1, m_selected.ItemSize.Width + 2, m_selected.ItemSize.Height + 2);
            }
            // Clears the translation, so the shared Graphics is not left shifted after this
            // handler.
            g.ResetTransform();
        }

        #endregion

        #region Elementy

        public bool IsItemPresent(MIRALIOItemKind kind)
        {
            return m_itemList.Any(i => i.ItemKind == kind);
        }

        /// <summary>
        /// Dodaje element na wierzch, zaznacza go i zapisuje w historii.
        /// </summary>
        public void AddItem(MIRALIOItemBase item)
        {
            if (item == null) return;
            // Inserting at Count puts the new item on top of the z-order.
            AttachItem(item, m_itemList.Count);
            item.ItemAdded();
            // History is recorded before Select and the events, so listeners that react to them
            // already see the new entry.
            AddHistory(new HistoryItem(item, HistoryOperations.Created));
            Select(item);
            OnItemsChanged();
            if (ItemAddedEventHandler != null)
                ItemAddedEventHandler(this, new ItemAddedEventArgs(item));
        }

        private void AttachItem(MIRALIOItemBase item, int index)
        {
            item.TemplateSettings = m_settings;
            item.ItemChangedEventHandler += Item_Changed;
            // The index is clamped to the range from 0 to Count, so a stale index from history
            // cannot throw.
            m_itemList.Insert(Math.Max(0, Math.Min(index, m_itemList.Count)), item);
        }

        private void DetachItem(MIRALIOItemBase item)
        {
            item.ItemChangedEventHandler -= Item_Changed;
            m_itemList.Remove(item);
            // The item is also removed from every concatenation group, and groups left with fewer
            // than two items are dropped, since one item cannot be concatenated on its own.
            foreach (List<MIRALIOItemBase> concat in m_concatMgr.Concatenations)
                concat.Remove(item);
            m_concatMgr.Concatenations.RemoveAll(c => c.Count < 2);
            // The selection is cleared if it pointed at the removed item, which also raises
            // SelectionChanged with null.
            if (m_selected == item) Select(null);
        }

        private void RemoveItem(MIRALIOItemBase item)
        {
            int index = m_itemList.IndexOf(item);
            if (index < 0) return;
            // The entry stores the index, so undo can put the item back at the same z-order
            // position.
            AddHistory(new HistoryItem(item, index, HistoryOperations.Deleted));
            DetachItem(item);
            // The removed item is disposed here; history keeps its own data through the
            // HistoryItem created above.
            item.Dispose();
            OnItemsChanged();
        }

        public void RemoveAllItems()
        {
            Select(null);
            // ToList takes a copy because DetachItem removes entries from m_itemList while the
            // loop runs.
            foreach (MIRALIOItemBase item in m_itemList.ToList())
            {
                DetachItem(item);
                item.Dispose();
            }
            // Here history is cleared instead of recording each removal, so the emptied template
            // cannot be undone.
            m_concatMgr = new ItemConcatManager();
            if (m_historyManager != null) m_historyManager.Clear();
            OnItemsChanged();
        }

        private void Select(MIRALIOItemBase item)
        {
            // Selecting the already selected item does nothing and raises no event.
            if (m_selected == item) return;
            if (m_selected != null) m_selected.Focused = false;
            m_selected = item;
            if (m_selected != null) m_selected.Focused = true;
            m_page.Invalidate();
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(item));
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            // Skips changes made by this control itself; those record their history explicitly, or
            // through undo and redo.
            if (m_internalChange) return;
            MIRALIOItemBase item = sender as MIRALIOItemBase;
            if (item != null)
                AddHistory(new HistoryItem(item, HistoryOperations.Changed));
            OnItemsChanged();
        }

        private void OnItemsChanged()
        {
            // Any change marks the template as modified; only ResetChangeFlag clears the mark.
            IsTemplateChanged = true;
            m_page.Invalidate();
            if (ItemsChanged != null)
                ItemsChanged(this, EventArgs.Empty);
        }

        public void ResetChangeFlag()
        {
            IsTemplateChanged = false;
        }

        #endregion

        #region Mysz i klawiatura

        private Point ToPage(Point client)
        {
            Point origin = Origin;
            return new Point(client.X - origin.X, client.Y - origin.Y);
        }

        private MIRALIOItemBase HitTest(Point p)
        {
            // The search runs from the end of the list, so where items overlap the one drawn last
            // wins.
            for (int i = m_itemList.Count - 1; i >= 0; i--)
            {
                if (m_itemList[i].PointInItem(p.X, p.Y))
                    return m_itemList[i];
            }
            return null;
        }

        private void Page_MouseDown(object sender, MouseEventArgs e)
        {
            m_page.Focus();
            Point p = ToPage(e.Location);
            MIRALIOItemBase hit = HitTest(p);

            // A left click on empty space creates the item chosen in the main form's palette with
            // its top-left corner at the click point, then stops without starting a drag.
            if (hit == null && e.Button == MouseButtons.Left && MainForm != null)
            {
                MIRALIOItemBase newItem = MainForm.CreateSelectedItemTemplate();
                if (newItem != null)
                {
                    newItem.Point = p;
                    AddItem(newItem);
                    return;
                }
            }

            // Any button selects the hit item or clears the selection, but only the left button
            // starts a drag.
            Select(hit);
            if (hit == null || e.Button != MouseButtons.Left) return;

            m_dragging = true;
            m_dragChanged = false;
            m_dragEdge = hit.PointOverEdges(p.X, p.Y);
            m_dragStart = p;
            m_dragStartRect = new Rectangle(hit.Point, hit.ItemSize);
        }

        private void Page_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = ToPage(e.Location);
            // When no drag is running, the cursor shows what a press would do: a resize arrow over
            // an edge, a move cursor over the body, or the default cursor elsewhere.
            if (!m_dragging || m_selected == null)
            {
                MIRALIOItemBase hover = HitTest(p);
                m_page.Cursor = hover == null ? Cursors.Default : EdgeCursor(hover.PointOverEdges(p.X, p.Y));
                return;
            }

            int dx = p.X - m_dragStart.X, dy = p.Y - m_dragStart.Y;
            // A press without movement changes nothing, so a plain click creates no history entry;
            // once the item has moved, returning to zero offset is still applied.
            if (dx == 0 && dy == 0 && !m_dragChanged) return;

            Rectangle r = m_dragStartRect;
            Size min = m_selected.MinimumSize;
            MIRALIOItemBase.ETCEdges edge = m_dragEdge;
            // Corner edges set two flags, for example NorthWest sets both west and north.
            bool west = edge == MIRALIOItemBase.ETCEdges.West || edge == MIRALIOItemBase.ETCEdges.NorthWest || edge == MIRALIOItemBase.ETCEdges.SouthWest;
            bool east = edge == MIRALIOItemBase.ETCEdges.East || edge == MIRALIOItemBase.ETCEdges.NorthEast || edge == MIRALIOItemBase.ETCEdges.SouthEast;
            bool north = edge == MIRALIOItemBase.ETCEdges.North || edge == MIRALIOItemBase.ETCEdges.NorthEast || edge == MIRALIOItemBase.ETCEdges.NorthWest;
            bool south = edge == MIRALIOItemBase.ETCEdges.South || edge == MIRALIOItemBase.ETCEdges.SouthEast || edge == MIRALIOItemBase.ETCEdges.SouthWest;

            m_internalChange = true;
            try
            {
                if (edge == MIRALIOItemBase.ETCEdges.None)
                {
                    // Only a move is snapped; resizing ignores the other items.
                    m_selected.Point = Snap(new Point(r.X + dx, r.Y + dy), r.Size);
                }
                else
                {
                    int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
                    // Each moved edge is limited by the opposite one, so the minimum size holds:
                    // left 100, right 200, minimum width 20, dx 90 gives left min(190, 180) = 180,
                    // width 20.
                    if (west) left = Math.Min(r.Left + dx, right - min.Width);
                    if (east) right = Math.Max(r.Right + dx, left + min.Width);
                    if (north) top = Math.Min(r.Top + dy, bottom - min.Height);
                    if (south) bottom = Math.Max(r.Bottom + dy, top + min.Height);
                    m_selected.Point = new Point(left, top);
                    m_selected.ItemSize = new Size(right - left, bottom - top);
                }
            }
            finally
            {
                m_internalChange = false;
            }
            // Marks that the gesture changed the item, so MouseUp records exactly one history
            // entry for the whole drag.
            m_dragChanged = true;
            m_page.Invalidate();
        }

        private void Page_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_dragging && m_dragChanged && m_selected != null)
            {
                // One Changed entry covers the whole drag; SelectionChanged is raised again so
                // listeners pick up the new position and size.
                AddHistory(new HistoryItem(m_selected, HistoryOperations.Changed));
                OnItemsChanged();
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(m_selected));
            }
            m_dragging = false;
            m_dragChanged = false;
        }

        /// <summary>
        /// Przyciąga lewą/górną albo prawą/dolną krawędź do krawędzi innych elementów, gdy są bliżej
        /// niż CorrelationMargin.
        /// </summary>
        private Point Snap(Point location, Size size)
        {
            // A margin of zero or less turns snapping off.
            if (CorrelationMargin <= 0) return location;
            int x = location.X, y = location.Y;
            // Starting above the margin means only distances up to CorrelationMargin can win: with
            // margin 5, location X 103, width 50 and another item spanning 100 to 150, candidate
            // 100 has distance 3 and the item snaps to X 100.
            int bestX = CorrelationMargin + 1, bestY = CorrelationMargin + 1;
            foreach (MIRALIOItemBase other in m_itemList)
            {
                if (other == m_selected) continue;
                foreach (int edgeX in new[] { other.Left, other.Right })
                {
                    // Each edge of the other item is tried both as this item's left edge and, by
                    // subtracting the width, as its right edge.
                    foreach (int candidate in new[] { edgeX, edgeX - size.Width })
                    {
                        int d = Math.Abs(candidate - location.X);
                        if (d < bestX) { bestX = d; x = candidate; }
                    }
                }
                foreach (int edgeY in new[] { other.Top, other.Bottom })
                {
                    foreach (int candidate in new[] { edgeY, edgeY - size.Height })
                    {
                        int d = Math.Abs(candidate - location.Y);
                        // The two axes are snapped independently, each to its nearest candidate;
                        // on a tie the first candidate found is kept.
                        if (d < bestY) { bestY = d; y = candidate; }
                    }
                }
            }
            return new Point(x, y);
        }

        private static Cursor EdgeCursor(MIRALIOItemBase.ETCEdges edge)
        {
            switch (edge)
            {
                case MIRALIOItemBase.ETCEdges.East:
                case MIRALIOItemBase.ETCEdges.West:
                    return Cursors.SizeWE;
                case MIRALIOItemBase.ETCEdges.North:
                case MIRALIOItemBase.ETCEdges.South:
                    return Cursors.SizeNS;
                case MIRALIOItemBase.ETCEdges.NorthEast:
                case MIRALIOItemBase.ETCEdges.SouthWest:
                    return Cursors.SizeNESW;
                case MIRALIOItemBase.ETCEdges.NorthWest:
                case MIRALIOItemBase.ETCEdges.SouthEast:
                    return Cursors.SizeNWSE;
                default:
                    return Cursors.SizeAll;
            }
        }

        private void Page_KeyDown(object sender, KeyDownMessageEventArgs e)
        {
            if (m_selected == null) return;
            // WParam holds the virtual key code of the key-down message.
            int key = e.Message.WParam.ToInt32();
            if (key == MIRALIOPanel.VK_DELETE)
            {
                RemoveItem(m_selected);
                return;
            }

            // Only arrow keys move the item, one unit per press with no snapping; other keys are
            // ignored.
            int dx = key == MIRALIOPanel.VK_LEFT ? -1 : key == MIRALIOPanel.VK_RIGHT ? 1 : 0;
            int dy = key == MIRALIOPanel.VK_UP ? -1 : key == MIRALIOPanel.VK_DOWN ? 1 : 0;
            if (dx == 0 && dy == 0) return;
            m_internalChange = true;
            try
            {
                // Set while m_internalChange is true, so the item's own change event does not add
                // a second entry next to the one recorded below.
                m_selected.Point = new Point(m_selected.Point.X + dx, m_selected.Point.Y + dy);
            }
            finally
            {
                m_internalChange = false;
            }
            AddHistory(new HistoryItem(m_selected, HistoryOperations.Changed));
            OnItemsChanged();
        }

        #endregion

        #region Historia

        private void AddHistory(HistoryItem hi)
        {
            // Without a history manager the entry is disposed right away instead of being kept.
            if (m_historyManager != null)
                m_historyManager.AddHistoryItem(hi);
            else
                hi.Dispose();
        }

        private void HistoryManager_HistoryChanged(object sender, HistoryChangedEventArgs e)
        {
            if (HistoryChangedEventHandler != null)
                HistoryChangedEventHandler(this, e);
        }

        public void HistoryUndo()
        {
            if (m_historyManager == null) return;
            HistoryItem hi = m_historyManager.GetPrevious();
            if (hi == null) return;
            // The loaded template is never undone; GetNext is called to balance the GetPrevious
            // above.
            if (ContainsOperation(hi, HistoryOperations.Deserialized))
            {
                // Wczytanego szablonu nie cofamy.
                m_historyManager.GetNext();
                return;
            }
            ApplyHistory(hi, true);
        }

        public void HistoryRedo()
        {
            if (m_historyManager == null) return;
            HistoryItem hi = m_historyManager.GetNext();
            if (hi == null) return;
            ApplyHistory(hi, false);
        }

        private static bool ContainsOperation(HistoryItem hi, HistoryOperations operation)
        {
            if (hi.HistoryItemKind == HistoryItemKinds.Multiple)
                return hi.HistoryItems.Any(h => ContainsOperation(h, operation));
            return hi.Operation == operation;
        }

        private void ApplyHistory(HistoryItem hi, bool undo)
        {
            // The manager is suspended and m_internalChange is set, so replaying an entry records
            // nothing new; both are restored in finally even if replay throws.
            m_historyManager.Suspend();
            m_internalChange = true;
            try
            {
                // The selection is cleared first, because the selected object may be replaced by a
                // clone and would then no longer be in the list.
                Select(null);
                if (hi.HistoryItemKind == HistoryItemKinds.Multiple)
                {
                    // A compound entry is undone in reverse order and redone in forward order, so
                    // each step sees the state that its neighbours left.
                    IEnumerable<HistoryItem> items = undo ? Enumerable.Reverse(hi.HistoryItems) : hi.HistoryItems;
                    foreach (HistoryItem h in items)
                        ApplySingle(h, undo);
                }
                else
                {
                    ApplySingle(hi, undo);
                }
            }
            finally
            {
                m_internalChange = false;
                m_historyManager.Resume();
            }
            OnItemsChanged();
        }

        private void ApplySingle(HistoryItem hi, bool undo)
        {
            // Created redone or Deleted undone puts items back; Created undone or Deleted redone
            // takes them out.
            bool add = (hi.Operation == HistoryOperations.Created && !undo) || (hi.Operation == HistoryOperations.Deleted && undo);
            bool remove = (hi.Operation == HistoryOperations.Created && undo) || (hi.Operation == HistoryOperations.Deleted && !undo);

            if (add)
            {
                foreach (MIRALIOItemBase item in hi.Items)
                {
                    int index;
                    // An item with no stored index is put back on top.
                    if (!hi.ItemIndexes.TryGetValue(item, out index)) index = m_itemList.Count;
                    // A clone goes into the list, so the snapshot held by history is never edited
                    // and can be replayed again.
                    AttachItem((MIRALIOItemBase)item.Clone(), index);
                }
            }
            else if (remove)
            {
                foreach (MIRALIOItemBase item in hi.Items)
                {
                    // Items are found by Id, not by reference, because the list holds clones of
                    // the history snapshots.
                    MIRALIOItemBase current = m_itemList.FirstOrDefault(i => i.Id == item.Id);
                    if (current != null)
                    {
                        DetachItem(current);
                        current.Dispose();
                    }
                }
            }
            else if (hi.Operation == HistoryOperations.Changed)
            {
                // Undo restores the states from before the change, redo the states after it; items
                // no longer in the list are skipped.
                List<MIRALIOItemBase> states = undo ? hi.ItemsBeforeChange : hi.Items;
                if (states == null) return;
                foreach (MIRALIOItemBase state in states)
                {
                    int index = m_itemList.FindIndex(i => i.Id == state.Id);
                    if (index < 0) continue;
                    MIRALIOItemBase current = m_itemList[index];
                    DetachItem(current);
                    current.Dispose();
                    // Reattaching at the same index keeps the item's z-order; the clone also gets
                    // the current settings and change subscription.
                    AttachItem((MIRALIOItemBase)state.Clone(), index);
                }
            }
        }

        #endregion

        #region Serializacja

        public void Serialize(MIRALIOSerializer serializer)
        {
            serializer.ItemList = m_itemList;
            serializer.PrintingMode = m_printingMode;
            serializer.Landscape = Landscape;
            // A null margin is written when soft margins are off, and Deserialize reads it back
            // that way.
            serializer.Margin = UseSoftMargins ? m_softMargins : null;
            serializer.Language = m_settings.Language;
            serializer.SerializeConcatMgr(m_concatMgr, m_itemList);
        }

        public void Deserialize(MIRALIOSerializer serializer)
        {
            // Removing everything first also clears history, so the new template starts with a
            // clean history.
            RemoveAllItems();

            m_printingMode = serializer.PrintingMode ?? new PrintingMode();
            Landscape = serializer.Landscape;
            if (serializer.Margin != null)
            {
                m_softMargins = serializer.Margin;
                UseSoftMargins = true;
            }
            else
            {
                UseSoftMargins = false;
            }

            List<MIRALIOItemBase> items = serializer.ItemList ?? new List<MIRALIOItemBase>();
            // Loaded items are attached directly rather than through AddItem, so they get no
            // Created entries and no selection.
            foreach (MIRALIOItemBase item in items)
                AttachItem(item, m_itemList.Count);
            // The concatenation groups are rebuilt against the items just attached, so they are
            // restored only after the item list is complete.
            m_concatMgr = serializer.DeserializeConcatMgr(m_itemList);

            if (m_itemList.Count > 0)
                AddHistory(new HistoryItem(m_itemList, HistoryOperations.Deserialized));
            UpdatePageSize();
            OnItemsChanged();
            // Called after OnItemsChanged, which sets the modified flag, so a freshly loaded
            // template counts as unchanged.
            ResetChangeFlag();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Event handlers are unsubscribed here, but the items are not disposed at this
                // point.
                foreach (MIRALIOItemBase item in m_itemList)
                    item.ItemChangedEventHandler -= Item_Changed;
            }
            base.Dispose(disposing);
        }
    }
}
