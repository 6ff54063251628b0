/*
 * A text item with its own item kind and an extra Filled flag. Clone copies the inherited text
 * fields through CopyTo and then sets Filled, which CopyTo does not carry.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOTextParameterItem : MIRALIOTextItem
    {
        private bool m_filled = false;

        public bool Filled
        {
            get { return m_filled; }
            set { m_filled = value; }
        }

        public MIRALIOTextParameterItem()
        {
            ItemKind = MIRALIOItemKind.Tekst_Parametr;            
        }

        public override object Clone()
        {
            MIRALIOTextParameterItem item = new MIRALIOTextParameterItem();
            base.CopyTo(item);
            item.Filled = this.Filled;
            return item;
        }
    }
}
