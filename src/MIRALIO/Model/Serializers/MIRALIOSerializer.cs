/*
 * Carries the saved state of a printout layout as public properties for a serializer: items,
 * fonts, paper, printer, margins, orientation, language and the VAT flag. It also has helpers that
 * prepare this state. Before saving, SerializeConcatMgr turns the item groups an ItemConcatManager
 * holds as object references into lists of positions in the item list. After loading,
 * DeserializeConcatMgr turns them back into references, so both must get the same item list in the
 * same order. SetupItems then binds loaded items to a TemplateSettings and drops table items that
 * cannot be set up.
 */
namespace magazyn.MIRALIO.Model.Serializers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using magazyn.MIRALIO.Model.Items;
    using magazyn.MIRALIO.Model.Print;

    public class MIRALIOSerializer
    {
        /// <summary>
        /// Plain public-field copy of a font's name, size and style flags, kept in FontList.
        /// </summary>
        public class FontStruct
        {
            public String m_fontName;
            public Single m_fontSize;
            public Boolean m_bold;
            public Boolean m_italic;
            public Boolean m_underline;
            public Boolean m_strikeout;
        }

        /// <summary>
        /// Wersja elementow.
        /// </summary>
        public int Version 
        { 
            // The getter always returns the fixed supported version 3, because m_version is
            // readonly and the setter never stores the value it is given.
            get 
            { 
                return m_version; 
            }
            set
            {
                Trace.TraceInformation("Wersja pliku: " + value.ToString());
                // Assigning a version above 3, for example 4 while loading, throws and stops the
                // load; a lower one such as 2 only logs a warning and the load goes on.
                if (value > m_version)
                {
                    throw new Exception(T.R("Nieobsługiwana wersja pliku. Wersja pliku") + ": " + value.ToString() + " " + T.R("Wersja obsługiwana") + ": " + m_version.ToString());
                }

                if (value < m_version)
                {
                    Trace.TraceWarning("Wersja pliku jest starsza niż wersja aplikacji");
                }
            }
        }

        public PrintingMode PrintingMode 
        { 
            get
            {
                return m_printingMode;
            }
            set
            {
                m_printingMode = value;
            }
        }

        public List<MIRALIOSerializer.FontStruct> FontList
        {
            get 
            { 
                return m_fontList;
            }
            set 
            {
                m_fontList = value;
            }
        }

        public List<MIRALIOItemBase> ItemList
        { 
            get 
            {
                return m_itemList;
            }
            set 
            {
                m_itemList = value;
            }
        }

        public String PaperName
        {
            get 
            { 
                return m_paperName; 
            }
            set 
            { 
                m_paperName = value; 
            }
        }

        public PaperSize PaperSize
        {
            get 
            {
                return m_paperSize; 
            }
            set 
            {
                m_paperSize = value; 
            }
        }

        public String PrinterName
        {
            get 
            {
                return m_printerName; 
            }
            set 
            {
                m_printerName = value; 
            }
        }

        public ItemConcatManager ConcatMgr
        {
            get 
            {
                return m_concatMgr; 
            }
            set 
            { 
                m_concatMgr = value; 
            }
        }

        public List<List<int>> Concatenations 
        { 
            get 
            { 
                return m_concatenations; 
            } 
            set 
            { 
                m_concatenations = value;
            }
        }

        public bool Landscape
        {
            get 
            { 
                return m_landscape; 
            }
            set 
            { 
                m_landscape = value; 
            }
        }
        
        public System.Drawing.Printing.Margins Margin
        {
            get 
            { 
                return m_margin; 
            }
            set 
            { 
                m_margin = value;
            }
        }

        // Informacja o języku dokumentu.
        public string Language
        {
            get
            {
                return m_language;
            }
            set
            {
                // Jest null podczas wczytywania.
                // To przypisywanie odbywa tuż przed synchronizacją.
                m_language = value;
                // A null or empty value, which is what arrives during loading, is replaced by
                // T.Language instead of being stored.
                if (String.IsNullOrEmpty(m_language))
                {
                    m_language = T.Language;
                }
            }
        }

        /// <summary>
        /// Czy wartości są obliczane po stawce VAT.
        /// </summary>
        public bool IsVatEnabled
        {
            get
            {
                return m_isVatEnabled;
            }
            set
            {
                m_isVatEnabled = value;
            }
        }

        public void SerializeConcatMgr(ItemConcatManager mgr, List<MIRALIOItemBase> itemList)
        {
            // Replaces any previous index lists; each group in the manager becomes one list of
            // positions in itemList, in the group's own order.
            m_concatenations = new List<List<int>>();
            foreach (List<MIRALIOItemBase> concat in mgr.Concatenations)
            {
                List<int> newConcat = new List<int>();

                foreach (MIRALIOItemBase item in concat)
                {
                    // IndexOf finds the first item equal to the grouped one; for example, with
                    // itemList [A, B, C] the group [C, A] is stored as [2, 0]. An item missing
                    // from the list aborts the whole call with an exception.
                    int index = itemList.IndexOf(item);
                    if (index < 0)
                    {
                        throw new Exception("SerializeConcatMgr: - no item in main list [" + item + "]");
                    }
                    newConcat.Add(index);
                }

                m_concatenations.Add(newConcat);
            }
        }

        public ItemConcatManager DeserializeConcatMgr(List<MIRALIOItemBase> itemList)
        {
            // Builds a fresh manager from m_concatenations, which must already be set, either by
            // SerializeConcatMgr or by loading, before this is called.
            ItemConcatManager mgr = new ItemConcatManager();

            foreach (List<int> intList in m_concatenations)
            {
                List<MIRALIOItemBase> newConcat = new List<MIRALIOItemBase>();
                bool breakIt = false;

                foreach (int index in intList)
                {
                    // An index outside 0..Count-1 invalidates the whole group: with 3 items, the
                    // group [0, 5] marks item 0, reaches 5 and is then discarded.
                    if (itemList.Count <= index || index < 0)
                    {
                        System.Diagnostics.Trace.TraceWarning("Deserializacja managera sklejeń - break itemu o indeksie: [" + index + "] max [" + itemList.Count + "]");
                        breakIt = true;
                        break;
                    }

                    newConcat.Add(itemList[index]);
                    itemList[index].Concatenated = true;
                }

                if (breakIt)
                {
                    // Items of the discarded group that were already marked get Concatenated set
                    // back to false before the next group is processed.
                    foreach (var item in newConcat)
                    {
                        item.Concatenated = false;
                    }

                    continue;
                }

                mgr.Concatenations.Add(newConcat);
            }

            return mgr;
        }

        public static void SetupItems(List<MIRALIOItemBase> itemList, TemplateSettings settings)
        {
            System.Diagnostics.Trace.TraceInformation("Wykonuję SetupItems...");

            List<MIRALIOItemBase> toRemove = new List<MIRALIOItemBase>();

            // - Table item setup.
            foreach (MIRALIOItemBase item in itemList)
            {
                // Every item receives the settings, not only table items.
                item.TemplateSettings = settings;
                if (item is MIRALIOTableItem)
                {
                    if (((MIRALIO.Model.Items.MIRALIOTableItem)item).SetupItem(settings) == false)
                    {
                        System.Diagnostics.Trace.TraceInformation("Usuwam element: " + item);
                        // Failed items are collected and removed after the loop, because removing
                        // from itemList during the foreach would make the enumeration throw.
                        toRemove.Add(item);
                    }
                }
            }

            foreach (MIRALIOItemBase item in toRemove)
            {
                itemList.Remove(item);
            }
        }

        /// <summary>
        /// Highest file version this class accepts; the Version setter compares incoming values
        /// against it.
        /// </summary>
        private readonly int m_version = 3;
        private String m_language = T.Language;
        private bool m_isVatEnabled = true;

        private PrintingMode m_printingMode;
        private List<MIRALIOSerializer.FontStruct> m_fontList;
        private List<MIRALIOItemBase> m_itemList;
        private String m_paperName;
        private PaperSize m_paperSize;
        private String m_printerName;
        private ItemConcatManager m_concatMgr;
        private List<List<int>> m_concatenations;
        private bool m_landscape;
        private System.Drawing.Printing.Margins m_margin;
    }
}
