/*
 * Barcode symbologies; only UNSPECIFIED and QR_CODE carry display labels, and UNSPECIFIED, being
 * first, is the zero default.
 */
using magazyn.Commons.Attributes;

namespace magazyn.MIRALIO.Utils
{
    public enum BARCODETYPE
    {
        [LocalizedDescription("Brak")]
		UNSPECIFIED,
		UPCA,
		EAN13,
		CODE39,
		CODE128,
        [LocalizedDescription("Kod QR")]
        QR_CODE
    }
}
