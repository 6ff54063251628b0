/*
 * Constants shared by Novitus commands: one decimal rate value and two command codes.
 */
namespace magazyn.Logika.FiscalPrinters.Novitus
{
    class NovCommons
    {
         public readonly static decimal VAT_EXEMPT = 98.99m;

         public const string CmdPrintBillCopy = "@ER"; //wydruk kopii

         public const string CmdBuyerNip = "$z";

    }
}
