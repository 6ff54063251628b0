using System.Windows.Forms;

namespace magazyn.GridToolbar.UI
{
    /// <summary>
    /// Wyszukiwanie pozycji listy (ComboItem) po identyfikatorze.
    /// </summary>
    public static class ListBoxHelper
    {
        public static bool ContainsItemWithID(ListBox listBox, int id)
        {
            return IndexOfID(listBox, id) >= 0;
        }

        /// <summary>
        /// Zaznacza pozycję o podanym identyfikatorze; gdy jej nie ma, zaznaczenie się nie zmienia.
        /// </summary>
        public static void SelectItemWithId(ListBox listBox, int id)
        {
            int index = IndexOfID(listBox, id);
            if (index >= 0)
                listBox.SelectedIndex = index;
        }

        private static int IndexOfID(ListBox listBox, int id)
        {
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                ComboItem item = listBox.Items[i] as ComboItem;
                if (item != null && item.Value == id)
                    return i;
            }
            return -1;
        }
    }
}
