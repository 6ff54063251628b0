/*
 * Parses a raw Posnet reply frame into a command ID, a token and key/value parameters. Parse first
 * checks the STX and ETX framing. It turns an ERR reply into an exception, then walks the
 * tab-separated fields until the HASH field, whose CRC must match the bytes before it. Error
 * fields go through PosErrors.ThrowPosException. Text is decoded with the Encoding that
 * PosComConnection copies from the request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Messages {
	public class PosResponse : FPResponse {
		public PosResponse(byte[] bytes) {
			RawBytes = bytes;
		}
		
		public override void Parse() {
			byte[] bytes = RawBytes;
			// Null input, which Read returns after an error, or a frame shorter than STX, one byte
			// and ETX, is rejected here.
			if (bytes == null || bytes.Length < 3) {
				throw new PosException("incorrect data error");
			}
			
			if (bytes[0] != PosCommons.STX || bytes[bytes.Length - 1] != PosCommons.ETX) {
				throw new PosException("incorrect data error");
			}
			
			int inx = 1; // skip STX
			byte[] data = ReadToNextTab(bytes, ref inx);
			
			// An ERR reply is scanned for the first field starting with '?', and the number after
			// it becomes the error code. If no such field is found, or the number does not parse,
			// the code stays 0.
			if (Encoding.ASCII.GetString(data) == PosCommons.ERR) {
				// more error information expected
				int errorCode = 0;
				while ((data = ReadToNextTab(bytes, ref inx)) != null) {
					if (data[0] == (byte) '?') {
						errorCode = ExtractInt(data, 1, data.Length - 1);
						break;
					}
				}

				if (errorCode == 1) {
					throw new PosUnknownCommandException();
				} else {
					throw new PosException(
						"POSNET device returned a message syntax error (code: " + errorCode + ")", bytes, errorCode);
				}
			}
			
			// command ID
			CommandID = ExtractString(data, 0, data.Length);
			if(String.IsNullOrEmpty(CommandID)){
				throw new PosException("Empty Command ID");
			}
				
			// parse parameters
			while ((data = (inx < bytes.Length && bytes[inx] == PosCommons.HASH)
				       ? ReadCrcField(bytes, inx)
				       : ReadToNextTab(bytes, ref inx)) != null) {
				// An empty field makes ReadToNextTab return null, so two adjacent TABs end
				// parameter parsing early.
				if (data[0] == '?') {
					// error field
					inx++;

					int errorCode = ExtractInt(data, 1, data.Length - 1);
					PosErrors.ThrowPosException("Command error", bytes, errorCode);
				} else if (data[0] == '@') {
					// token
					Token = ExtractString(data, 0, data.Length);
				} else if (data[0] == PosCommons.HASH) {
					// parse crc
					byte[] crcData = new byte[data.Length - 1];
					Buffer.BlockCopy(data, 1, crcData, 0, crcData.Length);

					// The range is from index 1 up to, but not including, the HASH at inx.
					// ReadCrcField leaves inx pointing there, so inx - 1 bytes are checked,
					// matching what PosRequest.Prepare summed.
					if (!CheckCRC(bytes, 1, inx - 1, crcData)) {
						throw new PosCrcException("Wrong CRC", bytes);
					}
					
					break;
				} else {
					// For example, the field "nm123" gives key "nm" and value "123". A repeated
					// key overwrites the earlier value.
					string key = ExtractString(data, 0, 2);
					string value = ExtractString(data, 2, data.Length - 2);
					Parameters[key] = value;
				}
			}
		}

		/// <summary>
		/// If the hex text does not parse, this returns false, which Parse reports as a CRC error.
		/// </summary>
		private bool CheckCRC(byte[] data, int startInx, int length, byte[] crcData) {
			byte[] checkData = new byte[length];
			Buffer.BlockCopy(data, startInx, checkData, 0, length);

			var crc = Crc16Ccitt.ComputeChecksum(checkData);

			ushort expected;
			if (!ushort.TryParse(Encoding.ASCII.GetString(crcData), NumberStyles.HexNumber,
			                     CultureInfo.InvariantCulture, out expected)) {
				return false;
			}

			return expected == crc;
		}

		/// <summary>
		/// Returns the bytes from the HASH at inx up to, but not including, the closing ETX.
		/// </summary>
		private byte[] ReadCrcField(byte[] bytes, int inx) {
			// The field runs from the HASH through the last CRC digit. The ETX is left out, and
			// inx is not advanced.
			byte[] field = new byte[bytes.Length - 1 - inx];
			Buffer.BlockCopy(bytes, inx, field, 0, field.Length);
			return field;
		}

		/// <summary>
		/// The field stops at TAB, HASH or ETX, and that delimiter is skipped. The result is null
		/// for an empty field or at the end of the array, and callers use null to end their loops.
		/// </summary>
		private byte[] ReadToNextTab(byte[] bytes, ref int inx) {
			var ms = new List<byte>();

			while (bytes.Length > inx && bytes[inx] != PosCommons.TAB &&
			       bytes[inx] != PosCommons.HASH && bytes[inx] != PosCommons.ETX) {
				ms.Add(bytes[inx++]);
			}

			if (bytes.Length > inx) {
				inx++;
			}

			if (ms.Count == 0) {
				return null;
			}

			return ms.ToArray();
		}
		
		private int ReadToNextTabInt(byte[] bytes, ref int inx) {
			byte[] buff = ReadToNextTab(bytes, ref inx);
			return ExtractInt(buff, 0, buff.Length);
		}
		
		/// <summary>
		/// The text is decoded as ASCII. A value that does not parse gives 0, so "?x" reads as
		/// error code 0.
		/// </summary>
		private int ExtractInt(byte[] bytes, int startInx, int length) {
			string strInt = Encoding.ASCII.GetString(bytes, startInx, length);
			int i = 0;
			int.TryParse(strInt, out i);
			return i;
		}
		
		private string ExtractString(byte[] bytes, int startInx, int length) {
			return Encoding.GetString(bytes, startInx, length);
		}
	}
}
