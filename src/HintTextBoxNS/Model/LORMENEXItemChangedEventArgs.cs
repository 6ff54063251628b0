using System;

namespace magazyn.HintTextBoxNS.Model
{
    /// <summary>
    /// Zmiana wybranej pozycji kontrolki: nowy i poprzedni identyfikator.
    /// </summary>
    public class LORMENEXItemChangedEventArgs : EventArgs
    {
        public object NewValue { get; private set; }
        public object OldValue { get; private set; }

        public LORMENEXItemChangedEventArgs(object newValue, object oldValue)
        {
            NewValue = newValue;
            OldValue = oldValue;
        }
    }
}
