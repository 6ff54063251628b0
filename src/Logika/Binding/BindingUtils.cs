using System;
using System.Windows.Forms;
using magazyn.Controls;

namespace magazyn.Logika.Binding {
  /// <summary>
  /// 
  /// Utility functions for data binding components.
  /// All components are inherit from <seealso cref="System.Windows.Forms.Control"/>. 
  /// Because many components inherits from Control class all this methods operates on it. 
  /// 
  /// <seealso cref="LMTextBox"/>
  /// <seealso cref="LMDateEdit"/>
  /// <seealso cref="LMComboBox"/>
  /// </summary>
  public class BindingUtils {

    /// <summary>
    /// Checks if control should be treated as mandantory. 
    /// </summary>
    /// <param name="ctrl">Control to be examined</param>
    /// <returns>True if given control is treated as mandatory, false otherwise</returns>
    public static bool IsMandatory(Control ctrl) {
      // Controls that do not implement LMBindable are never mandatory.
      return ctrl is LMBindable && ((LMBindable)ctrl).Mandatory;
    }

    /// <summary>
    /// Returns control's binding mode (calculated or defined).
    /// </summary>
    /// <param name="ctrl">Contro, which binding mode is to be examined</param>
    /// <returns>Binding mode</returns>
    public static BindingModes GetBindingMode(Control ctrl) {
      // Controls that do not implement LMBindable are treated as ReadAndWrite.
      if (ctrl is LMBindable) {
        return ((LMBindable)ctrl).BindingMode;
      }
      return BindingModes.ReadAndWrite;
    }

    /// <summary>
    /// Checks if given control supports data writing.
    /// </summary>
    /// <param name="ctrl">Control to be examined</param>
    /// <returns>True if given control is writable, false otherwise</returns>
    public static bool IsWritable(Control ctrl) {
      // A disabled bindable control takes no data unless BindIfNotEnabled is set, whatever its
      // binding mode.
      if (ctrl is LMBindable && !ctrl.Enabled && !(ctrl as LMBindable).BindIfNotEnabled)
        return false;
      BindingModes mode = GetBindingMode(ctrl);
      if (mode == BindingModes.ReadAndWrite || mode == BindingModes.OnlyWrite) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks if given control supports data reading.
    /// </summary>
    /// <param name="ctrl">Control to be examined</param>
    /// <returns>True if given control is readable, false otherwise</returns>

    public static bool IsReadable(Control ctrl) {
      // Same disabled-control rule as IsWritable, checked before the mode.
      if (ctrl is LMBindable && !ctrl.Enabled && !(ctrl as LMBindable).BindIfNotEnabled)
        return false;
      BindingModes mode = GetBindingMode(ctrl);
      if (mode == BindingModes.ReadAndWrite || mode == BindingModes.OnlyRead) {
        return true;
      }
      return false;
    }

    public static String GetFormat(LMTextBox tb) {
      // String and Int values always use N0 and ignore the precision type.
      if (tb.ValueType == ValueTypes.String || tb.ValueType == ValueTypes.Int)
        return "N0";
      switch (tb.PrecisionType) {
        case PrecisionTypes.Amount:
          return Fmt.FormatIlosci();
        case PrecisionTypes.Price:
          return Fmt.FormatCeny();
        case PrecisionTypes.Sum:
          return Fmt.FormatWartosci();
        case PrecisionTypes.Invoice:
          return Fmt.FormatInvoice();
        default:
          // Precision -1 means no explicit precision, so N0 is used; for example, Precision 3
          // gives N3.
          return tb.Precision != -1 ? "N" + tb.Precision : "N0";
      }
    }
  }

}
