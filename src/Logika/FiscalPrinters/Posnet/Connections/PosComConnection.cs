/*
 * Implements the Posnet serial connection. SendAndReceive opens the port if needed, writes the
 * request's prepared bytes, and then reads frames with Read. Each frame is wrapped in a
 * PosResponse, given the request's encoding and parsed. The loop returns only the frame whose
 * command ID and token both match the request. Read keeps bytes from STX through ETX and reports
 * an ETX or end of stream that arrives before any STX through the LogRawIncomingIncompleteMessage
 * event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Connections {
	public class PosComConnection : FPComConnection {
		#region Construcotors
		public PosComConnection(string port, int baudRate,
								Parity parity, int dataBits, StopBits stopBits, Handshake handshake,
								int timeout)
			: base(port, baudRate, parity, dataBits, stopBits, handshake, timeout) {
			Protocol = FiscalPrinterProtocols.Posnet;
		}
		#endregion

		#region Virtual overridden methods
		/// <summary>
		/// Send new command and get response
		/// </summary>
		/// <param name="request">The request message</param>
		/// <returns>The answer</returns>
		public override FPResponse SendAndReceive(FPRequest request) {
			try {
				// The port is opened lazily, so a connection that was closed is reopened by the
				// next send.
				if (!SerialPort.IsOpen) {
					//open port if it is closed
					Open();
				}
				
				Trace.TraceInformation("Sending data: " + PosUtils.PosMessageToReadableString(request.RawBytes));
				SerialPort.Write(request.RawBytes, 0, request.RawBytes.Length);

                PosResponse response;
                // Frames that parse but carry another command ID or token, such as a late answer
                // to an earlier request, are dropped and reading continues. A frame that fails
                // Parse throws out of the loop instead.
                do
                {
                    response = new PosResponse(Read());
                    // This must be set before Parse, because PosResponse decodes command IDs,
                    // tokens and values with this encoding.
                    response.Encoding = request.Encoding;
                    response.Parse();
                } while (response.CommandID != request.CommandID || response.Token != request.Token);

                return response;
			} catch (PosUnknownCommandException ex) {
				// Parse throws this exception for device error code 1 without knowing which
				// command was sent, so the request's command ID is attached here before
				// rethrowing.
				ex.Command = request.CommandID;
				throw ex;
			}
		}

		public event RawBytesHandler LogRawIncomingIncompleteMessage;
		#endregion

		#region Private methods
		/// <summary>
		/// Bytes before STX are discarded. The frame is returned from STX up to and including ETX.
		/// If ETX or -1 comes before any STX, isMsgDone ends the loop and null is returned, which
		/// PosResponse.Parse rejects.
		/// </summary>
		private byte[] Read() {
			try {
				bool isMsgDone = false;
				bool isMsgRead = false;
				var readedBytes = new List<byte>();
				
				while(!isMsgDone) {
					int b = SerialPort.ReadByte();
					if(b == PosCommons.STX)	{
						isMsgRead = true;
					} else if(b == PosCommons.ETX || b == -1) {
						isMsgDone = true;
					} 
					
					if(isMsgRead) {
						readedBytes.Add((byte)b);
					}
					
					if(isMsgRead & isMsgDone) {
						isMsgRead = false;
						isMsgDone = false;
						byte[] results = readedBytes.ToArray();
						Trace.TraceInformation("Received data: " + PosUtils.PosMessageToReadableString(results));
						return results;
					} 
					
					// incomplete message
					if(!isMsgRead & isMsgDone && LogRawIncomingIncompleteMessage != null) {
						LogRawIncomingIncompleteMessage(this, new RawBytesEventArgs(readedBytes.ToArray()));
					}
				}
			} catch (Exception ex) {
				// Read or timeout errors go to RaiseOnError. When it returns true the exception is
				// swallowed and null falls through.
				if (!RaiseOnError(ex)) {
					throw ex;
				}
			}
			return null;
		}
		#endregion
	}
	
	/// <summary>
	/// Carries the byte array passed to LogRawIncomingIncompleteMessage handlers.
	/// </summary>
	public class RawBytesEventArgs {
		private byte[] m_bytes;
		
		public byte[] Bytes {
			get { return m_bytes; }
			set { m_bytes = value; }
		}
		
		public RawBytesEventArgs(byte[] bytes) {
			Bytes = bytes;
		}
	}
}
