/*
 * Builds a ZXing writer set to QR format at the given pixel size, with a UTF-8 character-set hint
 * so that text beyond ASCII is encoded as UTF-8.
 */
namespace magazyn.MIRALIO.Utils
{
    using ZXing;
    using ZXing.Common;

    public class QRUtils
    {
        /// <summary>
        /// Tworzy writer kodów QR o podanych wymiarach.
        /// </summary>
        public static BarcodeWriter GenerateBarcodeWriter(int width, int height)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = new EncodingOptions();
            writer.Options.Width = width;
            writer.Options.Height = height;
            writer.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "utf-8"); 

            return writer;
        }
    }
}
