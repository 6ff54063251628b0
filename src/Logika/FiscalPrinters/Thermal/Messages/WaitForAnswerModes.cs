/*
 * Reply handling modes, ranging from a full wait (0) to reading nothing (2).
 */
namespace magazyn.Logika.FiscalPrinters.Thermal.Messages
{
    public enum WaitForAnswerModes : int
    {
        Wait = 0,
        DontWaitButCheckStatus = 1,
        DontWaitAndDontReadAnything = 2
    }
}
