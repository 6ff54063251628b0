/*
 * Base for Posnet commands. The constructor stores the connection and the command ID, opening the
 * connection if it is not open. Execute builds a PosRequest from the subclass's parameters, sends
 * it, checks that the reply echoes the command, and then passes the reply to ParsePosResponse.
 */
using System.Text;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using System.Diagnostics;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosBaseCommand : magazyn.Logika.FiscalPrinters.Commons.FPCommand
    {
        public PosBaseCommand(IFPConnection conn, string command)
        {
            this.Connection = conn;            
            this.CommandID = command;

            // Constructing any Posnet command can therefore connect to the printer, and a null
            // connection fails at this check.
            if (!Connection.IsOpened)
                Connection.Open();
        }
           
       /// <summary>
       /// Casts the generic response to PosResponse and forwards it to the Posnet-specific hook
       /// that subclasses override.
       /// </summary>
       protected override void ParseResponse(Commons.Messages.FPResponse response)
        {
            ParsePosResponse((PosResponse)response);
        }
        
        protected virtual void ParsePosResponse(PosResponse response)
        {

        }

        public override void Execute()
        {
            if (!this.Connection.IsOpened)
                throw new PosException("connection not opened");

            Trace.TraceInformation("Wysyłam polecenie do drukarki fiskalnej: " + CommandID);

            string command = CommandID;
            // Fast mode prefixes '!' to the ID, so "trinit" becomes "!trinit", and the reply must
            // then carry the prefixed form.
            if(Fast)
                command = '!' + command;

            PosRequest req = new PosRequest(command, PrepareRequestParameters());
            // The encoding is assigned before Prepare is called, so whatever Prepare produces can
            // use the printer's encoding.
            req.Encoding = Connection.PrinterEncoding;
            req.Prepare();
            PosResponse resp = (PosResponse)Connection.SendAndReceive(req);

            // A reply for a different command raises PosException carrying the raw bytes, and
            // ParseResponse is not reached.
            if (resp.CommandID != command)
                throw new PosException("Command mismatch. Sended: " + command + ", received: " + resp.CommandID, resp.RawBytes);

            ParseResponse(resp);
        }
    }

}
