/*
 * Holds one shared constant, a string of three carriage returns.
 */
using ExcelLibrary.SpreadSheet;

namespace magazyn.Commons.Utils
{
    class ExcelHelper
    {
        public const string PayloadDeliminer = "\r\r\r";
    }
}
