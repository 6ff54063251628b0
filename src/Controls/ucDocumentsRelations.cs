/*
 * Loads a document and, recursively, every document linked to it, builds an in-memory graph of
 * DRNode objects joined by paired DREdge entries, lays the graph out on a grid and paints it on a
 * double-buffered child panel. ShowRelations drives the sequence: BuildRelationsGraph and
 * BuildEdges load and link nodes, SetUpRelationsGraph assigns grid positions, InitNodesSizes
 * measures them and RecalculatePanelSize sizes and centres the panel. A rank per document type in
 * m_dictDocumentFlow decides the side of each related document: a higher-ranked type goes right as
 * Forward, anything else left as Backward. The Paint handler stores the translation it applies,
 * and mouse hit tests and EnsureVisible reuse it to map between panel and graph coordinates.
 * Selection goes through SelectedNode, which raises SelectedNodeChanged, and a double click on a
 * node raises NodeDblClick.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Relations;
using magazyn.Properties;

namespace magazyn.Controls
{
    public partial class ucDocumentsRelations : UserControl
    {
        /// <summary>
        /// Spacing between grid columns; a Forward neighbour is placed one column right and a
        /// Backward neighbour one column left.
        /// </summary>
        public int NodeHorizontalDistance => 90;
        /// <summary>
        /// Spacing between grid rows; a node whose slot is taken is pushed down by this amount
        /// until a free slot is found.
        /// </summary>
        public int NodeVerticalDistance => 75;


        private const int IconSize = 20;
        private const int TextMaxWidth = 70;
        private const int TextTopMargin = 5;
        private const int NodeMargin = 20;
        private const int NodeHeight = 55;
        private const int FontSize = 7;

        private readonly string FontName = "Arial";
        private readonly Color SelectionColor = Color.DarkBlue;
        private readonly Color CentralNodeColor = Color.LightGray;

        /// <summary>
        /// Surface that all nodes and edges are painted on; the control itself only hosts it and
        /// scrolls it.
        /// </summary>
        private DoubleBufferedPanel panel = new DoubleBufferedPanel();

        /// <summary>
        /// Grid slot to node, filled during layout. It serves both as the occupancy test in
        /// SetUpRelationsGraph and as the set of nodes painted and measured for the panel size.
        /// </summary>
        private Dictionary<Point, DRNode> m_locationMap = new Dictionary<Point, DRNode>();
        /// <summary>
        /// Rank per document type, filled by InitFlowDict and read only by IsForward.
        /// </summary>
        private Dictionary<RRM, int> m_dictDocumentFlow = new Dictionary<RRM, int>();
        /// <summary>
        /// Every node loaded for the current graph, keyed by document, so a document reached by
        /// several paths is loaded once and shares a single node.
        /// </summary>
        private Dictionary<DocumentID, DRNode> m_dictDocIDToNode = new Dictionary<DocumentID, DRNode>();

        private DocumentID m_centralDocID = DocumentID.None;
        private DRNode m_centralDocNode = null;
        /// <summary>
        /// Incremented on each paint; DrawRelations stamps nodes with it to visit each node once
        /// per pass.
        /// </summary>
        private long m_drawingCounter = 0;
        /// <summary>
        /// Offset applied by the last paint so negative graph coordinates fall inside the panel;
        /// FindNode and EnsureVisible need it to convert coordinates.
        /// </summary>
        private Size m_translationVector = Size.Empty;

        private DRNode m_selectedNode = null;
        public DRNode SelectedNode
        {
            get
            {
                return m_selectedNode;
            }
            set
            {
                // Clears the flag on the previous node before switching, so at most one node is
                // drawn as selected.
                if (m_selectedNode != null)
                {
                    m_selectedNode.Selected = false;
                }
                m_selectedNode = value;
                if (m_selectedNode != null)
                {
                    m_selectedNode.Selected = true;
                    // Scrolls the control so the new selection is in view; it does not repaint, so
                    // callers invalidate the panel themselves.
                    EnsureVisible(m_selectedNode);
                }

                // Raised on every assignment, including null and re-selecting the same node.
                if (SelectedNodeChanged != null)
                {
                    SelectedNodeChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler SelectedNodeChanged;
        public event EventHandler<DRNodeEventArgs> NodeDblClick;

        public ucDocumentsRelations()
        {
            InitializeComponent();
            InitFlowDict();

            // Provisional position; RecalculatePanelSize later centres the panel once its size is
            // known.
            panel.Location = new Point(5, 5);
            panel.Paint += panel_Paint;
            panel.MouseDown += panel_MouseDown;
            panel.MouseDoubleClick += panel_MouseDoubleClick;

            Controls.Add(panel);
        }

        /// <summary>
        /// Tworzy i wstawia do słownika relacje między typami dokumentów
        /// </summary>
        private void InitFlowDict()
        {
            // Lower rank means earlier in the flow. Supplier-side types are negative, sales and
            // settlement types are high; types missing here count as 0 in IsForward. Equal ranks
            // make neither document forward of the other.
            m_dictDocumentFlow[RRM.ZamowienieDoDostawcy] = -10;
            m_dictDocumentFlow[RRM.FakturaZakupowa] = -5;
            m_dictDocumentFlow[RRM.KorektaFakturyZakupowej] = -4;

            m_dictDocumentFlow[RRM.KwitWagowy] = 1;
            m_dictDocumentFlow[RRM.Remanent] = 2;
            m_dictDocumentFlow[RRM.Dostawa] = 2;
            m_dictDocumentFlow[RRM.Oferta] = 3;
            m_dictDocumentFlow[RRM.ZamowienieOdOdbiorcy] = 4;

            m_dictDocumentFlow[RRM.Sprzedaz] = 10;
            m_dictDocumentFlow[RRM.Faktura] = 15;
            m_dictDocumentFlow[RRM.FakturaZaliczkowa] = 15;
            m_dictDocumentFlow[RRM.FakturaZaliczkowaKoncowa] = 16;
            m_dictDocumentFlow[RRM.Paragon] = 15;
            m_dictDocumentFlow[RRM.KorektaParagonu] = 17;
            m_dictDocumentFlow[RRM.KorektaFaktury] = 17;

            m_dictDocumentFlow[RRM.FakturaProforma] = 11;
            m_dictDocumentFlow[RRM.ZwrotDoDostawcy] = 10;
            m_dictDocumentFlow[RRM.ZwrotOdOdbiorcy] = 3;
            m_dictDocumentFlow[RRM.RozchodWewnetrzny] = 10;
            m_dictDocumentFlow[RRM.PrzychodWewnetrzny] = 2;
            m_dictDocumentFlow[RRM.PrzesuniecieMM] = 5;
            m_dictDocumentFlow[RRM.ZmianaLokalizacji] = 5;
            m_dictDocumentFlow[RRM.Przecena] = 3;
            m_dictDocumentFlow[RRM.Korekta] = 5;
            m_dictDocumentFlow[RRM.Kompletacja] = 5;
            m_dictDocumentFlow[RRM.BilansOtwarcia] = 1;
            m_dictDocumentFlow[RRM.ArkuszSpisowy] = 1;
            m_dictDocumentFlow[RRM.KasaPrzyjmie] = 17;
            m_dictDocumentFlow[RRM.KasaWyda] = 17;
            m_dictDocumentFlow[RRM.BankWyda] = 17;
            m_dictDocumentFlow[RRM.BankPrzyjmie] = 17;
            m_dictDocumentFlow[RRM.Wypozyczenie] = 6;
            m_dictDocumentFlow[RRM.ZwrotWypozyczenia] = 7;
            m_dictDocumentFlow[RRM.Rezerwacja] = 5;
        }

        public void ShowRelations(int docID, RRM docType)
        {
            try
            {
                // Every piece of per-graph state is replaced here, so a previous graph never mixes
                // into the new one.
                m_translationVector = Size.Empty;
                m_centralDocID = new DocumentID(docID, docType);
                m_dictDocIDToNode = new Dictionary<DocumentID, DRNode>();
                m_locationMap = new Dictionary<Point, DRNode>();

                // If this throws, or returns null so the next line throws, the catch below reports
                // it and the control keeps the already cleared maps.
                var doc = DocumentDAO.LoadDocument(m_centralDocID);
                m_centralDocNode = new DRNode(doc);
                m_dictDocIDToNode[doc.DocumentID] = m_centralDocNode;

                // Forward and backward passes are separate so each recursive walk follows one
                // direction only: from a later document the walk keeps going to later ones, and
                // likewise to earlier ones.
                BuildRelationsGraph(m_centralDocNode, DRDirection.Forward);
                BuildRelationsGraph(m_centralDocNode, DRDirection.Backward);

                // The centre is put at (1,1) rather than the origin because SetUpRelationsGraph
                // treats Point.Empty as not yet placed. Every x it assigns is 1 plus a multiple of
                // 90, so no placed node ever reads as unplaced.
                var pt = new Point(1, 1);
                m_centralDocNode.Location = pt;
                m_locationMap[pt] = m_centralDocNode;
                SetUpRelationsGraph(m_centralDocNode, pt);
                // Must run after layout because the left-top corner is derived from each node's
                // Location.
                InitNodesSizes();

                // Needs the LeftTop and Size values set by InitNodesSizes.
                RecalculatePanelSize();
            }
            catch (Exception e)
            {
                MsgBox.ShowExceptionMonit(e);
            }
        }

        /// <summary>
        /// Measures each document number wrapped at TextMaxWidth. Width is the larger of text and
        /// icon, height is icon plus margin plus text. The box is centred horizontally on Location,
        /// with its top level with the icon's top edge. Example: text 50x12 at Location (91,1)
        /// gives Size (50,37) and LeftTop (66,-9).
        /// </summary>
        private void InitNodesSizes()
        {
            using (var g = panel.CreateGraphics())
            {
                using (var textFont = new Font(FontName, FontSize))
                {
                    foreach (var node in m_dictDocIDToNode.Values)
                    {
                        var size = g.MeasureString(node.Document.Number, textFont, TextMaxWidth);
                        node.Size = new Size(IconSize > size.Width ? IconSize : (int)size.Width, IconSize + TextTopMargin + (int)size.Height);
                        node.LeftTop = new Point(node.Location.X - node.Size.Width / 2, node.Location.Y - IconSize / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first placement. Each unplaced neighbour tries the next slot on its side, starting
        /// from the last slot used on that side, and moves down while the slot is taken; then its
        /// own neighbours are placed before the next sibling. Example: centre (1,1); the first
        /// Forward child takes (91,1); the next one starts at (91,1), finds it taken and lands on
        /// (91,76).
        /// </summary>
        private void SetUpRelationsGraph(DRNode node, Point curLocation)
        {
            Point lastRightSide = Point.Add(curLocation, new Size(NodeHorizontalDistance, 0));
            Point lastLeftSide = Point.Subtract(curLocation, new Size(NodeHorizontalDistance, 0));
            //zabezpieczenie przed tym, żeby drugi raz nie zmieniać położenia tego samego node'a. Może się tak zdarzyć jeżeli z poprzedniego dokumentu
            //node jest dalszym node'em
            foreach (var curEdge in node.Edges.Where(x => x.Node.Location == Point.Empty))
            {
                // The Where filter is evaluated lazily as the loop advances, so a neighbour
                // already placed through an earlier sibling's recursion is skipped here.
                Point edgeLocation = lastRightSide;
                if (curEdge.Direction == DRDirection.Backward)
                {
                    edgeLocation = lastLeftSide;
                }

                while (m_locationMap.ContainsKey(edgeLocation))
                {
                    edgeLocation = Point.Add(edgeLocation, new Size(0, NodeVerticalDistance));
                }
                curEdge.Node.Location = edgeLocation;

                m_locationMap[edgeLocation] = curEdge.Node;
                SetUpRelationsGraph(curEdge.Node, edgeLocation);

                if (curEdge.Direction == DRDirection.Backward)
                {
                    lastLeftSide = edgeLocation;
                }
                else
                {
                    lastRightSide = edgeLocation;
                }
            }
        }

        /// <summary>
        /// Links node to each related document in the listed relation type, loading unseen
        /// documents and recursing into them in the same building direction. The related node's
        /// entry goes into the dictionary before recursion, so a cycle finds the existing node and
        /// ends there instead of loading it again.
        /// </summary>
        private void BuildEdges(DRNode node, List<DocumentID> docs, Logika.Model.Documents.DocumentRelationTypes relationType, DRDirection buildingRelation)
        {
            foreach (DocumentID relatedDocId in docs)
            {
                DRDirection relationDir;
                // The edge side comes from type ranks, not from the direction the caller is
                // building, so rental and payment documents fetched for one direction can still
                // land on either side.
                if (IsForward(node.Document.Type, relatedDocId.Type))
                {
                    relationDir = DRDirection.Forward;
                }
                else
                {
                    relationDir = DRDirection.Backward;
                }

                if (!node.ContainsEdge(relationDir, relatedDocId))
                {
                    bool bRec = false;
                    DRNode relatedNode = null;
                    if (m_dictDocIDToNode.ContainsKey(relatedDocId))
                    {
                        relatedNode = m_dictDocIDToNode[relatedDocId];
                    }
                    else
                    {
                        bRec = true;
                        var document = DocumentDAO.LoadDocument(relatedDocId);
                        if (document == null)
                        {
                            Trace.TraceWarning("Nie udało się załadować dokumentu: " + relatedDocId);
                            // A document that cannot be loaded is skipped with only a trace
                            // warning; no node or edge is made for it.
                            continue;
                        }
                        relatedNode = new DRNode(document);
                        m_dictDocIDToNode[relatedDocId] = relatedNode;
                    }
                    node.AddEdge(relationDir, relatedNode, relationType);

                    // Every link is stored on both ends with opposite directions, so either node
                    // can reach the other and layout or drawing can start from any node.
                    if (!relatedNode.ContainsEdge(ComplementaryDir(relationDir), node.Document.DocumentID))
                    {
                        relatedNode.AddEdge(ComplementaryDir(relationDir), node, relationType);
                    }

                    // Only freshly loaded nodes are expanded; an existing node was already
                    // expanded, or is being expanded, higher up the call chain.
                    if (bRec)
                    {
                        BuildRelationsGraph(relatedNode, buildingRelation);
                    }
                }
            }

        }

        /// <summary>
        /// Collects four kinds of relations for node in the given direction. Flow and PZWZ results
        /// are filtered by type rank so that only documents on the requested side stay; rental and
        /// payment results are passed on as the helpers return them.
        /// </summary>
        private void BuildRelationsGraph(DRNode node, DRDirection dir)
        {            
            List<DocumentID> docsToRemove = new List<DocumentID>();
            //FLOW
            List<DocumentID> relatedIDs = DocumentRelationsHelper.GetFlowRelatedDocuments(node.Document.DocumentID);

            // Shift documents come as a source and destination pair, so relations of the paired
            // document are merged in and both halves show the same neighbours.
            if (node.Document.Type.In(RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji))
            {
                relatedIDs.AddRange(DocumentRelationsHelper.GetFlowRelatedDocuments(GetArticleShiftMirrorDocument(node.Document.DocumentID)));
            }

            foreach (DocumentID relDoc in relatedIDs)
            {
                // Together with the next check this keeps exactly the documents for which
                // IsForward matches dir being Forward.
                if (IsForward(node.Document.Type, relDoc.Type) && dir != DRDirection.Forward)
                {
                    docsToRemove.Add(relDoc);
                }

                if (!IsForward(node.Document.Type, relDoc.Type) && dir == DRDirection.Forward)
                {
                    docsToRemove.Add(relDoc);
                }
            }

            foreach (var rel in docsToRemove)
            {
                relatedIDs.Remove(rel);
            }

            BuildEdges(node, relatedIDs, Logika.Model.Documents.DocumentRelationTypes.FlowRelation, dir);
            
            //PZWZ
            docsToRemove = new List<DocumentID>();
            relatedIDs = DocumentRelationsHelper.GetPZWZRelatedDocuments(node.Document.DocumentID, dir);

            if (node.Document.Type.In(RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji))
            {
                relatedIDs.AddRange(DocumentRelationsHelper.GetPZWZRelatedDocuments(GetArticleShiftMirrorDocument(node.Document.DocumentID), dir));
            }

            foreach (DocumentID relDoc in relatedIDs)
            {
                if (IsForward(node.Document.Type, relDoc.Type) && dir != DRDirection.Forward)
                {
                    docsToRemove.Add(relDoc);
                }

                if (!IsForward(node.Document.Type, relDoc.Type) && dir == DRDirection.Forward)
                {
                    docsToRemove.Add(relDoc);
                }
            }

            foreach (var rel in docsToRemove)
            {
                relatedIDs.Remove(rel);
            }

            BuildEdges(node, relatedIDs, Logika.Model.Documents.DocumentRelationTypes.PZWZRelation, dir);

            //RENTAL
            relatedIDs = DocumentRelationsHelper.GetRentalRelatedDocuments(node.Document.DocumentID, dir);

            BuildEdges(node, relatedIDs, Logika.Model.Documents.DocumentRelationTypes.RentalRelation, dir);

            //Payment
            relatedIDs = DocumentRelationsHelper.GetPaymentRelatedDocuments(node.Document.DocumentID, dir);

            BuildEdges(node, relatedIDs, Logika.Model.Documents.DocumentRelationTypes.PaymentRelation, dir);
        }
        
        /// <summary>
        /// Returns the other half of a shift pair, with the same document type: the source when
        /// doc1 is the destination, otherwise the destination. Returns null for any other type.
        /// </summary>
        private DocumentID GetArticleShiftMirrorDocument(DocumentID doc1)
        {
            if (doc1.Type != RRM.PrzesuniecieMM && doc1.Type != RRM.ZmianaLokalizacji)
            {
                return null;
            }
            ArticleShiftDAO articleShiftDao = new ArticleShiftDAO();

            //Pobieranie wiersza
            if (articleShiftDao.IsDestinationShiftDocument(doc1.ID))
            {
                return new DocumentID(articleShiftDao.GetSourceShiftDocument(doc1.ID), doc1.Type);
            }
            else
            {
                return new DocumentID(articleShiftDao.GetDestinationShiftDocument(doc1.ID), doc1.Type);
            }
        }

        #region Painting
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            // A new pass number means every node counts as not yet visited in DrawRelations.
            m_drawingCounter++;
            e.Graphics.FillRectangle(Brushes.White, panel.ClientRectangle);
            
            // Starts at the origin, so the translation is never negative even if all nodes lie at
            // positive coordinates.
            var LeftUpCorner = new Point(0, 0);

            foreach (var pair in m_locationMap.Values)
            {
                if (LeftUpCorner.X > pair.Location.X) LeftUpCorner.X = pair.Location.X;
                if (LeftUpCorner.Y > pair.Location.Y) LeftUpCorner.Y = pair.Location.Y;
            }

            // Leaves room above the topmost node and to the left of the leftmost one. Example:
            // leftmost x -179 and top y 1 give (-234,-30), so drawing is shifted by (234,30).
            LeftUpCorner.Y -= 30;
            LeftUpCorner.X -= NodeHeight;
            e.Graphics.TranslateTransform(Math.Abs(LeftUpCorner.X), Math.Abs(LeftUpCorner.Y));
            m_translationVector = new Size(Math.Abs(LeftUpCorner.X), Math.Abs(LeftUpCorner.Y));
            // Edges are drawn first so the node icons and text paint over the lines.
            if (m_centralDocNode != null)
                DrawRelations(m_centralDocNode, e.Graphics);
            foreach (var pair in m_locationMap.Values)
            {

                DrawNode(pair, e.Graphics);
            }
        }

        private void ucDocumentsRelations_Resize(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            CentrePanel();
        }

        /// <summary>
        /// Only the left button changes the selection; a click on empty space clears it.
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (SelectedNode != null)
            {
                SelectedNode.Selected = false;
            }

            // Goes through the setter, which raises SelectedNodeChanged and scrolls the node into
            // view.
            SelectedNode = FindNode(new Point(e.X, e.Y));
            if (SelectedNode != null)
                SelectedNode.Selected = true;
            // The setter does not repaint, so the new selection becomes visible only through this
            // invalidate.
            panel.Invalidate();
        }

        private void panel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var clickedArea = FindNode(new Point(e.X, e.Y));
            // Fires only on a hit and only when there are subscribers.
            if (clickedArea != null && NodeDblClick != null)
            {
                NodeDblClick(this, new DRNodeEventArgs(clickedArea));
            }
        }

        protected void DrawNode(DRNode node, Graphics g)
        {
            //tło dla bieżącego docu
            if (node == m_centralDocNode)
            {
                using (var pen = new Pen(CentralNodeColor))
                {
                    g.DrawRectangle(pen, node.BoundingBox);
                }
                using (var sb = new SolidBrush(Color.FromArgb(100, CentralNodeColor)))
                {
                    g.FillRectangle(sb, node.BoundingBox);
                }
            }
            var iconImage = GetImageForDocument(node.Document);
            // The icon is 20x20 and centred on Location, matching the ends of the edge lines drawn
            // in DrawRelation.
            g.DrawImage(iconImage, new Rectangle(node.Location.X - IconSize / 2, node.Location.Y - IconSize / 2, IconSize, IconSize));
            FontStyle fontStyle = FontStyle.Regular;
            if (node == m_centralDocNode)
            {
                fontStyle = FontStyle.Bold;
            }
            using (var font = new Font(FontName, FontSize, fontStyle))
            {
                var size = g.MeasureString(node.Document.Number, font, TextMaxWidth);
                // The number is centred horizontally under the icon, TextTopMargin below its
                // bottom edge, wrapped to TextMaxWidth.
                g.DrawString(node.Document.Number, font, Brushes.Black, new RectangleF(node.Location.X - size.Width / 2, node.Location.Y + IconSize / 2 + TextTopMargin, size.Width, size.Height));
            }
            //zaznaczenie Node'a
            var boundBox = node.BoundingBox;
            // Selection is painted last as a translucent blue layer, so it tints the icon and text
            // beneath it.
            if (node.Selected)
            {
                using (var pen = new Pen(SelectionColor))
                {
                    g.DrawRectangle(pen, boundBox);
                }
                using (var sb = new SolidBrush(Color.FromArgb(100, SelectionColor)))
                {
                    g.FillRectangle(sb, boundBox);
                }
            }
        }

        /// <summary>
        /// Draws a straight line from the right edge of node1's icon to the left edge of node2's
        /// icon. Flow is blue, PZWZ is red, and every other relation type is green.
        /// </summary>
        protected void DrawRelation(DRNode node1, DRNode node2, Logika.Model.Documents.DocumentRelationTypes relation, Graphics g)
        {
            Point p1 = new Point(node1.Location.X + IconSize / 2, node1.Location.Y);
            Point p2 = new Point(node2.Location.X - IconSize / 2, node2.Location.Y);
            Pen pen;
            if (relation == Logika.Model.Documents.DocumentRelationTypes.FlowRelation)
            {
                pen = Pens.Blue;
            }
            else if (relation == Logika.Model.Documents.DocumentRelationTypes.PZWZRelation)
            {
                pen = Pens.Red;
            }
            else
            {
                pen = Pens.Green;
            }

            try
            {
                g.DrawLine(pen, p1, p2);
            }
            catch (Exception ex)
            {
                // The exception is written to the console and rethrown to the paint caller.
                Console.WriteLine(ex?.ToString() ?? "");
                throw;
            }
        }

        /// <summary>
        /// Walks the graph from node, stamping each visited node with the current pass number.
        /// Since every link exists on both ends, a line is drawn once from each end; the
        /// Backward-side node is always passed first, so both draws produce the same segment.
        /// </summary>
        private void DrawRelations(DRNode node, Graphics graphics)
        {
            node.DrawingCounter = m_drawingCounter;
            foreach (var edge in node.Edges)
            {
                if (edge.Direction == DRDirection.Forward)
                {
                    DrawRelation(node, edge.Node, edge.Type, graphics);
                }
                else
                {
                    DrawRelation(edge.Node, node, edge.Type, graphics);
                }

                if (edge.Node.DrawingCounter != m_drawingCounter)
                {
                    // Recurses only into nodes not yet stamped in this pass, which ends the walk
                    // on cycles.
                    DrawRelations(edge.Node, graphics);
                }
            }
        }

        #endregion


        /// <summary>
        /// Sprawdza czy dokument 2 ma wyższy "indeks". Wykorzystywane do określenia poziomów w drzewie.
        /// </summary>
        private bool IsForward(RRM type1, RRM type2)
        {
            // Derived types are replaced by their base type so they share its rank; types the
            // manager does not know are compared as they are.
            if (DocumentTypeManager.Instance[type1] != null)
            {
                type1 = DocumentTypeManager.Instance[type1].GetBaseType();
            }

            if (DocumentTypeManager.Instance[type2] != null)
            {
                type2 = DocumentTypeManager.Instance[type2].GetBaseType();
            }

            int typeVal1 = 0;
            int typeVal2 = 0;
            if (m_dictDocumentFlow.ContainsKey(type1))
            {
                typeVal1 = m_dictDocumentFlow[type1];
            }
            if (m_dictDocumentFlow.ContainsKey(type2))
            {
                typeVal2 = m_dictDocumentFlow[type2];
            }
            // Strictly greater rank only: Oferta (3) to Faktura (15) is forward, while Faktura to
            // Paragon (both 15) is not forward in either order.
            return typeVal1 < typeVal2;
        }

        private DRDirection ComplementaryDir(DRDirection dir)
        {
            return (dir == DRDirection.Backward) ? DRDirection.Forward : DRDirection.Backward;
        }

        #region Methods
        /// <summary>
        /// Returns the document of every loaded node, in the dictionary's enumeration order.
        /// </summary>
        public List<Document> GetDocuments()
        {
            var result = new List<Document>();
            foreach (var pair in m_dictDocIDToNode.Values)
            {
                result.Add(pair.Document);
            }
            return result;
        }

        /// <summary>
        /// Spans the boxes of all placed nodes from their left-top corners to their right-bottom
        /// points. Both corners start at the origin, so the span always includes it. 20 px is added
        /// as padding.
        /// </summary>
        private void RecalculatePanelSize()
        {
            var LeftUpCorner = new Point(0, 0);
            var RightBottomCorner = new Point(0, 0);

            foreach (var pair in m_locationMap.Values)
            {
                if (LeftUpCorner.X > pair.LeftTop.X) LeftUpCorner.X = pair.LeftTop.X;
                if (LeftUpCorner.Y > pair.LeftTop.Y) LeftUpCorner.Y = pair.LeftTop.Y;
                if (RightBottomCorner.X < pair.RightBottom.X) RightBottomCorner.X = pair.RightBottom.X;
                if (RightBottomCorner.Y < pair.RightBottom.Y) RightBottomCorner.Y = pair.RightBottom.Y;
            }

            panel.Size = new Size(Math.Abs(RightBottomCorner.X - LeftUpCorner.X) + 20, Math.Abs(RightBottomCorner.Y - LeftUpCorner.Y) + 20);
            CentrePanel();
        }

        private void CentrePanel()
        {
            // Centres the panel in the control, clamped at 0; when the panel is larger than the
            // control it sits at the top-left and the control's AutoScroll provides scrollbars.
            var newPanelLocation = new Point(Width / 2 - panel.Width / 2, Height / 2 - panel.Height / 2);
            panel.Location = new Point(newPanelLocation.X >= 0 ? newPanelLocation.X : 0, newPanelLocation.Y >= 0 ? newPanelLocation.Y : 0);
        }

        private Image GetImageForDocument(Document doc)
        {
            var icon = ResourcesUtils.GetIconForDocumentType(doc.Type);

            // A type without an icon falls back to a fixed image, so drawing never receives a null
            // image.
            if (icon == null)
            {
                Trace.TraceWarning("Brak ikony dla dokumentu: " + doc);
                return Resources.NowyPZ;
            }
            return icon.ToBitmap();
        }

        /// <summary>
        /// Znajduje Node odpowiadający danemu punktowi w przestrzeni kanwy. 
        /// </summary>
        /// <param name="point">Punkt w przestrzeni kanwy.</param>
        /// <returns>Odpowiedni node. Jeżeli nie znajduje, zwraca null.</returns>
        private DRNode FindNode(Point point)
        {
            // Mouse points are in panel coordinates; removing the translation from the last paint
            // gives graph coordinates. Before any paint after ShowRelations the vector is empty.
            point = Point.Subtract(point, m_translationVector);
            foreach (var node in m_dictDocIDToNode.Values)
            {
                // Tests the inflated bounding box, so a click within 10 px around a node still
                // hits it; with overlapping boxes the first node in dictionary order wins.
                if (node.PointInNode(point))
                {
                    return node;
                }
            }
            return null;
        }

        public void SelectDocument(Document document)
        {
            if (document == null)
            {
                // Passing null clears the selection through the setter, which still raises
                // SelectedNodeChanged.
                SelectedNode = null;
                return;
            }

            SelectDocument(document.ID, document.Type);
        }

        /// <summary>
        /// Selects the first node with a matching ID and type. With no match the current selection
        /// stays, but the panel is repainted anyway.
        /// </summary>
        public void SelectDocument(int docID, RRM docType)
        {
            foreach (var node in m_dictDocIDToNode.Values)
            {
                if (node.Document.ID == docID && node.Document.Type == docType)
                {
                    SelectedNode = node;
                    break;
                }
            }
            panel.Invalidate();
        }

        private void EnsureVisible(DRNode node)
        {
            var box = node.BoundingBox;
            // Moves the box into the same coordinates the painted panel uses.
            box.Offset(m_translationVector.Width, m_translationVector.Height);

            // AutoScrollPosition reads back negative values but is set with positive ones, which
            // is why its current values are negated or taken as absolute.
            if (Math.Abs(AutoScrollPosition.X) > box.X)
            {
                // When the box starts left of the visible area, scrolls so it begins IconSize in
                // from the left edge, clamped at 0; the vertical position is kept.
                AutoScrollPosition = new Point((box.X - IconSize > 0) ? (box.X - IconSize) : 0, -AutoScrollPosition.Y);
            }

            if (Math.Abs(AutoScrollPosition.Y) > box.Y)
            {
                AutoScrollPosition = new Point(-AutoScrollPosition.X, (box.Y - IconSize > 0) ? (box.Y - IconSize) : 0);
            }
            
            // Right and bottom edges of the visible area in scrolled content coordinates.
            var clientMaxXY = new Point((ClientRectangle.Width - AutoScrollPosition.X), (ClientRectangle.Height - AutoScrollPosition.Y));

            if (clientMaxXY.X < box.Right)
            {
                // When the box ends past the right edge, scrolls so its right side sits IconSize
                // inside the view.
                AutoScrollPosition = new Point((box.Right + IconSize - ClientRectangle.Width), -AutoScrollPosition.Y);
            }

            if (clientMaxXY.Y < box.Bottom)
            {
                AutoScrollPosition = new Point(-AutoScrollPosition.X, (box.Bottom + IconSize - ClientRectangle.Height));
            }
        }
        #endregion
    }

    /// <summary>
    /// Węzeł grafu dokumentów.
    /// </summary>
    public class DRNode
    {
        /// <summary>
        /// One document in the graph. Location is the icon centre on the layout grid, Point.Empty
        /// until placed; Size and LeftTop come from InitNodesSizes; DrawingCounter is the last
        /// paint pass that visited it.
        /// </summary>
        Document m_document = null;
        List<DREdge> m_edges = new List<DREdge>();
        Point m_location = Point.Empty;
        Size m_size = Size.Empty;
        Point m_leftTop = Point.Empty;
        long m_drawingCounter = 0;
        bool m_selected = false;

        public List<DREdge> Edges { get => m_edges; set => m_edges = value; }
        //pozycja środka Node'a
        public Point Location { get => m_location; set => m_location = value; }
        //rozmiar Node'a
        public Size Size { get => m_size; set => m_size = value; }

        public Point RightBottom => new Point(Location.X + Size.Width, Location.Y + Size.Height);
        //lewy górny róg Node'a
        public Point LeftTop { get => m_leftTop; set => m_leftTop = value; }
        //prostokąt opisujący Node
        public Rectangle BoundingBox
        {
            get
            {
                // The measured box grown by 10 px on every side; it is used for hit tests,
                // selection and the central highlight. Example: LeftTop (66,-9), Size (50,37)
                // gives (56,-19) with size 70x57.
                Rectangle rect = new Rectangle(LeftTop, Size);
                rect.Inflate(new Size(10, 10));
                return rect;
            }
        }
        public Document Document { get => m_document; set => m_document = value; }
        public long DrawingCounter { get => m_drawingCounter; set => m_drawingCounter = value; }
        public bool Selected { get => m_selected; set => m_selected = value; }

        public DRNode(Document doc)
        {
            m_document = doc;
        }


        public override string ToString()
        {
            return (m_document.Number + " " + m_location.ToString());
        }

        /// <summary>
        /// Linear scan matching both direction and document; callers use it to avoid adding the
        /// same link twice.
        /// </summary>
        public bool ContainsEdge(DRDirection dir, DocumentID docID)
        {
            foreach (var edge in m_edges)
            {
                if (edge.Direction == dir && edge.Node.Document.DocumentID.Equals(docID))
                {
                    return true;
                }
            }
            return false;
        }

        public void AddEdge(DRDirection dir, DRNode node, Logika.Model.Documents.DocumentRelationTypes type)
        {
            // Adds without any duplicate check; BuildEdges checks with ContainsEdge first.
            m_edges.Add(new DREdge(node, dir, type));
        }

        public bool PointInNode(Point pt)
        {
            if (BoundingBox.Contains(pt))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// One end of a link, kept in the owning node's list: Node is the other document and Direction
    /// says which side of the owner it lies on.
    /// </summary>
    public class DREdge
    {
        private DRNode m_node;
        private DRDirection m_direction;
        private Logika.Model.Documents.DocumentRelationTypes m_type;

        public DRNode Node { get => m_node; set => m_node = value; }
        public DRDirection Direction { get => m_direction; set => m_direction = value; }
        public Logika.Model.Documents.DocumentRelationTypes Type { get => m_type; set => m_type = value; }

        public DREdge(DRNode node, DRDirection dir, Logika.Model.Documents.DocumentRelationTypes type)
        {
            m_node = node;
            m_direction = dir;
            m_type = type;
        }
    }
    /// <summary>
    /// Carries the double-clicked node to NodeDblClick handlers.
    /// </summary>
    public class DRNodeEventArgs : EventArgs
    {
        private DRNode m_node;

        public DRNode Node { get => m_node; set => m_node = value; }

        public DRNodeEventArgs(DRNode node)
        {
            m_node = node;
        }
    }
}
