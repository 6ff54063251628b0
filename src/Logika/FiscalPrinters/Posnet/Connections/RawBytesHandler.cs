/*
 * Event delegate signature for handlers receiving a sender and RawBytesEventArgs.
 */
namespace magazyn.Logika.FiscalPrinters.Posnet.Connections
{
    public delegate void RawBytesHandler(object sender, RawBytesEventArgs e);
}
