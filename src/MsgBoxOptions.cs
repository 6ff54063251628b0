/*
 * Combinable message box options, each a single bit; ShowCopyButton|UseLinkLabel gives 5.
 */
using System;
using System.Windows.Forms;

namespace magazyn
{
    [Flags]
    public enum MsgBoxOptions 
    { 
        None = 0, 
        ShowCopyButton = 1 << 0, 
        ShowSendErrorButton = 1 << 1, 
        UseLinkLabel = 1 << 2 
    }
}
