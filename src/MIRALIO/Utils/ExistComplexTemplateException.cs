using System;

namespace magazyn.MIRALIO.Utils
{
    /// <summary>
    /// Szablon nie może być usunięty, bo jest częścią szablonu złożonego.
    /// </summary>
    public class ExistComplexTemplateException : Exception
    {
        public ExistComplexTemplateException()
            : base(T.R("Szablon jest częścią szablonu złożonego i nie może zostać usunięty."))
        {
        }
    }
}
