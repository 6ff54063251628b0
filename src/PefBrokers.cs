/*
 * Two broker choices, numbered 0 and 1 in declaration order.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum PefBrokers { Infinite, PefExpert }
}
