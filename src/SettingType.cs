namespace magazyn {
  /// <summary>
  /// Holds only string constants; being const, their values are copied into each caller at compile
  /// time, so changing one means rebuilding the code that uses it.
  /// </summary>
  public sealed class SettingType
  {
    public const string Name = "Settings";
    
    // ustawienia
    public const string WidocznoscCen       = "WidocznoscCen";
    public const string RunWithWizard       = "RunWithWizard";             // od 2.2.142
    public const string PrintWithDate       = "PrintWithDate";             // od 2.2.142
    /// <summary>
    /// The constant's name is spelled with a "y" but its value is "PrintWithSignature"; code refers
    /// to the name, while anything stored or matched uses the value.
    /// </summary>
    public const string PrintWithSygnature  = "PrintWithSignature";        // od 2.2.142
    public const string DedicatedFieldPrecision= "DedicatedFieldPrecision";// -||-
    public const string UseVAT              = "UseVAT";
    public const string PricesMode          = "PricesMode";                // od 1.5.111
    public const string InvoiceAlgorithm    = "InvoiceAlgorithm";          // od 2.2.194   - 0 - Dobry produkt v2, 1 - Dobry produkt v1
    public const string ShowRoundingsOnReports = "ShowRoundingsOnReports"; // od 2.2.194
    public const string SeparateLinesOnWZ   = "SeparateLinesOnWZ";         // od 2.2.195
    
    /// <summary>
    /// Yes and No are plain strings, so a value with different casing or wording will not equal
    /// them under ordinary string comparison.
    /// </summary>
    public const string Yes = "Tak";
    public const string No  = "Nie";
    
    /// <summary>
    /// Unlike the setting keys around it, this value is an angle-bracketed token rather than a copy
    /// of its constant's name.
    /// </summary>
    public const string KatalogProgramu = "<KATALOG_PROGRAMU>";
    public const string SelectBestDiscount = "SelectBestDiscount";
    public const string UseDiscounts = "UseDiscounts";            // od 2.2.136
    public const string BlockSrcWarehouseOnMM = "BlockSrcWarehouseOnMM"; // od 2.2.142
    public const string UseMinSellPrice = "UseMinSellPrice";             // od 2.2.142
    public const string SerialsUniqueness = "SerialsUniqueness";         // od 2.2.147
    public const string DefaultCurrency = "DefaultCurrency";
    public const string UseCurrencies = "UseCurrencies";                 // od 2.2.151
    public const string ShowTabBar = "ShowTabBar";                       // od 2.2.153
    public const string WidocznoscCenZakupu = "WidocznoscCenZakupu";     // od 2.2.158
    public const string DrukowanieTabel = "DrukowanieTabel";
    /// <summary>
    /// Like most entries here, the value repeats the constant's name exactly.
    /// </summary>
    public const string EksportowanieTabelDoExcela = "EksportowanieTabelDoExcela";

  }

}
