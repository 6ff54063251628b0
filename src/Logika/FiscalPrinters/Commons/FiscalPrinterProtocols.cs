/*
 * Unknown is -1, so Posnet, at 0, is the default value. Two members carry display Description
 * attributes.
 */
using System.ComponentModel;

namespace magazyn.Logika.FiscalPrinters.Commons
{
    public enum FiscalPrinterProtocols : int
    {
        Unknown = -1,
        Posnet = 0,

        [Description("Thermal / Novitus Zgodny")]
        Thermal = 1,

        Novitus = 2,

        [Description("Posnet Online")]
        PosnetOnline = 3
    }
}
