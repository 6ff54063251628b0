/*
 * Label modes OnStock, SN and Deliveries, numbered 0 to 2.
 */
using System.Windows.Forms;

namespace magazyn.Forms.Articles
{
    public enum ArticleLabelsModes { OnStock, SN, Deliveries }
}
