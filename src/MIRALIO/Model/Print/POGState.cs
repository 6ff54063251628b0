using System.Collections.Generic;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.Model.Print
{
    /// <summary>
    /// Stan przerwanego drukowania strony (grafu kolejności drukowania): elementy do dokończenia
    /// na następnej stronie, ich pozycje Y i numery wierszy tabel, od których drukowanie wznowić.
    /// </summary>
    public class POGState
    {
        public List<MIRALIOItemBase> Items { get; private set; }
        public Dictionary<MIRALIOItemBase, int> ItemsPositions { get; private set; }
        public Dictionary<MIRALIOTableItem, int> TableIndexes { get; private set; }

        public POGState()
        {
            Items = new List<MIRALIOItemBase>();
            ItemsPositions = new Dictionary<MIRALIOItemBase, int>();
            TableIndexes = new Dictionary<MIRALIOTableItem, int>();
        }
    }
}
