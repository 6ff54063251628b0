/*
 * Account kinds as bit flags that combine, so Supplier|Customer gives 6.
 */
using System;
using System.Windows.Forms;
using magazyn.Commons.Attributes;

namespace magazyn
{
    [Flags]
    public enum AccountTypes { None = 0, NotSupported = 1 << 0, Supplier = 1 << 1, Customer = 1 << 2, Worker = 1 << 3 }
}
