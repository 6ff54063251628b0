/*
 * Builds a Posnet request frame. The constructors store the command ID and optional parameters and
 * assign a token from GenerateToken. Prepare serializes the fields with the request's Encoding,
 * appends a CRC, and stores the frame in RawBytes. PosComConnection later sends these bytes and
 * matches replies by command ID and token.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Messages {
	public class PosRequest : FPRequest {
		public PosRequest(string cmdID) {
			CommandID = cmdID;
			Token = GenerateToken();
		}
		
		public PosRequest(string cmdID, Dictionary<string, string> parameters) {
			CommandID = cmdID;
			Parameters = parameters;
			Token = GenerateToken();
		}
		
		public override void Prepare() {
			var ms = new List<byte>();

			ms.AddRange(PosUtils.StringToBytes(CommandID, Encoding));
			ms.Add(PosCommons.TAB);

			if (!string.IsNullOrEmpty(Token)) {
				ms.AddRange(PosUtils.StringToBytes(Token, Encoding));
				ms.Add(PosCommons.TAB);
			}

			// The key and value are written back to back with no separator. On the reply side,
			// PosResponse splits a field into a two-byte key and the rest as the value.
			foreach (var kvp in Parameters) {
				ms.AddRange(PosUtils.StringToBytes(kvp.Key, Encoding));
				ms.AddRange(PosUtils.StringToBytes(kvp.Value, Encoding));
				ms.Add(PosCommons.TAB);
			}

		    // The CRC covers only the bytes between STX and the HASH separator. It is computed
		    // before STX is inserted, and PosResponse.CheckCRC verifies the same range.
		    ushort crc = Crc16Ccitt.ComputeChecksum(ms.ToArray());

			ms.Insert(0, PosCommons.STX);

			ms.Add(PosCommons.HASH);
		    // The CRC is written as four lowercase hex digits, for example 0x00ff becomes "00ff".
		    var crcString = string.Format(CultureInfo.InvariantCulture, "{0:x4}", crc);
			ms.AddRange(PosUtils.StringToBytes(crcString, Encoding));
			ms.Add(PosCommons.ETX);

			RawBytes = new byte[ms.Count];
			System.Buffer.BlockCopy(ms.ToArray(), 0, RawBytes, 0, ms.Count);
		}
	}
}
