/*
 * Internal contract for a barcode result, exposing its encoded value, its raw data and a list of
 * error messages.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Utils
{
	interface IBarcode
	{
		string Encoded_Value { get; }
		string RawData { get; }
		List<string> Errors { get; }
	}
}
