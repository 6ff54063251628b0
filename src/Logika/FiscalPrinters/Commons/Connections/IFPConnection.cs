/*
 * Disposable connection to a fiscal printer. It sends an FPRequest and gets back an FPResponse,
 * with open, reset and error-raising calls and settings for encoding, read timeout, printer ID and
 * protocol.
 */
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using System;
using System.Text;

namespace magazyn.Logika.FiscalPrinters.Commons.Connections
{
    public interface IFPConnection : IDisposable
    {
        FPResponse SendAndReceive(FPRequest request);
        void Open();
        void Reset();
        void ThrowException(FPResponse response, int errorCode);

        bool IsOpened { get; }
        Encoding PrinterEncoding { get; set; }
        int ReadTimeout { get; set; }

        int PrinterID { get; set; }
        FiscalPrinterProtocols Protocol { get; set; }
    }
}
