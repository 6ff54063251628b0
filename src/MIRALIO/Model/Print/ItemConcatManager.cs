using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.Model.Print
{
    /// <summary>
    /// Sklejenia elementów: grupy elementów leżących w jednej linii, które przy wydruku zachowują
    /// odstępy między sobą. Gdy element zmieni szerokość (np. dopasowanie do tekstu), kolejne
    /// elementy grupy przesuwają się tak, by pusta przestrzeń między nimi pozostała taka sama.
    /// </summary>
    public class ItemConcatManager
    {
        private readonly List<List<MIRALIOItemBase>> m_concatenations = new List<List<MIRALIOItemBase>>();
        private readonly Dictionary<MIRALIOItemBase, int> m_distances = new Dictionary<MIRALIOItemBase, int>();
        private readonly Dictionary<MIRALIOItemBase, Point> m_positions = new Dictionary<MIRALIOItemBase, Point>();

        public List<List<MIRALIOItemBase>> Concatenations
        {
            get { return m_concatenations; }
        }

        /// <summary>
        /// Kopia sklejeń odniesiona do kopii elementów: każdy element zastępuje równy mu
        /// (Equals) element listy, każdy element listy użyty najwyżej raz.
        /// </summary>
        public ItemConcatManager Clone(List<MIRALIOItemBase> items)
        {
            ItemConcatManager mgr = new ItemConcatManager();
            HashSet<int> used = new HashSet<int>();
            foreach (List<MIRALIOItemBase> concat in m_concatenations)
            {
                List<MIRALIOItemBase> newConcat = new List<MIRALIOItemBase>();
                foreach (MIRALIOItemBase item in concat)
                {
                    int index = -1;
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (!used.Contains(i) && items[i].Equals(item))
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index < 0) continue;
                    used.Add(index);
                    items[index].Concatenated = true;
                    newConcat.Add(items[index]);
                }
                if (newConcat.Count > 1)
                    mgr.m_concatenations.Add(newConcat);
            }
            return mgr;
        }

        /// <summary>
        /// Zapamiętuje pozycje elementów i odstępy między kolejnymi (według X) elementami każdej grupy.
        /// </summary>
        public void CalculateDistances()
        {
            m_distances.Clear();
            m_positions.Clear();
            foreach (List<MIRALIOItemBase> concat in m_concatenations)
            {
                List<MIRALIOItemBase> ordered = concat.OrderBy(i => i.Point.X).ToList();
                for (int i = 0; i < ordered.Count; i++)
                {
                    m_positions[ordered[i]] = ordered[i].Point;
                    if (i > 0)
                        m_distances[ordered[i]] = ordered[i].Point.X - (ordered[i - 1].Point.X + ordered[i - 1].ItemSize.Width);
                }
                concat.Clear();
                concat.AddRange(ordered);
            }
        }

        /// <summary>
        /// Ustawia elementy grup za poprzednikami z zachowaniem zapamiętanych odstępów.
        /// </summary>
        public void UpdateItemsPositions()
        {
            foreach (List<MIRALIOItemBase> concat in m_concatenations)
            {
                for (int i = 1; i < concat.Count; i++)
                {
                    int distance;
                    if (!m_distances.TryGetValue(concat[i], out distance)) continue;
                    MIRALIOItemBase prev = concat[i - 1];
                    concat[i].Point = new Point(prev.Point.X + prev.ItemSize.Width + distance, concat[i].Point.Y);
                }
            }
        }

        /// <summary>
        /// Przywraca pozycje zapamiętane w CalculateDistances.
        /// </summary>
        public void Restore()
        {
            foreach (KeyValuePair<MIRALIOItemBase, Point> position in m_positions)
                position.Key.Point = position.Value;
        }

        /// <summary>
        /// Pozostałe elementy grupy, do której należy element; null gdy element nie jest sklejony.
        /// </summary>
        public List<MIRALIOItemBase> GetNeighbours(MIRALIOItemBase item)
        {
            foreach (List<MIRALIOItemBase> concat in m_concatenations)
            {
                if (concat.Contains(item))
                    return concat.Where(i => i != item).ToList();
            }
            return null;
        }
    }
}
