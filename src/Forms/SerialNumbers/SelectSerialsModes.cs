/*
 * Serial selection modes, plus a delegate that checks whether a serial number is unique for an
 * item and element.
 */
using System.Windows.Forms;

namespace magazyn.Forms.SerialNumbers
{
    public delegate bool IsSerialNumberUniqueDelegate(int itemID, string serialNumber, int elementID);

    public enum SelectSerialsModes { SingleItem, MultipleItems }
}
