/*
 * Serial connection for Novitus printers that adds nothing of its own. The protocol, port, line
 * settings and timeout are passed unchanged to the thermal serial connection base.
 */
using magazyn.Logika.FiscalPrinters.Thermal.Connections;
using System.IO.Ports;
using magazyn.Logika.FiscalPrinters.Commons;

namespace magazyn.Logika.FiscalPrinters.Novitus.Connections
{
    public class NovComConnection : ThmComConnection
    {
        public NovComConnection(FiscalPrinterProtocols protocol,
                string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int timeout)
            : base(protocol, port, baudRate, parity, dataBits, stopBits, handshake, timeout)
        {
           
        }
    }
}
