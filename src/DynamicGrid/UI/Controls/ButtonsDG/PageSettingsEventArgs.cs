using System;
using System.Drawing.Printing;

namespace magazyn.DynamicGrid.UI.Controls.ButtonsDG
{
    /// <summary>
    /// Ustawienia strony zmienione przez użytkownika w podglądzie wydruku.
    /// </summary>
    public class PageSettingsEventArgs : EventArgs
    {
        public PageSettings Settings { get; private set; }

        public PageSettingsEventArgs(PageSettings settings)
        {
            Settings = settings;
        }
    }
}
