/*
 * Computes a table-driven, MSB-first CRC-16 with polynomial 0x1021, an initial value of 0 and no
 * final XOR. Posnet requests and replies use it over the bytes between STX and HASH.
 */
namespace magazyn.Logika.FiscalPrinters.Posnet.Utils {
	class Crc16Ccitt {
		#region Constructors
		static Crc16Ccitt() {
			initialValue = 0x0;
			poly = 0x1021;
			table = new ushort[256];

			initialValue = 0;
			ushort temp, a;
			// Entry i is the CRC of byte i shifted through eight polynomial steps starting from
			// zero.
			for (int i = 0; i < Crc16Ccitt.table.Length; ++i) {
				temp = 0;
				a = (ushort) (i << 8);
				for (int j = 0; j < 8; ++j) {
					if (((temp ^ a) & 0x8000) != 0)
						temp = (ushort) ((temp << 1) ^ poly);
					else
						temp <<= 1;
					a <<= 1;
				}
				table[i] = temp;
			}
		}
		#endregion
		
		/// <summary>
		/// For each byte, the high byte of the CRC is XORed with the data byte to index the table.
		/// An empty array returns 0.
		/// </summary>
		internal static ushort ComputeChecksum(byte[] bytes) {
			ushort crc = initialValue;
			for (int i = 0; i < bytes.Length; ++i)
				crc = (ushort) ((crc << 8) ^ table[((crc >> 8) ^ (0xff & bytes[i]))]);
			return crc;
		}
		
		#region Fields		
		private static ushort poly;
		private static ushort[] table;
		private static ushort initialValue;
		#endregion
	}
}
