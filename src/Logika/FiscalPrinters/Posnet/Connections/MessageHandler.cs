/*
 * Event delegate passing MessageEventArgs from the shared Commons.Connections namespace.
 */
namespace magazyn.Logika.FiscalPrinters.Posnet.Connections
{
    public delegate void MessageHandler(object sender, Commons.Connections.MessageEventArgs e);
}
