namespace magazyn.Logika.FiscalPrinters.Posnet.Utils {
	/// <summary>
	/// Define constant for Posnet
	/// </summary>
	class PosCommons {
		#region New commands
		public const string CmdReadDate = "rtcget";

		// set or get vat rates. The rates values could be "230", "230.00" or "230.25"
		public const string CmdVatGet = "vatget";
		public const string CmdVatSet = "vatset";

		// begin transactios
		public const string CmdTrInit = "trinit";

		// set nip number in trasnsaction
		public const string CmdTrNipSet = "trnipset"; 
		
		// add trasnsaction line
		public const string CmdTrLine = "trline";
		
		// end transaction
		public const string CmdTrEnd = "trend";
		
		public const string CmdTrCancel = "trcancel";
		public const string CmdTrPayment = "trpayment";
		
		public const string CmdTrFtrLn = "trftrln";
		public const string CmdTrFtrEnd = "trftrend";
		
		public const string CmdGetHeader = "hdrget";
		public const string CmdSetHeader = "hdrset";
		public const string CmdGetPcConfig = "pccfgget";
		public const string CmdGetCounterStatus = "scnt";
		
		public const string CmdGetNfLatestBillCopy = "nfbill";
		public const string CmdGetNfSelectedBillCopy = "ecprndoc";
		public const string CmdDailyReport = "dailyrep";
		public const string CmdSID = "sid";
		
		public const string CmdOpenDrawer = "opendrwr";
		#endregion
		
		/// <summary>
		/// These are special marker values for exempt and empty rates, outside the range of normal
		/// percentages.
		/// </summary>
		public readonly static decimal VAT_EXEMPT = 100m;
		public readonly static decimal VAT_EMPTY = 101m;
		public readonly static decimal KWOTA_MAX = 99999999.99m;
		
		/// <summary>
		/// There must be seven VAT rates.
		/// </summary>
		public const int MaxVatRatesCount = 7; //the number of vat rates should be 7

		public const byte STX = 0x02;
		public const byte TAB = 0x09;
		public const byte ETX = 0x03;
		public const byte HASH = 0x23;
		
		public const string ERR = "ERR";
		public const char LF = (char)10;
		public const int BIG_TIMEOUT = 20000;
	}
}
