/*
 * Event delegate signature carrying System.IO.ErrorEventArgs, which wraps an Exception.
 */
using System.IO;

namespace magazyn.Logika.FiscalPrinters.Commons.Connections
{
    public delegate void ErrorHandler(object sender, ErrorEventArgs e);
}
