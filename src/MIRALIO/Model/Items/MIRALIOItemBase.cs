/*
 * Defines the editable, printable items of a label template: a base class holding position, size,
 * rotation, allowed resize edges and change notification, plus line, page-number and frame items
 * built on it. The designer calls PointInItem and PointOverEdges for hit-testing and resizing. It
 * sets Point, ItemSize and Rotation, and each setter raises ItemChangedEventHandler unless
 * notification is suspended. Rotation swaps width and height around the item's centre and then
 * calls OnItemRotationChanged so subclasses can adjust dependent state. Drawing goes through
 * IGraphicsAdapter with a PrintingContext whose IsPrintMode hides design-only outlines. CopyTo,
 * Clone and Equals copy and compare the persisted fields of each level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.UI.Controls.PropertyGrid;
using magazyn.MIRALIO.Utils;
using magazyn.Commons.GraphicsAdapters;
using magazyn.MIRALIO.Model.Print;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// The XmlInclude list lets XmlSerializer write and read a collection typed as this base class
    /// while keeping each item's concrete subclass; a new item type must be added here or
    /// serializing it through the base type fails.
    /// </summary>
    [XmlInclude(typeof(MIRALIOTextColumnItem))]
    [XmlInclude(typeof(MIRALIORectItem))]
    [XmlInclude(typeof(MIRALIOLineItem))]
    [XmlInclude(typeof(MIRALIOImageItem))]
    [XmlInclude(typeof(MIRALIODateColumnItem))]
    [XmlInclude(typeof(MIRALIOFloatColumnItem))]
    [XmlInclude(typeof(MIRALIOImageColumnItem))]
    [XmlInclude(typeof(MIRALIOTextItem))]
    [XmlInclude(typeof(MIRALIOTextParameterItem))]
    [XmlInclude(typeof(MIRALIOTableItem))]
    [XmlInclude(typeof(MIRALIOPageNumberItem))]
    [XmlInclude(typeof(MIRALIODateItem))]
    [XmlInclude(typeof(MIRALIOUnitSum))]
    [XmlInclude(typeof(MIRALIOGs1Item))]
    [XmlInclude(typeof(MIRALIOGs1QrItem))] 
    [XmlInclude(typeof(MIRALIOCopyNrItem))]
    public class MIRALIOItemBase : IDisposable
    {
        #region VisualItemBase implementation

        #region members

        /// <summary>
        /// Tolerance in pixels around an edge within which PointOverEdges still reports that edge
        /// as grabbed.
        /// </summary>
        protected int m_resizeMargin = 3;
            #endregion drawing parameters

        /// <summary>
        /// These four GDI objects are created in the constructor and released in Dispose;
        /// subclasses draw with them but do not own copies.
        /// </summary>
        protected Brush m_brush;
        protected Brush m_focusedBrush;
        protected Pen m_pen;
        protected Pen m_focusedPen;

        /// <summary>
        /// Only the four side flags matter here; ItemSize and PointOverEdges test North, South,
        /// East and West and never the corner flags.
        /// </summary>
        protected ETCEdges m_allowedResizeDirections = ETCEdges.North | ETCEdges.South | ETCEdges.East | ETCEdges.West;
        private string m_id;

        protected MIRALIOItemKind m_itemKind;
        /// <summary>
        /// Cleared by SuspendItemChangeNotification and inside the Rotation setter, so that several
        /// property changes produce one notification instead of many.
        /// </summary>
        protected bool m_allowItemChangeNotify = true;
        protected bool m_focused = false;
        protected bool m_concatenated = false;
        protected Size m_size = Size.Empty;
        protected Size m_minimumSize = Size.Empty;
        protected Point m_point = Point.Empty;
        private bool m_isHeader = false;
        private bool m_isFooter = false;

        #endregion

        #region events

        /// <summary>
        /// Raised by OnItemChanged after position, size, rotation or subclass appearance changes,
        /// unless m_allowItemChangeNotify is false.
        /// </summary>
        public event EventHandler ItemChangedEventHandler;

        #endregion

        #region interface

        #region property

        /// <summary>
        /// Unikalne ID pola
        /// </summary>
        [Browsable(false)]
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Rodzaj elementu drukowanej etykiety
        /// </summary>
        [LocalizedDisplayName("Rodzaj")]
        [TypeConverter(typeof(EnumDescConverter))]
        [ReadOnly(true)]
        public MIRALIOItemKind ItemKind
        {
            get { return m_itemKind; }
            set { m_itemKind = value; }
        }

        /// <summary>
        /// Wymiary elementu
        /// </summary>
        [LocalizedDisplayName("Rozmiar")]
        public Size ItemSize
        {
            get
            {
                return m_size;
            }
            set
            {
                // An item with no allowed resize directions ignores every size assignment.
                if (m_allowedResizeDirections == ETCEdges.None)
                    return;

                // When neither horizontal edge may move, a value that changes only the width is
                // dropped. If the height also differs, the whole value, width included, is
                // applied.
                if (((m_allowedResizeDirections & ETCEdges.East) == 0) && ((m_allowedResizeDirections & ETCEdges.West) == 0) && (m_size.Height == value.Height))
                    return;

                // Same rule for the vertical edges: a line item allowing only East|West ignores a
                // value that changes only the height, e.g. 100x6 to 100x20, but accepts 120x6.
                if (((m_allowedResizeDirections & ETCEdges.North) == 0) && ((m_allowedResizeDirections & ETCEdges.South) == 0) && (m_size.Width == value.Width))
                    return;

                // The stored size is clamped up to MinimumSize, whose orientation already follows
                // the current rotation.
                m_size = NormalizeWithMinimumSize(value);
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public Size MinimumSize
        {
            get
            {
                // The stored minimum is kept for the unrotated item; under a quarter-turn rotation
                // it is reported swapped, e.g. 40x10 becomes 10x40, so NormalizeWithMinimumSize
                // clamps the right axes.
                if (IsOrthogonalRotation)
                    return new Size(m_minimumSize.Height, m_minimumSize.Width);
                return m_minimumSize;
            }
            set
            {
                m_minimumSize = value;
            }
        }

        /// <summary>
        /// Położenie elementu
        /// </summary>
        [LocalizedDisplayName("Położenie")]
        public Point Point
        {
            get
            {
                return m_point;
            }
            set
            {
                m_point = value;
                OnItemChanged();
            }
        }

        /// <summary>
        /// The corner and side helpers are computed from Point and ItemSize and excluded from XML,
        /// since they are never stored.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Point LeftBottom { get { return new Point(Point.X, Point.Y + ItemSize.Height); } }
        [Browsable(false)]
        [XmlIgnore]
        public Point LeftTop { get { return Point; } }
        [Browsable(false)]
        [XmlIgnore]
        public Point RightBottom { get { return new Point(Point.X + ItemSize.Width, Point.Y + ItemSize.Height); } }
        [Browsable(false)]
        [XmlIgnore]
        public Point RightTop { get { return new Point(Point.X + ItemSize.Width, Point.Y); } }

        [Browsable(false)]
        [XmlIgnore]
        public int Left { get { return Point.X; } }
        [Browsable(false)]
        [XmlIgnore]
        public int Right { get { return Point.X + ItemSize.Width; } }
        [Browsable(false)]
        [XmlIgnore]
        public int Top { get { return Point.Y; } }
        [Browsable(false)]
        [XmlIgnore]
        public int Bottom { get { return Point.Y + ItemSize.Height; } }

        [Browsable(false)]
        public bool Focused
        {
            get { return m_focused; }
            set { m_focused = value; }
        }

        [Browsable(false)]
        public bool Concatenated
        {
            get { return m_concatenated; }
            set { m_concatenated = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public TemplateSettings TemplateSettings { get; set; }

        /// <summary>
        /// Language for translated texts such as default labels: the template's own setting when
        /// present and non-empty, otherwise the global T.Language.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        protected string TemplateLanguage
        {
            get
            {
                if (TemplateSettings == null)
                    return T.Language;
                if(string.IsNullOrEmpty(TemplateSettings.Language))
                    return T.Language;
                return TemplateSettings.Language;
            }
        }

        [LocalizedDisplayName("Nagłówek")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool IsHeader
        {
            get { return m_isHeader; }
            set { m_isHeader = value; }
        }

        [LocalizedDisplayName("Stopka")]
        [TypeConverter(typeof(CustomBooleanConverter))]
        public bool IsFooter
        {
            get { return m_isFooter; }
            set { m_isFooter = value; }
        }

        /// <summary>
        /// Excluded from XML because its setter also moves and resizes the item;
        /// SerializableRotation carries the stored value instead.
        /// </summary>
        [LocalizedDisplayName("Obrót")]
        [TypeConverter(typeof(EnumDescConverter))]
        [XmlIgnore]
        public MIRALIOItemRotations Rotation
        {
            get { return m_rotation; }
            set
            {
                // Notification is switched off so the Point and ItemSize assignments inside
                // RotateItemRect do not each raise ItemChanged; a single notification follows
                // below.
                m_allowItemChangeNotify = false;
                var oldRotation = Rotation;
                m_rotation = value;
                // The rectangle is swapped only when the orientation flips between horizontal and
                // vertical, i.e. when the sum of the two numeric values is not a multiple of 180.
                // For values 0 and 90 the sum is 90, so it swaps; for 90 and 270 it is 360, so it
                // does not.
                if ((((int)oldRotation) + ((int)value)) % 180 != 0) { RotateItemRect(); }
                m_allowItemChangeNotify = true;

                // The change event fires before OnItemRotationChanged, so listeners see the new
                // size before subclasses update state such as resize directions.
                OnItemChanged();
                OnItemRotationChanged(oldRotation, value);
            }
        }

        /// <summary>
        /// Used by XmlSerializer: it stores the rotation without touching the rectangle, because
        /// the saved size and position are already the rotated ones. It then lets the subclass
        /// rebuild its rotation-dependent state, starting from None. No change event is raised.
        /// </summary>
        [Browsable(false)]
        public MIRALIOItemRotations SerializableRotation
        {
            get { return m_rotation; }
            set
            {
                m_rotation = value;
                if (m_rotation != MIRALIOItemRotations.None) { OnItemRotationChanged(MIRALIOItemRotations.None,value); }
            }
        }
        MIRALIOItemRotations m_rotation = MIRALIOItemRotations.None;

        /// <summary>
        /// True for rotations whose numeric value is not a multiple of 180, where the item's width
        /// and height are swapped relative to its unrotated shape.
        /// </summary>
        protected bool IsOrthogonalRotation { get { return (int)Rotation % 180 != 0; } }

        /// <summary>
        /// Wskazuje, krawędzie elementu przy jednoczesnym wejściu w tryb modyfikacji wymiarów
        /// </summary>
        [Flags]
        public enum ETCEdges
        {
            None = 0,
            North = 1,
            South = 2,
            East = 4,
            West = 8,
            /// <summary>
            /// The corners are separate bits, not combinations of the side flags, so NorthEast is
            /// not equal to North|East.
            /// </summary>
            NorthEast = 16,
            NorthWest = 32,
            SouthEast = 64,
            SouthWest = 128
        }

        #endregion

        #region Constructor

        public MIRALIOItemBase()
        {
            m_point = Point.Empty;
            m_size = Size.Empty;
            m_itemKind = MIRALIOItemKind.Tekst;
            m_brush = new SolidBrush(Color.Black);
            m_focusedBrush = new SolidBrush(Color.White);
            m_pen = new Pen(Color.Black);
            m_focusedPen = new Pen(Color.Red, 2);
            // A 10x10 floor applied only when ItemSize is assigned; the initial Size.Empty is not
            // clamped.
            m_minimumSize = new System.Drawing.Size(10, 10);
            // Every new item, including one created only to be filled by CopyTo, draws a fresh ID
            // from the factory; CopyTo then overwrites it.
            m_id = ItemFactory.Instance.GenerateID();
        }
        #endregion

        /// <summary>
        /// Rysuje pole za pomocą grafiki
        /// </summary>
        /// <param name="graphics">Grafika używana do rysowania</param>
        public virtual void DrawItem(IGraphicsAdapter graphics)
        {
            // Drawing without a context uses a default PrintingContext, which subclasses treat as
            // design mode whenever its IsPrintMode is false.
            DrawItem(graphics, new PrintingContext());
        }

        /// <summary>
        /// The base item draws nothing; subclasses override this and check context.IsPrintMode to
        /// decide whether to add designer outlines.
        /// </summary>
        public virtual void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
        }

        /// <summary>
        /// Rysuje pusty obszar w miejscu elementu, np. kiedy w elemencie nie ma żadnej informacji do wydrukowania
        /// </summary>
        /// <param name="graphics">Grafika używana do rysowania</param>
        public void DrawEmptyItem(IGraphicsAdapter graphics)
        {
        }

        public virtual void PrepareItem(IGraphicsAdapter graphics, PrintingContext context)
        { }

        /// <summary>
        /// Zdarzenie występujace po utworzeniu obiektu.
        /// </summary>
        public virtual void ItemAdded() { }

        /// <summary>
        /// Określa czy podany punkt znajduje się wewnątrz pola
        /// </summary>
        /// <param name="x">Współrzędna x</param>
        /// <param name="y">Współrzędna y</param>
        /// <returns>
        /// True - punkt znajduje się w obszarze pokrywanym przez pole
        /// False - punkt nie znajduje się w obszarze pokrywanym przez pole
        /// </returns>
        public bool PointInItem(int x, int y)
        {
            // Rectangle.Contains includes the left and top edges but excludes the right and bottom
            // ones, so for X=0 and Width=100 only x from 0 to 99 counts as inside.
            Rectangle itemRect = new Rectangle(m_point.X, m_point.Y, m_size.Width, m_size.Height);
            return itemRect.Contains(x, y);
        }

        /// <summary>
        /// Określa czy dany punkt znajduje się nad krawędzią pola.
        /// Określa tez czy krawędz ta nalezy do dozwolonych obszarów do oznaczania.
        /// </summary>
        /// <param name="x">Współrzędna x</param>
        /// <param name="y">Współrzędna y</param>
        /// <returns>
        /// ETCEdges.None - punkt nie znajduje się nad krawędzią pola, bądź krawędź nie jest dozwolona do oznaczania
        /// Inne ETCEdge - punkt znajduje się nad krawędzią pola, krawędź ta jest dozwolona do oznaczania
        /// </returns>
        public ETCEdges PointOverEdges(int x, int y)
        {
            // Points outside the item never grab an edge, so the margin applies only on the inner
            // side of each border.
            if (!PointInItem(x, y))
                return ETCEdges.None;

            bool eastFocus = false;
            bool westFocus = false;
            bool northFocus = false;

            // The chained assignment resets all four flags again and declares southFocus.
            bool southFocus = eastFocus = westFocus = northFocus = false;

            // Each side counts only if the point lies within m_resizeMargin of it and that side is
            // in m_allowedResizeDirections. For X=0, Width=100 and margin 3, x=98 grabs East and
            // x=2 grabs West.
            if ((Math.Abs(x - m_point.X) <= m_resizeMargin) && ((m_allowedResizeDirections & ETCEdges.West) != 0))
                westFocus = true;

            if ((Math.Abs(y - m_point.Y) <= m_resizeMargin) && ((m_allowedResizeDirections & ETCEdges.North) != 0))
                northFocus = true;

            if ((Math.Abs(x - (m_point.X + m_size.Width)) <= m_resizeMargin) && ((m_allowedResizeDirections & ETCEdges.East) != 0))
                eastFocus = true;

            if ((Math.Abs(y - (m_point.Y + m_size.Height)) <= m_resizeMargin) && ((m_allowedResizeDirections & ETCEdges.South) != 0))
                southFocus = true;

            // Corners are checked before single sides, so a point near both the top and right
            // borders returns NorthEast. On an item 6 pixels wide or less, West and East can both
            // be true, and West wins among the sides.
            if (northFocus && eastFocus)
                return ETCEdges.NorthEast;

            if (northFocus && westFocus)
                return ETCEdges.NorthWest;

            if (southFocus && eastFocus)
                return ETCEdges.SouthEast;

            if (southFocus && westFocus)
                return ETCEdges.SouthWest;

            if (westFocus)
                return ETCEdges.West;

            if (eastFocus)
                return ETCEdges.East;

            if (northFocus)
                return ETCEdges.North;

            if (southFocus)
                return ETCEdges.South;

            return ETCEdges.None;
        }

        protected virtual void OnItemChanged()
        {
            // While suppressed, changes are not queued; resuming does not replay the missed
            // notification.
            if (!m_allowItemChangeNotify)
                return;
            if (ItemChangedEventHandler != null)
                ItemChangedEventHandler(this, new EventArgs());
        }

        protected virtual void OnItemRotationChanged(MIRALIOItemRotations oldRotation, MIRALIOItemRotations newRotation)
        {

        }

        /// <summary>
        /// Suspend and Resume only set a flag and keep no count, so nested suspensions end at the
        /// first Resume.
        /// </summary>
        public void SuspendItemChangeNotification()
        {
            m_allowItemChangeNotify = false;
        }

        public void ResumeItemChangeNotification()
        {
            m_allowItemChangeNotify = true;
        }

        public override string ToString()
        {
            return GetType().Name + " [id:" + m_id + "]";
        }

        #region IDisposable Members

        /// <summary>
        /// Releases only the four drawing objects created in the constructor; the fields keep their
        /// references afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (m_pen != null)
                m_pen.Dispose();
            if (m_brush != null)
                m_brush.Dispose();
            if (m_focusedBrush != null)
                m_focusedBrush.Dispose();
            if (m_focusedPen != null)
                m_focusedPen.Dispose();
        }

        #endregion

        #endregion interface

        /// <summary>
        /// Copies the base state into an existing item, including the ID, so a clone compares equal
        /// to its source. The TemplateSettings reference and the event subscribers are shared, so
        /// listeners of the source also receive the clone's change events.
        /// </summary>
        public virtual void CopyTo(MIRALIOItemBase item)
        {
            item.m_id = m_id;
            item.m_allowedResizeDirections = m_allowedResizeDirections;
            item.m_concatenated = m_concatenated;
            item.m_focused = m_focused;
            item.m_itemKind = m_itemKind;
            item.m_minimumSize = m_minimumSize;
            item.m_point = m_point;
            item.m_resizeMargin = m_resizeMargin;
            item.m_size = m_size;
            item.TemplateSettings = TemplateSettings;
            item.m_isHeader = m_isHeader;
            item.m_isFooter = m_isFooter;
            item.m_rotation = m_rotation;

            // A copy never starts selected, whatever the source's focus state.
            item.Focused = false; // force setter
            item.ItemChangedEventHandler = ItemChangedEventHandler;
        }

        public virtual object Clone()
        {
            // Subclasses override Clone to create their own type, because CopyTo in the subclasses
            // casts the target to that type.
            MIRALIOItemBase item = new MIRALIOItemBase();
            CopyTo(item);
            return item;
        }

        public override bool Equals(object obj)
        {
            // Focus and TemplateSettings are not compared; two items with the same ID, geometry,
            // flags and rotation are equal even if only one is selected.
            if (!(obj is MIRALIOItemBase))
                return false;
            MIRALIOItemBase item = (MIRALIOItemBase)obj;

            if (item.m_id != m_id)
                return false;
            if (item.m_allowedResizeDirections != m_allowedResizeDirections)
                return false;
            if (item.m_concatenated != m_concatenated)
                return false;
            if (item.m_itemKind != m_itemKind)
                return false;
            if (item.m_minimumSize != m_minimumSize)
                return false;
            if (item.m_point != m_point)
                return false;
            if (item.m_resizeMargin != m_resizeMargin)
                return false;
            if (item.m_size != m_size)
                return false;
            if (item.m_isHeader != m_isHeader)
                return false;
            if (item.m_isFooter != m_isFooter)
                return false;
            if (item.Rotation != this.Rotation)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns null so a caller can release a font and clear its field in one statement, e.g.
        /// m_font = SafeDispose(m_font).
        /// </summary>
        protected Font SafeDispose(Font obj)
        {
            if (obj != null)
            {
                obj.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Swaps width and height around the item's centre. An item at (0,0) sized 100x20 moves to
        /// (40,-40) and becomes 20x100, keeping its centre at (50,10). Point is set first because
        /// its formula needs the old size. The new size passes through the ItemSize setter, so
        /// resize restrictions and the minimum size still apply.
        /// </summary>
        protected void RotateItemRect()
        {
            Point = new Point(Point.X + ItemSize.Width / 2 - ItemSize.Height / 2, Point.Y + ItemSize.Height / 2 - ItemSize.Width / 2);
            ItemSize = new Size(ItemSize.Height, ItemSize.Width);
        }

        /// <summary>
        /// Raises each axis that is below the rotation-adjusted minimum on its own; with a minimum
        /// of 10x10, a value of 5x30 becomes 10x30. A Size.Empty minimum disables clamping.
        /// </summary>
        protected Size NormalizeWithMinimumSize(Size size)
        {
            if (MinimumSize == Size.Empty)
                return size;

            if (size.Width < MinimumSize.Width)
                size.Width = MinimumSize.Width;

            if (size.Height < MinimumSize.Height)
                size.Height = MinimumSize.Height;

            return size;
        }
    }

    /// <summary>
    /// A straight line drawn across the middle of a thin band; only its length can be changed by
    /// the user, along the horizontal or vertical axis depending on rotation.
    /// </summary>
    public class MIRALIOLineItem : MIRALIOItemBase
    {
        protected Color m_lineColor;
        protected float m_lineWidth;
        /// <summary>
        /// Padding in pixels on each side of the stroke, included in the band's thickness.
        /// </summary>
        private int m_lineMargin = 2;

        /// <summary>
        /// Color is excluded from XML; LineColorInt stores it as an ARGB integer instead.
        /// </summary>
        [XmlIgnore]
        [LocalizedDisplayName("Kolor")]
        public Color LineColor
        {
            get { return m_lineColor; }
            set
            {
                m_lineColor = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public int LineColorInt
        {
            get
            {
                return m_lineColor.ToArgb();
            }
            set { m_lineColor = Color.FromArgb(value); }
        }

        [LocalizedDisplayName("Grubość")]
        public float LineWidth
        {
            get { return m_lineWidth; }
            set
            {
                m_lineWidth = value;
                // The band thickness is written straight into m_size, bypassing the ItemSize
                // resize rules and the 10x10 minimum. A width of 2 gives 2 + 2*2 = 6, and 2.5
                // gives 6.5, truncated to 6. A vertical line gets this value as its width, a
                // horizontal one as its height.
                if (Rotation == MIRALIOItemRotations.Rotate90 || Rotation == MIRALIOItemRotations.Rotate270)
                    m_size.Width = (int)(m_lineWidth + 2 * m_lineMargin);
                else
                    m_size.Height = (int)(m_lineWidth + 2 * m_lineMargin);

                OnItemChanged();
            }
        }

        public MIRALIOLineItem()
        {
            // Horizontal by default, so only the ends move; OnItemRotationChanged switches this to
            // North|South for vertical rotations.
            m_allowedResizeDirections = ETCEdges.East | ETCEdges.West;
            // Assigned through the property so the band height is set to 6 right away.
            LineWidth = 2;
            m_lineColor = Color.Black;
            m_itemKind = MIRALIOItemKind.Linia;
        }

        /// <summary>
        /// Also called by SerializableRotation when loading, which restores the correct resize
        /// edges for a saved vertical line.
        /// </summary>
        protected override void OnItemRotationChanged(MIRALIOItemRotations oldRotation, MIRALIOItemRotations newRotation)
        {
            if (newRotation == MIRALIOItemRotations.Rotate90 || newRotation == MIRALIOItemRotations.Rotate270)
                m_allowedResizeDirections = ETCEdges.North | ETCEdges.South;
            else
                m_allowedResizeDirections = ETCEdges.East | ETCEdges.West;
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            Pen pen = new Pen(m_lineColor, m_lineWidth);

            var rotation = Rotation;
            // The stroke runs along the centre of the band. With Y=0, margin 2 and width 2 it is
            // drawn at y = 0 + 2 + 1 = 3, the middle of a 6-pixel band.
            Point start = new Point(m_point.X, (int)(m_point.Y + m_lineMargin + m_lineWidth / 2f));
            Point end = new Point(m_point.X + m_size.Width, (int)(m_point.Y + m_lineMargin + m_lineWidth / 2f));

            // For quarter-turn rotations the same offset is applied on the X axis and the line
            // runs the full height instead.
            if ((int)rotation % 180 != 0)
            {
                start = new Point((int)(m_point.X + m_lineMargin + m_lineWidth / 2f), m_point.Y);
                end = new Point((int)(m_point.X + m_lineMargin + m_lineWidth / 2f), m_point.Y + m_size.Height);
            }
            
            graphics.DrawLine(pen, start, end);
            // The selection outline is drawn only in the designer, never on printed output.
            if (Focused && !context.IsPrintMode)
                graphics.DrawRectangle(m_focusedPen, new Rectangle(m_point, m_size));
            // The pen is created for each draw and released through the adapter once it is no
            // longer used.
            graphics.DisposeObject(pen);
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            // The cast throws if the target is not a line item. The size needs no recomputing
            // because the base call already copied it.
            MIRALIOLineItem lineItem = (MIRALIOLineItem)item;
            lineItem.m_lineColor = m_lineColor;
            lineItem.m_lineWidth = m_lineWidth;
        }

        public override object Clone()
        {
            MIRALIOLineItem item = new MIRALIOLineItem();
            CopyTo(item);
            return item;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOLineItem))
                return false;
            MIRALIOLineItem item = (MIRALIOLineItem)obj;

            if (!base.Equals(item))
                return false;

            if (item.m_lineColor != m_lineColor)
                return false;
            if (item.m_lineWidth != m_lineWidth)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// Text item whose shown text is the page-number format. In the designer it shows the format
    /// unchanged; when printing it fills in the current page number and, when known, the total page
    /// count.
    /// </summary>
    public class MIRALIOPageNumberItem : MIRALIOTextItem
    {
        /// <summary>
        /// Not shown in the property grid; DrawItem overwrites the label on every draw.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        [LocalizedDisplayName("Format")]
        [Commons.Attributes.LocalizedDescription("@1 - numer strony, @2 - łączna ilość stron (nie działa dla podglądu i PDF)")]
        public string Format { get; set; } = T.R("Strona @1");

        public MIRALIOPageNumberItem()
        {
            ItemKind = MIRALIOItemKind.Numer_Strony;
            // Placeholder text with XX in place of a number, shown until the first draw replaces
            // it.
            m_label = T.R("Strona", TemplateLanguage) + " XX";
        }

        private string GenerateLabel(PrintingContext context)
        {
            // A cleared format is restored to the default in the template's language; this writes
            // Format back, so the reset persists.
            if (Commons.Utils.Str.IsEmpty(Format))
                Format = T.R("Strona @1", TemplateLanguage);

            // Outside print mode the raw format, placeholders included, is displayed.
            if (!context.IsPrintMode)
                return Format;

            // The page number and the total page count are passed as the @1 and @2 values; a page
            // count of -1 means the total is unknown and @2 becomes an empty string.
            return Commons.Utils.Str.Fmt(Format, context.PageNumber, context.PageCount == -1 ? "" : context.PageCount.ToString());
        }

        protected virtual void DoPrintText(string label, IGraphicsAdapter graphics, PrintingContext context)
        {
            // When a barcode coding is selected, the label becomes the item's Value and the
            // inherited text-item drawing renders it, so the page number can be printed as a
            // barcode.
            if (CodingType != BARCODETYPE.UNSPECIFIED)
            {
                Value = label;
                base.DrawItem(graphics, context);
                return;
            }

            // With FitToText the item is resized to the measured, rotation-adjusted text size
            // before drawing; this writes m_size directly and raises no change event.
            if (FitToText)
                m_size = ItemUtils.MeasureStringAndRotate(graphics, label, m_font, Rotation);
            var format = new StringFormat();
            format.Alignment = HorizontalAlignment;
            format.LineAlignment = VerticalAlign;
            // The rectangle is taken after any resizing above, so the designer outline matches the
            // fitted text.
            var rect = new Rectangle(Point.X, Point.Y, ItemSize.Width, ItemSize.Height);
            // Fitted text is drawn from the top-left point without alignment; otherwise it is laid
            // out inside the item's rectangle using the horizontal and vertical alignment.
            if (FitToText)
                graphics.DrawString(label, m_font, m_brush, Point.X, Point.Y, ItemUtils.ToLMTextRotation(Rotation));
            else
                graphics.DrawString(label, m_font, m_brush, rect, format, ItemUtils.ToLMTextRotation(Rotation));

            // Outside print mode a selected item gets the focus outline and any other item a thin
            // frame; nothing is outlined when printing.
            if (!context.IsPrintMode && Focused)
                graphics.DrawRectangle(m_focusedPen, rect);
            else if (!context.IsPrintMode)
            {
                graphics.DrawRectangle(m_pen, rect);
            }
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // The label is rebuilt on every draw so page numbers follow the PrintingContext of the
            // page being drawn.
            m_label = GenerateLabel(context);
            DoPrintText(m_label, graphics, context);
        }

        public override object Clone()
        {
            var item = new MIRALIOPageNumberItem();
            CopyTo(item);
            // Format is copied here because this class does not override CopyTo.
            item.Format = Format;
            return item;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOPageNumberItem))
                return false;
            var item = (MIRALIOPageNumberItem)obj;
            if (!base.Equals(item))
                return false;
            if (Format != item.Format)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    /// <summary>
    /// A rectangular frame with a fill colour and an outline of configurable colour and width.
    /// </summary>
    public class MIRALIORectItem : MIRALIOItemBase
    {
        #region members
        protected Color m_backgroundColor;
        protected Color m_lineColor;
        protected float m_lineWidth;
        #endregion

        #region interface

        #region property

        /// <summary>
        /// Excluded from XML; BackgroundColorInt stores the colour as an ARGB integer. LineColor
        /// and LineColorInt follow the same pattern.
        /// </summary>
        [XmlIgnore]
        [LocalizedDisplayName("Kolor tła")]
        public Color BackgroundColor
        {
            get { return m_backgroundColor; }
            set
            {
                m_backgroundColor = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public int BackgroundColorInt
        {
            get
            {
                return m_backgroundColor.ToArgb();
            }
            set { m_backgroundColor = Color.FromArgb(value); }
        }

        [XmlIgnore]
        [LocalizedDisplayName("Kolor linii")]
        public Color LineColor
        {
            get { return m_lineColor; }
            set
            {
                m_lineColor = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public int LineColorInt
        {
            get
            {
                return m_lineColor.ToArgb();
            }
            set { m_lineColor = Color.FromArgb(value); }
        }

        [LocalizedDisplayName("Grubość")]
        public float LineWidth
        {
            get { return m_lineWidth; }
            set
            {
                m_lineWidth = value;
                OnItemChanged();
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Colours and width are not initialised here and keep their type defaults until set.
        /// </summary>
        public MIRALIORectItem()
        {
            m_itemKind = MIRALIOItemKind.Ramka;
        }

        #endregion Constructor

        /// <summary>
        /// Rysuje pole za pomocą grafiki
        /// </summary>
        /// <param name="graphics">Grafika używana do rysowania</param>
        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            Brush backgroundBrush = new SolidBrush(m_backgroundColor);
            Pen frontPen = new Pen(m_lineColor, m_lineWidth);

            Rectangle itemRect = new Rectangle(m_point, m_size);
            // The fill is drawn before the outline, so the outline stays visible on top of the
            // background.
            graphics.FillRectangle(backgroundBrush, itemRect);
            graphics.DrawRectangle(frontPen, itemRect);

            // The focus frame is added last, over the item's own outline, and only in the
            // designer.
            if (Focused && !context.IsPrintMode)
            {
                graphics.DrawRectangle(m_focusedPen, itemRect);
            }

            // The brush and pen are created for each draw and released through the adapter after
            // use.
            graphics.DisposeObject(backgroundBrush);
            graphics.DisposeObject(frontPen);
        }
        #endregion

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            // The cast throws if the target is not a frame item; Clone always passes a new
            // MIRALIORectItem.
            MIRALIORectItem rectItem = (MIRALIORectItem)item;
            rectItem.m_lineWidth = m_lineWidth;
            rectItem.m_lineColor = m_lineColor;
            rectItem.m_backgroundColor = m_backgroundColor;
        }

        public override object Clone()
        {
            MIRALIORectItem item = new MIRALIORectItem();
            CopyTo(item);
            return item;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIORectItem))
                return false;
            var item = (MIRALIORectItem)obj;

            if (!base.Equals(item))
                return false;

            if (item.m_lineColor != m_lineColor)
                return false;
            if (item.m_lineWidth != m_lineWidth)
                return false;
            if (item.m_backgroundColor != m_backgroundColor)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
