/*
 * Shows the copy number on a printed page. The text is kept in m_label: during printing it is
 * rebuilt from Format and the context's copy number and copy count, and outside printing the last
 * value is drawn, which starts as "@1/@2". Clone, CopyTo and Equals add Format to the fields the
 * base class already handles.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using magazyn.Commons.Attributes;
using magazyn.Commons.GraphicsAdapters;
using magazyn.Commons.Utils;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.Print;

using Size = System.Drawing.Size;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Obiekt na formie reprezentujący numer kopii strony
    /// </summary>
    public class MIRALIOCopyNrItem : MIRALIOPageNumberItem
    {
        /// <summary>
        /// Hidden from the property grid; users edit Format, and DrawItem overwrites m_label while
        /// printing.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get
            {
                return m_label;
            }
            set
            {
                m_label = value;
            }
        }

        /// <summary>
        /// Format etykiety: np: "@1 z @2"
        /// </summary>
        [LocalizedDisplayName("Format")]
        [Commons.Attributes.LocalizedDescription("@1 - nr kopii, @2 - łączna liczba kopii")]
        public string Format { get; set; }

        /// <summary>
        /// Format and m_label get the same starting text, so the designer shows the placeholders
        /// before any printing.
        /// </summary>
        public MIRALIOCopyNrItem()
        {
            ItemKind = MIRALIOItemKind.Numer_Kopii;
            Format = m_label = "@1/@2";
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // Outside print mode there are no copy numbers, so the stored label is drawn
            // unchanged.
            if (context.IsPrintMode)
            {
                // An empty Format falls back to the number, a slash and the count, so copy 2 of 3
                // prints "2/3".
                if (Str.IsEmpty(Format))
                {
                    m_label = context.CopyNumber.ToString() + "/" + context.CopyCount.ToString();
                }
                else
                {
                    // With Format "@1 z @2" and copy 2 of 3 this gives "2 z 3"; "@1" is replaced
                    // before "@2".
                    m_label = Format.Replace("@1", context.CopyNumber.ToString()).Replace("@2", context.CopyCount.ToString());
                }
            }

            DoPrintText(m_label, graphics, context);
        }

        public override object Clone()
        {
            // A new item is built first and then filled by CopyTo, so a clone keeps this concrete
            // type.
            MIRALIOCopyNrItem newItem = new MIRALIOCopyNrItem();
            this.CopyTo(newItem);
            return newItem;
        }

        /// <summary>
        /// The target is cast to MIRALIOCopyNrItem, so an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            ((MIRALIOCopyNrItem)item).Format = Format;
        }

        /// <summary>
        /// Two items match only if the other is a MIRALIOCopyNrItem, the base fields match, and
        /// Format is the same text.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOCopyNrItem))
            {
                return false;
            }

            MIRALIOCopyNrItem other = (MIRALIOCopyNrItem)obj;

            if (!base.Equals(other))
            {
                return false;
            }

            if (other.Format != this.Format)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
