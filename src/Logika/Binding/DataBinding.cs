/*
 * Contract for bindable controls: a mandatory flag, a binding direction, an optional custom
 * binder, and whether to bind while disabled. A custom binder moves a value between a control and
 * an object in both directions.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Logika.Binding
{
    public enum BindingModes { ReadAndWrite, OnlyRead, None, OnlyWrite }

    public interface LMBindable
    {
        bool Mandatory { get; set; }
        BindingModes BindingMode { get; set; }
        LMCustomBinder CustomBinder { get; set; }
        bool BindIfNotEnabled { get; set; }
    }

    public interface LMCustomBinder
    {
        void SetCustomBindingValue(Control ctrl, Object obj);
        Object GetCustomBindingValue(Control ctrl);
    }
}
