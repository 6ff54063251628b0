/*
 * Orders label items by vertical position so that an item is handed out only after every
 * overlapping item directly above it has been handled. Items are sorted by top Y, and each becomes
 * a POGNode linked to its nearest overlapping items above (or a head sentinel) and below (or a
 * tail sentinel), with redundant edges pruned. A caller starts with GetTopItems, then calls
 * GetNextItems for each finished item, while per-node counters track the pass. ResetCounters
 * clears the counters and ItemBottomMap before a new pass. Horizontal overlap decides adjacency,
 * and concatenated items are widened through the ItemConcatManager.
 */
namespace magazyn.MIRALIO.Model.Print
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Drawing;
    using magazyn.MIRALIO.Model.Items;
    using System.Diagnostics;

    /// <summary>
    /// Implements IComparer so that BuildOrderGraph can sort items by top Y using this instance.
    /// </summary>
    public class PrintingOrderGraph : IComparer<MIRALIOItemBase>
    {
        /// <summary>
        /// m_itemList
        /// </summary>
        private List<MIRALIOItemBase> m_itemList;

        /// <summary>
        /// m_concatMgr
        /// </summary>
        private ItemConcatManager m_concatMgr;

        /// <summary>
        /// m_head
        /// </summary>
        private POGNode m_head;

        /// <summary>
        /// m_tail
        /// </summary>
        private POGNode m_tail;

        /// <summary>
        /// m_itemToNode
        /// </summary>
        private Dictionary<MIRALIOItemBase, POGNode> m_itemToNode;

        /// <summary>
        /// ItemBottomMap
        /// </summary>
        public Dictionary<MIRALIOItemBase, int> ItemBottomMap;

        /// <summary>
        /// The whole graph is built here. A null list, or the same item listed twice, makes
        /// construction throw (from AddRange or Dictionary.Add).
        /// </summary>
        public PrintingOrderGraph(List<MIRALIOItemBase> itemList, ItemConcatManager mgr)
        {
            this.m_itemList = itemList;
            this.m_concatMgr = mgr;

            // Head and tail are sentinels with a null Item. They are never put in m_itemToNode, so
            // ToString, ResetCounters and GetNodesAB never see them.
            this.m_head = new POGNode();
            this.m_tail = new POGNode();

            this.m_itemToNode = new Dictionary<MIRALIOItemBase, POGNode>();
            this.ItemBottomMap = new Dictionary<MIRALIOItemBase, int>();
            this.BuildOrderGraph();

            // ToString runs on every construction to build the trace text.
            Trace.TraceInformation("POG: " + System.Environment.NewLine + this.ToString());
        }

        /// <summary>
        /// Returns the items linked from the head sentinel, which are those with nothing
        /// overlapping above them. They need no counting, because the head is their only
        /// predecessor.
        /// </summary>
        public List<MIRALIOItemBase> GetTopItems()
        {
            List<MIRALIOItemBase> result = new List<MIRALIOItemBase>();

            foreach (POGNode node in this.m_head.Next)
            {
                if (node.Item != null)
                {
                    result.Add(node.Item);
                }
            }
            return result;
        }

        /// <summary>
        /// Call once per finished item. It counts one more processed predecessor on each successor
        /// and returns those whose predecessors have all been counted. Example: C sits below both A
        /// and B, so C.Prev has 2 nodes. GetNextItems(A) raises C.Counter to 1 and omits C, then
        /// GetNextItems(B) raises it to 2 and returns C. Throws for an item that is not in the
        /// graph.
        /// </summary>
        public List<MIRALIOItemBase> GetNextItems(MIRALIOItemBase parentItem)
        {
            POGNode node = null;

            if(!this.m_itemToNode.TryGetValue(parentItem, out node))
            {
                throw new Exception("No elemente in HR graph [" + parentItem.ToString() + "]");
            }

            List<MIRALIOItemBase> result = new List<MIRALIOItemBase>();

            foreach (POGNode n in node.Next)
            {
                // The tail sentinel has a null Item, so it is neither counted nor returned.
                if (n.Item != null)
                {
                    ++n.Counter;
                    // The test is >=, so a successor that has become ready stays ready for later
                    // calls until ResetCounters runs.
                    if (n.Counter >= n.Prev.Count)
                    {
                        result.Add(n.Item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Zeroes every item node's counter and swaps in an empty ItemBottomMap, which is needed
        /// before a new pass. Head and tail counters are left alone.
        /// </summary>
        public void ResetCounters()
        {
            foreach (POGNode node in this.m_itemToNode.Values)
            {
                node.Counter = 0;
            }
            this.ItemBottomMap = new Dictionary<MIRALIOItemBase, int>();
        }

        /// <summary>
        /// Produces one line per item node, in dictionary enumeration order: the node's kind and
        /// name, then the kinds and names of its direct successors. Edges to the tail are left out.
        /// </summary>
        public override string ToString()
        {
            string result = "\n";
            string itemDescr;

            foreach (POGNode node in this.m_itemToNode.Values)
            {
                // The name shown is the column name, text value or table name depending on the
                // item type. Other kinds get no name.
                itemDescr = "";
                if (node.Item is MIRALIOTextColumnItem)
                {
                        itemDescr = "[" + (node.Item as MIRALIOTextColumnItem).ColumnName + "]";
                }
                else if (node.Item is MIRALIOTextItem)
                {
                    itemDescr = "[" + (node.Item as MIRALIOTextItem).Value + "]";
                }
                else if (node.Item is MIRALIOTableItem)
                {
                    itemDescr = "[" + (node.Item as MIRALIOTableItem).TableName + "]";
                }

                result += node.Item.ItemKind.ToString() + itemDescr + " -> ";

                foreach (POGNode nn in node.Next)
                {
                    if (nn.Item != null)
                    {
                        itemDescr = "";
                        if (nn.Item is MIRALIOTextColumnItem)
                        {
                            itemDescr = "[" + (nn.Item as MIRALIOTextColumnItem).ColumnName + "]";
                        }
                        else if (nn.Item is MIRALIOTextItem)
                        {
                            itemDescr = "[" + (nn.Item as MIRALIOTextItem).Value + "]";
                        }
                        else if (nn.Item is MIRALIOTableItem)
                        {
                            itemDescr = "[" + (nn.Item as MIRALIOTableItem).TableName + "]";
                        }

                        result += nn.Item.ItemKind.ToString() + itemDescr + ".";
                    }
                }

                result += "\n";
            }

            return result;
        }

        // porownanie dwoch elementow
        public int Compare(MIRALIOItemBase i1, MIRALIOItemBase i2)
        {
            // Orders by top edge only, so items with equal Y compare equal. List.Sort is not
            // stable, so their relative order after sorting is not fixed.
            if(i1.Point.Y == i2.Point.Y)
            {
                return 0;
            }
            else if(i1.Point.Y < i2.Point.Y)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Inserts items one by one in ascending top Y. Earlier nodes start no lower than the new
        /// one, so with non-negative heights none of them lies wholly below it. The new node
        /// therefore normally gets only the tail as successor, and its predecessors lose their
        /// now-indirect edges.
        /// </summary>
        private void BuildOrderGraph()
        {
            List<MIRALIOItemBase> sortedList = new List<MIRALIOItemBase>();
            sortedList.AddRange(this.m_itemList);

            sortedList.Sort(this);

            foreach (MIRALIOItemBase item in sortedList)
            {
                POGNode node = new POGNode();
                node.Item = item;

                // The node is registered before its edges are built, so GetNodesAB scans it too.
                // IsItemAbove rejects an item against itself, because for a non-negative height
                // its bottom is never above its own top.
                this.m_itemToNode.Add(item, node);

                this.BuildNextEdges(node);
                this.BuildPrevEdges(node);

                // Once parent → node → successor paths exist, direct edges from those parents to
                // the successor or anything beneath it are redundant and are removed. Example: A
                // was linked to the tail. After B is added below A, the A→tail edge is dropped,
                // leaving A→B→tail.
                foreach(POGNode n in node.Next)
                {
                    RemoveRedundantEdges(n, node.Prev);
                }
            }
        }

        /// <summary>
        /// RemoveRedundantEdges - metoda schodzi w dol grafu w glab w poszukiwaniu mozliwosci wystapienia krawedzi nadmiarowych
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="parentList">parentList</param>
        private void RemoveRedundantEdges(POGNode node, List<POGNode> parentList)
        {
            // Drops each direct edge from a parent in parentList to node, on both sides.
            foreach (POGNode n in parentList)
            {
                if (n.Next.Contains(node))
                {
                    n.Next.Remove(node);
                    node.Prev.Remove(n);
                }
            }

            // Recurses through all successors with no visited set, so shared descendants are
            // checked once per path.
            foreach (POGNode n2 in node.Next)
            {
                this.RemoveRedundantEdges(n2, parentList);
            }
        }

        /// <summary>
        /// Links the new node to its nearest items above, skipping any already reachable upward
        /// through a nearer one. Example: A is above B, which is above C, all overlapping. For C
        /// the list is [B, A]. B is linked, and TraverseUp from B marks A as visited, so C ends up
        /// with B as its only predecessor.
        /// </summary>
        private void BuildPrevEdges(POGNode newNode)
        {
            List<POGNode> nodeList = this.GetNodesAbove(newNode);

            // Nothing overlaps above, so the node becomes a top item under the head.
            if (nodeList.Count == 0)
            {
                newNode.Prev.Add(this.m_head);
                this.m_head.Next.Add(newNode);
                return;
            }

            Dictionary<POGNode, bool> visited = new Dictionary<POGNode, bool>(nodeList.Count);

            foreach(POGNode n in nodeList)
            {
                visited.Add(n, false);
            }

            // The list is ordered nearest first, so the nearest member of each upward chain is the
            // one that gets linked.
            foreach (POGNode node in nodeList)
            {
                bool isVisited = false;

                // visited was filled from nodeList, so this lookup always succeeds.
                if(!visited.TryGetValue(node, out isVisited))
                {
                    throw new Exception("Error while building HR graph");
                }

                if (!isVisited)
                {
                    newNode.Prev.Add(node);
                    node.Next.Add(newNode);

                    // Marks every candidate that is an ancestor of the just-linked node, so it
                    // will not be linked directly.
                    this.TraverseUp(node, ref visited);
                }
            }
        }

        /// <summary>
        /// Mirror of BuildPrevEdges going downward. It links the nearest items below and uses
        /// TraverseDown to skip those reachable through them. With nothing below, the node is
        /// linked to the tail.
        /// </summary>
        private void BuildNextEdges(POGNode newNode)
        {
            List<POGNode> nodeList = this.GetNodesBelow(newNode);

            if (nodeList.Count == 0)
            {
                newNode.Next.Add(this.m_tail);
                this.m_tail.Prev.Add(newNode);
                return;
            }

            Dictionary<POGNode, bool> visited = new Dictionary<POGNode, bool>(nodeList.Count);

            foreach (POGNode n in nodeList)
            {
                visited.Add(n, false);
            }

            foreach (POGNode node in nodeList)
            {
                bool isVisited = false;

                if (!visited.TryGetValue(node, out isVisited))
                {
                    throw new Exception("Error while building HR graph");
                }

                if (!isVisited)
                {
                    newNode.Next.Add(node);
                    node.Prev.Add(newNode);

                    this.TraverseDown(node, ref visited);
                }
            }
        }

        /// <summary>
        /// Walks all descendants and marks any that are candidates. It stops only at candidates
        /// already marked, so other nodes are walked through on every path. The tail has no
        /// successors, which ends each branch.
        /// </summary>
        private void TraverseDown(POGNode node, ref Dictionary<POGNode, bool> visited)
        {
            foreach (POGNode n in node.Next)
            {
                if (visited.ContainsKey(n))
                {
                    if (visited[n])
                    {
                        continue;
                    }
                    else
                    {
                        visited[n] = true;
                    }
                }
                this.TraverseDown(n, ref visited);
            }
        }

        /// <summary>
        /// The same walk going upward. Each branch ends at the head, which has no predecessors.
        /// </summary>
        private void TraverseUp(POGNode node, ref Dictionary<POGNode, bool> visited)
        {
            foreach (POGNode n in node.Prev)
            {
                if (visited.ContainsKey(n))
                {
                    if (visited[n])
                    {
                        continue;
                    }
                    else
                    {
                        visited[n] = true;
                    }
                }
                this.TraverseUp(n, ref visited);
            }
        }

        // pobiera liste elementow ponizej lub powyzej, rosnaco wg odleglosci pionowej
        private List<POGNode> GetNodesAB(POGNode node, bool below)
        {
            // Collects items strictly below (below=true) or above (below=false) with horizontal
            // overlap, sorted nearest first by the gap between top edges. Example: tops at 10, 40
            // and 25 above a node at 60 give distances 50, 20 and 35, so the order is 40, 25, 10.
            List<POGNode> nodes = new List<POGNode>();
            bool aboveOrBelow = false;
            int distance = 0;

            foreach (POGNode n in this.m_itemToNode.Values)
            {
                aboveOrBelow = false;

                if (below)    // szukamy ponizej
                {
                    aboveOrBelow = this.IsItemAbove(node.Item, n.Item);
                }
                else          // szukamy powyzej
                {
                    aboveOrBelow = this.IsItemAbove(n.Item, node.Item);
                }

                // aboveOrBelow jest true gdy n.Item jest odpowiednio nizej lub wyżej
                if (aboveOrBelow)
                {
                    // Distance is measured between top edges, not from one item's bottom to the
                    // other's top.
                    distance = this.GetVerticalDistance(node.Item, n.Item);
                    int i = 0;
                    foreach (POGNode n1 in nodes)
                    {
                        // Insertion sort: the node goes before the first entry with a strictly
                        // larger distance, so equal distances keep their scan order.
                        if (distance < this.GetVerticalDistance(n1.Item, node.Item))
                        {
                            nodes.Insert(i, n);
                            break;
                        }
                        ++i;
                    }
                    // The loop finished without inserting, so this node is the farthest so far and
                    // is appended.
                    if (i == nodes.Count)
                    {
                        nodes.Add(n);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// GetNodesBelow
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>Lista elementow od node'a w dol</returns>
        private List<POGNode> GetNodesBelow(POGNode node)
        {
            return this.GetNodesAB(node, true);
        }
        
        // pobiera liste elementow powyzej
        private List<POGNode> GetNodesAbove(POGNode node)
        {
            return this.GetNodesAB(node, false);
        }

        /// <summary>
        /// Absolute difference of the top Y values, so argument order does not matter.
        /// </summary>
        public int GetVerticalDistance(MIRALIOItemBase item1, MIRALIOItemBase item2)
        {
            return Math.Abs(item1.Point.Y - item2.Point.Y);
        }

        /// <summary>
        /// Zeroes the counters of every node reachable below the given one. It recurses without a
        /// visited set, so shared descendants are reset once per path.
        /// </summary>
        private void ResetCounters(POGNode node)
        {
            foreach (POGNode n in node.Next)
            {
                n.Counter = 0;
                this.ResetCounters(n);
            }
        }

        /// <summary>
        /// Uzyskuje prostokąt powierzchni elementu; jeśli element został sklejony to obejmuje swoim zasięgiem
        /// wszystkie elementy leżące na linii (linia to rzut elementu na os X), bez uwzględniania rzeczywistej
        /// szerokości pustej przestrzeni pomiędzy nimi
        /// </summary>
        /// <param name="item">element</param>
        /// <returns>prostokąt powierzchni elementu</returns>
        private Rectangle GetConcatenatedItemRect(MIRALIOItemBase item)
        {
            // Starts from the item's own rectangle. Only X and Width can change below, so Y and
            // Height always stay the item's own.
            Rectangle itemRect = new Rectangle(item.Point, item.ItemSize);

            try
            {
                if (item.Concatenated)
                {
                    List<MIRALIOItemBase> neighbours = this.m_concatMgr.GetNeighbours(item);

                    if (neighbours == null)
                    {
                        // A concatenated item without neighbours is marked as not concatenated, so
                        // later calls use its plain rectangle.
                        item.Concatenated = false;
                        return itemRect;
                    }

                    foreach (MIRALIOItemBase concatItem in neighbours)
                    {
                        // Moves the left edge to the neighbour's X when the neighbour starts
                        // further left. Width is not changed by this step.
                        if (concatItem.Point.X < itemRect.X)
                        {
                            itemRect.X = concatItem.Point.X;
                        }

                        // Extends Width just enough to reach the neighbour's right edge, measured
                        // from the current X.
                        if (concatItem.Point.X + concatItem.ItemSize.Width > itemRect.X + itemRect.Width)
                        {
                            itemRect.Width += concatItem.Point.X + concatItem.ItemSize.Width - (itemRect.X + itemRect.Width);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged as a warning and the rectangle built so far is returned,
                // so graph building continues.
                Trace.TraceWarning("Wyjątek podczas pobierania powierzchni sklejenia (ignoruję): " + e);
            }

            return itemRect;
        }
        /// <summary>
        /// sprawdza czy jeden element znajduje się nad drugim
        /// </summary>
        /// <param name="aboveItem">element, który rzekomo musi się znajdować nad drugim</param>
        /// <param name="belowItem">element, który rzekomo musi się znajdować pod drugim</param>
        /// <returns>true jeżeli jeden element znajduje się nad drugim</returns>
        private bool IsItemAbove(MIRALIOItemBase aboveItem, MIRALIOItemBase belowItem)
        {
            // Concatenated items are compared using their widened rectangle, so an item can count
            // as above another that only one of its neighbours overlaps horizontally.
            Rectangle aboveItemRect = new Rectangle(aboveItem.Point, aboveItem.ItemSize);
            Rectangle belowItemRect = new Rectangle(belowItem.Point, belowItem.ItemSize);

            if (aboveItem.Concatenated)
            {
                aboveItemRect = this.GetConcatenatedItemRect(aboveItem);
            }
    
            if (belowItem.Concatenated)
            {
                belowItemRect = this.GetConcatenatedItemRect(belowItem);
            }

            // No horizontal overlap. Touching edges do not count: an item ending at X=100 does not
            // overlap one starting at X=100.
            if (aboveItemRect.X + aboveItemRect.Width <= belowItemRect.X || belowItemRect.X + belowItemRect.Width <= aboveItemRect.X)
            {
                return false;
            }

            // The item must end strictly above the other's top. Example: Y=10 with Height=20 ends
            // at 30, so an item starting at Y=30 is not below it, but one starting at Y=31 is.
            if (aboveItemRect.Y + aboveItemRect.Height >= belowItemRect.Y)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Among the predecessors of item that have an ItemBottomMap entry, returns the one with
        /// the largest bottom that is positive and not past curVerPos, or null if there is none.
        /// Example: bottoms of 120, 180 and 250 with curVerPos 200 give the 180 item. This class
        /// never adds entries to ItemBottomMap; callers fill it.
        /// </summary>
        public MIRALIOItemBase GetLowestItemFromPreviousList(MIRALIOItemBase item, int curVerPos)
        {
            int maxBottomPos = 0;
            MIRALIOItemBase resultItem = null;

            // The indexer throws KeyNotFoundException for an item that is not in the graph.
            POGNode itemNode = this.m_itemToNode[item];

            foreach (POGNode node in itemNode.Prev)
            {
                if (node.Item != null)
                {
                    if (this.ItemBottomMap.ContainsKey(node.Item))
                    {
                        // maxBottomPos starts at 0, so bottoms of 0 or less are never chosen. On
                        // equal bottoms, the first predecessor found wins.
                        if ((this.ItemBottomMap[node.Item] > maxBottomPos) && (this.ItemBottomMap[node.Item] <= curVerPos))
                        {
                            maxBottomPos = this.ItemBottomMap[node.Item];
                            resultItem = node.Item;
                        }
                    }
                }
            }

            return resultItem;
        }
    }

    /// <summary>
    /// class POGNode
    /// </summary>
    internal class POGNode
    {
        /// <summary>
        /// m_item
        /// </summary>
        private MIRALIOItemBase m_item;

        /// <summary>
        /// m_next
        /// </summary>
        private List<POGNode> m_next;

        /// <summary>
        /// m_prev
        /// </summary>
        private List<POGNode> m_prev;
        /// <summary>
        /// Counts the predecessors already reported through GetNextItems in the current pass. It is
        /// compared with Prev.Count.
        /// </summary>
        private int m_counter;

        /// <summary>
        /// Starts with empty edge lists and a null Item. The head and tail sentinels stay in this
        /// state.
        /// </summary>
        public POGNode()
        {
            this.m_next = new List<POGNode>();
            this.m_prev = new List<POGNode>();
        }

        public MIRALIOItemBase Item
        {
            get
            {
                return this.m_item;
            }

            set
            {
                this.m_item = value;
            }
        }

        public List<POGNode> Next
        {
            get
            {
                return this.m_next;
            }

            set
            {
                this.m_next = value;
            }
        }

        public List<POGNode> Prev
        {
            get
            {
                return this.m_prev;
            }

            set
            {
                this.m_prev = value;
            }
        }

        public int Counter
        {
            get
            {
                return this.m_counter;
            }

            set
            {
                this.m_counter = value;
            }
        }
    }
}
