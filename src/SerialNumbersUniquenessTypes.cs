/*
 * Serial number uniqueness is either Global (0) or per Item (1), each with a display label.
 */
using System.Windows.Forms;
using magazyn.Commons.Attributes;

namespace magazyn
{
    public enum SerialNumbersUniquenessTypes 
    { 
        [LocalizedDescription("Globalna")]
        Global = 0,

        [LocalizedDescription("Dla towaru")]
        Item = 1 
    }
}
