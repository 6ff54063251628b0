using System;

namespace magazyn.MIRALIO.Utils
{
    /// <summary>
    /// Kod kreskowy nie mieści się w zadanej szerokości: EncodedValueLength to liczba modułów
    /// zakodowanej wartości, czyli najmniejsza szerokość w pikselach.
    /// </summary>
    public class BarcodeWidthException : Exception
    {
        public int EncodedValueLength { get; private set; }

        public BarcodeWidthException(int encodedValueLength, int width)
            : base("Barcode width " + width + " is smaller than the encoded value length " + encodedValueLength)
        {
            EncodedValueLength = encodedValueLength;
        }
    }
}
