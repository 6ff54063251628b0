/*
 * Custom is -1, so the implicit values continue with OK at 0 and OKCancel at 1.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum MsgBoxButtons { Custom = -1, OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel, ContinueCancel }
}
