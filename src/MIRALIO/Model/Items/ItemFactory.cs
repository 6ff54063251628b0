/*
 * A single shared factory that builds the item objects placed on a form, each with a default size
 * and a few defaults set up front. The instance is created on the first read of Instance and
 * reused for the factory's lifetime, so m_counter keeps counting across all callers. Column items
 * run the sample value through the new item's own GetFormattedValue, and both SampleValue and
 * Value get that result. GenerateID joins random digits with the running counter.
 */
using System;
using System.Drawing;

namespace magazyn.MIRALIO.Model.Items
{
    public class ItemFactory
    {
        /// <summary>
        /// GenerateID draws one digit fewer than this value, 24, before it appends the dot and the
        /// counter.
        /// </summary>
        private const int ID_DIGITS_COUNT = 25;
        /// <summary>
        /// Starts at 0 and goes up by one on each GenerateID call, so the suffix differs between
        /// IDs handed out by the shared instance.
        /// </summary>
        private int m_counter;

        private static ItemFactory m_itemFactory;

        private Random m_randomizer = new Random();

        private ItemFactory()
        {
        }

        /// <summary>
        /// The factory is created the first time this is read, not when the type loads.
        /// </summary>
        public static ItemFactory Instance
        {
            get
            {
                if (m_itemFactory == null)
                {
                    m_itemFactory = new ItemFactory();
                }

                return m_itemFactory;
            }
        }

        public MIRALIOTextItem CreateTextItem(string text)
        {
            return new MIRALIOTextItem() { Label = text, Value = text, ItemSize = new Size(200, 22) };
        }

        /// <summary>
        /// Builds a MIRALIOTextParameterItem but returns it typed as MIRALIOTextItem, so callers
        /// that need the parameter type must cast.
        /// </summary>
        public MIRALIOTextItem CreateTextParamItem(string text)
        {
            return new MIRALIOTextParameterItem() { Label = text, Value = text, ItemSize = new Size(200, 22) };
        }

        public MIRALIOUnitSum CreateUnitSumItem()
        {
            return new MIRALIOUnitSum();
        }

        public MIRALIOTextColumnItem CreateTextColumnItem(string colName, object sampleValue)
        {
            // Label and ColumnName are set before GetFormattedValue runs, since the item formats
            // the sample for its own type.
            MIRALIOTextColumnItem item = new MIRALIOTextColumnItem() { Label = colName, ColumnName = colName };
            item.SampleValue = item.GetFormattedValue(sampleValue);
            item.Value = item.GetFormattedValue(sampleValue);
            item.ItemSize = new Size(200, 22);
            return item;
        }

        public MIRALIODateColumnItem CreateDateColumnItem(string colName, object sampleValue)
        {
            MIRALIODateColumnItem item = new MIRALIODateColumnItem() { Label = colName, ColumnName = colName };
            item.SampleValue = item.GetFormattedValue(sampleValue);
            item.Value = item.GetFormattedValue(sampleValue);
            item.ItemSize = new Size(200, 22);
            return item;

        }

        public MIRALIOFloatColumnItem CreateFloatColumnItem(string colName, object sampleValue)
        {
            MIRALIOFloatColumnItem item = new MIRALIOFloatColumnItem() { Label = colName, ColumnName = colName };
            item.SampleValue = item.GetFormattedValue(sampleValue);
            item.Value = item.GetFormattedValue(sampleValue);
            item.ItemSize = new Size(200, 22);
            return item;

        }

        public MIRALIOImageColumnItem CreateImageColumnItem(string colName)
        {
            // Only the column name is set; image items get no sample value.
            return new MIRALIOImageColumnItem() { Label = colName, ColumnName = colName, ItemSize = new Size(200, 22) };
        }

        public MIRALIORectItem CreateRectItem()
        {
            return new MIRALIORectItem() { BackgroundColor = Color.WhiteSmoke, LineColor = Color.Black, LineWidth = 1, ItemSize = new Size(100, 30) };
        }

        public MIRALIOLineItem CreateLineItem()
        {
            MIRALIOLineItem line = new MIRALIOLineItem();
            line.LineColor = Color.Black;
            line.LineWidth = 1;
            // The default height of a new line item is kept, and only the width is set.
            line.ItemSize = new Size(200, line.ItemSize.Height);
            return line;
        }

        public MIRALIOImageItem CreateImageItem()
        {
            return new MIRALIOImageItem() { ItemSize = new Size(100, 100), UpdateSize = true };
        }

        public MIRALIOTableItem CreateTableItem(int width, string name)
        {
            MIRALIOTableItem table = new MIRALIOTableItem() { ItemSize = new Size(width, 200), MinimumSize = new Size(100, 50), TableName = name };
            // Called after ItemSize, MinimumSize and TableName are set on the new table.
            table.InitializeTable();
            return table;
        }

        /// <summary>
        /// Tworzy obiekt na formie z datą wydruku
        /// </summary>
        /// <returns>Obiekt z datą wydruku pobraną z Now.</returns>
        public MIRALIODateItem CreateDateItem()
        {
            return new MIRALIODateItem() { ItemSize = new Size(200, 22) };
        }

        public MIRALIOPageNumberItem CreatePageNumberItem()
        {
            return new MIRALIOPageNumberItem() { ItemSize = new Size(50, 30) };
        }

        /// <summary>
        /// Numer kopii
        /// </summary>
        /// <returns></returns>
        public MIRALIOCopyNrItem CreateCopyNrItem()
        {
            return new MIRALIOCopyNrItem() { ItemSize = new Size(65, 30) };
        }

        /// <summary>
        /// Each digit comes from Next(9), so it is 0 through 8; with the counter at 5 the result is
        /// 24 such digits, a dot, then "5", and the counter moves to 6.
        /// </summary>
        public string GenerateID()
        {
            string randomStr = "";
            for (int i = 0; i < ID_DIGITS_COUNT - 1; i++)
            {
                randomStr += m_randomizer.Next(9);
            }

            return (randomStr + "." + m_counter++);
        }

        /// <summary>
        /// Returned as MIRALIOItemBase, unlike most factory methods here, which return the concrete
        /// type.
        /// </summary>
        internal MIRALIOItemBase CreateGs1Item()
        {
            return new MIRALIOGs1Item() { ItemSize = new Size(200, 40) };
        }

        internal MIRALIOItemBase CreateGs1QrItem()
        {
            return new MIRALIOGs1QrItem() { ItemSize = new Size(150, 150) };
        }
    }
}
