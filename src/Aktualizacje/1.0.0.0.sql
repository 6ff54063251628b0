-- Initial database of the program, version 1.0.0.0: every table the program reads and writes, with the
-- seed rows it needs to start. Run as one batch on the program's (empty) catalog, e.g. right after
-- CreateDB.sql; it ends with its WersjaBazy row like every script of this folder.
-- Columns are taken from the program's callers; all but the keys are nullable.
-- The Archived_ tables hold copies of archived rows (same key, no identity) plus the archive run.
-- DocsRels and SerialNumberStock are views.

CREATE TABLE [dbo].[AccountBlockades] (
    [IDAccountBlockade] int IDENTITY(1,1) NOT NULL,
    [AccountField] nvarchar(255) NULL,
    [AccountFieldValue] nvarchar(max) NULL,
    [DocumentTypes] nvarchar(255) NULL,
    [Message] nvarchar(max) NULL,
    [Name] nvarchar(255) NULL,
    CONSTRAINT [PK_AccountBlockades] PRIMARY KEY ([IDAccountBlockade])
);

CREATE TABLE [dbo].[AccountTemplatesSettings] (
    [IDAccountTemplatesSetting] int IDENTITY(1,1) NOT NULL,
    [IDAccount] int NULL,
    [IDDocumentType] int NULL,
    [IDTemplate] int NULL,
    CONSTRAINT [PK_AccountTemplatesSettings] PRIMARY KEY ([IDAccountTemplatesSetting])
);

CREATE TABLE [dbo].[ActivationData] (
    [IDActivationData] int IDENTITY(1,1) NOT NULL,
    [Licence] nvarchar(255) NULL,
    [Data] varbinary(max) NULL,
    CONSTRAINT [PK_ActivationData] PRIMARY KEY ([IDActivationData])
);

CREATE TABLE [dbo].[AktywnaLicencja] (
    [IDAktywnejLicencji] int IDENTITY(1,1) NOT NULL,
    [IDUzytkownika] int NULL,
    [NazwaKomputera] nvarchar(255) NULL,
    [Data] datetime NULL,
    [IDPolaczenia] uniqueidentifier NULL,
    [IPKomputera] nvarchar(255) NULL,
    [NazwaUzytkownika] nvarchar(255) NULL,
    CONSTRAINT [PK_AktywnaLicencja] PRIMARY KEY ([IDAktywnejLicencji])
);

CREATE TABLE [dbo].[Archived_Assembly] (
    [IDAssembly] int NOT NULL,
    [IDArchiveData] int NULL,
    [DocumentID] int NULL,
    [DocumentNumber] nvarchar(255) NULL,
    [DocumentType] nvarchar(255) NULL,
    [Flags] int NULL,
    [SrcDocID] int NULL,
    CONSTRAINT [PK_Archived_Assembly] PRIMARY KEY ([IDAssembly])
);

CREATE TABLE [dbo].[Archived_AssemblyLines] (
    [IDAssemblyLine] int NOT NULL,
    [IDArchiveData] int NULL,
    [Created] datetime NULL,
    [ExpiryDate] datetime NULL,
    [IDAssembly] int NULL,
    [IDItem] int NULL,
    [IDUser] int NULL,
    [IDWarehouseLocation] int NULL,
    [Modified] datetime NULL,
    [Price] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [Series] nvarchar(255) NULL,
    CONSTRAINT [PK_Archived_AssemblyLines] PRIMARY KEY ([IDAssemblyLine])
);

CREATE TABLE [dbo].[Archived_DocumentRelations] (
    [ID] int NOT NULL,
    [IDArchiveData] int NULL,
    [ID1] int NULL,
    [IDType1] int NULL,
    [ID2] int NULL,
    [IDType2] int NULL,
    [Date] datetime NULL,
    [Number] int NULL,
    [Type] int NULL,
    [TypeID] int NULL,
    CONSTRAINT [PK_Archived_DocumentRelations] PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[Archived_ElementRuchuMagazynowego] (
    [IDElementuRuchuMagazynowego] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDRuchuMagazynowego] int NULL,
    [IDTowaru] int NULL,
    [Uzytkownik] int NULL,
    [IDUserCreated] int NULL,
    [IDWarehouseLocation] int NULL,
    [Ilosc] decimal(18,4) NULL,
    [Uwagi] nvarchar(max) NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [Wydano] decimal(18,4) NULL,
    [NumerSerii] nvarchar(255) NULL,
    [DataWaznosci] datetime NULL,
    [CurrencyPrice] decimal(18,4) NULL,
    [Flags] int NULL,
    [Reserved] decimal(18,4) NULL,
    [Amount] decimal(18,4) NULL,
    [BatchDate] datetime NULL,
    [BatchNumber] int NULL,
    [Cena] decimal(18,4) NULL,
    [CenaZakupu] decimal(18,4) NULL,
    [Comment] nvarchar(255) NULL,
    [Cost] nvarchar(255) NULL,
    [DataDokumentu] datetime NULL,
    [Date] datetime NULL,
    [DocDate] datetime NULL,
    [DocumentType] nvarchar(255) NULL,
    [ExpireDate] datetime NULL,
    [Guid] int NULL,
    [IDElementu] int NULL,
    [IDElementuPZ] int NULL,
    [IDElementuWZ] int NULL,
    [IDMagazynu] int NULL,
    [IDMagazynuDo] int NULL,
    [IDMagazynuZ] int NULL,
    [IDOrderLine] int NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDRodzic] int NULL,
    [IDUzytkownika] int NULL,
    [IloscRazem] decimal(18,4) NULL,
    [IncludeWZ] nvarchar(255) NULL,
    [Jednostka] nvarchar(255) NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [Location] nvarchar(255) NULL,
    [Mode] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Price] decimal(18,4) NULL,
    [Series] nvarchar(255) NULL,
    [SnGuid] int NULL,
    [Utworzono] datetime NULL,
    [Value] decimal(18,4) NULL,
    [Zmodyfikowano] datetime NULL,
    [wartosc] decimal(18,4) NULL,
    CONSTRAINT [PK_Archived_ElementRuchuMagazynowego] PRIMARY KEY ([IDElementuRuchuMagazynowego])
);

CREATE TABLE [dbo].[Archived_InvoiceLines] (
    [IDInvoiceLine] int NOT NULL,
    [IDArchiveData] int NULL,
    [Created] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    [IDInvoice] int NULL,
    [IDItem] int NULL,
    [IDUser] int NULL,
    [IDVat] int NULL,
    [ItemName] nvarchar(255) NULL,
    [Modified] datetime NULL,
    [Name] nvarchar(255) NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_Archived_InvoiceLines] PRIMARY KEY ([IDInvoiceLine])
);

CREATE TABLE [dbo].[Archived_Invoices] (
    [IDInvoice] int NOT NULL,
    [IDArchiveData] int NULL,
    [Advance] decimal(18,4) NULL,
    [AdvanceID] int NULL,
    [Algorithm] int NULL,
    [BlockFlag] nvarchar(255) NULL,
    [BlockValueCalc] bit NULL DEFAULT (0),
    [Created] datetime NULL,
    [Date] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [DiscountName] nvarchar(255) NULL,
    [ECUniqieNr] int NULL,
    [Error] nvarchar(255) NULL,
    [FiscalECUniqueNumber] int NULL,
    [FiscalPrintDate] datetime NULL,
    [FiscalPrintNumber] int NULL,
    [FiscalPrinterID] int NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [GrossValue] decimal(18,4) NULL,
    [IDAccount] int NULL,
    [IDCorrection] int NULL,
    [IDCostType] int NULL,
    [IDCurrency] int NULL,
    [IDInvoiceLine] int NULL,
    [IDInvoiceType] int NULL,
    [IDItem] int NULL,
    [IDKontrahenta] int NULL,
    [IDPaymentType] int NULL,
    [IDSupplyAddress] int NULL,
    [IDTemplate] int NULL,
    [IDTowaru] int NULL,
    [IDTransport] int NULL,
    [IDUPO] int NULL,
    [IDUser] int NULL,
    [IDVat] int NULL,
    [IDVatCurrency] int NULL,
    [IDVatCurrencyRate] int NULL,
    [IDVatRate] int NULL,
    [IDWarehouse] int NULL,
    [IdCurrencyRate] int NULL,
    [InvoiceDate] datetime NULL,
    [InvoiceStatus] nvarchar(255) NULL,
    [IssuedDate] datetime NULL,
    [Jednostka] nvarchar(255) NULL,
    [KsefElementReferenceNumber] nvarchar(255) NULL,
    [KsefEnviron] nvarchar(255) NULL,
    [KsefError] nvarchar(255) NULL,
    [KsefNumber] nvarchar(255) NULL,
    [KsefSessionRefNr] nvarchar(255) NULL,
    [KsefSessionReferenceNumber] nvarchar(255) NULL,
    [KsefStatus] int NULL,
    [KsefTimestamp] datetime NULL,
    [KsefUserID] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [NetValue] decimal(18,4) NULL,
    [Nr] int NULL,
    [Number] nvarchar(255) NULL,
    [Paid] int NULL,
    [PaymentDate] datetime NULL,
    [PefDate] datetime NULL,
    [PefDocumentID] int NULL,
    [PefReceived] bit NULL DEFAULT (0),
    [PefStatus] nvarchar(255) NULL,
    [PefUserID] int NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceGrossBeforeDiscount] decimal(18,4) NULL,
    [PriceGrossDiscounted] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [Status] int NULL,
    [Upo] nvarchar(max) NULL,
    [VatValue] decimal(18,4) NULL,
    CONSTRAINT [PK_Archived_Invoices] PRIMARY KEY ([IDInvoice])
);

CREATE TABLE [dbo].[Archived_OrderLines] (
    [IDOrderLine] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDOrder] int NULL,
    [IDItem] int NULL,
    [IDVat] int NULL,
    [IDUser] int NULL,
    [Quantity] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [PriceGross] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [DisplayIndex] int NULL,
    [InitialQuantity] decimal(18,4) NULL,
    [Created] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    [Modified] datetime NULL,
    CONSTRAINT [PK_Archived_OrderLines] PRIMARY KEY ([IDOrderLine])
);

CREATE TABLE [dbo].[Archived_Orders] (
    [IDOrder] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDOrderType] int NULL,
    [IDOrderStatus] int NULL,
    [IDAccount] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [IDPaymentType] int NULL,
    [IDCurrency] int NULL,
    [IDCompany] int NULL,
    [Date] datetime NULL,
    [Number] nvarchar(255) NULL,
    [Remarks] nvarchar(max) NULL,
    [TransportNumber] nvarchar(255) NULL,
    [Account] nvarchar(255) NULL,
    [Action] nvarchar(255) NULL,
    [CostType] int NULL,
    [Currency] nvarchar(255) NULL,
    [CurrencyRate] decimal(18,4) NULL,
    [CurrencyRateDate] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [IDCostType] int NULL,
    [IDCurrencyRate] int NULL,
    [IDDostawcy] int NULL,
    [IDItem] int NULL,
    [IDSupplyAddress] int NULL,
    [IDTransport] int NULL,
    [IDVat] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [OrderStatus] int NULL,
    [PaymentType] int NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Rabat] decimal(18,4) NULL,
    [RateDstCurrency] nvarchar(255) NULL,
    [RateSrcCurrency] nvarchar(255) NULL,
    [Status] int NULL,
    [Text] nvarchar(max) NULL,
    [TransportType] nvarchar(255) NULL,
    [Uwagi] nvarchar(max) NULL,
    [VatRate] decimal(18,4) NULL,
    [ilosc] decimal(18,4) NULL,
    CONSTRAINT [PK_Archived_Orders] PRIMARY KEY ([IDOrder])
);

CREATE TABLE [dbo].[Archived_RentalDocumentLines] (
    [IDRentalDocumentLine] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDRelatedDocumentLine] int NULL,
    [IDVat] int NULL,
    [IDRentalUnit] int NULL,
    [PriceNet] decimal(18,4) NULL,
    [PriceGross] decimal(18,4) NULL,
    [DepositNet] decimal(18,4) NULL,
    [DepositGross] decimal(18,4) NULL,
    [Discount] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    CONSTRAINT [PK_Archived_RentalDocumentLines] PRIMARY KEY ([IDRentalDocumentLine])
);

CREATE TABLE [dbo].[Archived_RentalDocuments] (
    [IDRentalDocument] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDStatus] int NULL,
    [IDDocument] int NULL,
    [IssuedDate] datetime NULL,
    [DateFrom] datetime NULL,
    [DateTo] datetime NULL,
    [DocumentID] int NULL,
    [DocumentType] int NULL,
    [ID] int NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDRuchuMagazynowego] int NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Val] nvarchar(255) NULL,
    CONSTRAINT [PK_Archived_RentalDocuments] PRIMARY KEY ([IDRentalDocument])
);

CREATE TABLE [dbo].[Archived_RuchMagazynowy] (
    [IDRuchuMagazynowego] int NOT NULL,
    [IDArchiveData] int NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDMagazynu] int NULL,
    [IDKontrahenta] int NULL,
    [IDUzytkownika] int NULL,
    [IDCurrency] int NULL,
    [IDPaymentType] int NULL,
    [IDCompany] int NULL,
    [IDModifyingUser] int NULL,
    [IDUserAccepted] int NULL,
    [Data] datetime NULL,
    [Uwagi] nvarchar(max) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [TransportNumber] nvarchar(255) NULL,
    [Operator] int NULL,
    [AcceptedDate] datetime NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [Comment] nvarchar(255) NULL,
    [Date] datetime NULL,
    [EndTime] datetime NULL,
    [ID] int NULL,
    [IDAssembly] int NULL,
    [IDCurrencyRate] int NULL,
    [IDGrupyKosztow] int NULL,
    [IDMagazynuDo] int NULL,
    [IDMagazynuZ] int NULL,
    [IDRodzajuTransportu] int NULL,
    [IDRuchuMagazynowegoDo] int NULL,
    [IDSupplyAddress] int NULL,
    [IsFinished] bit NULL DEFAULT (0),
    [IsTwoStepAssembly] bit NULL DEFAULT (0),
    [Jednostka] nvarchar(255) NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [Kontrahent] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    [Nr] int NULL,
    [Number] int NULL,
    [StartTime] datetime NULL,
    [StateID] int NULL,
    [Utworzono] datetime NULL,
    [WartoscDokumentu] decimal(18,4) NULL,
    [Year] int NULL,
    [Zmodyfikowano] datetime NULL,
    [ilosc] decimal(18,4) NULL,
    CONSTRAINT [PK_Archived_RuchMagazynowy] PRIMARY KEY ([IDRuchuMagazynowego])
);

CREATE TABLE [dbo].[ArchiveData] (
    [IDArchiveData] int IDENTITY(1,1) NOT NULL,
    [Date] datetime NULL,
    [IDUser] int NULL,
    [DateTo] datetime NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_ArchiveData] PRIMARY KEY ([IDArchiveData])
);

CREATE TABLE [dbo].[Assembly] (
    [IDAssembly] int IDENTITY(1,1) NOT NULL,
    [DocumentID] int NULL,
    [DocumentNumber] nvarchar(255) NULL,
    [DocumentType] nvarchar(255) NULL,
    [Flags] int NULL,
    [SrcDocID] int NULL,
    CONSTRAINT [PK_Assembly] PRIMARY KEY ([IDAssembly])
);

CREATE TABLE [dbo].[AssemblyLines] (
    [IDAssemblyLine] int IDENTITY(1,1) NOT NULL,
    [Created] datetime NULL,
    [ExpiryDate] datetime NULL,
    [IDAssembly] int NULL,
    [IDItem] int NULL,
    [IDUser] int NULL,
    [IDWarehouseLocation] int NULL,
    [Modified] datetime NULL,
    [Price] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [Series] nvarchar(255) NULL,
    CONSTRAINT [PK_AssemblyLines] PRIMARY KEY ([IDAssemblyLine])
);

CREATE TABLE [dbo].[AssemblyState] (
    [IDAssemblyState] int IDENTITY(1,1) NOT NULL,
    [IsBlocking] bit NULL DEFAULT (0),
    [IsFinishState] bit NULL DEFAULT (0),
    [Status] nvarchar(255) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    CONSTRAINT [PK_AssemblyState] PRIMARY KEY ([IDAssemblyState])
);

CREATE TABLE [dbo].[Attachments] (
    [IDAttachment] int IDENTITY(1,1) NOT NULL,
    [FileName] nvarchar(255) NULL,
    [Data] varbinary(max) NULL,
    [TableName] nvarchar(255) NULL,
    [ColumnName] nvarchar(255) NULL,
    [IDUser] int NULL,
    [Created] datetime NULL DEFAULT (GETDATE()),
    CONSTRAINT [PK_Attachments] PRIMARY KEY ([IDAttachment])
);
CREATE TABLE [dbo].[BatchNumbersDC] (
    [IDBatchNumberDC] int IDENTITY(1,1) NOT NULL,
    [IDDocumentElement] int NULL,
    CONSTRAINT [PK_BatchNumbersDC] PRIMARY KEY ([IDBatchNumberDC])
);

CREATE TABLE [dbo].[Biblioteka] (
    [IDBiblioteki] int IDENTITY(1,1) NOT NULL,
    [Archiwum] bit NULL DEFAULT (0),
    [CenaSprzedazyBrutto] decimal(18,4) NULL,
    [CenaSprzedazyNetto] decimal(18,4) NULL,
    [CenaZakupuBrutto] decimal(18,4) NULL,
    [CenaZakupuNetto] decimal(18,4) NULL,
    [Code] nvarchar(255) NULL,
    [IDMagazynu] int NULL,
    [IDWarehouseLocation] int NULL,
    [KodBiblioteki] nvarchar(255) NULL,
    [LibCode] nvarchar(255) NULL,
    [LibName] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [NazwaBiblioteki] nvarchar(255) NULL,
    [Overwrite] nvarchar(255) NULL,
    CONSTRAINT [PK_Biblioteka] PRIMARY KEY ([IDBiblioteki])
);

CREATE TABLE [dbo].[CashDocuments] (
    [IDCashDocument] int IDENTITY(1,1) NOT NULL,
    [Amount] decimal(18,4) NULL,
    [Date] datetime NULL,
    [DocType] int NULL,
    [IDAccount] int NULL,
    [IDCompany] int NULL,
    [IDCurrency] int NULL,
    [IDInvoice] int NULL,
    [IDType] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [Number] nvarchar(255) NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_CashDocuments] PRIMARY KEY ([IDCashDocument])
);

CREATE TABLE [dbo].[CompanyCurrencies] (
    [IDCompanyCurrency] int IDENTITY(1,1) NOT NULL,
    [IDCompany] int NULL,
    [IDCurrency] int NULL,
    [AccountID] int NULL,
    [CurrID] int NULL,
    CONSTRAINT [PK_CompanyCurrencies] PRIMARY KEY ([IDCompanyCurrency])
);

CREATE TABLE [dbo].[ComplexTemplates] (
    [IDComplexTemplate] int IDENTITY(1,1) NOT NULL,
    [IDChildTemplate] int NULL,
    [IDTemplate] int NULL,
    CONSTRAINT [PK_ComplexTemplates] PRIMARY KEY ([IDComplexTemplate])
);

CREATE TABLE [dbo].[Currencies] (
    [IDCurrency] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [ShortName] nvarchar(255) NULL,
    [NameNominative] nvarchar(255) NULL,
    [PartName] nvarchar(255) NULL,
    [NamePluralGenitive] nvarchar(255) NULL,
    [NamePluralNominative] nvarchar(255) NULL,
    [PartNamePluralNominative] nvarchar(255) NULL,
    [PartNamePluralGenitive] nvarchar(255) NULL,
    [Symbol] nvarchar(255) NULL,
    [Date] datetime NULL,
    [IDCurrencyRate] int NULL,
    [IDDstCurrency] int NULL,
    [IDSrcCurrency] int NULL,
    [Rate] decimal(18,4) NULL,
    CONSTRAINT [PK_Currencies] PRIMARY KEY ([IDCurrency])
);

CREATE TABLE [dbo].[CurrencyRates] (
    [IDCurrencyRate] int IDENTITY(1,1) NOT NULL,
    [IDDstCurrency] int NULL,
    [IDSrcCurrency] int NULL,
    [Rate] decimal(18,4) NULL,
    [Date] datetime NULL,
    CONSTRAINT [PK_CurrencyRates] PRIMARY KEY ([IDCurrencyRate])
);

CREATE TABLE [dbo].[CustomDocumentLines] (
    [IDCustomDocumentLine] int IDENTITY(1,1) NOT NULL,
    [IDCustomDocument] int NULL,
    [IDItem] int NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_CustomDocumentLines] PRIMARY KEY ([IDCustomDocumentLine])
);

CREATE TABLE [dbo].[CustomDocuments] (
    [IDCustomDocument] int IDENTITY(1,1) NOT NULL,
    [DocTypeID] int NULL,
    [Pattern] nvarchar(255) NULL,
    [PatternIndex] int NULL,
    [PatternToEndLen] nvarchar(255) NULL,
    [ShowUserDocsOnly] bit NULL DEFAULT (0),
    [WarehouseID] int NULL,
    [IDCustomDocumentType] int NULL,
    [IDWarehouse] int NULL,
    [IDAccount] int NULL,
    [IDUser] int NULL,
    [IDCompany] int NULL,
    [Date] datetime NULL,
    [Number] nvarchar(255) NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_CustomDocuments] PRIMARY KEY ([IDCustomDocument])
);

CREATE TABLE [dbo].[DedicatedColumnLimitations] (
    [IDDedicatedColumnLimitation] int IDENTITY(1,1) NOT NULL,
    [IDDedicatedColumn] int NULL,
    [IDDocumentType] int NULL,
    [IsProduct] bit NULL DEFAULT (0),
    [ItemGroupName] nvarchar(255) NULL,
    CONSTRAINT [PK_DedicatedColumnLimitations] PRIMARY KEY ([IDDedicatedColumnLimitation])
);

CREATE TABLE [dbo].[DedicatedComboDict] (
    [IDDedicatedComboDict] int IDENTITY(1,1) NOT NULL,
    [ColumnName] nvarchar(255) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    [Table] nvarchar(255) NULL,
    [Wartosc] nvarchar(255) NULL,
    CONSTRAINT [PK_DedicatedComboDict] PRIMARY KEY ([IDDedicatedComboDict])
);

CREATE TABLE [dbo].[DedicatedReports] (
    [IDDedicatedReport] int IDENTITY(1,1) NOT NULL,
    [Data] nvarchar(max) NULL,
    [MenuItemName] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    CONSTRAINT [PK_DedicatedReports] PRIMARY KEY ([IDDedicatedReport])
);

CREATE TABLE [dbo].[DedykowanaKolumna] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DefaultValue] nvarchar(max) NULL,
    [Flags] int NULL,
    [Gs1AppIdentifier] int NULL,
    [IsLimited] bit NULL DEFAULT (0),
    [IsUnique] bit NULL DEFAULT (0),
    [Kolumna] nvarchar(255) NULL,
    [Mandatory] bit NULL DEFAULT (0),
    [MaxLength] int NULL,
    [MaxValue] decimal(18,4) NULL,
    [MinValue] decimal(18,4) NULL,
    [Nazwa] nvarchar(255) NULL,
    [Prec] nvarchar(255) NULL,
    [Precision] int NULL,
    [Sequence] int NULL,
    [Tabela] nvarchar(255) NULL,
    [Typ] nvarchar(255) NULL,
    [Widocznosc] bit NULL DEFAULT (0),
    CONSTRAINT [PK_DedykowanaKolumna] PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[DefaultTemplates] (
    [IDDefaultTemplate] int IDENTITY(1,1) NOT NULL,
    [IDSzablonu] int NULL,
    [IDTypuSzablonu] int NULL,
    [MagID] int NULL,
    CONSTRAINT [PK_DefaultTemplates] PRIMARY KEY ([IDDefaultTemplate])
);

CREATE TABLE [dbo].[DiscountAccounts] (
    [IDDiscountAccount] int IDENTITY(1,1) NOT NULL,
    [IDAccount] int NULL,
    [IDDiscount] int NULL,
    CONSTRAINT [PK_DiscountAccounts] PRIMARY KEY ([IDDiscountAccount])
);

CREATE TABLE [dbo].[DiscountItems] (
    [IDDiscountItem] int IDENTITY(1,1) NOT NULL,
    [IDDiscount] int NULL,
    [IDItem] int NULL,
    CONSTRAINT [PK_DiscountItems] PRIMARY KEY ([IDDiscountItem])
);

CREATE TABLE [dbo].[Discounts] (
    [IDDiscount] int IDENTITY(1,1) NOT NULL,
    [AllAccounts] bit NULL DEFAULT (0),
    [AllItems] bit NULL DEFAULT (0),
    [DiscountValue] decimal(18,4) NULL,
    [DiscountValueType] int NULL,
    [EndDate] datetime NULL,
    [IDUser] int NULL,
    [Name] nvarchar(255) NULL,
    [Number] int NULL,
    [StartDate] datetime NULL,
    [Value] decimal(18,4) NULL,
    CONSTRAINT [PK_Discounts] PRIMARY KEY ([IDDiscount])
);

CREATE TABLE [dbo].[DiscountThresholds] (
    [IDDiscountThreshold] int IDENTITY(1,1) NOT NULL,
    [DiscountValue] decimal(18,4) NULL,
    [DiscountValueType] int NULL,
    [IDDiscount] int NULL,
    [ThresholdCeil] decimal(18,4) NULL,
    [ThresholdFloor] decimal(18,4) NULL,
    CONSTRAINT [PK_DiscountThresholds] PRIMARY KEY ([IDDiscountThreshold])
);

CREATE TABLE [dbo].[DocumentRelations] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ID1] int NULL,
    [IDType1] int NULL,
    [ID2] int NULL,
    [IDType2] int NULL,
    [Date] datetime NULL,
    [Number] int NULL,
    [Type] int NULL,
    [TypeID] int NULL,
    CONSTRAINT [PK_DocumentRelations] PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[ElementBiblioteki] (
    [IDElementuBiblioteki] int IDENTITY(1,1) NOT NULL,
    [Amount] decimal(18,4) NULL,
    [Cena] decimal(18,4) NULL,
    [CenaZakupu] decimal(18,4) NULL,
    [IDBiblioteki] int NULL,
    [IDTowaru] int NULL,
    [Ilosc] decimal(18,4) NULL,
    [Price] decimal(18,4) NULL,
    [PurchasePrice] decimal(18,4) NULL,
    CONSTRAINT [PK_ElementBiblioteki] PRIMARY KEY ([IDElementuBiblioteki])
);

CREATE TABLE [dbo].[ElementRuchuMagazynowego] (
    [IDElementuRuchuMagazynowego] int IDENTITY(1,1) NOT NULL,
    [IDRuchuMagazynowego] int NULL,
    [IDTowaru] int NULL,
    [Uzytkownik] int NULL,
    [IDUserCreated] int NULL,
    [IDWarehouseLocation] int NULL,
    [Ilosc] decimal(18,4) NULL,
    [Uwagi] nvarchar(max) NULL,
    [CenaJednostkowa] decimal(18,7) NULL,
    [Wydano] decimal(18,4) NULL,
    [NumerSerii] nvarchar(255) NULL,
    [DataWaznosci] datetime NULL,
    [CurrencyPrice] decimal(18,4) NULL,
    [Flags] int NULL,
    [Reserved] decimal(18,4) NULL,
    [Amount] decimal(18,4) NULL,
    [BatchDate] datetime NULL,
    [BatchNumber] int NULL,
    [Cena] decimal(18,4) NULL,
    [CenaZakupu] decimal(18,4) NULL,
    [Comment] nvarchar(255) NULL,
    [Cost] nvarchar(255) NULL,
    [DataDokumentu] datetime NULL,
    [Date] datetime NULL,
    [DocDate] datetime NULL,
    [DocumentType] nvarchar(255) NULL,
    [ExpireDate] datetime NULL,
    [Guid] int NULL,
    [IDElementu] int NULL,
    [IDElementuPZ] int NULL,
    [IDElementuWZ] int NULL,
    [IDMagazynu] int NULL,
    [IDMagazynuDo] int NULL,
    [IDMagazynuZ] int NULL,
    [IDOrderLine] int NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDRodzic] int NULL,
    [IDUzytkownika] int NULL,
    [IloscRazem] decimal(18,4) NULL,
    [IncludeWZ] nvarchar(255) NULL,
    [Jednostka] nvarchar(255) NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [Location] nvarchar(255) NULL,
    [Mode] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Price] decimal(18,4) NULL,
    [Series] nvarchar(255) NULL,
    [SnGuid] int NULL,
    [Utworzono] datetime NULL,
    [Value] decimal(18,4) NULL,
    [Zmodyfikowano] datetime NULL,
    [wartosc] decimal(18,4) NULL,
    CONSTRAINT [PK_ElementRuchuMagazynowego] PRIMARY KEY ([IDElementuRuchuMagazynowego])
);

CREATE TABLE [dbo].[eMailAddresses] (
    [IDeMailAddress] int IDENTITY(1,1) NOT NULL,
    [Address] nvarchar(255) NULL,
    CONSTRAINT [PK_eMailAddresses] PRIMARY KEY ([IDeMailAddress])
);

CREATE TABLE [dbo].[EMailTemplates] (
    [IDeMailTemplate] int IDENTITY(1,1) NOT NULL,
    [Body] nvarchar(max) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    [IsVindication] bit NULL DEFAULT (0),
    [Logo] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [Subject] nvarchar(255) NULL,
    [CC] nvarchar(max) NULL,
    [BCC] nvarchar(max) NULL,
    CONSTRAINT [PK_EMailTemplates] PRIMARY KEY ([IDeMailTemplate])
);

CREATE TABLE [dbo].[Filters] (
    [id] int IDENTITY(1,1) NOT NULL,
    [name] nvarchar(255) NULL,
    [key] nvarchar(255) NULL,
    [userID] int NULL,
    [xml] nvarchar(max) NULL,
    [display_index] int NULL,
    [StrongKey] nvarchar(255) NULL,
    [WeakKey] nvarchar(255) NULL,
    [user] nvarchar(255) NULL,
    CONSTRAINT [PK_Filters] PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[FiscalPrinters] (
    [IDFiscalPrinter] int IDENTITY(1,1) NOT NULL,
    [BaudRate] int NULL,
    [Com] nvarchar(255) NULL,
    [ComTimeout] int NULL,
    [ComputerName] nvarchar(255) NULL,
    [ConfigType] int NULL,
    [DataBits] int NULL,
    [Handshake] int NULL,
    [IsDefault] bit NULL DEFAULT (0),
    [IsPointOfSale] bit NULL DEFAULT (0),
    [Name] nvarchar(255) NULL,
    [Pairity] int NULL,
    [ParentID] int NULL,
    [PointOfSaleName] nvarchar(255) NULL,
    [Protocol] int NULL,
    [StopBits] int NULL,
    [host] nvarchar(255) NULL,
    [port] int NULL,
    CONSTRAINT [PK_FiscalPrinters] PRIMARY KEY ([IDFiscalPrinter])
);

CREATE TABLE [dbo].[FiscalPrinterVatMappings] (
    [IDFiscalPrinterVatMapping] int IDENTITY(1,1) NOT NULL,
    [Key] nvarchar(255) NULL,
    [PrinterID] int NULL,
    [VatID] int NULL,
    CONSTRAINT [PK_FiscalPrinterVatMappings] PRIMARY KEY ([IDFiscalPrinterVatMapping])
);

CREATE TABLE [dbo].[FormPermissions] (
    [IDFormPermission] int IDENTITY(1,1) NOT NULL,
    [Condition] nvarchar(255) NULL,
    [DisabledUIControl] nvarchar(255) NULL,
    [FormName] nvarchar(255) NULL,
    [MenuID] int NULL,
    [RoleID] int NULL,
    CONSTRAINT [PK_FormPermissions] PRIMARY KEY ([IDFormPermission])
);

CREATE TABLE [dbo].[FormSettings] (
    [IDFormSetting] int IDENTITY(1,1) NOT NULL,
    [UserID] int NULL,
    [FormName] nvarchar(255) NULL,
    [Height] int NULL,
    [LocationX] int NULL,
    [LocationY] int NULL,
    [Width] int NULL,
    CONSTRAINT [PK_FormSettings] PRIMARY KEY ([IDFormSetting])
);

CREATE TABLE [dbo].[GridSettings] (
    [id] int IDENTITY(1,1) NOT NULL,
    [GridType] int NULL,
    [userID] int NULL,
    [key] nvarchar(255) NULL,
    [xml] nvarchar(max) NULL,
    [name] nvarchar(255) NULL,
    [DstUserID] int NULL,
    [SrcUserID] int NULL,
    [WarehouseID] int NULL,
    CONSTRAINT [PK_GridSettings] PRIMARY KEY ([id])
);

CREATE TABLE [dbo].[GrupyKosztow] (
    [IDGrupyKosztow] int IDENTITY(1,1) NOT NULL,
    [IDMagazynu] int NULL,
    [WarehouseID] int NULL,
    [Nazwa] nvarchar(255) NULL,
    CONSTRAINT [PK_GrupyKosztow] PRIMARY KEY ([IDGrupyKosztow])
);

CREATE TABLE [dbo].[GrupyTowarow] (
    [IDGrupyTowarow] int IDENTITY(1,1) NOT NULL,
    [IDMagazynu] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [GrupyTowarow] nvarchar(255) NULL,
    [IDRodzic] int NULL,
    [WzorzecKodu] nvarchar(255) NULL,
    CONSTRAINT [PK_GrupyTowarow] PRIMARY KEY ([IDGrupyTowarow])
);

CREATE TABLE [dbo].[Images] (
    [IDImage] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [Image] varbinary(max) NULL,
    CONSTRAINT [PK_Images] PRIMARY KEY ([IDImage])
);

CREATE TABLE [dbo].[InvoiceLines] (
    [IDInvoiceLine] int IDENTITY(1,1) NOT NULL,
    [Created] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    [IDInvoice] int NULL,
    [IDItem] int NULL,
    [IDOrderLine] int NULL,
    [IDUser] int NULL,
    [IDVat] int NULL,
    [ItemName] nvarchar(255) NULL,
    [Modified] datetime NULL,
    [Name] nvarchar(255) NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_InvoiceLines] PRIMARY KEY ([IDInvoiceLine])
);

CREATE TABLE [dbo].[Invoices] (
    [IDInvoice] int IDENTITY(1,1) NOT NULL,
    [Advance] decimal(18,4) NULL,
    [AdvanceID] int NULL,
    [Algorithm] int NULL,
    [BlockFlag] nvarchar(255) NULL,
    [BlockValueCalc] bit NULL DEFAULT (0),
    [Created] datetime NULL,
    [Date] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [DiscountName] nvarchar(255) NULL,
    [ECUniqieNr] int NULL,
    [Error] nvarchar(255) NULL,
    [FiscalECUniqueNumber] int NULL,
    [FiscalPrintDate] datetime NULL,
    [FiscalPrintNumber] int NULL,
    [FiscalPrinterID] int NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [GrossValue] decimal(18,4) NULL,
    [IDAccount] int NULL,
    [IDCompany] int NULL,
    [IDCorrection] int NULL,
    [IDCostType] int NULL,
    [IDCurrency] int NULL,
    [IDInvoiceLine] int NULL,
    [IDInvoiceType] int NULL,
    [IDItem] int NULL,
    [IDKontrahenta] int NULL,
    [IDPaymentType] int NULL,
    [IDSupplyAddress] int NULL,
    [IDTemplate] int NULL,
    [IDTowaru] int NULL,
    [IDTransport] int NULL,
    [IDUPO] int NULL,
    [IDUser] int NULL,
    [IDVat] int NULL,
    [IDVatCurrency] int NULL,
    [IDVatCurrencyRate] int NULL,
    [IDVatRate] int NULL,
    [IDWarehouse] int NULL,
    [IdCurrencyRate] int NULL,
    [InvoiceDate] datetime NULL,
    [InvoiceStatus] nvarchar(255) NULL,
    [IssuedDate] datetime NULL,
    [Jednostka] nvarchar(255) NULL,
    [KsefElementReferenceNumber] nvarchar(255) NULL,
    [KsefEnviron] nvarchar(255) NULL,
    [KsefError] nvarchar(255) NULL,
    [KsefNumber] nvarchar(255) NULL,
    [KsefSessionRefNr] nvarchar(255) NULL,
    [KsefSessionReferenceNumber] nvarchar(255) NULL,
    [KsefStatus] int NULL,
    [KsefTimestamp] datetime NULL,
    [KsefUserID] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [NetValue] decimal(18,4) NULL,
    [Nr] int NULL,
    [Number] nvarchar(255) NULL,
    [Paid] int NULL,
    [PaidDate] datetime NULL,
    [PaymentDate] datetime NULL,
    [PefDate] datetime NULL,
    [PefDocumentID] nvarchar(255) NULL,
    [PefReceived] bit NULL DEFAULT (0),
    [PefStatus] nvarchar(255) NULL,
    [PefUserID] int NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceGrossBeforeDiscount] decimal(18,4) NULL,
    [PriceGrossDiscounted] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [Status] int NULL,
    [TransportNumber] nvarchar(255) NULL,
    [Upo] nvarchar(max) NULL,
    [VatValue] decimal(18,4) NULL,
    CONSTRAINT [PK_Invoices] PRIMARY KEY ([IDInvoice])
);

CREATE TABLE [dbo].[InvoiceStatus] (
    [IDInvoiceStatus] int IDENTITY(1,1) NOT NULL,
    [Flags] int NULL,
    [Name] nvarchar(255) NULL,
    [SetUpAction] int NULL,
    [IsDefault] bit NULL DEFAULT (0),
    CONSTRAINT [PK_InvoiceStatus] PRIMARY KEY ([IDInvoiceStatus])
);

CREATE TABLE [dbo].[ItemComponents] (
    [IDItemComponent] int IDENTITY(1,1) NOT NULL,
    [Amount] decimal(18,4) NULL,
    [ComponentID] int NULL,
    [ElementID] int NULL,
    [IDComponent] int NULL,
    [IDItem] int NULL,
    [ParentItemID] int NULL,
    CONSTRAINT [PK_ItemComponents] PRIMARY KEY ([IDItemComponent])
);

CREATE TABLE [dbo].[ItemPrices] (
    [IDItemPrice] int IDENTITY(1,1) NOT NULL,
    [IDCurrency] int NULL,
    [IDItem] int NULL,
    [PurchasePrice] decimal(18,4) NULL,
    [SellPrice] decimal(18,4) NULL,
    CONSTRAINT [PK_ItemPrices] PRIMARY KEY ([IDItemPrice])
);

CREATE TABLE [dbo].[JednostkaMiary] (
    [IDJednostkiMiary] int IDENTITY(1,1) NOT NULL,
    [Nazwa] nvarchar(255) NULL,
    [CzyDomyslna] bit NULL DEFAULT (0),
    [Value] decimal(18,4) NULL,
    [IsWholeNumber] bit NULL DEFAULT (0),
    CONSTRAINT [PK_JednostkaMiary] PRIMARY KEY ([IDJednostkiMiary])
);

CREATE TABLE [dbo].[Kontrahent] (
    [IDKontrahenta] int IDENTITY(1,1) NOT NULL,
    [IDPaymentType] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [Odbiorca] bit NULL DEFAULT (0),
    [Dostawca] bit NULL DEFAULT (0),
    [NIP] nvarchar(255) NULL,
    [Regon] nvarchar(255) NULL,
    [Uwagi] nvarchar(max) NULL,
    [KodPocztowy] nvarchar(255) NULL,
    [Miejscowosc] nvarchar(255) NULL,
    [UlicaLokal] nvarchar(255) NULL,
    [AdresWWW] nvarchar(255) NULL,
    [Email] nvarchar(255) NULL,
    [Telefon] nvarchar(255) NULL,
    [Fax] nvarchar(255) NULL,
    [OsobaKontaktowa] nvarchar(255) NULL,
    [Pracownik] bit NULL DEFAULT (0),
    [IDKraju] int NULL,
    [NrKonta] nvarchar(255) NULL,
    [SWIFT] nvarchar(255) NULL,
    [NazwaBanku] nvarchar(255) NULL,
    [Archiwalny] bit NULL DEFAULT (0),
    [SupplyCity] nvarchar(255) NULL,
    [UlicaDostawy] nvarchar(255) NULL,
    [KodPocztowyDostawy] nvarchar(255) NULL,
    [NazwaAdresuDostawy] nvarchar(255) NULL,
    [OsobaKontaktowaDostawy] nvarchar(255) NULL,
    [TelefonDostawy] nvarchar(255) NULL,
    [CzyFirma] bit NULL DEFAULT (0),
    [CzyGlownaFirma] bit NULL DEFAULT (0),
    [NazwaKonta] nvarchar(255) NULL,
    [LimitKredytu] decimal(18,4) NULL,
    [VatWLVerifyDate] datetime NULL,
    [VatWLVerifyData] nvarchar(max) NULL,
    [AccountName] nvarchar(255) NULL,
    [Days] int NULL,
    [IDCurrency] int NULL,
    [IDDiscount] int NULL,
    [IDPlatnikaVat] int NULL,
    [IDPriceList] int NULL,
    [IDRodzajuTransportu] int NULL,
    [IsArchive] bit NULL DEFAULT (0),
    [NrDokumentu] nvarchar(255) NULL,
    [Number] int NULL,
    [OrderRemarks] nvarchar(max) NULL,
    [PaymentType] int NULL,
    CONSTRAINT [PK_Kontrahent] PRIMARY KEY ([IDKontrahenta])
);

CREATE TABLE [dbo].[Kraj] (
    [IDKraju] int IDENTITY(1,1) NOT NULL,
    [Kod] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    CONSTRAINT [PK_Kraj] PRIMARY KEY ([IDKraju])
);

CREATE TABLE [dbo].[Languages] (
    [IDLanguage] int IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(10) NULL,
    [Description] nvarchar(max) NULL,
    CONSTRAINT [PK_Languages] PRIMARY KEY ([IDLanguage])
);

CREATE TABLE [dbo].[LibReplacements] (
    [IDLibReplacement] int IDENTITY(1,1) NOT NULL,
    [ElementID] int NULL,
    [IDItem] int NULL,
    [IDLibraryElement] int NULL,
    CONSTRAINT [PK_LibReplacements] PRIMARY KEY ([IDLibReplacement])
);

CREATE TABLE [dbo].[Locks] (
    [IDLock] int IDENTITY(1,1) NOT NULL,
    [ComputerName] nvarchar(255) NULL,
    [Delay] nvarchar(255) NULL,
    [IDUser] int NULL,
    [LockType] int NULL,
    [ID] int NULL,
    [Created] datetime NULL,
    [Refreshed] datetime NULL,
    CONSTRAINT [PK_Locks] PRIMARY KEY ([IDLock])
);

CREATE TABLE [dbo].[Logs] (
    [IDLog] int IDENTITY(1,1) NOT NULL,
    [ContextInfo] varbinary(128) NULL,
    [Date] datetime NULL,
    [DateFrom] datetime NULL,
    [Operation] int NULL,
    [Param1] nvarchar(255) NULL,
    [Param2] nvarchar(255) NULL,
    [Param3] nvarchar(255) NULL,
    [Param4] nvarchar(255) NULL,
    [Param5] nvarchar(255) NULL,
    [ParamID] int NULL,
    [Table] nvarchar(255) NULL,
    CONSTRAINT [PK_Logs] PRIMARY KEY ([IDLog])
);

CREATE TABLE [dbo].[LotNrValues] (
    [IDLotNrValue] int IDENTITY(1,1) NOT NULL,
    [IDItem] int NULL,
    [LotNr] int NULL,
    [LotNrValue] nvarchar(50) NULL,
    CONSTRAINT [PK_LotNrValues] PRIMARY KEY ([IDLotNrValue])
);

CREATE TABLE [dbo].[Magazyn] (
    [IDMagazynu] int IDENTITY(1,1) NOT NULL,
    [Nazwa] nvarchar(255) NULL,
    [Symbol] nvarchar(255) NULL,
    [Hidden] bit NULL DEFAULT (0),
    [NegativeStock] bit NULL DEFAULT (0),
    [Dokumentow] int NULL,
    [IDCompany] int NULL,
    [Name] nvarchar(255) NULL,
    [Towarow] int NULL,
    CONSTRAINT [PK_Magazyn] PRIMARY KEY ([IDMagazynu])
);

CREATE TABLE [dbo].[MailMessages] (
    [IDMailMessage] int IDENTITY(1,1) NOT NULL,
    [Attachment] nvarchar(255) NULL,
    [Date] datetime NULL,
    [IDDocType] int NULL,
    [IDDocument] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [IDAccount] int NULL,
    [Vindication] bit NULL DEFAULT (0),
    [MessageBody] nvarchar(max) NULL,
    [MessageSubject] nvarchar(max) NULL,
    [Recipents] nvarchar(max) NULL,
    [Sender] nvarchar(255) NULL,
    [ServerName] nvarchar(255) NULL,
    CONSTRAINT [PK_MailMessages] PRIMARY KEY ([IDMailMessage])
);

CREATE TABLE [dbo].[Menu] (
    [IDMenu] int IDENTITY(1,1) NOT NULL,
    [IDRodzica] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [Klasa] nvarchar(255) NULL,
    [Zmienna] nvarchar(255) NULL,
    [WartoscTrue] nvarchar(255) NULL,
    [WartoscFalse] nvarchar(255) NULL,
    [Warunek] nvarchar(max) NULL,
    [Widocznosc] bit NULL DEFAULT (0),
    [IDDocumentType] int NULL,
    [Dedykowana] bit NULL DEFAULT (0),
    [DocEditWndName] nvarchar(255) NULL,
    [DocListWndName] nvarchar(255) NULL,
    [Faktury] bit NULL DEFAULT (0),
    [Magazyn] bit NULL DEFAULT (0),
    [Name] nvarchar(255) NULL,
    [NormalizedTypeName] nvarchar(255) NULL,
    [Rezerwacje] bit NULL DEFAULT (0),
    [Shortcut] nvarchar(255) NULL,
    [Skrot] int NULL,
    [TypSkrotu] int NULL,
    [TypeDbName] nvarchar(255) NULL,
    [TypeName] nvarchar(255) NULL,
    [TypeShortName] nvarchar(255) NULL,
    [Wartosc] bit NULL DEFAULT (0),
    [Wypozyczalnia] bit NULL DEFAULT (0),
    [Zamowienia] bit NULL DEFAULT (0),
    CONSTRAINT [PK_Menu] PRIMARY KEY ([IDMenu])
);

CREATE TABLE [dbo].[Notifications] (
    [IDNotification] int IDENTITY(1,1) NOT NULL,
    [DecParam1] decimal(18,4) NULL,
    [IDDocumentType] int NULL,
    [IDWarehouse] int NULL,
    [ItemGroup] nvarchar(255) NULL,
    [LimitItemColumn] nvarchar(255) NULL,
    [MessageBodyFields] nvarchar(max) NULL,
    [Recipients] nvarchar(255) NULL,
    [SendOnce] bit NULL DEFAULT (0),
    [Subject] nvarchar(255) NULL,
    [Type] int NULL,
    CONSTRAINT [PK_Notifications] PRIMARY KEY ([IDNotification])
);

CREATE TABLE [dbo].[OrderLines] (
    [IDOrderLine] int IDENTITY(1,1) NOT NULL,
    [IDOrder] int NULL,
    [IDItem] int NULL,
    [IDVat] int NULL,
    [IDUser] int NULL,
    [Quantity] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [PriceGross] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [DisplayIndex] int NULL,
    [InitialQuantity] decimal(18,4) NULL,
    [Created] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    [Modified] datetime NULL,
    CONSTRAINT [PK_OrderLines] PRIMARY KEY ([IDOrderLine])
);

CREATE TABLE [dbo].[Orders] (
    [IDOrder] int IDENTITY(1,1) NOT NULL,
    [IDOrderType] int NULL,
    [IDOrderStatus] int NULL,
    [IDAccount] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [IDPaymentType] int NULL,
    [IDCurrency] int NULL,
    [IDCompany] int NULL,
    [Date] datetime NULL,
    [Number] nvarchar(255) NULL,
    [Remarks] nvarchar(max) NULL,
    [TransportNumber] nvarchar(255) NULL,
    [Account] nvarchar(255) NULL,
    [Action] nvarchar(255) NULL,
    [CostType] int NULL,
    [Currency] nvarchar(255) NULL,
    [CurrencyRate] decimal(18,4) NULL,
    [CurrencyRateDate] datetime NULL,
    [Discount] decimal(18,4) NULL,
    [ForeignCurrencyPriceGross] decimal(18,4) NULL,
    [ForeignCurrencyPriceNet] decimal(18,4) NULL,
    [IDCostType] int NULL,
    [IDCurrencyRate] int NULL,
    [IDDostawcy] int NULL,
    [IDItem] int NULL,
    [IDSupplyAddress] int NULL,
    [IDTransport] int NULL,
    [IDVat] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [OrderStatus] int NULL,
    [PaymentType] int NULL,
    [PriceGross] decimal(18,4) NULL,
    [PriceNet] decimal(18,4) NULL,
    [Quantity] decimal(18,4) NULL,
    [Rabat] decimal(18,4) NULL,
    [RateDstCurrency] nvarchar(255) NULL,
    [RateSrcCurrency] nvarchar(255) NULL,
    [Status] int NULL,
    [Text] nvarchar(max) NULL,
    [TransportType] nvarchar(255) NULL,
    [Uwagi] nvarchar(max) NULL,
    [VatRate] decimal(18,4) NULL,
    [ilosc] decimal(18,4) NULL,
    CONSTRAINT [PK_Orders] PRIMARY KEY ([IDOrder])
);

CREATE TABLE [dbo].[OrderStatus] (
    [IDOrderStatus] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [SetUpAction] int NULL,
    [UseOnZO] bit NULL DEFAULT (0),
    [UseOnOF] bit NULL DEFAULT (0),
    [UseOnZD] bit NULL DEFAULT (0),
    [IsArchive] bit NULL DEFAULT (0),
    [Flags] int NULL,
    [Action] nvarchar(255) NULL,
    [DocType] int NULL,
    CONSTRAINT [PK_OrderStatus] PRIMARY KEY ([IDOrderStatus])
);

CREATE TABLE [dbo].[Parameters] (
    [IDParameter] int IDENTITY(1,1) NOT NULL,
    [GUID] nvarchar(50) NULL,
    [IntParam] int NULL,
    [DecParam] decimal(18,6) NULL,
    [StringParam] nvarchar(255) NULL,
    CONSTRAINT [PK_Parameters] PRIMARY KEY ([IDParameter])
);

CREATE TABLE [dbo].[PaymentRelations] (
    [IDPaymentRelation] int IDENTITY(1,1) NOT NULL,
    [IDCashDocument] int NULL,
    [IDInvoice] int NULL,
    [Amount] decimal(18,4) NULL,
    CONSTRAINT [PK_PaymentRelations] PRIMARY KEY ([IDPaymentRelation])
);

CREATE TABLE [dbo].[PaymentTypes] (
    [IDPaymentType] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    [Days] int NULL,
    [IsCash] bit NULL DEFAULT (0),
    CONSTRAINT [PK_PaymentTypes] PRIMARY KEY ([IDPaymentType])
);

CREATE TABLE [dbo].[PefMessages] (
    [IDPefMessage] int IDENTITY(1,1) NOT NULL,
    [Date] datetime NULL,
    [Message] nvarchar(max) NULL,
    [IsConsumed] bit NULL DEFAULT (0),
    [MessageType] int NULL,
    [PefMessageID] nvarchar(255) NULL,
    [PefDocumentID] nvarchar(255) NULL,
    CONSTRAINT [PK_PefMessages] PRIMARY KEY ([IDPefMessage])
);

CREATE TABLE [dbo].[Plugins] (
    [IDPlugin] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [Version] nvarchar(255) NULL,
    [Data] varbinary(max) NULL,
    CONSTRAINT [PK_Plugins] PRIMARY KEY ([IDPlugin])
);

CREATE TABLE [dbo].[PriceListItems] (
    [IDPriceListItem] int IDENTITY(1,1) NOT NULL,
    [IDPriceList] int NULL,
    [IDItem] int NULL,
    [PriceNet] decimal(18,4) NULL,
    [PriceGross] decimal(18,4) NULL,
    [IsItemGroup] bit NULL DEFAULT (0),
    [IDItemGroup] int NULL,
    [Price] decimal(18,4) NULL,
    [Discount] decimal(18,4) NULL,
    [PriceAsDiscount] bit NULL DEFAULT (0),
    [Remarks] nvarchar(max) NULL,
    [IDUser] int NULL,
    CONSTRAINT [PK_PriceListItems] PRIMARY KEY ([IDPriceListItem])
);

CREATE TABLE [dbo].[PriceLists] (
    [IDPriceList] int IDENTITY(1,1) NOT NULL,
    [IDCurrency] int NULL,
    [IDUser] int NULL,
    [IsNet] bit NULL DEFAULT (0),
    [Name] nvarchar(255) NULL,
    [PricesType] int NULL DEFAULT (0),
    CONSTRAINT [PK_PriceLists] PRIMARY KEY ([IDPriceList])
);

CREATE TABLE [dbo].[PrzesunieciaMM] (
    [IDPrzesunieciaMM] int IDENTITY(1,1) NOT NULL,
    [IDRuchuMagazynowegoZ] int NULL,
    [IDRuchuMagazynowegoDo] int NULL,
    CONSTRAINT [PK_PrzesunieciaMM] PRIMARY KEY ([IDPrzesunieciaMM])
);

CREATE TABLE [dbo].[RentalDocumentLines] (
    [IDRentalDocumentLine] int IDENTITY(1,1) NOT NULL,
    [IDRelatedDocumentLine] int NULL,
    [IDVat] int NULL,
    [IDRentalUnit] int NULL,
    [PriceNet] decimal(18,4) NULL,
    [PriceGross] decimal(18,4) NULL,
    [DepositNet] decimal(18,4) NULL,
    [DepositGross] decimal(18,4) NULL,
    [Discount] decimal(18,4) NULL,
    [IDDiscount] int NULL,
    CONSTRAINT [PK_RentalDocumentLines] PRIMARY KEY ([IDRentalDocumentLine])
);

CREATE TABLE [dbo].[RentalDocuments] (
    [IDRentalDocument] int IDENTITY(1,1) NOT NULL,
    [IDStatus] int NULL,
    [IDDocument] int NULL,
    [IssuedDate] datetime NULL,
    [DateFrom] datetime NULL,
    [DateTo] datetime NULL,
    [DocumentID] int NULL,
    [DocumentType] int NULL,
    [ID] int NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDRuchuMagazynowego] int NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Val] nvarchar(255) NULL,
    CONSTRAINT [PK_RentalDocuments] PRIMARY KEY ([IDRentalDocument])
);

CREATE TABLE [dbo].[RentalElementsRelations] (
    [IDRelation] int IDENTITY(1,1) NOT NULL,
    [IDRentElement] int NULL,
    [IDReturnElement] int NULL,
    [Amount] decimal(18,4) NULL,
    [DeclaredUnitsCount] decimal(18,4) NULL,
    CONSTRAINT [PK_RentalElementsRelations] PRIMARY KEY ([IDRelation])
);

CREATE TABLE [dbo].[RentalStatus] (
    [IDRentalStatus] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [SetUpAction] int NULL,
    [Action] nvarchar(255) NULL,
    CONSTRAINT [PK_RentalStatus] PRIMARY KEY ([IDRentalStatus])
);

CREATE TABLE [dbo].[RentalUnits] (
    [IDRentalUnit] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(255) NULL,
    [Minutes] int NULL,
    [FullUnits] bit NULL DEFAULT (0),
    [IsDefault] bit NULL DEFAULT (0),
    [WorkingDaysOnly] bit NULL DEFAULT (0),
    [WorkingDaysWithSaturday] bit NULL DEFAULT (0),
    CONSTRAINT [PK_RentalUnits] PRIMARY KEY ([IDRentalUnit])
);

CREATE TABLE [dbo].[ReservationLines] (
    [IDReservationLine] int IDENTITY(1,1) NOT NULL,
    [IDReservation] int NULL,
    [IDItem] int NULL,
    [Quantity] decimal(18,4) NULL,
    [Remarks] nvarchar(max) NULL,
    [IDOrderLine] int NULL,
    CONSTRAINT [PK_ReservationLines] PRIMARY KEY ([IDReservationLine])
);

CREATE TABLE [dbo].[Reservations] (
    [IDReservation] int IDENTITY(1,1) NOT NULL,
    [Amount] decimal(18,4) NULL,
    [Date] datetime NULL,
    [EndDate] datetime NULL,
    [IDAccount] int NULL,
    [IDCompany] int NULL,
    [IDType] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [Number] nvarchar(255) NULL,
    [Operator] int NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_Reservations] PRIMARY KEY ([IDReservation])
);

CREATE TABLE [dbo].[ReservationsDeliveriesRelations] (
    [IDRelation] int IDENTITY(1,1) NOT NULL,
    [IDReservationLine] int NULL,
    [IDDeliveryLine] int NULL,
    [Quantity] decimal(18,4) NULL,
    CONSTRAINT [PK_ReservationsDeliveriesRelations] PRIMARY KEY ([IDRelation])
);

CREATE TABLE [dbo].[ReservedSerialNumbers] (
    [IDReservedSerialNumber] int IDENTITY(1,1) NOT NULL,
    [IDReservationLine] int NULL,
    [Number] nvarchar(255) NULL,
    CONSTRAINT [PK_ReservedSerialNumbers] PRIMARY KEY ([IDReservedSerialNumber])
);

CREATE TABLE [dbo].[Resources] (
    [IDResource] int IDENTITY(1,1) NOT NULL,
    [BG] nvarchar(255) NULL,
    [CZ] nvarchar(255) NULL,
    [DE] nvarchar(255) NULL,
    [EN] nvarchar(255) NULL,
    [NL] nvarchar(255) NULL,
    [PL] nvarchar(max) NULL,
    [RO] nvarchar(255) NULL,
    [RU] nvarchar(255) NULL,
    [Word] nvarchar(255) NULL,
    [dstLang] nvarchar(255) NULL,
    [srcLang] nvarchar(255) NULL,
    CONSTRAINT [PK_Resources] PRIMARY KEY ([IDResource])
);

CREATE TABLE [dbo].[RodzajRuchuMagazynowego] (
    [IDRodzajuRuchuMagazynowego] int IDENTITY(200,1) NOT NULL,
    [IDVatRate] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [Operator] int NULL,
    [IDSzablonu] int NULL,
    [IsAccountMandatory] bit NULL DEFAULT (0),
    [NumberTemplate] nvarchar(255) NULL,
    [TemplateTypeID] int NULL,
    [BlockadeValue] int NULL,
    [BlockadeType] int NULL,
    [ShortName] nvarchar(50) NULL,
    [DbName] nvarchar(255) NULL,
    [RelatedTypeID] int NULL,
    [IsNumberUnique] bit NULL DEFAULT (0),
    [IDParent] int NULL,
    [AccountType] int NULL,
    [Mandatory] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [TranslatedName] nvarchar(255) NULL,
    CONSTRAINT [PK_RodzajRuchuMagazynowego] PRIMARY KEY ([IDRodzajuRuchuMagazynowego])
);

CREATE TABLE [dbo].[RodzajTransportu] (
    [IDRodzajuTransportu] int IDENTITY(1,1) NOT NULL,
    [Nazwa] nvarchar(255) NULL,
    [Archiwalny] bit NULL DEFAULT (0),
    CONSTRAINT [PK_RodzajTransportu] PRIMARY KEY ([IDRodzajuTransportu])
);

CREATE TABLE [dbo].[Rola] (
    [IDRoli] int IDENTITY(1,1) NOT NULL,
    [NazwaRoli] nvarchar(255) NULL,
    CONSTRAINT [PK_Rola] PRIMARY KEY ([IDRoli])
);

CREATE TABLE [dbo].[RuchMagazynowy] (
    [IDRuchuMagazynowego] int IDENTITY(1,1) NOT NULL,
    [IDRodzajuRuchuMagazynowego] int NULL,
    [IDMagazynu] int NULL,
    [IDKontrahenta] int NULL,
    [IDUzytkownika] int NULL,
    [IDCurrency] int NULL,
    [IDPaymentType] int NULL,
    [IDCompany] int NULL,
    [IDModifyingUser] int NULL,
    [IDUserAccepted] int NULL,
    [Data] datetime NULL,
    [Uwagi] nvarchar(max) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [TransportNumber] nvarchar(255) NULL,
    [Operator] int NULL,
    [AcceptedDate] datetime NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [Comment] nvarchar(255) NULL,
    [Date] datetime NULL,
    [EndTime] datetime NULL,
    [ID] int NULL,
    [IDAssembly] int NULL,
    [IDCurrencyRate] int NULL,
    [IDGrupyKosztow] int NULL,
    [IDMagazynuDo] int NULL,
    [IDMagazynuZ] int NULL,
    [IDRodzajuTransportu] int NULL,
    [IDOBArchiveData] int NULL,
    [IDRuchuMagazynowegoDo] int NULL,
    [IDSupplyAddress] int NULL,
    [IsFinished] bit NULL DEFAULT (0),
    [IsBlocked] bit NULL DEFAULT (0),
    [IsTwoStepAssembly] bit NULL DEFAULT (0),
    [Jednostka] nvarchar(255) NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [Kontrahent] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    [Nr] int NULL,
    [Number] int NULL,
    [StartTime] datetime NULL,
    [StateID] int NULL,
    [Utworzono] datetime NULL,
    [WartoscDokumentu] decimal(18,4) NULL,
    [Year] int NULL,
    [Zmodyfikowano] datetime NULL,
    [ilosc] decimal(18,4) NULL,
    CONSTRAINT [PK_RuchMagazynowy] PRIMARY KEY ([IDRuchuMagazynowego])
);

CREATE TABLE [dbo].[SerialNumbers] (
    [IDSerialNumber] int IDENTITY(1,1) NOT NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [Data] datetime NULL,
    [DataWaznosci] datetime NULL,
    [IDElementuRuchuMagazynowego] int NULL,
    [IDTowaru] int NULL,
    [Ilosc] decimal(18,4) NULL,
    [Nazwa] nvarchar(255) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Number] nvarchar(255) NULL,
    [NumerSerii] nvarchar(255) NULL,
    [Znak] decimal(18,4) NULL,
    CONSTRAINT [PK_SerialNumbers] PRIMARY KEY ([IDSerialNumber])
);

CREATE TABLE [dbo].[SerialNumbersDC] (
    [IDSerialNumberDC] int IDENTITY(1,1) NOT NULL,
    [IDItem] int NULL,
    [Number] nvarchar(255) NULL,
    CONSTRAINT [PK_SerialNumbersDC] PRIMARY KEY ([IDSerialNumberDC])
);

CREATE TABLE [dbo].[SupplyAddress] (
    [IDSupplyAddress] int IDENTITY(1,1) NOT NULL,
    [IDAccount] int NULL,
    [Name] nvarchar(255) NULL,
    [ContactPerson] nvarchar(255) NULL,
    [Phone] nvarchar(255) NULL,
    [StreetAddr] nvarchar(255) NULL,
    [City] nvarchar(255) NULL,
    [PostalCode] nvarchar(255) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    CONSTRAINT [PK_SupplyAddress] PRIMARY KEY ([IDSupplyAddress])
);

CREATE TABLE [dbo].[Szablony] (
    [IDSzablonu] int IDENTITY(1,1) NOT NULL,
    [IDTypuSzablonu] int NULL,
    [NazwaSzablonu] nvarchar(255) NULL,
    [Dane] nvarchar(max) NULL,
    [Domyslny] bit NULL DEFAULT (0),
    [CzyZlozony] bit NULL DEFAULT (0),
    [SubType] nvarchar(255) NULL,
    [ChildTemplate] nvarchar(255) NULL,
    [ComplexTemplate] nvarchar(255) NULL,
    [DocType] int NULL,
    [IDDocumentType] int NULL,
    [Lang] nvarchar(255) NULL,
    [Language] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [Type] int NULL,
    CONSTRAINT [PK_Szablony] PRIMARY KEY ([IDSzablonu])
);

CREATE TABLE [dbo].[TerminalFields] (
    [IDTerminalField] int IDENTITY(1,1) NOT NULL,
    [FieldCode] nvarchar(50) NULL,
    [FieldName] nvarchar(255) NULL,
    [FieldNameEN] nvarchar(255) NULL,
    CONSTRAINT [PK_TerminalFields] PRIMARY KEY ([IDTerminalField])
);

CREATE TABLE [dbo].[Towar] (
    [IDTowaru] int IDENTITY(1,1) NOT NULL,
    [IDJednostkiMiary] int NULL,
    [IDMagazynu] int NULL,
    [IDGrupyTowarow] int NULL,
    [IDVatRate] int NULL,
    [IDDostawcy] int NULL,
    [RentUnitID] int NULL,
    [Nazwa] nvarchar(255) NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [CenaZakupu] decimal(18,4) NULL DEFAULT (0),
    [CenaSprzedazy] decimal(18,4) NULL DEFAULT (0),
    [DomyslnaMarza] decimal(18,4) NULL,
    [StanMinimalny] decimal(18,4) NULL,
    [StanMaksymalny] decimal(18,4) NULL,
    [StanPoczatkowy] decimal(18,4) NULL,
    [CenaPoczatkowa] decimal(18,4) NULL,
    [Usluga] bit NULL DEFAULT (0),
    [Archiwalny] bit NULL DEFAULT (0),
    [Produkt] bit NULL DEFAULT (0),
    [OkresPrzydatnosci] int NULL,
    [MinimalnaCenaSprzedazy] decimal(18,4) NULL,
    [Uwagi] nvarchar(max) NULL,
    [RentPriceNet] decimal(18,4) NULL,
    [RentPriceGross] decimal(18,4) NULL,
    [RentDepositNet] decimal(18,4) NULL,
    [RentDepositGross] decimal(18,4) NULL,
    [RentServiceName] nvarchar(255) NULL,
    [AllowItemBlocking] bit NULL DEFAULT (0),
    [AktualnyStan] decimal(18,4) NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [FromNetToGross] decimal(18,4) NULL,
    [IDElementuPZ] int NULL,
    [IDMaterialLibrary] int NULL,
    [IDOpakowania] int NULL,
    [IDUzytkownika] int NULL,
    [IloscTowaru] decimal(18,4) NULL,
    [IsProduct] bit NULL DEFAULT (0),
    [NazwaJednostki] nvarchar(255) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [Number] int NULL,
    [UseSerialNumbers] bit NULL DEFAULT (0),
    [WartoscTowaru] decimal(18,4) NULL,
    [cena] decimal(18,4) NULL,
    [ilosc] decimal(18,4) NULL,
    [kod] nvarchar(255) NULL,
    [Zdjecie] varbinary(max) NULL,
    [IDWarehouseLocation] int NULL,
    [BlockProductPriceCalculation] bit NULL DEFAULT (0),
    CONSTRAINT [PK_Towar] PRIMARY KEY ([IDTowaru])
);

CREATE TABLE [dbo].[UprawnieniaDoMagazynow] (
    [IDUprawnienia] int IDENTITY(1,1) NOT NULL,
    [IDUzytkownika] int NULL,
    [IDMagazynu] int NULL,
    [Uprawniony] bit NULL DEFAULT (0),
    [Nazwa] nvarchar(255) NULL,
    CONSTRAINT [PK_UprawnieniaDoMagazynow] PRIMARY KEY ([IDUprawnienia])
);

CREATE TABLE [dbo].[UprawnienieRoli] (
    [IDUprawnieniaRoli] int IDENTITY(1,1) NOT NULL,
    [IDRoli] int NULL,
    [IDMenu] int NULL,
    [Wartosc] bit NULL DEFAULT (0),
    [Condition] nvarchar(255) NULL,
    [DedicatedPermissions] bit NULL DEFAULT (0),
    [FormName] nvarchar(255) NULL,
    [RoleID] int NULL,
    CONSTRAINT [PK_UprawnienieRoli] PRIMARY KEY ([IDUprawnieniaRoli])
);

CREATE TABLE [dbo].[Ustawienia] (
    [IDUstawienia] int IDENTITY(1,1) NOT NULL,
    [Nazwa] nvarchar(255) NULL,
    [Wartosc] nvarchar(max) NULL,
    CONSTRAINT [PK_Ustawienia] PRIMARY KEY ([IDUstawienia])
);

CREATE TABLE [dbo].[Uzytkownik] (
    [IDUzytkownika] int IDENTITY(1,1) NOT NULL,
    [IDRoli] int NULL,
    [IDDefaultWarehouse] int NULL,
    [NazwaUzytkownika] nvarchar(255) NULL,
    [Login] nvarchar(255) NULL,
    [Haslo] nvarchar(255) NULL,
    [Aktywny] bit NULL DEFAULT (0),
    [IDLanguage] int NULL,
    [EmailUserSpecificSettings] bit NULL DEFAULT (0),
    [EmailSender] nvarchar(255) NULL,
    [EmailServer] nvarchar(255) NULL,
    [EmailLogin] nvarchar(255) NULL,
    [EmailPassword] nvarchar(255) NULL,
    [EmailPort] int NULL,
    [EmailSSL] bit NULL DEFAULT (0),
    [Settings] nvarchar(max) NULL,
    [Active] bit NULL DEFAULT (0),
    [Name] nvarchar(255) NULL,
    [Pass] nvarchar(255) NULL,
    [Xml] nvarchar(max) NULL,
    CONSTRAINT [PK_Uzytkownik] PRIMARY KEY ([IDUzytkownika])
);

CREATE TABLE [dbo].[VatRates] (
    [IDVatRate] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NULL,
    [Description] nvarchar(max) NULL,
    [Rate] decimal(18,4) NULL,
    [IsDefault] bit NULL DEFAULT (0),
    [Options] int NULL,
    [Def] nvarchar(255) NULL,
    [ExemptLegalBasis] int NULL,
    [ExemptLegalBasisDetails] nvarchar(255) NULL,
    [IDVat] int NULL,
    [Val] nvarchar(255) NULL,
    CONSTRAINT [PK_VatRates] PRIMARY KEY ([IDVatRate])
);

CREATE TABLE [dbo].[WarehouseLocations] (
    [IDWarehouseLocation] int IDENTITY(1,1) NOT NULL,
    [IDMagazynu] int NULL,
    [LocationCode] nvarchar(255) NULL,
    [LocationName] nvarchar(255) NULL,
    [IsArchive] bit NULL DEFAULT (0),
    [NewWarehouseLocationID] int NULL,
    [Prio] nvarchar(255) NULL,
    [SrcLocID] int NULL,
    [WarehouseID] int NULL,
    CONSTRAINT [PK_WarehouseLocations] PRIMARY KEY ([IDWarehouseLocation])
);

CREATE TABLE [dbo].[WeighingMachines] (
    [IDWeighingMachine] int IDENTITY(1,1) NOT NULL,
    [Factor] decimal(18,4) NULL,
    [Host] nvarchar(255) NULL,
    [LivePort] int NULL,
    [Port] int NULL,
    [Name] nvarchar(255) NULL,
    [IDUnit] int NULL,
    CONSTRAINT [PK_WeighingMachines] PRIMARY KEY ([IDWeighingMachine])
);

CREATE TABLE [dbo].[WeightDocumentLines] (
    [IDWeightDocumentLine] int IDENTITY(1,1) NOT NULL,
    [IDWeightDocument] int NULL,
    [IDItem] int NULL,
    [Weight] decimal(18,4) NULL,
    [IDUser] int NULL,
    [Remarks] nvarchar(max) NULL,
    CONSTRAINT [PK_WeightDocumentLines] PRIMARY KEY ([IDWeightDocumentLine])
);

CREATE TABLE [dbo].[WeightDocuments] (
    [IDWeightDocument] int IDENTITY(1,1) NOT NULL,
    [ArrivalDate] datetime NULL,
    [Date] datetime NULL,
    [IDAccount] int NULL,
    [IDCompany] int NULL,
    [IDType] int NULL,
    [IDUser] int NULL,
    [IDWarehouse] int NULL,
    [LeaveDate] datetime NULL,
    [Mode] int NULL,
    [Number] nvarchar(255) NULL,
    [Remarks] nvarchar(max) NULL,
    [TransportNumber] nvarchar(255) NULL,
    [WeightGross] decimal(18,4) NULL,
    [WeightTare] decimal(18,4) NULL,
    [LastWeight] decimal(18,4) NULL,
    CONSTRAINT [PK_WeightDocuments] PRIMARY KEY ([IDWeightDocument])
);

CREATE TABLE [dbo].[WersjaBazy] (
    [IDWersjiBazy] int IDENTITY(1,1) NOT NULL,
    [Data] datetime NULL,
    [Numer] nvarchar(50) NULL,
    CONSTRAINT [PK_WersjaBazy] PRIMARY KEY ([IDWersjiBazy])
);

CREATE TABLE [dbo].[ZaleznosciPZWZ] (
    [IDZaleznosciPZWZ] int IDENTITY(1,1) NOT NULL,
    [IDElementuPZ] int NULL,
    [IDElementuWZ] int NULL,
    [Ilosc] decimal(18,4) NULL,
    [CenaJednostkowa] decimal(18,4) NULL,
    [DataWaznosci] datetime NULL,
    [DocumentID] int NULL,
    [DocumentType] int NULL,
    [IDElementuRuchuMagazynowego] int NULL,
    [IDWarehouseLocation] int NULL,
    [KodKreskowy] nvarchar(255) NULL,
    [Nazwa] nvarchar(255) NULL,
    [NrDokumentu] nvarchar(255) NULL,
    [NumerSerii] nvarchar(255) NULL,
    [id] int NULL,
    CONSTRAINT [PK_ZaleznosciPZWZ] PRIMARY KEY ([IDZaleznosciPZWZ])
);

EXEC (N'CREATE VIEW [dbo].[DocsRels] AS
SELECT [ID], [ID1], [IDType1], [ID2], [IDType2] FROM [dbo].[DocumentRelations]');

EXEC (N'CREATE VIEW [dbo].[SerialNumberStock] AS
SELECT [IDSerialNumber], [IDTowaru] FROM [dbo].[SerialNumbers]');

-- Menu items are entered by the program itself (BudowanieMenu.UaktualnijGalazWBazie): the item is
-- looked up by name under its parent and added when missing, its visibility switched on.
EXEC (N'CREATE PROCEDURE [dbo].[UaktualnijElementMenu]
    @Nazwa nvarchar(255), @NazwaRodzic nvarchar(255), @Klasa nvarchar(255), @Zmienna nvarchar(255),
    @WartoscTrue nvarchar(255), @WartoscFalse nvarchar(255), @Warunek nvarchar(255), @Widocznosc bit
AS
BEGIN
    DECLARE @IDRodzica int;
    SELECT TOP 1 @IDRodzica = [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = @NazwaRodzic ORDER BY [IDMenu];
    IF EXISTS (SELECT 1 FROM [dbo].[Menu] WHERE [Zmienna] = @Zmienna AND [Klasa] = @Klasa)
        UPDATE [dbo].[Menu] SET [Nazwa] = @Nazwa, [IDRodzica] = @IDRodzica, [WartoscTrue] = @WartoscTrue,
            [WartoscFalse] = @WartoscFalse, [Warunek] = @Warunek, [Widocznosc] = @Widocznosc
        WHERE [Zmienna] = @Zmienna AND [Klasa] = @Klasa;
    ELSE
        INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc])
        VALUES (@IDRodzica, @Nazwa, @Klasa, @Zmienna, @WartoscTrue, @WartoscFalse, @Warunek, @Widocznosc);
END');

-- Invoices, payments, currencies and VAT (invoice values, corrections, advances, invoice generation)
-- Line values: net algorithm (Algorithm 0) rounds (PriceNet - Discount) * Quantity, brutto algorithm (1) rounds
-- the gross price less the discount grossed up; VAT of a rate is worked out from the rate's total, as on the
-- printed invoice. Foreign currency prices are used when the invoice is in a currency other than the default
-- and the caller does not force the base currency. The last bit argument is @ForceBaseCurrency everywhere.
EXEC (N'CREATE FUNCTION [dbo].[IsForeignCurrencyInvoice] (@InvID int, @DefaultCurrencyID int)
RETURNS bit
AS
BEGIN
    DECLARE @r bit = 0;
    IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID AND [IDCurrency] IS NOT NULL AND [IDCurrency] <> ISNULL(@DefaultCurrencyID, 0))
        SET @r = 1;
    RETURN @r;
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceForeignPrices] (@InvID int, @ForceBaseCurrency bit)
RETURNS bit
AS
BEGIN
    DECLARE @r bit = 0;
    DECLARE @def int;
    IF ISNULL(@ForceBaseCurrency, 0) = 0
    BEGIN
        SELECT @def = CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency'';
        SET @r = [dbo].[IsForeignCurrencyInvoice](@InvID, ISNULL(@def, 1));
    END
    RETURN @r;
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceGrossValueForIDVat] (@InvID int, @VatID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @alg int, @rate decimal(18,4), @foreign bit, @sum decimal(18,4);
    SELECT @alg = ISNULL([Algorithm], 0) FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID;
    SELECT @rate = ISNULL([Rate], 0) FROM [dbo].[VatRates] WHERE [IDVatRate] = @VatID;
    SET @rate = ISNULL(@rate, 0);
    SET @foreign = [dbo].[InvoiceForeignPrices](@InvID, @ForceBaseCurrency);
    IF @alg = 1
        SELECT @sum = SUM(ROUND((CASE WHEN @foreign = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], 0) ELSE ISNULL(l.[PriceGross], 0) END
                                 - ISNULL(l.[Discount], 0) * (100 + @rate) / 100) * ISNULL(l.[Quantity], 0), 2))
        FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvID AND ISNULL(l.[IDVat], -1) = ISNULL(@VatID, -1);
    ELSE
    BEGIN
        SELECT @sum = SUM(ROUND((CASE WHEN @foreign = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], 0) ELSE ISNULL(l.[PriceNet], 0) END
                                 - ISNULL(l.[Discount], 0)) * ISNULL(l.[Quantity], 0), 2))
        FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvID AND ISNULL(l.[IDVat], -1) = ISNULL(@VatID, -1);
        SET @sum = ISNULL(@sum, 0) + ROUND(ISNULL(@sum, 0) * @rate / 100, 2);
    END
    RETURN ISNULL(@sum, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceNetValueForIDVat] (@InvID int, @VatID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @alg int, @rate decimal(18,4), @foreign bit, @sum decimal(18,4);
    SELECT @alg = ISNULL([Algorithm], 0) FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID;
    SELECT @rate = ISNULL([Rate], 0) FROM [dbo].[VatRates] WHERE [IDVatRate] = @VatID;
    SET @rate = ISNULL(@rate, 0);
    SET @foreign = [dbo].[InvoiceForeignPrices](@InvID, @ForceBaseCurrency);
    IF @alg = 1
    BEGIN
        SET @sum = [dbo].[InvoiceGrossValueForIDVat](@InvID, @VatID, @ForceBaseCurrency);
        SET @sum = @sum - ROUND(@sum * @rate / (100 + @rate), 2);
    END
    ELSE
        SELECT @sum = SUM(ROUND((CASE WHEN @foreign = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], 0) ELSE ISNULL(l.[PriceNet], 0) END
                                 - ISNULL(l.[Discount], 0)) * ISNULL(l.[Quantity], 0), 2))
        FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvID AND ISNULL(l.[IDVat], -1) = ISNULL(@VatID, -1);
    RETURN ISNULL(@sum, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceVATValueForIDVat] (@InvID int, @VatID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN [dbo].[InvoiceGrossValueForIDVat](@InvID, @VatID, @ForceBaseCurrency) - [dbo].[InvoiceNetValueForIDVat](@InvID, @VatID, @ForceBaseCurrency);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceValue] (@InvID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @sum decimal(18,4);
    IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID AND [BlockValueCalc] = 1 AND [NetValue] IS NOT NULL)
        SELECT @sum = [NetValue] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID;
    ELSE
        SELECT @sum = SUM([dbo].[InvoiceNetValueForIDVat](@InvID, v.[IDVat], @ForceBaseCurrency))
        FROM (SELECT DISTINCT [IDVat] FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @InvID) v;
    RETURN ISNULL(@sum, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceGrossValue] (@InvID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @sum decimal(18,4);
    IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID AND [BlockValueCalc] = 1 AND [GrossValue] IS NOT NULL)
        SELECT @sum = [GrossValue] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvID;
    ELSE
        SELECT @sum = SUM([dbo].[InvoiceGrossValueForIDVat](@InvID, v.[IDVat], @ForceBaseCurrency))
        FROM (SELECT DISTINCT [IDVat] FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @InvID) v;
    RETURN ISNULL(@sum, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceVatValue] (@InvID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN [dbo].[InvoiceGrossValue](@InvID, @ForceBaseCurrency) - [dbo].[InvoiceValue](@InvID, @ForceBaseCurrency);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceElementGrossValue] (@ID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @inv int, @alg int, @rate decimal(18,4), @foreign bit, @r decimal(18,4);
    SELECT @inv = l.[IDInvoice], @rate = ISNULL(v.[Rate], 0) FROM [dbo].[InvoiceLines] l LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat] WHERE l.[IDInvoiceLine] = @ID;
    SELECT @alg = ISNULL([Algorithm], 0) FROM [dbo].[Invoices] WHERE [IDInvoice] = @inv;
    SET @foreign = [dbo].[InvoiceForeignPrices](@inv, @ForceBaseCurrency);
    SET @rate = ISNULL(@rate, 0);
    IF @alg = 1
        SELECT @r = ROUND((CASE WHEN @foreign = 1 THEN ISNULL([ForeignCurrencyPriceGross], 0) ELSE ISNULL([PriceGross], 0) END - ISNULL([Discount], 0) * (100 + @rate) / 100) * ISNULL([Quantity], 0), 2)
        FROM [dbo].[InvoiceLines] WHERE [IDInvoiceLine] = @ID;
    ELSE
    BEGIN
        SELECT @r = ROUND((CASE WHEN @foreign = 1 THEN ISNULL([ForeignCurrencyPriceNet], 0) ELSE ISNULL([PriceNet], 0) END - ISNULL([Discount], 0)) * ISNULL([Quantity], 0), 2)
        FROM [dbo].[InvoiceLines] WHERE [IDInvoiceLine] = @ID;
        SET @r = ISNULL(@r, 0) + ROUND(ISNULL(@r, 0) * @rate / 100, 2);
    END
    RETURN ISNULL(@r, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceElementNetValue] (@ID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @inv int, @alg int, @rate decimal(18,4), @foreign bit, @r decimal(18,4);
    SELECT @inv = l.[IDInvoice], @rate = ISNULL(v.[Rate], 0) FROM [dbo].[InvoiceLines] l LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat] WHERE l.[IDInvoiceLine] = @ID;
    SELECT @alg = ISNULL([Algorithm], 0) FROM [dbo].[Invoices] WHERE [IDInvoice] = @inv;
    SET @foreign = [dbo].[InvoiceForeignPrices](@inv, @ForceBaseCurrency);
    SET @rate = ISNULL(@rate, 0);
    IF @alg = 1
    BEGIN
        SET @r = [dbo].[InvoiceElementGrossValue](@ID, @ForceBaseCurrency);
        SET @r = @r - ROUND(@r * @rate / (100 + @rate), 2);
    END
    ELSE
        SELECT @r = ROUND((CASE WHEN @foreign = 1 THEN ISNULL([ForeignCurrencyPriceNet], 0) ELSE ISNULL([PriceNet], 0) END - ISNULL([Discount], 0)) * ISNULL([Quantity], 0), 2)
        FROM [dbo].[InvoiceLines] WHERE [IDInvoiceLine] = @ID;
    RETURN ISNULL(@r, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[InvoiceElementVatValue] (@ID int, @ForceBaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN [dbo].[InvoiceElementGrossValue](@ID, @ForceBaseCurrency) - [dbo].[InvoiceElementNetValue](@ID, @ForceBaseCurrency);
END');

-- The invoice a correction (of a correction ...) corrects in the first place: a corrected invoice keeps the
-- ID of its correction in IDCorrection.
EXEC (N'CREATE FUNCTION [dbo].[GetPrimaryCorrectedInvoice] (@InvoiceID int, @InvoiceType int)
RETURNS int
AS
BEGIN
    DECLARE @cur int = @InvoiceID, @src int, @n int = 0;
    WHILE @n < 100
    BEGIN
        SET @src = NULL;
        SELECT TOP 1 @src = [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @cur AND [IDInvoice] <> @cur;
        IF @src IS NULL BREAK;
        SET @cur = @src;
        SET @n = @n + 1;
    END
    IF @cur = @InvoiceID RETURN -1;
    RETURN @cur;
END');

-- Gross value, in the base currency, still to be paid on the account's sales invoices.
EXEC (N'CREATE FUNCTION [dbo].[GetUnpaidInvoicesGrossValue] (@AccountID int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @sum decimal(18,4);
    SELECT @sum = SUM([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) - ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = i.[IDInvoice]), 0))
    FROM [dbo].[Invoices] i
    WHERE i.[IDAccount] = @AccountID AND i.[IDInvoiceType] IN (17, 19, 22, 23) AND ISNULL(i.[Paid], 0) = 0;
    RETURN ISNULL(@sum, 0);
END');

-- Items, contractors, warehouses, libraries, dedicated columns.

-- Average purchase price of an item: its receipts (Operator 1) weighted by quantity, else the card price.
EXEC (N'CREATE FUNCTION [dbo].[ItemAvgPurchasePrice] (@ItemID int, @DataDo datetime)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Cena decimal(18,4);
    SELECT @Cena = SUM(e.[Ilosc] * e.[CenaJednostkowa]) / NULLIF(SUM(e.[Ilosc]), 0)
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
    WHERE e.[IDTowaru] = @ItemID AND k.[Operator] = 1 AND r.[Operator] = 1 AND (@DataDo IS NULL OR r.[Data] <= @DataDo);
    IF @Cena IS NULL
        SELECT @Cena = [CenaZakupu] FROM [dbo].[Towar] WHERE [IDTowaru] = @ItemID;
    RETURN ISNULL(@Cena, 0);
END');




-- Highest unit price of the item on documents of type @DocType from the last @Months months.
EXEC (N'CREATE FUNCTION [dbo].[ItemMaxPrice] (@ItemID int, @DocType int, @Months int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Cena decimal(18,4);
    SELECT @Cena = MAX(e.[CenaJednostkowa])
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDTowaru] = @ItemID AND r.[IDRodzajuRuchuMagazynowego] = @DocType AND r.[Data] >= DATEADD(month, -@Months, GETDATE());
    RETURN ISNULL(@Cena, 0);
END');

-- Quantity of the item on documents of type @DocType from the last @Days days.
EXEC (N'CREATE FUNCTION [dbo].[ItemQuantityForDocType1] (@ItemID int, @DocType int, @Days int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Ilosc decimal(18,4);
    SELECT @Ilosc = SUM(e.[Ilosc])
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDTowaru] = @ItemID AND r.[IDRodzajuRuchuMagazynowego] = @DocType AND r.[Data] >= DATEADD(day, -@Days, GETDATE());
    RETURN ISNULL(@Ilosc, 0);
END');


-- Quantity of the item held by reservations whose period meets [@Date, @EndDate] (@EndDate NULL: open end).
EXEC (N'CREATE FUNCTION [dbo].[ItemReservedAmount] (@ItemID int, @Date datetime, @EndDate datetime)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Ilosc decimal(18,4);
    SELECT @Ilosc = SUM(l.[Quantity])
    FROM [dbo].[ReservationLines] l JOIN [dbo].[Reservations] r ON r.[IDReservation] = l.[IDReservation]
    WHERE l.[IDItem] = @ItemID AND (@EndDate IS NULL OR r.[Date] <= @EndDate) AND (r.[EndDate] IS NULL OR r.[EndDate] >= @Date);
    RETURN ISNULL(@Ilosc, 0);
END');

-- Quantity of the item still to be delivered on open customer orders (ZO, type 15), as "Zamówione u odbiorcy"
-- counts it; with @IncludeProforma also on proformas (20) from which no sell document has been made.
EXEC (N'CREATE FUNCTION [dbo].[ItemOrderedAmount] (@ItemID int, @IncludeProforma bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Ilosc decimal(18,4);
    SELECT @Ilosc = SUM(l.[Quantity])
    FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
    WHERE @IncludeProforma = 1 AND i.[IDInvoiceType] = 20 AND l.[IDItem] = @ItemID
      AND NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r WHERE (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = 20 AND r.[IDType2] IN (17, 19, 22, 23))
                                                               OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = 20 AND r.[IDType1] IN (17, 19, 22, 23)));
    RETURN [dbo].[GetNotRealizedOrdersQuantities](@ItemID, 15, 2, 9) + ISNULL(@Ilosc, 0);
END');

-- Libraries (sets of items): how many whole sets the stock of their items makes, and their prices.
EXEC (N'CREATE FUNCTION [dbo].[LibAmountOnStock] (@LibID int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Ilosc decimal(18,4);
    SELECT @Ilosc = MIN(FLOOR([dbo].[ItemOnStock](eb.[IDTowaru]) / eb.[Ilosc]))
    FROM [dbo].[ElementBiblioteki] eb WHERE eb.[IDBiblioteki] = @LibID AND eb.[Ilosc] > 0;
    IF @Ilosc < 0 SET @Ilosc = 0;
    RETURN ISNULL(@Ilosc, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[LibPurchasePrice] (@LibID int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Cena decimal(18,4);
    SELECT @Cena = SUM(eb.[Ilosc] * ISNULL(eb.[CenaZakupu], t.[CenaZakupu]))
    FROM [dbo].[ElementBiblioteki] eb JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    WHERE eb.[IDBiblioteki] = @LibID;
    RETURN ISNULL(@Cena, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[LibSellPrice] (@LibID int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Cena decimal(18,4);
    SELECT @Cena = SUM(eb.[Ilosc] * ISNULL(eb.[Cena], t.[CenaSprzedazy]))
    FROM [dbo].[ElementBiblioteki] eb JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    WHERE eb.[IDBiblioteki] = @LibID;
    RETURN ISNULL(@Cena, 0);
END');

EXEC (N'CREATE FUNCTION [dbo].[LibValue] (@LibID int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Wartosc decimal(18,4);
    SELECT @Wartosc = SUM(eb.[Ilosc] * [dbo].[ItemAvgPurchasePrice](eb.[IDTowaru], NULL))
    FROM [dbo].[ElementBiblioteki] eb WHERE eb.[IDBiblioteki] = @LibID;
    RETURN ISNULL(@Wartosc, 0);
END');

-- Dedicated columns: a new column gets a DedykowanaKolumna row and a real column named
-- _<table>Temp<type><n> (n: next free number); Expression columns are computed columns. A column of
-- document lines (ElementRuchuMagazynowego) gets its copy in AssemblyLines under the same name.
EXEC (N'CREATE PROCEDURE [dbo].[AddDedicatedColumn]
    @TableName nvarchar(128), @Type nvarchar(50), @Name nvarchar(255), @Expression nvarchar(max) = NULL,
    @Precision int = 2, @MaxLength int = NULL, @IDDC int OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Column nvarchar(128), @SqlType nvarchar(200), @Nr int, @Sql nvarchar(max), @Seq int, @CompID int;
    SET @IDDC = -1;
    SET @Name = LTRIM(RTRIM(@Name));
    IF ISNULL(@Name, N'''') = N''''
    BEGIN
        RAISERROR(N''Nazwa kolumny dedykowanej nie może być pusta.'', 16, 1);
        RETURN 1;
    END
    IF OBJECT_ID(N''[dbo].'' + QUOTENAME(@TableName), N''U'') IS NULL
    BEGIN
        RAISERROR(N''Nieznana tabela kolumny dedykowanej: %s'', 16, 1, @TableName);
        RETURN 1;
    END
    IF EXISTS (SELECT 1 FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = @TableName AND [Nazwa] = @Name)
    BEGIN
        RAISERROR(N''Kolumna dedykowana o nazwie "%s" już istnieje.'', 16, 1, @Name);
        RETURN 1;
    END
    IF @Precision IS NULL OR @Precision < 0 SET @Precision = 2;
    IF @Precision > 10 SET @Precision = 10;
    SET @SqlType = CASE @Type
        WHEN N''String'' THEN N''nvarchar('' + CASE WHEN @MaxLength > 0 AND @MaxLength <= 4000 THEN CAST(@MaxLength AS nvarchar(10)) ELSE N''max'' END + N'')''
        WHEN N''Decimal'' THEN N''decimal(18, '' + CAST(@Precision AS nvarchar(10)) + N'')''
        WHEN N''Bool'' THEN N''bit''
        WHEN N''Date'' THEN N''datetime''
        WHEN N''Combo'' THEN N''nvarchar(255)''
        WHEN N''ComboDef'' THEN N''nvarchar(255)''
        WHEN N''Link'' THEN N''nvarchar(1000)''
        WHEN N''ItemLink'' THEN N''nvarchar(1000)''
        WHEN N''AccountLink'' THEN N''nvarchar(1000)''
        WHEN N''DocLink'' THEN N''nvarchar(1000)''
        WHEN N''Attachment'' THEN N''nvarchar(1000)''
        ELSE NULL END;
    IF @SqlType IS NULL AND (@Type <> N''Expression'' OR ISNULL(@Expression, N'''') = N'''')
    BEGIN
        RAISERROR(N''Nieobsługiwany typ kolumny dedykowanej: %s'', 16, 1, @Type);
        RETURN 1;
    END
    SET @Nr = 1;
    WHILE EXISTS (SELECT 1 FROM [dbo].[DedykowanaKolumna] WHERE [Kolumna] = N''_'' + @TableName + N''Temp'' + @Type + CAST(@Nr AS nvarchar(10)))
          OR COL_LENGTH(N''[dbo].'' + QUOTENAME(@TableName), N''_'' + @TableName + N''Temp'' + @Type + CAST(@Nr AS nvarchar(10))) IS NOT NULL
        SET @Nr = @Nr + 1;
    SET @Column = N''_'' + @TableName + N''Temp'' + @Type + CAST(@Nr AS nvarchar(10));
    IF @Type = N''Expression''
        SET @Sql = N''ALTER TABLE [dbo].'' + QUOTENAME(@TableName) + N'' ADD '' + QUOTENAME(@Column) + N'' AS ('' + @Expression + N'')'';
    ELSE
        SET @Sql = N''ALTER TABLE [dbo].'' + QUOTENAME(@TableName) + N'' ADD '' + QUOTENAME(@Column) + N'' '' + @SqlType + N'' NULL'';
    EXEC (@Sql);
    SELECT @Seq = ISNULL(MAX([Sequence]), 0) + 1 FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = @TableName;
    INSERT INTO [dbo].[DedykowanaKolumna] ([Kolumna], [Nazwa], [Typ], [Tabela], [Widocznosc], [Sequence], [Mandatory], [IsUnique], [IsLimited],
        [Precision], [MaxLength], [Flags])
    VALUES (@Column, @Name, @Type, @TableName, 1, @Seq, 0, 0, 0,
        CASE WHEN @Type = N''Decimal'' THEN @Precision ELSE NULL END,
        CASE WHEN @Type = N''String'' AND @MaxLength > 0 THEN @MaxLength ELSE NULL END, 0);
    SET @IDDC = CAST(SCOPE_IDENTITY() AS int);
    IF @TableName = N''ElementRuchuMagazynowego'' AND @Type <> N''Expression''
        AND NOT EXISTS (SELECT 1 FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = N''AssemblyLines'' AND [Nazwa] = @Name)
        EXEC [dbo].[AddDedicatedColumn] N''AssemblyLines'', @Type, @Name, NULL, @Precision, @MaxLength, @CompID OUTPUT;
    RETURN 0;
END');

-- Copies the values of the dedicated columns one row shares with another (same name and type) from the
-- source row to the target row; the tables may differ.
EXEC (N'CREATE PROCEDURE [dbo].[CopyDedicatedFields]
    @SrcTable nvarchar(128), @SrcTableIDColumn nvarchar(128), @SrcDocID int,
    @DstTable nvarchar(128), @DstTableIDColumn nvarchar(128), @DstDocID int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @LastID int, @DstCol nvarchar(128), @SrcCol nvarchar(128), @Set nvarchar(max), @Sql nvarchar(max);
    SET @LastID = 0;
    SET @Set = N'''';
    WHILE 1 = 1
    BEGIN
        SET @DstCol = NULL;
        SELECT TOP 1 @LastID = d.[ID], @DstCol = d.[Kolumna], @SrcCol = s.[Kolumna]
        FROM [dbo].[DedykowanaKolumna] d
        JOIN [dbo].[DedykowanaKolumna] s ON s.[Tabela] = @SrcTable AND s.[Nazwa] = d.[Nazwa] AND s.[Typ] = d.[Typ]
        WHERE d.[Tabela] = @DstTable AND d.[Typ] <> N''Expression'' AND d.[ID] > @LastID
        ORDER BY d.[ID];
        IF @DstCol IS NULL BREAK;
        SET @Set = @Set + CASE WHEN @Set = N'''' THEN N'''' ELSE N'', '' END
            + QUOTENAME(@DstCol) + N'' = (SELECT s.'' + QUOTENAME(@SrcCol) + N'' FROM [dbo].'' + QUOTENAME(@SrcTable)
            + N'' s WHERE s.'' + QUOTENAME(@SrcTableIDColumn) + N'' = @SrcID)'';
    END
    IF @Set <> N''''
    BEGIN
        SET @Sql = N''UPDATE [dbo].'' + QUOTENAME(@DstTable) + N'' SET '' + @Set + N'' WHERE '' + QUOTENAME(@DstTableIDColumn) + N'' = @DstID'';
        EXEC sp_executesql @Sql, N''@SrcID int, @DstID int'', @SrcDocID, @DstDocID;
    END
END');

-- Joins item @SrcItemID into @DstItemID: every document line, stock, library, price and discount entry
-- of the source item passes to the target item, then the source item is deleted. Items that are
-- components of one composite item (state 10), or a composite item and its component (state 11),
-- cannot be joined.
EXEC (N'CREATE PROCEDURE [dbo].[JoinItems] @SrcItemID int, @DstItemID int
AS
BEGIN
    SET NOCOUNT ON;
    IF @SrcItemID = @DstItemID RETURN 0;
    IF EXISTS (SELECT 1 FROM [dbo].[ItemComponents] a JOIN [dbo].[ItemComponents] b ON b.[IDItem] = a.[IDItem]
               WHERE a.[IDComponent] = @SrcItemID AND b.[IDComponent] = @DstItemID)
    BEGIN
        RAISERROR(N''Nie można łączyć towarów należących do tego samego towaru złożonego.'', 16, 10);
        RETURN 1;
    END
    IF EXISTS (SELECT 1 FROM [dbo].[ItemComponents]
               WHERE ([IDItem] = @SrcItemID AND [IDComponent] = @DstItemID) OR ([IDItem] = @DstItemID AND [IDComponent] = @SrcItemID))
    BEGIN
        RAISERROR(N''Nie można łączyć towarów z których jeden jest towarem złożonym, a drugi jego składową.'', 16, 11);
        RETURN 1;
    END
    BEGIN TRY
        BEGIN TRANSACTION;
        UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDTowaru] = @DstItemID WHERE [IDTowaru] = @SrcItemID;
        UPDATE [dbo].[SerialNumbers] SET [IDTowaru] = @DstItemID WHERE [IDTowaru] = @SrcItemID;
        UPDATE [dbo].[SerialNumbersDC] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[LotNrValues] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[InvoiceLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[OrderLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[ReservationLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[AssemblyLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[CustomDocumentLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[WeightDocumentLines] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        -- a library holding both items keeps one element with both quantities
        UPDATE d SET d.[Ilosc] = ISNULL(d.[Ilosc], 0) + ISNULL(s.[Ilosc], 0)
        FROM [dbo].[ElementBiblioteki] d JOIN [dbo].[ElementBiblioteki] s ON s.[IDBiblioteki] = d.[IDBiblioteki]
        WHERE d.[IDTowaru] = @DstItemID AND s.[IDTowaru] = @SrcItemID;
        DELETE FROM [dbo].[LibReplacements] WHERE [IDLibraryElement] IN (
            SELECT s.[IDElementuBiblioteki] FROM [dbo].[ElementBiblioteki] s
            WHERE s.[IDTowaru] = @SrcItemID AND EXISTS (SELECT 1 FROM [dbo].[ElementBiblioteki] d WHERE d.[IDBiblioteki] = s.[IDBiblioteki] AND d.[IDTowaru] = @DstItemID));
        DELETE s FROM [dbo].[ElementBiblioteki] s
        WHERE s.[IDTowaru] = @SrcItemID AND EXISTS (SELECT 1 FROM [dbo].[ElementBiblioteki] d WHERE d.[IDBiblioteki] = s.[IDBiblioteki] AND d.[IDTowaru] = @DstItemID);
        UPDATE [dbo].[ElementBiblioteki] SET [IDTowaru] = @DstItemID WHERE [IDTowaru] = @SrcItemID;
        DELETE FROM [dbo].[LibReplacements] WHERE [IDItem] = @SrcItemID
            AND [IDLibraryElement] IN (SELECT [IDLibraryElement] FROM [dbo].[LibReplacements] WHERE [IDItem] = @DstItemID);
        UPDATE [dbo].[LibReplacements] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        DELETE FROM [dbo].[LibReplacements] WHERE [IDItem] = @DstItemID
            AND [IDLibraryElement] IN (SELECT [IDElementuBiblioteki] FROM [dbo].[ElementBiblioteki] WHERE [IDTowaru] = @DstItemID);
        UPDATE [dbo].[ItemComponents] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[ItemComponents] SET [IDComponent] = @DstItemID WHERE [IDComponent] = @SrcItemID;
        DELETE FROM [dbo].[DiscountItems] WHERE [IDItem] = @SrcItemID
            AND [IDDiscount] IN (SELECT [IDDiscount] FROM [dbo].[DiscountItems] WHERE [IDItem] = @DstItemID);
        UPDATE [dbo].[DiscountItems] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        DELETE FROM [dbo].[PriceListItems] WHERE [IDItem] = @SrcItemID
            AND [IDPriceList] IN (SELECT [IDPriceList] FROM [dbo].[PriceListItems] WHERE [IDItem] = @DstItemID);
        UPDATE [dbo].[PriceListItems] SET [IDItem] = @DstItemID WHERE [IDItem] = @SrcItemID;
        DELETE FROM [dbo].[ItemPrices] WHERE [IDItem] = @SrcItemID;
        UPDATE [dbo].[Towar] SET [IDMaterialLibrary] = (SELECT [IDMaterialLibrary] FROM [dbo].[Towar] WHERE [IDTowaru] = @SrcItemID)
        WHERE [IDTowaru] = @DstItemID AND [IDMaterialLibrary] IS NULL;
        DELETE FROM [dbo].[Towar] WHERE [IDTowaru] = @SrcItemID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        DECLARE @Msg nvarchar(2048);
        SET @Msg = ERROR_MESSAGE();
        RAISERROR(@Msg, 16, 1);
        RETURN 1;
    END CATCH
    RETURN 0;
END');

-- Joins the accounts listed in dbo.Parameters under @Guid (IntParam) into @DstAccountID: their
-- documents, discounts, delivery addresses and supplied items pass to the target account, then the
-- joined accounts are deleted. The main company cannot be joined into another account.
EXEC (N'CREATE PROCEDURE [dbo].[JoinAccounts] @Guid nvarchar(50), @DstAccountID int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Src TABLE ([ID] int PRIMARY KEY);
    INSERT INTO @Src ([ID]) SELECT DISTINCT [IntParam] FROM [dbo].[Parameters]
    WHERE [GUID] = @Guid AND [IntParam] IS NOT NULL AND [IntParam] <> @DstAccountID;
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @DstAccountID)
    BEGIN
        RAISERROR(N''Kontrahent docelowy nie istnieje.'', 16, 1);
        RETURN 1;
    END
    IF EXISTS (SELECT 1 FROM [dbo].[Kontrahent] k JOIN @Src s ON s.[ID] = k.[IDKontrahenta] WHERE k.[CzyGlownaFirma] = 1)
    BEGIN
        RAISERROR(N''Nie można dołączyć głównej firmy do innego kontrahenta.'', 16, 2);
        RETURN 1;
    END
    BEGIN TRY
        BEGIN TRANSACTION;
        UPDATE [dbo].[RuchMagazynowy] SET [IDKontrahenta] = @DstAccountID WHERE [IDKontrahenta] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[Invoices] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[Orders] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[Reservations] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[CashDocuments] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[CustomDocuments] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[WeightDocuments] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[SupplyAddress] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[Towar] SET [IDDostawcy] = @DstAccountID WHERE [IDDostawcy] IN (SELECT [ID] FROM @Src);
        UPDATE [dbo].[Kontrahent] SET [IDPlatnikaVat] = @DstAccountID WHERE [IDPlatnikaVat] IN (SELECT [ID] FROM @Src);
        DELETE FROM [dbo].[DiscountAccounts] WHERE [IDAccount] IN (SELECT [ID] FROM @Src)
            AND [IDDiscount] IN (SELECT [IDDiscount] FROM [dbo].[DiscountAccounts] WHERE [IDAccount] = @DstAccountID);
        UPDATE [dbo].[DiscountAccounts] SET [IDAccount] = @DstAccountID WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        DELETE FROM [dbo].[AccountTemplatesSettings] WHERE [IDAccount] IN (SELECT [ID] FROM @Src);
        DELETE FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] IN (SELECT [ID] FROM @Src);
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        DECLARE @Msg nvarchar(2048);
        SET @Msg = ERROR_MESSAGE();
        RAISERROR(@Msg, 16, 1);
        RETURN 1;
    END CATCH
    RETURN 0;
END');

-- end of the item, contractor and warehouse objects (dedicated columns, libraries, discounts, joins)

-- Seed rows
INSERT INTO [dbo].[AssemblyState] ([Status], [IsBlocking], [IsFinishState], [IsDefault]) VALUES (N'W trakcie', 0, 0, 1);
INSERT INTO [dbo].[AssemblyState] ([Status], [IsBlocking], [IsFinishState], [IsDefault]) VALUES (N'Zakończona', 1, 1, 0);
INSERT INTO [dbo].[Languages] ([Code], [Description]) VALUES (N'PL', N'Polski');
INSERT INTO [dbo].[Languages] ([Code], [Description]) VALUES (N'EN', N'English');
INSERT INTO [dbo].[Rola] ([NazwaRoli]) VALUES (N'Administrator');
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) VALUES (NULL, N'Menu programu', N'frmMain', N'', N'true', N'false', N'', 1);
INSERT INTO [dbo].[Magazyn] ([Nazwa], [Symbol], [Hidden], [NegativeStock]) VALUES (N'Magazyn główny', N'MG', 0, 0);
INSERT INTO [dbo].[Uzytkownik] ([IDRoli], [NazwaUzytkownika], [Login], [Haslo], [Aktywny], [IDLanguage], [IDDefaultWarehouse], [EmailUserSpecificSettings]) VALUES (1, N'Administrator', N'admin', NULL, 1, 1, 1, 0);
INSERT INTO [dbo].[UprawnieniaDoMagazynow] ([IDUzytkownika], [IDMagazynu], [Uprawniony]) VALUES (1, 1, 1);
INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (N'szt.', 1);
INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (N'kg', 0);
INSERT INTO [dbo].[JednostkaMiary] ([Nazwa], [CzyDomyslna]) VALUES (N'm', 0);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'23%', N'Stawka podstawowa', 23, 1, 0);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'8%', N'Stawka obniżona', 8, 0, 0);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'5%', N'Stawka obniżona', 5, 0, 0);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'0%', N'Stawka zerowa', 0, 0, 0);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'zw', N'Zwolniona', 0, 0, 1);
INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (N'np', N'Nie podlega', 0, 0, 2);
INSERT INTO [dbo].[Currencies] ([Name], [ShortName], [NameNominative], [PartName], [NamePluralGenitive], [NamePluralNominative], [PartNamePluralNominative], [PartNamePluralGenitive], [Symbol]) VALUES (N'złoty', N'PLN', N'złoty', N'grosz', N'złotych', N'złote', N'grosze', N'groszy', N'zł');
INSERT INTO [dbo].[Currencies] ([Name], [ShortName], [NameNominative], [PartName], [NamePluralGenitive], [NamePluralNominative], [PartNamePluralNominative], [PartNamePluralGenitive], [Symbol]) VALUES (N'euro', N'EUR', N'euro', N'cent', N'euro', N'euro', N'centy', N'centów', N'€');
INSERT INTO [dbo].[Currencies] ([Name], [ShortName], [NameNominative], [PartName], [NamePluralGenitive], [NamePluralNominative], [PartNamePluralNominative], [PartNamePluralGenitive], [Symbol]) VALUES (N'dolar amerykański', N'USD', N'dolar', N'cent', N'dolarów', N'dolary', N'centy', N'centów', N'$');
INSERT INTO [dbo].[PaymentTypes] ([Name], [IsDefault], [Days], [IsCash]) VALUES (N'gotówka', 1, 0, 1);
INSERT INTO [dbo].[PaymentTypes] ([Name], [IsDefault], [Days], [IsCash]) VALUES (N'przelew', 0, 14, 0);
INSERT INTO [dbo].[PaymentTypes] ([Name], [IsDefault], [Days], [IsCash]) VALUES (N'karta', 0, 0, 0);
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'PL', N'Polska');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'AT', N'Austria');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'BE', N'Belgia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'BG', N'Bułgaria');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'HR', N'Chorwacja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'CY', N'Cypr');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'CZ', N'Czechy');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'DK', N'Dania');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'EE', N'Estonia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'FI', N'Finlandia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'FR', N'Francja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'DE', N'Niemcy');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'GR', N'Grecja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'HU', N'Węgry');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'IE', N'Irlandia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'IT', N'Włochy');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'LV', N'Łotwa');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'LT', N'Litwa');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'LU', N'Luksemburg');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'MT', N'Malta');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'NL', N'Holandia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'PT', N'Portugalia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'RO', N'Rumunia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'SK', N'Słowacja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'SI', N'Słowenia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'ES', N'Hiszpania');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'SE', N'Szwecja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'GB', N'Wielka Brytania');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'NO', N'Norwegia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'CH', N'Szwajcaria');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'IS', N'Islandia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'LI', N'Liechtenstein');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'UA', N'Ukraina');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'BY', N'Białoruś');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'RU', N'Rosja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'MD', N'Mołdawia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'RS', N'Serbia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'TR', N'Turcja');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'US', N'Stany Zjednoczone');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'CA', N'Kanada');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'CN', N'Chiny');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'JP', N'Japonia');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'KR', N'Korea Południowa');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'IN', N'Indie');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'VN', N'Wietnam');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'IL', N'Izrael');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'AE', N'Zjednoczone Emiraty Arabskie');
INSERT INTO [dbo].[Kraj] ([Kod], [Nazwa]) VALUES (N'AU', N'Australia');
INSERT INTO [dbo].[Kontrahent] ([Nazwa], [Uwagi], [CzyFirma], [CzyGlownaFirma], [Odbiorca], [Dostawca], [Pracownik], [Archiwalny], [IDPaymentType]) VALUES (N'Moja firma', N'__Firma', 1, 1, 0, 0, 0, 0, 1);
SET IDENTITY_INSERT [dbo].[RodzajRuchuMagazynowego] ON;
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (1, N'Przyjęcie zewnętrzne', N'PZ', N'Przyjęcie zewnętrzne', 1, 3, 2, N'PZ/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (2, N'Wydanie zewnętrzne', N'WZ', N'Wydanie zewnętrzne', -1, 3, 4, N'WZ/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (3, N'Zwrot do dostawcy', N'PZk', N'Zwrot do dostawcy', -1, 3, 2, N'PZk/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (4, N'Zwrot od odbiorcy', N'WZk', N'Zwrot od odbiorcy', 1, 3, 4, N'WZk/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (5, N'Remanent', N'R', N'Remanent', 0, 3, 0, N'R/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (6, N'Korekta', N'K', N'Korekta', 0, 3, 0, N'K/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (7, N'Arkusz spisowy', N'AS', N'Arkusz spisowy', 0, 3, 0, N'AS/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (8, N'Przecena', N'P', N'Przecena', 0, 3, 0, N'P/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (9, N'Przesunięcie międzymagazynowe', N'MM', N'Przesunięcie międzymagazynowe', 0, 3, 0, N'MM/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (10, N'Rozchód wewnętrzny', N'RW', N'Rozchód wewnętrzny', -1, 3, 8, N'RW/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (11, N'Przychód wewnętrzny', N'PW', N'Przychód wewnętrzny', 1, 3, 8, N'PW/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (12, N'Bilans otwarcia', N'BO', N'Bilans otwarcia', 1, 3, 0, N'BO/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (13, N'Kompletacja', N'KM', N'Kompletacja', 0, 4, 0, N'KM/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (14, N'Zamówienie do dostawcy', N'ZD', N'Zamówienie do dostawcy', 0, 5, 2, N'ZD/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (15, N'Zamówienie od odbiorcy', N'ZO', N'Zamówienie od odbiorcy', 0, 5, 4, N'ZO/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (16, N'Oferta', N'OF', N'Oferta', 0, 5, 4, N'OF/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (17, N'Faktura VAT', N'FV', N'Faktura VAT', 0, 6, 4, N'FV/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (18, N'Korekta faktury', N'FK', N'Korekta faktury', 0, 7, 4, N'FK/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (19, N'Paragon', N'PAR', N'Paragon', 0, 6, 4, N'PAR/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (20, N'Faktura proforma', N'PRO', N'Faktura proforma', 0, 6, 4, N'PRO/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (21, N'Kasa przyjmie', N'KP', N'Kasa przyjmie', 0, 8, 14, N'KP/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (22, N'Faktura zaliczkowa', N'FZ', N'Faktura zaliczkowa', 0, 6, 4, N'FZ/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (23, N'Faktura zaliczkowa końcowa', N'FZk', N'Faktura zaliczkowa końcowa', 0, 6, 4, N'FZk/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (24, N'Kasa wyda', N'KW', N'Kasa wyda', 0, 8, 14, N'KW/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (25, N'Wypożyczenie', N'WY', N'Wypożyczenie', -1, 3, 4, N'WY/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (26, N'Zwrot wypożyczenia', N'ZW', N'Zwrot wypożyczenia', 1, 3, 4, N'ZW/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (27, N'Zmiana lokalizacji', N'ZL', N'Zmiana lokalizacji', 0, 3, 0, N'ZL/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (28, N'Rezerwacja', N'RZ', N'Rezerwacja', 0, 5, 4, N'RZ/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (29, N'Bank przyjmie', N'BP', N'Bank przyjmie', 0, 8, 14, N'BP/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (30, N'Bank wyda', N'BW', N'Bank wyda', 0, 8, 14, N'BW/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (31, N'Korekta paragonu', N'ParK', N'Korekta paragonu', 0, 7, 4, N'ParK/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (32, N'Kwit wagowy', N'KWag', N'Kwit wagowy', 0, 3, 6, N'KWag/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (33, N'Zmiana numerów serii', N'ZNS', N'Zmiana numerów serii', 0, 3, 0, N'ZNS/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (34, N'Dokument dedykowany', N'DD', N'Dokument dedykowany', 0, 3, 14, N'DD/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (-17, N'Faktura zakupowa', N'FVZ', N'Faktura zakupowa', 0, 6, 2, N'FVZ/$/yyyy', -1, -1, 0, 1);
INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([IDRodzajuRuchuMagazynowego], [Nazwa], [ShortName], [DbName], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate], [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique]) VALUES (-18, N'Korekta faktury zakupowej', N'FKZ', N'Korekta faktury zakupowej', 0, 7, 2, N'FKZ/$/yyyy', -1, -1, 0, 1);
SET IDENTITY_INSERT [dbo].[RodzajRuchuMagazynowego] OFF;
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'EMPTY', N'(brak)', N'(none)');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'CODE', N'Kod kreskowy', N'Barcode');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'NAME', N'Nazwa towaru', N'Item name');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'QTY', N'Ilość', N'Quantity');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'PRICE', N'Cena', N'Price');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'LOCATION', N'Lokalizacja', N'Location');
INSERT INTO [dbo].[TerminalFields] ([FieldCode], [FieldName], [FieldNameEN]) VALUES (N'EXPIRY', N'Data ważności', N'Expiry date');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'RunWithWizard', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'MiejscaCeny', N'2');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'MiejscaSumy', N'2');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'MiejscaIlosci', N'2');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'Dostawcy', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'Odbiorcy', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'Pracownicy', N'Nie');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'DefaultCurrency', N'1');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'UseVAT', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'PricesMode', N'Netto');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'InvoiceAlgorithm', N'Netto');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'Logging', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'WidocznoscCen', N'Tak');
INSERT INTO [dbo].[Ustawienia] ([Nazwa], [Wartosc]) VALUES (N'CenaJakoMarza', N'Tak');
-- Orders, rental, reservations, weight and custom documents (functions and procedures)
-- Quantity of an order line realized so far: the larger of what warehouse documents and what
-- invoices linked to the line carry (a WZ made from an invoice links both to the same line).
EXEC (N'CREATE FUNCTION [dbo].[OrderLineRealization] (@IDOrderLine int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Wh decimal(18,4), @Inv decimal(18,4);
    SELECT @Wh = ISNULL(SUM(ABS(ISNULL([Ilosc], 0))), 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDOrderLine] = @IDOrderLine;
    SELECT @Inv = ISNULL(SUM(ISNULL([Quantity], 0)), 0) FROM [dbo].[InvoiceLines] WHERE [IDOrderLine] = @IDOrderLine;
    RETURN CASE WHEN @Inv > @Wh THEN @Inv ELSE @Wh END;
END');

EXEC (N'CREATE FUNCTION [dbo].[OrderLineToBeRealised] (@IDOrderLine int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Qty decimal(18,4);
    SELECT @Qty = ISNULL([Quantity], 0) - [dbo].[OrderLineRealization]([IDOrderLine])
    FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @IDOrderLine AND [IDItem] IS NOT NULL;
    RETURN CASE WHEN ISNULL(@Qty, 0) > 0 THEN @Qty ELSE 0 END;
END');

-- Net value of an order; @BaseCurrency = 0 gives it in the order''s own currency.
EXEC (N'CREATE FUNCTION [dbo].[OrderValue] (@IDOrder int, @BaseCurrency bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Foreign bit = 0;
    IF @BaseCurrency = 0 AND EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder AND [IDCurrency] IS NOT NULL
        AND [IDCurrency] <> ISNULL((SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency''), [IDCurrency]))
        SET @Foreign = 1;
    RETURN (SELECT ISNULL(SUM(ISNULL([Quantity], 0) * ISNULL(CASE WHEN @Foreign = 1 THEN [ForeignCurrencyPriceNet] ELSE [PriceNet] END, 0)), 0)
        FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder AND [IDItem] IS NOT NULL);
END');

EXEC (N'CREATE FUNCTION [dbo].[OrderGrossValue] (@IDOrder int, @BaseCurrency bit)
RETURNS decimal(18,2)
AS
BEGIN
    DECLARE @Foreign bit = 0;
    IF @BaseCurrency = 0 AND EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder AND [IDCurrency] IS NOT NULL
        AND [IDCurrency] <> ISNULL((SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency''), [IDCurrency]))
        SET @Foreign = 1;
    RETURN (SELECT ISNULL(SUM(ROUND(ISNULL([Quantity], 0) * ISNULL(CASE WHEN @Foreign = 1 THEN [ForeignCurrencyPriceGross] ELSE [PriceGross] END, 0), 2)), 0)
        FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder AND [IDItem] IS NOT NULL);
END');

-- Quantity of an item still to come on open orders of one type, counting as realization the
-- warehouse documents of the two given types (0 = none) made from the order lines.
EXEC (N'CREATE FUNCTION [dbo].[GetNotRealizedOrdersQuantities] (@ItemID int, @OrderType int, @RealizationType1 int, @RealizationType2 int)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @Result decimal(18,4);
    SELECT @Result = ISNULL(SUM(CASE WHEN x.[Qty] > x.[Done] THEN x.[Qty] - x.[Done] ELSE 0 END), 0)
    FROM (SELECT ISNULL(l.[Quantity], 0) AS [Qty],
            ISNULL((SELECT SUM(ABS(ISNULL(e.[Ilosc], 0)))
                FROM [dbo].[ElementRuchuMagazynowego] e
                JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                WHERE e.[IDOrderLine] = l.[IDOrderLine] AND r.[IDRodzajuRuchuMagazynowego] IN (@RealizationType1, @RealizationType2)), 0) AS [Done]
        FROM [dbo].[OrderLines] l
        JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
        LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
        WHERE l.[IDItem] = @ItemID AND o.[IDOrderType] = @OrderType
          AND ISNULL(s.[IsArchive], 0) = 0 AND (ISNULL(s.[SetUpAction], 0) & 256) = 0) x;
    RETURN @Result;
END');

-- Net weight of a weight ticket: the lines' net weights, or gross less tare while it has none.
EXEC (N'CREATE FUNCTION [dbo].[CalculateWeightNet] (@IDWeightDocument int)
RETURNS decimal(18,4)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocument] = @IDWeightDocument)
        RETURN (SELECT ISNULL(SUM(ISNULL([Weight], 0)), 0) FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocument] = @IDWeightDocument);
    RETURN (SELECT ISNULL([WeightGross], 0) - ISNULL([WeightTare], 0) FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @IDWeightDocument);
END');
-- Users, roles and rights, menu, settings, logs (SQL scripts of this area)
-- Table written by the program's own transaction tests (Tests.insert.sql, Tests.longInsert.sql).
CREATE TABLE [dbo].[Tests] (
    [IDTest] int IDENTITY(1,1) NOT NULL,
    [Text] nvarchar(max) NULL,
    [Date] datetime NULL,
    CONSTRAINT [PK_Tests] PRIMARY KEY ([IDTest])
);

-- A role's right to a menu entry (frmRole): the stored row is updated, or added when missing.
EXEC (N'CREATE PROCEDURE [dbo].[UaktualnijUprawnienieRoli]
    @IDMenu int, @IDRoli int, @Wartosc bit
AS
BEGIN
    IF EXISTS (SELECT 1 FROM [dbo].[UprawnienieRoli] WHERE [IDMenu] = @IDMenu AND [IDRoli] = @IDRoli)
        UPDATE [dbo].[UprawnienieRoli] SET [Wartosc] = @Wartosc WHERE [IDMenu] = @IDMenu AND [IDRoli] = @IDRoli;
    ELSE
        INSERT INTO [dbo].[UprawnienieRoli] ([IDRoli], [IDMenu], [Wartosc], [DedicatedPermissions])
        VALUES (@IDRoli, @IDMenu, @Wartosc, 0);
END');

-- Keyboard events that can carry a shortcut (MenuDataObject.EventRefreshView etc.); type 3 =
-- ActiveEvenIfNotVisible, Keys.F5 = 116.
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc], [TypSkrotu], [Skrot]) VALUES (NULL, N'Odśwież widok', N'Events', N'EVENT.RefreshView', N'', N'', N'', 1, 3, 116);
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc], [TypSkrotu], [Skrot]) VALUES (NULL, N'Akcja domyślna okna', N'Events', N'EVENT.DefaultAction', N'', N'', N'', 1, 3, 0);
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc], [TypSkrotu], [Skrot]) VALUES (NULL, N'Druga akcja domyślna okna', N'Events', N'EVENT.DefaultAction2', N'', N'', N'', 1, 3, 0);

-- Main window entries (frmMain menu and toolbar), as BudowanieMenu.UaktualnijMenuWBazie enters them:
-- name without '&', variable <control>.Visible, parent by its variable; toolbar buttons under 'Pasek
-- narzędzi' (separators not shown in the rights tree). Rights and shortcuts hang on these rows.
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Program', N'frmMain', N'plikToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Otwórz magazyn...', N'frmMain', N'otwórzMagazynToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Archiwizacja (utworzenie kopii zapasowej)', N'frmMain', N'utwórzkopięDanychToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dearchiwizacja (odtworzenie danych)', N'frmMain', N'przywróćBackupToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Integrator', N'frmMain', N'mnuIntegratorSelvaRio.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Ustawienia', N'frmMain', N'ustawieniaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kreator ustawień', N'frmMain', N'mnuWizard.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'plikToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zakończ', N'frmMain', N'zakończToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Dokumenty', N'frmMain', N'magazynToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Przyjęcia na magazyn (PZ)', N'frmMain', N'dostawyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wydania z magazynu (WZ)', N'frmMain', N'sprzedażToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zwroty do dostawcy (Korekta PZ)', N'frmMain', N'zwrotyDostawcówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zwroty od odbiorcy (Korekta WZ)', N'frmMain', N'zwrotyOdbiorcówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Korekty stanu magazynu', N'frmMain', N'korektyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Przesunięcia międzymagazynowe (MM)', N'frmMain', N'przesunięciemiędzymagazynoweMMToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zmiana lokalizacji (ZL)', N'frmMain', N'mnuLocationChangeDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zmiana numeru serii (ZNS)', N'frmMain', N'mnuBatchNrChangeDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Przeceny', N'frmMain', N'przecenaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Przychody wewnętrzne (PW)', N'frmMain', N'przychódWewnętrznyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Rozchody wewnętrzne (RW)', N'frmMain', N'rozchódWewnętrznyRWToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kompletacje', N'frmMain', N'kompletacjaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Remanent', N'frmMain', N'remementToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Utwórz nowy remanent', N'frmMain', N'utworzNowyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Bilans otwarcia', N'frmMain', N'remanentycałkowiteToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Remanenty archiwalne', N'frmMain', N'remanentyCzęścioweToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Arkusze spisowe', N'frmMain', N'arkuszeSpisoweToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wydruk pustych arkuszy spisowych', N'frmMain', N'mnuEmptyInventorySheetsPrintout.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'remementToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Spis z natury', N'frmMain', N'mnuPhysicalInventoryReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kreator zamówień do dostawcy', N'frmMain', N'mnuWizardZD.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zamówienia do dostawcy', N'frmMain', N'mnuSupplierOrders.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Oferty', N'frmMain', N'mnuOffers.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zamówienia od odbiorcy', N'frmMain', N'mnuReceiverOrders.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury', N'frmMain', N'mnuInvoices.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury proforma', N'frmMain', N'mnuProforma.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury korygujące', N'frmMain', N'mnuInvoiceCorrections.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kreator faktur', N'frmMain', N'mnuInvoiceWizard.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Paragony', N'frmMain', N'mnuReceipts.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Paragony korygujące', N'frmMain', N'mnuReceiptCorrections.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury zaliczkowe', N'frmMain', N'mnuAdvanceInvoices.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury zakupowe', N'frmMain', N'mnuPurchaseInvoices.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Faktury korygujące zakupowe', N'frmMain', N'mnuPurchaseInvoiceCorrections.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dokumenty wagowe', N'frmMain', N'mnuWeightDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Komunikaty PEF', N'frmMain', N'mnuPefMessages.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Import dokumentów', N'frmMain', N'mnuDocImport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Import faktur z JPK', N'frmMain', N'mnuImportInvoicesFromJPK.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'magazynToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Eksport do Comarch™ Optima', N'frmMain', N'mnuExportToOptima.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuExportToOptima.Visible' ORDER BY [IDMenu]), N'Faktury', N'frmMain', N'mnuExportInvoicesToOptima.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuExportToOptima.Visible' ORDER BY [IDMenu]), N'Ruchy magazynowe', N'frmMain', N'mnuExportDocumentsToOptima.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Towary', N'frmMain', N'towaryToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kartoteka towarów', N'frmMain', N'kartotekaTowarówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Grupy towarów', N'frmMain', N'mnuGrupyTowarow.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Grupy kosztów', N'frmMain', N'mnuGrupyKosztow.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Jednostki Miary', N'frmMain', N'mnuJednostkiMiary.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Biblioteki towarów', N'frmMain', N'bibliotekiTowarowToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zaawansowane szukanie towarów', N'frmMain', N'mnuObrerenAdvanceItemSearch.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kopiuj z innego magazynu', N'frmMain', N'importujTowaryToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Importuj z Excela', N'frmMain', N'importujZExcelaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Importuj produkty z surowcami', N'frmMain', N'mnuImportProductsWithMaterials.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Importuj towary ze stanami', N'frmMain', N'mnuImportArticlesWithStock.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wyszukiwanie', N'frmMain', N'znajdźTowarToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Historia towaru', N'frmMain', N'historiaTowaruToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Historia  numerów seryjnych', N'frmMain', N'mnuSerialHistory.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Edytor etykiet', N'frmMain', N'mnuEdytorEtykiet.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Rodzaje transportu', N'frmMain', N'mnuRodzajeTransportu.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lokalizacje magazynowe', N'frmMain', N'mnuWarehouseLocations.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Stawki VAT', N'frmMain', N'mnuVatRates.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Rabaty', N'frmMain', N'mnuDiscounts.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kursy walut', N'frmMain', N'mnuCurrencyRates.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Cenniki', N'frmMain', N'mnuPriceLists.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiadomienia', N'frmMain', N'mnuNotifications.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'towaryToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Numery serii', N'frmMain', N'mnuBatchNumbers.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Raporty', N'frmMain', N'raportyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dokumenty w aktywnym magazynie', N'frmMain', N'dokumentyWTymMagazynieToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dokumenty we wszystkich magazynach', N'frmMain', N'dokumentyZWszystkichMagazynówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport faktur w rozbiciu na stawki VAT', N'frmMain', N'mnuInvoiceSellReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Stany w aktywnym magazynie', N'frmMain', N'stanMagazynuToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Stany w aktywnym magazynie szczegółowo', N'frmMain', N'stanySzczegolowoToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Stany we wszystkich magazynach', N'frmMain', N'stanyMagazynówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Daty ważności towaru', N'frmMain', N'mnuDatyWaznosci.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zmiana wartości magazynu', N'frmMain', N'mnuWarehouseValueChangeReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Stany z analizą zamówień', N'frmMain', N'mnuOrdersAnalysis.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Towary dla kontrahenta', N'frmMain', N'towaryDlaKonrahentaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Towary dla typu i grupy', N'frmMain', N'zestawienieIlościowePrzesunięćToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista towarów na zamówieniach', N'frmMain', N'mnuArticlesForOrders.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista towarów na fakturach', N'frmMain', N'mnuArticlesOnInvoices.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista towarów na dokumentach Zmiana Lokalizacji', N'frmMain', N'mnuItemsOnLocatioonShiftDocs.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista towarów dla transportu', N'frmMain', N'mnuArticlesForTransport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Obrót towarami', N'frmMain', N'mnuIloscIwartosc.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wiekowanie towarów', N'frmMain', N'mnuArticlesAging.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport nieaktywnych towarów', N'frmMain', N'mnuInactiveArticles.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zysk ze sprzedaży - lista towarów', N'frmMain', N'mnuZyskTowary.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zysk ze sprzedaży - lista dokumentów', N'frmMain', N'mnuZyskDokumenty.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zysk ze sprzedaży dla faktur', N'frmMain', N'mnuInvoiceSaleProfitReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Szczegółowy raport przesunięć', N'frmMain', N'szczegółowyRaportPrzesunięćToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Czas pracy nad kompletacją', N'frmMain', N'tsmAssemblyReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Szczegółowy raport numerów seryjnych', N'frmMain', N'snReportToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport numerów seryjnych na stanie', N'frmMain', N'raportNumerówSeryjnychNaStanieToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Różnice pomiędzy przychodami i rozchodami', N'frmMain', N'mnuRaportZaokraglen.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiązania pomiędzy przychodami a rozchodami towarów', N'frmMain', N'mnuReceivedIssuedDetailedReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiązania FV - WZ', N'frmMain', N'mnuRelationsFVWZReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiązania WZ - FV', N'frmMain', N'mnuRelationsWZFVReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiązania ZO - WZ - FV szczegółowo', N'frmMain', N'mnuRelationsZOWZFVDetailed.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Powiązania FVZ - PZ - WZ szczegółowo', N'frmMain', N'mnuFvzPzWzRelationsReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Niezrealizowane towary na zamówieniach', N'frmMain', N'mnuNotRealizedItemsOnOrders.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Niewykorzystane numery dokumentów', N'frmMain', N'mnuNumerationLeaks.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport zapotrzebowania na surowce', N'frmMain', N'mnuDemandReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport załadunków', N'frmMain', N'mnuGalberaReportZaladunki.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport akordu', N'frmMain', N'mnuGalberaRaportAkordu.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport intrastat', N'frmMain', N'mnuGalberaIntrastat.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raport zakupów', N'frmMain', N'mnuGalberaPurchaseReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Raporty dedykowane', N'frmMain', N'mnuDedicatedReports.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuDedicatedReports.Visible' ORDER BY [IDMenu]), N'Zarządzaj raportami dedykowanymi', N'frmMain', N'mnuManageDedicatedReports.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuDedicatedReports.Visible' ORDER BY [IDMenu]), N'Kreator raportów dedykowanych', N'frmMain', N'mnuDedicatedReportWizard.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'raportyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Generuj Jednolity Plik Kontrolny', N'frmMain', N'mnuGenerateJPK.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuGenerateJPK.Visible' ORDER BY [IDMenu]), N'JPK Magazyn', N'frmMain', N'mnuGenerateJPKWarehouse.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuGenerateJPK.Visible' ORDER BY [IDMenu]), N'JPK Faktury', N'frmMain', N'mnuGenerateJPKInvoices.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuGenerateJPK.Visible' ORDER BY [IDMenu]), N'JPK Vat', N'frmMain', N'mnuGenerateJPKVat.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Kontrahenci', N'frmMain', N'kontrahenciToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dostawcy', N'frmMain', N'dostawcyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Odbiorcy', N'frmMain', N'odbiorcyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Pracownicy', N'frmMain', N'pracownicyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Historia kontrahenta', N'frmMain', N'historiakontrahentówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Bilans kontrahenta', N'frmMain', N'mnuBilansKontrahenta.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Importuj z Excela', N'frmMain', N'importZExcelaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'kontrahenciToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Obroty dla kontrahentów', N'frmMain', N'mnuRevenueReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Wypożyczalnia', N'frmMain', N'mnuRental.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Wypożyczenia', N'frmMain', N'mnuRentalDocs.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Zwroty', N'frmMain', N'mnuRentReturnDocs.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Kreator Faktury z Wypożyczeń', N'frmMain', N'mnuInvoiceFromRentalsWizard.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Statusy wypożyczeń', N'frmMain', N'mnuStatuses.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Jednostki rozliczeniowe', N'frmMain', N'mnuRentalUnits.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Raport wypożyczonych towarów', N'frmMain', N'mnuRentedItemsReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Stany z uwzględnieniem wypożyczeń', N'frmMain', N'mnuOnStockRentalReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Raport powiązań Wypożyczenia - Zwroty', N'frmMain', N'mnuRentalRelations.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Raport wypożyczeń w rozbiciu na towary', N'frmMain', N'mnuReturnedItemsReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Historia wypożyczeń', N'frmMain', N'mnuRentalHistoryReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuRental.Visible' ORDER BY [IDMenu]), N'Szczegóły faktury z wypożyczeń', N'frmMain', N'mnuRentalInvoicingDetailsReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Rezerwacje', N'frmMain', N'mnuReservations.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuReservations.Visible' ORDER BY [IDMenu]), N'Rezerwacje (RZ)', N'frmMain', N'mnuReservationDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuReservations.Visible' ORDER BY [IDMenu]), N'Raport zarezerwowanych towarów', N'frmMain', N'mnuReservedItemsReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Płatności', N'frmMain', N'mnuPayments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Ewidencja płatności', N'frmMain', N'mnuPaymentRecords.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Kasa przyjmie', N'frmMain', N'mnuCashDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Kasa wyda', N'frmMain', N'mnuCashPayments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Bank przyjmie', N'frmMain', N'mnuBankReceipt.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Bank wyda', N'frmMain', N'mnuBankDisbursement.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Import płatności z pliku MT940', N'frmMain', N'mnuImportMt940.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mnuPayments.Visible' ORDER BY [IDMenu]), N'Raport kasowy', N'frmMain', N'mnuCashReport.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Użytkownicy', N'frmMain', N'użytkownicyToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Utwórz nowego użytkownika', N'frmMain', N'utwórzNowegoUżytkownikaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zmień hasło', N'frmMain', N'edytujUżytkownikaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista Użytkowników', N'frmMain', N'listaUżytkownikówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Role', N'frmMain', N'roleToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wyloguj', N'frmMain', N'wylogujToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zaloguj', N'frmMain', N'zalogujToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Aktywni użytkownicy', N'frmMain', N'mnuAktywniUzytkownicy.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zablokowane dokumenty', N'frmMain', N'mnuLocks.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Lista wysłanych wiadomości e-mail', N'frmMain', N'mnuSentMails.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dziennik zdarzeń', N'frmMain', N'mnuLogs.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'użytkownicyToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Dostosuj', N'frmMain', N'mnuCustomizeUI.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Pomoc', N'frmMain', N'pomocToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Zdalna pomoc techniczna', N'frmMain', N'mnuTeamViewer.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Instrukcja', N'frmMain', N'instrukcjaToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Pytania i odpowiedzi', N'frmMain', N'pytaniaIOdpowiedziToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Kontrola i naprawa danych programu', N'frmMain', N'kontrolaINaprawaStanówTowarówToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Optymalizacja bazy danych', N'frmMain', N'mnuDbOptimize.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Archiwizacja dokumentów', N'frmMain', N'mnuArchivizeDocuments.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Wyślij bazę do producenta', N'frmMain', N'mnuSendDBToUs.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Przywrócenie domyślnych szablonów wydruku', N'frmMain', N'mnuRestorePrintLayouts.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Funkcje dedykowane', N'frmMain', N'mnuFunkcjeDedykowane.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Klawisze skrótów', N'frmMain', N'mnuShortcuts.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'O Programie', N'frmMain', N'oProgramieToolStripMenuItem.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'pomocToolStripMenuItem.Visible' ORDER BY [IDMenu]), N'Eksport do Optima', N'frmMain', N'mnuExportToOptimaBelbevik.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Nazwa] = N'Menu programu' AND [IDRodzica] IS NULL ORDER BY [IDMenu]), N'Pasek narzędzi', N'frmMain', N'mainToolbar.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Otwórz magazyn', N'frmMain', N'btnOtworzMagazyn.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Wyszukiwanie', N'frmMain', N'btnWyszukiwanie.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Kartoteka towarów', N'frmMain', N'btnKartotekaTowarow.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator1)', N'frmMain', N'toolStripSeparator1.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy dokument PZ', N'frmMain', N'btnNowyPZ.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy dokument WZ', N'frmMain', N'btnNowyWZ.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Korekta PZ', N'frmMain', N'btnNowaKPZ.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Korekta WZ', N'frmMain', N'btnNowaKWZ.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa korekta stanu magazynu', N'frmMain', N'btnNowaKorekta.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowe przesunięcie międzymagazynowe (MM)', N'frmMain', N'btnNowyMM.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa przecena', N'frmMain', N'btnNowaPrzecena.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy przychód wewnętrzny PW', N'frmMain', N'btnNowyPW.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy rozchód wewnętrzny RW', N'frmMain', N'btnNowyRW.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy remanent', N'frmMain', N'btnRemanent.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator2)', N'frmMain', N'toolStripSeparator2.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Zamówienie do dostawcy', N'frmMain', N'tsbSuppOrder.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Oferta', N'frmMain', N'tsbOffer.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Zamówienie od odbiorcy', N'frmMain', N'tsbRecOrder.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator5)', N'frmMain', N'toolStripSeparator5.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa faktura proforma', N'frmMain', N'btnNewProforma.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Kreator faktur', N'frmMain', N'btnSellDocumentWizard.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa faktura', N'frmMain', N'btnNewInvoice.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa faktura korygująca', N'frmMain', N'btnNewInvoiceCorr.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy paragon', N'frmMain', N'btnNewReceipt.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator7)', N'frmMain', N'toolStripSeparator7.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowe Wypożyczenie', N'frmMain', N'btnNewRentalDocument.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowy Zwrot Wypożyczenia', N'frmMain', N'btnNewRentRenturnDocument.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator10)', N'frmMain', N'toolStripSeparator10.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Nowa rezerwacja', N'frmMain', N'btnNewReservation.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Separator (toolStripSeparator14)', N'frmMain', N'toolStripSeparator14.Visible', N'true', N'false', N'', 0;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Historia towarów', N'frmMain', N'btnHistoriaTowaru.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Stan magazynu w dniu', N'frmMain', N'btnStanMagazynu.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Daty ważności towaru', N'frmMain', N'btnDatyWaznosci.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Wyniki', N'frmMain', N'btnZysk.Visible', N'true', N'false', N'', 1;
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc]) SELECT (SELECT TOP 1 [IDMenu] FROM [dbo].[Menu] WHERE [Klasa] = N'frmMain' AND [Zmienna] = N'mainToolbar.Visible' ORDER BY [IDMenu]), N'Ustawienia', N'frmMain', N'btnUstawienia.Visible', N'true', N'false', N'', 1;

-- Operations on the warehouse documents that the code checks by name (OperationNames: "Dodaj PZ", "Edytuj PZ",
-- "Usuń PZ", …), under the document's menu entry; the edit entry names the editor window and the type, where the
-- role window offers the editor's per-control rights.
INSERT INTO [dbo].[Menu] ([IDRodzica], [Nazwa], [Klasa], [Zmienna], [WartoscTrue], [WartoscFalse], [Warunek], [Widocznosc])
SELECT p.[IDMenu], o.[Op] + N' ' + d.[Skrot], CASE WHEN o.[Op] <> N'Edytuj' THEN N'frmDocuments' WHEN d.[Skrot] = N'KM' THEN N'frmAssembly' ELSE N'frmDocumentEdit' END, N'', N'', N'', d.[Typ], 1
FROM (VALUES (N'dostawyToolStripMenuItem.Visible', N'PZ', N'Przyjęcie zewnętrzne'), (N'sprzedażToolStripMenuItem.Visible', N'WZ', N'Wydanie zewnętrzne'),
             (N'zwrotyDostawcówToolStripMenuItem.Visible', N'kPZ', N'Zwrot do dostawcy'), (N'zwrotyOdbiorcówToolStripMenuItem.Visible', N'kWZ', N'Zwrot od odbiorcy'),
             (N'korektyToolStripMenuItem.Visible', N'Korektę', N'Korekta'), (N'przecenaToolStripMenuItem.Visible', N'Przecenę', N'Przecena'),
             (N'przesunięciemiędzymagazynoweMMToolStripMenuItem.Visible', N'MM', N'Przesunięcie międzymagazynowe'),
             (N'przychódWewnętrznyToolStripMenuItem.Visible', N'PW', N'Przychód wewnętrzny'), (N'rozchódWewnętrznyRWToolStripMenuItem.Visible', N'RW', N'Rozchód wewnętrzny'),
             (N'kompletacjaToolStripMenuItem.Visible', N'KM', N'Kompletacja')) d([Zmienna], [Skrot], [Typ])
INNER JOIN [dbo].[Menu] p ON p.[Klasa] = N'frmMain' AND p.[Zmienna] = d.[Zmienna]
CROSS JOIN (VALUES (N'Dodaj'), (N'Edytuj'), (N'Usuń')) o([Op]);

-- Document archiving: dbo.DoArchiveData moves documents dated before a day into the Archived_* tables.
-- Rows of @Table whose @KeyColumn is listed under @KeysGUID (Parameters.IntParam) moved to Archived_<@Table>,
-- tagged with @ArchiveID: every column the two tables share (dedicated columns included) is copied.
EXEC (N'CREATE PROCEDURE [dbo].[ArchiveRows] @Table nvarchar(128), @KeyColumn nvarchar(128), @KeysGUID nvarchar(50), @ArchiveID int
AS
BEGIN
    DECLARE @Cols nvarchar(max), @Col nvarchar(128), @Sql nvarchar(max);
    SET @Cols = N'''';
    DECLARE curArchiveRows CURSOR LOCAL FOR
        SELECT a.[COLUMN_NAME] FROM [INFORMATION_SCHEMA].[COLUMNS] a
        WHERE a.[TABLE_NAME] = N''Archived_'' + @Table AND a.[COLUMN_NAME] <> N''IDArchiveData''
          AND EXISTS (SELECT 1 FROM [INFORMATION_SCHEMA].[COLUMNS] b WHERE b.[TABLE_NAME] = @Table AND b.[COLUMN_NAME] = a.[COLUMN_NAME])
        ORDER BY a.[ORDINAL_POSITION];
    OPEN curArchiveRows;
    FETCH NEXT FROM curArchiveRows INTO @Col;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @Cols = @Cols + CASE WHEN @Cols = N'''' THEN N'''' ELSE N'', '' END + QUOTENAME(@Col);
        FETCH NEXT FROM curArchiveRows INTO @Col;
    END
    CLOSE curArchiveRows;
    DEALLOCATE curArchiveRows;
    SET @Sql = N''INSERT INTO [dbo].'' + QUOTENAME(N''Archived_'' + @Table) + N'' ([IDArchiveData], '' + @Cols + N'') SELECT @ArchiveID, '' + @Cols
        + N'' FROM [dbo].'' + QUOTENAME(@Table) + N'' WHERE '' + QUOTENAME(@KeyColumn) + N'' IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @KeysGUID); ''
        + N''DELETE FROM [dbo].'' + QUOTENAME(@Table) + N'' WHERE '' + QUOTENAME(@KeyColumn) + N'' IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @KeysGUID);'';
    EXEC sp_executesql @Sql, N''@ArchiveID int, @KeysGUID nvarchar(50)'', @ArchiveID, @KeysGUID;
END');

-- Archives the documents dated before @CutOffDate (the day itself stays, as the form asks). @Type is a bit mask: 1 warehouse documents,
-- 2 orders and offers, 4 invoices. Warehouse documents: per warehouse an opening balance (BO, number @BoNumber/<archive>,
-- dated the cut-off day) takes over what the archived receipts still hold, with their prices, batches, expiry dates,
-- locations and serial numbers, and the later issues taken from those receipts are pointed at its lines; then the
-- documents with their lines, rental and assembly rows move to the archive. The relations of archived documents
-- move to Archived_DocumentRelations. @ArchiveID: the new ArchiveData row.
EXEC (N'CREATE PROCEDURE [dbo].[DoArchiveData] @Type int, @CutOffDate datetime, @BoNumber nvarchar(255), @UserID int, @ArchiveID int OUTPUT
AS
BEGIN
    DECLARE @End datetime, @Docs nvarchar(50), @Els nvarchar(50), @Keys nvarchar(50), @War int, @BO int, @Dlv int, @Left decimal(18,4), @NewEl int;
    SET @End = DATEADD(day, DATEDIFF(day, 0, @CutOffDate), 0);
    SET @Docs = CAST(NEWID() AS nvarchar(50));
    SET @Els = CAST(NEWID() AS nvarchar(50));
    SET @Keys = CAST(NEWID() AS nvarchar(50));
    DECLARE @Arch TABLE ([ID] int, [Kind] int);
    BEGIN TRY
        BEGIN TRANSACTION;
        INSERT INTO [dbo].[ArchiveData] ([Date], [IDUser], [DateTo]) VALUES (GETDATE(), @UserID, @CutOffDate);
        SET @ArchiveID = CAST(SCOPE_IDENTITY() AS int);

        IF (@Type & 1) <> 0
        BEGIN
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam]) SELECT @Docs, [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [Data] < @End;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Els, e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
            WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            INSERT INTO @Arch ([ID], [Kind]) SELECT [IntParam], 1 FROM [dbo].[Parameters] WHERE [GUID] = @Docs;

            DECLARE curArchiveWarehouses CURSOR LOCAL FOR
                SELECT DISTINCT m.[IDMagazynu] FROM [dbo].[RuchMagazynowy] m
                WHERE m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs) AND m.[IDMagazynu] IS NOT NULL;
            OPEN curArchiveWarehouses;
            FETCH NEXT FROM curArchiveWarehouses INTO @War;
            WHILE @@FETCH_STATUS = 0
            BEGIN
                SET @BO = NULL;
                DECLARE curArchiveDeliveries CURSOR LOCAL FOR
                    SELECT d.[IDElementuRuchuMagazynowego],
                           ABS(d.[Ilosc]) - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]
                                                      AND z.[IDElementuWZ] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els)), 0)
                    FROM [dbo].[ElementRuchuMagazynowego] d JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
                    WHERE m.[IDMagazynu] = @War AND d.[Ilosc] * m.[Operator] > 0
                      AND m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs)
                    ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego];
                OPEN curArchiveDeliveries;
                FETCH NEXT FROM curArchiveDeliveries INTO @Dlv, @Left;
                WHILE @@FETCH_STATUS = 0
                BEGIN
                    IF @Left > 0
                    BEGIN
                        IF @BO IS NULL
                        BEGIN
                            EXEC [dbo].[CreateDocument] @End, NULL, 12, @War, NULL, NULL, @UserID, NULL, NULL, @BO OUTPUT;
                            UPDATE [dbo].[RuchMagazynowy] SET [NrDokumentu] = @BoNumber + N''/'' + CAST(@ArchiveID AS nvarchar(10)), [Operator] = 1, [AcceptedDate] = GETDATE()
                            WHERE [IDRuchuMagazynowego] = @BO;
                        END
                        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [NumerSerii], [DataWaznosci],
                            [IDWarehouseLocation], [Jednostka], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
                        SELECT @BO, d.[IDTowaru], @Left, d.[CenaJednostkowa], d.[NumerSerii], d.[DataWaznosci], d.[IDWarehouseLocation], d.[Jednostka], @UserID, @UserID, 0, GETDATE(), GETDATE()
                        FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] = @Dlv;
                        SET @NewEl = CAST(SCOPE_IDENTITY() AS int);
                        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
                        SELECT @NewEl, s.[IDTowaru], s.[Number] FROM [dbo].[SerialNumbers] s
                        WHERE s.[IDElementuRuchuMagazynowego] = @Dlv
                          AND (SELECT SUM(CASE WHEN e.[Ilosc] * m.[Operator] > 0 THEN 1 WHEN e.[Ilosc] * m.[Operator] < 0 THEN -1 ELSE 0 END)
                               FROM [dbo].[SerialNumbers] s2
                               JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s2.[IDElementuRuchuMagazynowego]
                               JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                               WHERE s2.[Number] = s.[Number] AND s2.[IDTowaru] = s.[IDTowaru] AND m.[IDMagazynu] = @War
                                 AND e.[IDElementuRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els)) > 0;
                        UPDATE [dbo].[ZaleznosciPZWZ] SET [IDElementuPZ] = @NewEl
                        WHERE [IDElementuPZ] = @Dlv AND [IDElementuWZ] NOT IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els);
                        UPDATE [dbo].[ElementRuchuMagazynowego]
                        SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = @NewEl), 0)
                        WHERE [IDElementuRuchuMagazynowego] = @NewEl;
                    END
                    FETCH NEXT FROM curArchiveDeliveries INTO @Dlv, @Left;
                END
                CLOSE curArchiveDeliveries;
                DEALLOCATE curArchiveDeliveries;
                FETCH NEXT FROM curArchiveWarehouses INTO @War;
            END
            CLOSE curArchiveWarehouses;
            DEALLOCATE curArchiveWarehouses;

            DELETE FROM [dbo].[ZaleznosciPZWZ]
            WHERE [IDElementuWZ] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els)
               OR [IDElementuPZ] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els);

            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Keys, [IDRentalDocumentLine] FROM [dbo].[RentalDocumentLines]
            WHERE [IDRelatedDocumentLine] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Els);
            EXEC [dbo].[ArchiveRows] N''RentalDocumentLines'', N''IDRentalDocumentLine'', @Keys, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Keys;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Keys, [IDRentalDocument] FROM [dbo].[RentalDocuments]
            WHERE [IDDocument] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            EXEC [dbo].[ArchiveRows] N''RentalDocuments'', N''IDRentalDocument'', @Keys, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Keys;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Keys, l.[IDAssemblyLine] FROM [dbo].[AssemblyLines] l JOIN [dbo].[Assembly] a ON a.[IDAssembly] = l.[IDAssembly]
            WHERE a.[DocumentID] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            EXEC [dbo].[ArchiveRows] N''AssemblyLines'', N''IDAssemblyLine'', @Keys, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Keys;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Keys, [IDAssembly] FROM [dbo].[Assembly] WHERE [DocumentID] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            EXEC [dbo].[ArchiveRows] N''Assembly'', N''IDAssembly'', @Keys, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Keys;
            EXEC [dbo].[ArchiveRows] N''ElementRuchuMagazynowego'', N''IDElementuRuchuMagazynowego'', @Els, @ArchiveID;
            EXEC [dbo].[ArchiveRows] N''RuchMagazynowy'', N''IDRuchuMagazynowego'', @Docs, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] IN (@Docs, @Els);
        END

        IF (@Type & 2) <> 0
        BEGIN
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam]) SELECT @Docs, [IDOrder] FROM [dbo].[Orders] WHERE [Date] < @End;
            INSERT INTO @Arch ([ID], [Kind]) SELECT [IntParam], 2 FROM [dbo].[Parameters] WHERE [GUID] = @Docs;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Els, [IDOrderLine] FROM [dbo].[OrderLines] WHERE [IDOrder] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            EXEC [dbo].[ArchiveRows] N''OrderLines'', N''IDOrderLine'', @Els, @ArchiveID;
            EXEC [dbo].[ArchiveRows] N''Orders'', N''IDOrder'', @Docs, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] IN (@Docs, @Els);
        END

        IF (@Type & 4) <> 0
        BEGIN
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam]) SELECT @Docs, [IDInvoice] FROM [dbo].[Invoices] WHERE [InvoiceDate] < @End;
            INSERT INTO @Arch ([ID], [Kind]) SELECT [IntParam], 4 FROM [dbo].[Parameters] WHERE [GUID] = @Docs;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
            SELECT @Els, [IDInvoiceLine] FROM [dbo].[InvoiceLines] WHERE [IDInvoice] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @Docs);
            EXEC [dbo].[ArchiveRows] N''InvoiceLines'', N''IDInvoiceLine'', @Els, @ArchiveID;
            EXEC [dbo].[ArchiveRows] N''Invoices'', N''IDInvoice'', @Docs, @ArchiveID;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] IN (@Docs, @Els);
        END

        INSERT INTO [dbo].[Parameters] ([GUID], [IntParam])
        SELECT @Keys, r.[ID] FROM [dbo].[DocumentRelations] r
        LEFT JOIN [dbo].[RodzajRuchuMagazynowego] k1 ON k1.[IDRodzajuRuchuMagazynowego] = r.[IDType1]
        LEFT JOIN [dbo].[RodzajRuchuMagazynowego] k2 ON k2.[IDRodzajuRuchuMagazynowego] = r.[IDType2]
        WHERE EXISTS (SELECT 1 FROM @Arch a WHERE a.[ID] = r.[ID1] AND a.[Kind] =
                        CASE WHEN ISNULL(k1.[IDParent], r.[IDType1]) IN (17, 18, 19, 20, 22, 23, 31, -17, -18) THEN 4
                             WHEN ISNULL(k1.[IDParent], r.[IDType1]) IN (14, 15, 16) THEN 2
                             WHEN ISNULL(k1.[IDParent], r.[IDType1]) IN (21, 24, 28, 29, 30, 32, 34) THEN 0 ELSE 1 END)
           OR EXISTS (SELECT 1 FROM @Arch a WHERE a.[ID] = r.[ID2] AND a.[Kind] =
                        CASE WHEN ISNULL(k2.[IDParent], r.[IDType2]) IN (17, 18, 19, 20, 22, 23, 31, -17, -18) THEN 4
                             WHEN ISNULL(k2.[IDParent], r.[IDType2]) IN (14, 15, 16) THEN 2
                             WHEN ISNULL(k2.[IDParent], r.[IDType2]) IN (21, 24, 28, 29, 30, 32, 34) THEN 0 ELSE 1 END);
        EXEC [dbo].[ArchiveRows] N''DocumentRelations'', N''ID'', @Keys, @ArchiveID;
        DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Keys;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @ArchiveID = -1;
        THROW;
    END CATCH
END');


-- Warehouse documents, stock, serial numbers, assembly, locations
-- 1 when the movements of document @DocID (of warehouse @WarehouseID, dated @Date) no longer count in the stock on
-- @DataMax (NULL: all dates): an approved opening balance (type 12, Operator 1) defines the warehouse''s stock anew, cutting
-- off its documents dated before or at the latest one on or before @DataMax, other than that balance itself.
EXEC (N'CREATE FUNCTION [dbo].[OBCutOff] (@DocID int, @WarehouseID int, @Date datetime, @DataMax datetime)
RETURNS bit
AS
BEGIN
    DECLARE @BO int, @BODate datetime;
    SELECT TOP 1 @BO = [IDRuchuMagazynowego], @BODate = [Data] FROM [dbo].[RuchMagazynowy]
    WHERE [IDRodzajuRuchuMagazynowego] = 12 AND [Operator] = 1 AND [IDMagazynu] = @WarehouseID AND (@DataMax IS NULL OR [Data] <= @DataMax)
    ORDER BY [Data] DESC, [IDRuchuMagazynowego] DESC;
    RETURN CASE WHEN @BO IS NOT NULL AND @BO <> @DocID AND @Date <= @BODate THEN 1 ELSE 0 END;
END');

EXEC (N'CREATE FUNCTION [dbo].[DeliveryRemaining] (@IDElementuPZ int, @DataMax datetime)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT e.[Ilosc] FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = @IDElementuPZ), 0)
         - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z
                   JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
                   WHERE z.[IDElementuPZ] = @IDElementuPZ AND m.[Data] <= @DataMax), 0)
END');

EXEC (N'CREATE FUNCTION [dbo].[IloscTowaru] (@IDTowaru int, @DataMin datetime, @DataMax datetime, @IDMagazynu int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT SUM(e.[Ilosc] * m.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] e
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                   JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                   WHERE e.[IDTowaru] = @IDTowaru AND (@DataMin IS NULL OR m.[Data] >= @DataMin) AND (@DataMax IS NULL OR m.[Data] <= @DataMax)
                     AND (@IDMagazynu IS NULL OR m.[IDMagazynu] = @IDMagazynu)
                     AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0), 0)
END');

-- Stock value of one document line, signed as it moves the stock: receipts at their own price, issues at
-- the price of the deliveries they were taken from (ZaleznosciPZWZ); a part not linked to any delivery
-- keeps the line's own price.
EXEC (N'CREATE FUNCTION [dbo].[ElementStockValue] (@ElementID int, @Sign int)
RETURNS decimal(18,7)
AS
BEGIN
    DECLARE @Qty decimal(18,4), @Price decimal(18,7), @LQty decimal(18,4), @LVal decimal(18,7);
    SELECT @Qty = ISNULL([Ilosc], 0) * @Sign, @Price = ISNULL([CenaJednostkowa], 0)
    FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ElementID;
    IF @Qty >= 0
        RETURN @Qty * @Price;
    SELECT @LQty = SUM(z.[Ilosc]), @LVal = SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0))
    FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
    WHERE z.[IDElementuWZ] = @ElementID;
    RETURN -(ISNULL(@LVal, 0) + (-@Qty - ISNULL(@LQty, 0)) * @Price);
END');

EXEC (N'CREATE FUNCTION [dbo].[WartoscTowaru] (@IDTowaru int, @DataMax datetime, @IDMagazynu int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], m.[Operator])) FROM [dbo].[ElementRuchuMagazynowego] e
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                   JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                   WHERE e.[IDTowaru] = @IDTowaru AND (@DataMax IS NULL OR m.[Data] <= @DataMax)
                     AND (@IDMagazynu IS NULL OR m.[IDMagazynu] = @IDMagazynu)
                     AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0), 0)
END');

EXEC (N'CREATE FUNCTION [dbo].[ItemOnStock] (@IDTowaru int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT SUM(e.[Ilosc] * m.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] e
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                   JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                   WHERE e.[IDTowaru] = @IDTowaru AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], NULL) = 0), 0)
END');

EXEC (N'CREATE FUNCTION [dbo].[ItemOnStockValue] (@IDTowaru int)
RETURNS decimal(18,4)
AS
BEGIN
    RETURN ISNULL((SELECT SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], m.[Operator])) FROM [dbo].[ElementRuchuMagazynowego] e
                   JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                   JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                   WHERE e.[IDTowaru] = @IDTowaru AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], NULL) = 0), 0)
END');

EXEC (N'CREATE FUNCTION [dbo].[StanyWDniu] (@DataMax datetime)
RETURNS TABLE
AS
RETURN (
    SELECT e.[IDTowaru], m.[IDMagazynu], SUM(e.[Ilosc] * m.[Operator]) AS [ilosc],
           SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], m.[Operator])) AS [wartosc]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
    WHERE m.[Data] <= @DataMax AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
    GROUP BY e.[IDTowaru], m.[IDMagazynu]
    HAVING SUM(e.[Ilosc] * m.[Operator]) > 0
)');

EXEC (N'CREATE FUNCTION [dbo].[StanySzczegolowo] (@DataMax datetime)
RETURNS TABLE
AS
RETURN (SELECT * FROM (
    SELECT d.[IDElementuRuchuMagazynowego] AS [IDElementuPZ], d.[IDTowaru], m.[IDMagazynu], m.[NrDokumentu], m.[Data] AS [DataDokumentu],
           d.[NumerSerii], d.[DataWaznosci], d.[CenaJednostkowa], d.[IDWarehouseLocation],
           d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z
                               JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
                               JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
                               WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND wm.[Data] <= @DataMax), 0) AS [ilosc]
    FROM [dbo].[ElementRuchuMagazynowego] d
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = d.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
    WHERE m.[Operator] = 1 AND d.[Ilosc] > 0 AND m.[Data] <= @DataMax AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
) s WHERE s.[ilosc] > 0)');

-- Links an issuing line (WZ, RW, MM source, negative correction/assembly line) to the deliveries it
-- takes its goods from: the deliveries given in dbo.Parameters under @ParamGUID (IntParam = delivery
-- line, DecParam = quantity), or else the oldest deliveries first. Without enough stock it raises
-- state 64 with the item's ID unless the warehouse allows negative stock.
EXEC (N'CREATE PROCEDURE [dbo].[AllocateIssueElement] @ElementID int, @ParamGUID nvarchar(50) = NULL
AS
BEGIN
    DECLARE @ItemID int, @Qty decimal(18,4), @WarID int, @Date datetime, @LocID int, @Left decimal(18,4), @Dlv int, @Avail decimal(18,4), @Neg bit, @Service int;
    SELECT @ItemID = e.[IDTowaru], @Qty = ABS(ISNULL(e.[Ilosc], 0)), @WarID = m.[IDMagazynu], @Date = m.[Data], @LocID = e.[IDWarehouseLocation]
    FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDElementuRuchuMagazynowego] = @ElementID;
    UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @ElementID), 0)
    FROM [dbo].[ElementRuchuMagazynowego] d
    WHERE d.[IDElementuRuchuMagazynowego] IN (SELECT [IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @ElementID);
    DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @ElementID;
    SELECT @Service = ISNULL([Usluga], 0) FROM [dbo].[Towar] WHERE [IDTowaru] = @ItemID;
    IF ISNULL(@Service, 0) <> 0 RETURN;
    IF @ParamGUID IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Parameters] WHERE [GUID] = @ParamGUID)
    BEGIN
        INSERT INTO [dbo].[ZaleznosciPZWZ] ([IDElementuPZ], [IDElementuWZ], [Ilosc])
        SELECT p.[IntParam], @ElementID, p.[DecParam] FROM [dbo].[Parameters] p
        JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = p.[IntParam] JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
        WHERE p.[GUID] = @ParamGUID AND p.[DecParam] > 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0;
        SET @Left = 0;
    END
    ELSE
    BEGIN
        SET @Left = @Qty;
        WHILE @Left > 0
        BEGIN
            SET @Dlv = NULL;
            SELECT TOP 1 @Dlv = d.[IDElementuRuchuMagazynowego],
                   @Avail = d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
            FROM [dbo].[ElementRuchuMagazynowego] d
            JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
            WHERE d.[IDTowaru] = @ItemID AND m.[IDMagazynu] = @WarID AND m.[Operator] = 1 AND d.[Ilosc] > 0 AND m.[Data] <= @Date
              AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0
              AND d.[IDElementuRuchuMagazynowego] <> @ElementID
              AND (@LocID IS NULL OR d.[IDWarehouseLocation] = @LocID)
              AND d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0) > 0
            ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego];
            IF @Dlv IS NULL BREAK;
            IF @Avail > @Left SET @Avail = @Left;
            INSERT INTO [dbo].[ZaleznosciPZWZ] ([IDElementuPZ], [IDElementuWZ], [Ilosc]) VALUES (@Dlv, @ElementID, @Avail);
            SET @Left = @Left - @Avail;
        END
    END
    SELECT @Neg = ISNULL([NegativeStock], 0) FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarID;
    IF @Left > 0 AND ISNULL(@Neg, 0) = 0
    BEGIN
        DECLARE @Msg nvarchar(50);
        SET @Msg = CAST(@ItemID AS nvarchar(50));
        RAISERROR(@Msg, 12, 64);
        RETURN;
    END
    UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
    FROM [dbo].[ElementRuchuMagazynowego] d
    WHERE d.[IDElementuRuchuMagazynowego] IN (SELECT [IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @ElementID);
END');

-- Serial numbers on stock: per number, item and warehouse, +1 for each line that brings the number in
-- and -1 for each line that takes it out, up to @MaxDate.
EXEC (N'CREATE FUNCTION [dbo].[SNStock] (@MaxDate datetime)
RETURNS TABLE
AS
RETURN (
    SELECT s.[Number], e.[IDTowaru], m.[IDMagazynu],
           SUM(CASE WHEN e.[Ilosc] * m.[Operator] > 0 THEN 1 WHEN e.[Ilosc] * m.[Operator] < 0 THEN -1 ELSE 0 END) AS [Cnt],
           MAX(CASE WHEN e.[Ilosc] * m.[Operator] > 0 THEN e.[IDElementuRuchuMagazynowego] END) AS [IDElementuPZ],
           MAX(s.[IDSerialNumber]) AS [IDSerialNumber]
    FROM [dbo].[SerialNumbers] s
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE m.[Data] <= @MaxDate AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @MaxDate) = 0
    GROUP BY s.[Number], e.[IDTowaru], m.[IDMagazynu]
)');

-- Document links, warehouse document acceptance, stocktaking, opening balance, warehouse clearing
-- Links two documents (any pair of types); the caller checks first that the link is not there yet.
EXEC (N'CREATE PROCEDURE [dbo].[CreateRelation] @ID1 int, @IDType1 int, @ID2 int, @IDType2 int
AS
BEGIN
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2]) VALUES (@ID1, @IDType1, @ID2, @IDType2);
END');

-- Removes every link of one document, on either side.
EXEC (N'CREATE PROCEDURE [dbo].[DropRelation] @ID int, @IDType int
AS
BEGIN
    DELETE FROM [dbo].[DocumentRelations]
    WHERE ([ID1] = @ID AND [IDType1] = @IDType) OR ([ID2] = @ID AND [IDType2] = @IDType);
END');

-- Sign a warehouse document carries in RuchMagazynowy.Operator once it is accepted: its base type's
-- operator, -1 for an MM source and +1 for an MM destination (listed in PrzesunieciaMM), +1 for the
-- documents with signed quantities (correction, repricing, assembly, location and series change).
EXEC (N'CREATE FUNCTION [dbo].[WarehouseDocumentSign] (@DocID int, @DocType int)
RETURNS int
AS
BEGIN
    DECLARE @Base int, @Op int;
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]), @Op = ISNULL([Operator], 0)
    FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @DocType;
    SET @Base = ISNULL(@Base, @DocType);
    SELECT @Op = ISNULL([Operator], @Op) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @Base;
    IF @Base = 9
        SET @Op = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoDo] = @DocID) THEN 1 ELSE -1 END;
    ELSE IF @Base IN (6, 8, 13, 27, 33)
        SET @Op = 1;
    RETURN ISNULL(@Op, 0);
END');

-- Older entry point for a new warehouse document (kept for the program''s own tests).
EXEC (N'CREATE PROCEDURE [dbo].[UtworzRuchMagazynowy] @Data datetime, @Uwagi nvarchar(max), @IDRodzajuRuchuMagazynowego int, @IDMagazynu int,
    @NrDokumentu nvarchar(255), @IDKontrahenta int, @ID int OUTPUT
AS
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDKontrahenta], [IDCompany], [Data], [NrDokumentu], [Uwagi],
        [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
    SELECT @IDRodzajuRuchuMagazynowego, @IDMagazynu, @IDKontrahenta, (SELECT [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @IDMagazynu),
        ISNULL(@Data, GETDATE()), @NrDokumentu, @Uwagi, 0, GETDATE(), GETDATE(), 0, 0;
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
    UPDATE [dbo].[RuchMagazynowy] SET [Operator] = [dbo].[WarehouseDocumentSign](@ID, @IDRodzajuRuchuMagazynowego) WHERE [IDRuchuMagazynowego] = @ID;
END');

-- Older entry point for a document line: an issuing line is linked to the oldest deliveries.
EXEC (N'CREATE PROCEDURE [dbo].[UtworzElement] @IDRuchuMagazynowego int, @IDTowaru int, @Ilosc decimal(18,4), @CenaJednostkowa decimal(18,4),
    @Uwagi nvarchar(max), @Wydano decimal(18,4), @IDUzytkownika int, @ID int = NULL OUTPUT
AS
BEGIN
    DECLARE @Op int;
    SELECT @Op = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Wydano], [Uzytkownik], [IDUserCreated],
        [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @IDRuchuMagazynowego, @IDTowaru, @Ilosc, @CenaJednostkowa, @Uwagi, ISNULL(@Wydano, 0), @IDUzytkownika, @IDUzytkownika, GETDATE(), GETDATE(),
        (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @IDTowaru);
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
    IF @Op * @Ilosc < 0
        EXEC [dbo].[AllocateIssueElement] @ID, NULL;
END');

-- Accepts a warehouse document: it gets its sign (dbo.WarehouseDocumentSign) and its issuing lines not yet
-- linked to deliveries are linked to the oldest ones; without enough stock nothing changes (state 64).
-- MM and logged acceptances keep who accepted and when.
EXEC (N'CREATE PROCEDURE [dbo].[AcceptWarehouseTransfer] @DocID int, @DocType int, @Log bit = 0
AS
BEGIN
    DECLARE @Op int, @Base int, @ElemID int, @Short int, @Neg bit;
    SET @Op = [dbo].[WarehouseDocumentSign](@DocID, @DocType);
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @DocType;
    BEGIN TRANSACTION;
    UPDATE [dbo].[RuchMagazynowy]
    SET [Operator] = @Op, [Zmodyfikowano] = GETDATE(),
        [AcceptedDate] = CASE WHEN ISNULL(@Log, 0) = 1 OR @Base = 9 THEN GETDATE() ELSE [AcceptedDate] END,
        [IDUserAccepted] = CASE WHEN ISNULL(@Log, 0) = 1 OR @Base = 9 THEN ISNULL([IDModifyingUser], [IDUzytkownika]) ELSE [IDUserAccepted] END
    WHERE [IDRuchuMagazynowego] = @DocID;
    DECLARE cIssues CURSOR LOCAL FAST_FORWARD FOR
        SELECT e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
        WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[Ilosc] * @Op < 0
          AND NOT EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego])
        ORDER BY e.[IDElementuRuchuMagazynowego];
    OPEN cIssues;
    FETCH NEXT FROM cIssues INTO @ElemID;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC [dbo].[AllocateIssueElement] @ElemID, NULL;
        FETCH NEXT FROM cIssues INTO @ElemID;
    END
    CLOSE cIssues;
    DEALLOCATE cIssues;
    SELECT @Neg = ISNULL(w.[NegativeStock], 0) FROM [dbo].[RuchMagazynowy] m JOIN [dbo].[Magazyn] w ON w.[IDMagazynu] = m.[IDMagazynu] WHERE m.[IDRuchuMagazynowego] = @DocID;
    SELECT TOP 1 @Short = e.[IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[Ilosc] * @Op < 0 AND ISNULL(t.[Usluga], 0) = 0
      AND ABS(e.[Ilosc]) > ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0);
    IF @Short IS NOT NULL AND ISNULL(@Neg, 0) = 0
    BEGIN
        ROLLBACK TRANSACTION;
        RETURN;
    END
    COMMIT TRANSACTION;
END');

-- Withdraws the acceptance of a warehouse document: refused (state 1) while other documents issue goods
-- from its lines; its own issuing lines are unlinked from their deliveries.
EXEC (N'CREATE PROCEDURE [dbo].[RollbackWarehouseTransfer] @DocID int, @DocType int
AS
BEGIN
    IF EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
               WHERE e.[IDRuchuMagazynowego] = @DocID AND ISNULL(z.[Ilosc], 0) <> 0)
    BEGIN
        RAISERROR(N''Istnieją wydania z dokumentu.'', 16, 1);
        RETURN;
    END
    DECLARE @Dlv TABLE ([ID] int);
    INSERT INTO @Dlv ([ID])
    SELECT DISTINCT z.[IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
    WHERE e.[IDRuchuMagazynowego] = @DocID;
    DELETE FROM [dbo].[ZaleznosciPZWZ]
    WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocID);
    UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDElementuRuchuMagazynowego] IN (SELECT [ID] FROM @Dlv);
    UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 0, [AcceptedDate] = NULL, [IDUserAccepted] = NULL, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocID;
END');

-- Average price of an item's deliveries still on stock in a warehouse on a date, else its purchase price.
EXEC (N'CREATE FUNCTION [dbo].[ItemAvgStockPrice] (@ItemID int, @WarID int, @Date datetime)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @p decimal(18,4);
    SELECT @p = ROUND(SUM(s.[ilosc] * ISNULL(s.[CenaJednostkowa], 0)) / NULLIF(SUM(s.[ilosc]), 0), 4)
    FROM [dbo].[StanySzczegolowo](@Date) s WHERE s.[IDTowaru] = @ItemID AND s.[IDMagazynu] = @WarID AND s.[ilosc] > 0;
    IF @p IS NULL
        SELECT @p = ISNULL([CenaZakupu], 0) FROM [dbo].[Towar] WHERE [IDTowaru] = @ItemID;
    RETURN ISNULL(@p, 0);
END');

-- Value of @Qty units of an item taken from its deliveries on stock in a warehouse on a date in the order of the
-- valuation method (setting MetodaLiczeniaWartosci) as DeliveryUtils.RowsComparer orders them: FIFO oldest first,
-- LIFO newest first, EXPIRE earliest expiry first and none last, LOCPRIO by its location's priority, none last (ties
-- oldest first); the units over the stock at @Surplus each (NULL: at the average price of the stock).
EXEC (N'CREATE FUNCTION [dbo].[ItemStockValueForQty] (@ItemID int, @WarID int, @Date datetime, @Qty decimal(18,4), @Surplus decimal(18,7))
RETURNS decimal(18,7)
AS
BEGIN
    DECLARE @Mode nvarchar(50), @Left decimal(18,4), @Val decimal(18,7), @SQty decimal(18,4), @SVal decimal(18,7), @DQty decimal(18,4), @DPrice decimal(18,7),
        @Take decimal(18,4);
    SELECT TOP 1 @Mode = [Wartosc] FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''MetodaLiczeniaWartosci'' ORDER BY [IDUstawienia];
    SELECT @Left = ISNULL(@Qty, 0), @Val = 0, @SQty = 0, @SVal = 0;
    DECLARE cDlv CURSOR LOCAL FAST_FORWARD FOR
        SELECT s.[ilosc], ISNULL(s.[CenaJednostkowa], 0) FROM [dbo].[StanySzczegolowo](@Date) s
        WHERE s.[IDTowaru] = @ItemID AND s.[IDMagazynu] = @WarID AND s.[ilosc] > 0
        ORDER BY CASE WHEN @Mode = N''EXPIRE'' THEN ISNULL(s.[DataWaznosci], ''99991231'') END,
            CASE WHEN @Mode = N''LOCPRIO'' THEN ISNULL((SELECT CAST(ISNULL(w.[Prio], N''0'') AS int) FROM [dbo].[WarehouseLocations] w
                WHERE w.[IDWarehouseLocation] = s.[IDWarehouseLocation] AND ISNUMERIC(ISNULL(w.[Prio], N''0'')) = 1), 1000000) END, CASE WHEN @Mode = N''LIFO'' THEN s.[DataDokumentu] END DESC,
            CASE WHEN @Mode = N''LIFO'' THEN s.[IDElementuPZ] END DESC, s.[DataDokumentu], s.[IDElementuPZ];
    OPEN cDlv;
    FETCH NEXT FROM cDlv INTO @DQty, @DPrice;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @Take = CASE WHEN @Left < @DQty THEN @Left ELSE @DQty END;
        SELECT @Val = @Val + @Take * @DPrice, @SQty = @SQty + @DQty, @SVal = @SVal + @DQty * @DPrice;
        SET @Left = @Left - @Take;
        FETCH NEXT FROM cDlv INTO @DQty, @DPrice;
    END
    CLOSE cDlv;
    DEALLOCATE cDlv;
    RETURN @Val + @Left * ISNULL(@Surplus, ISNULL(@SVal / NULLIF(@SQty, 0), 0));
END');

-- Stocktaking from the stock of a warehouse on a date: a new document of @DocumentType (inventory or opening
-- balance, not yet accepted) holding each item's quantity and average price, or with @SepLines each delivery
-- still on stock (price, series, expiry date, location).
EXEC (N'CREATE PROCEDURE [dbo].[CreateActualStateBasedInventory] @WarehouseID int, @Date datetime, @UserID int, @DocumentNr nvarchar(255),
    @DocumentType int, @SepLines bit, @DocumentID int OUTPUT
AS
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [IDCompany], [Data], [NrDokumentu], [Uwagi],
        [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
    SELECT @DocumentType, @WarehouseID, @UserID, (SELECT [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarehouseID), @Date, @DocumentNr, N'''', 0,
        GETDATE(), GETDATE(), 0, 0;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    IF ISNULL(@SepLines, 0) = 1
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [NumerSerii], [DataWaznosci],
            [IDWarehouseLocation], [Jednostka], [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
        SELECT @DocumentID, s.[IDTowaru], s.[ilosc], ISNULL(s.[CenaJednostkowa], 0), s.[NumerSerii], s.[DataWaznosci], s.[IDWarehouseLocation],
            (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
        FROM [dbo].[StanySzczegolowo](@Date) s JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
        WHERE s.[IDMagazynu] = @WarehouseID AND s.[ilosc] > 0 AND ISNULL(t.[Usluga], 0) = 0
        ORDER BY s.[IDTowaru], s.[DataDokumentu], s.[IDElementuPZ];
    ELSE
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
            [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
        SELECT @DocumentID, s.[IDTowaru], s.[ilosc], [dbo].[ItemAvgStockPrice](s.[IDTowaru], @WarehouseID, @Date),
            (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
        FROM [dbo].[StanyWDniu](@Date) s JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
        WHERE s.[IDMagazynu] = @WarehouseID AND ISNULL(t.[Usluga], 0) = 0
        ORDER BY s.[IDTowaru];
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT e.[IDElementuRuchuMagazynowego], e.[IDTowaru], sn.[Number]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[SNStock](@Date) sn ON sn.[IDTowaru] = e.[IDTowaru] AND sn.[IDMagazynu] = @WarehouseID AND sn.[Cnt] > 0
    WHERE e.[IDRuchuMagazynowego] = @DocumentID
      AND e.[IDElementuRuchuMagazynowego] = (SELECT MIN(x.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] x
                                             WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] = e.[IDTowaru]);
END');

-- Approves an inventory: a correction (type 6, same warehouse and date, linked to the inventory) brings each
-- counted item to its counted quantity; shortages are issued from the oldest deliveries, surpluses come in at
-- the counted average price. Where the item's inventory lines carry serial numbers, the correction's line carries
-- for a shortage the numbers on stock not counted, issued from the deliveries they are on, and for a surplus
-- the counted numbers not on stock.
EXEC (N'CREATE PROCEDURE [dbo].[ApproveInventory] @DocumentID int, @UserID int, @CorrectionID int OUTPUT
AS
BEGIN
    DECLARE @WarID int, @Date datetime, @Nr nvarchar(255), @Company int, @Item int, @Qty decimal(18,4), @Val decimal(18,4), @Stock decimal(18,4),
        @ElemID int, @Price decimal(18,4), @DocType int, @G nvarchar(50);
    SELECT @WarID = [IDMagazynu], @Date = [Data], @Nr = [NrDokumentu], @Company = [IDCompany], @DocType = [IDRodzajuRuchuMagazynowego]
    FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID;
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [IDCompany], [Data], [NrDokumentu], [Uwagi],
        [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
    VALUES (6, @WarID, @UserID, @Company, @Date, @Nr, N'''', 1, GETDATE(), GETDATE(), 0, 0);
    SET @CorrectionID = CAST(SCOPE_IDENTITY() AS int);
    DECLARE cItems CURSOR LOCAL FAST_FORWARD FOR
        SELECT e.[IDTowaru], SUM(ISNULL(e.[Ilosc], 0)), SUM(ISNULL(e.[Ilosc], 0) * ISNULL(e.[CenaJednostkowa], 0))
        FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        WHERE e.[IDRuchuMagazynowego] = @DocumentID AND ISNULL(t.[Usluga], 0) = 0
        GROUP BY e.[IDTowaru];
    OPEN cItems;
    FETCH NEXT FROM cItems INTO @Item, @Qty, @Val;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @Stock = [dbo].[IloscTowaru](@Item, NULL, @Date, @WarID);
        IF @Qty <> @Stock
        BEGIN
            SET @Price = CASE WHEN @Qty <> 0 THEN ROUND(@Val / @Qty, 4) ELSE 0 END;
            INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
                [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
            SELECT @CorrectionID, @Item, @Qty - @Stock, @Price, (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]),
                N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
            FROM [dbo].[Towar] t WHERE t.[IDTowaru] = @Item;
            SET @ElemID = CAST(SCOPE_IDENTITY() AS int);
            IF EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] x ON x.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                       WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] = @Item)
                INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
                SELECT @ElemID, @Item, n.[Number] FROM (
                    SELECT s.[Number], 1 AS [D] FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] x ON x.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                    WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] = @Item
                    UNION ALL SELECT st.[Number], -1 FROM [dbo].[SNStock](@Date) st WHERE st.[IDTowaru] = @Item AND st.[IDMagazynu] = @WarID AND st.[Cnt] > 0) n
                GROUP BY n.[Number] HAVING SUM(n.[D]) = SIGN(@Qty - @Stock);
            IF @Qty < @Stock
            BEGIN
                SET @G = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam])
                SELECT @G, st.[IDElementuPZ], COUNT(*) FROM [dbo].[SNStock](@Date) st JOIN [dbo].[SerialNumbers] s ON s.[Number] = st.[Number] AND s.[IDElementuRuchuMagazynowego] = @ElemID
                WHERE st.[IDTowaru] = @Item AND st.[IDMagazynu] = @WarID GROUP BY st.[IDElementuPZ];
                EXEC [dbo].[AllocateIssueElement] @ElemID, @G;
                DELETE FROM [dbo].[Parameters] WHERE [GUID] = @G;
                UPDATE e SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                    FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                    WHERE z.[IDElementuWZ] = @ElemID), e.[CenaJednostkowa])
                FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = @ElemID;
            END
        END
        FETCH NEXT FROM cItems INTO @Item, @Qty, @Val;
    END
    CLOSE cItems;
    DEALLOCATE cItems;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2]) VALUES (@DocumentID, 5, @CorrectionID, 6);
    UPDATE [dbo].[RuchMagazynowy] SET [AcceptedDate] = GETDATE(), [IDUserAccepted] = @UserID, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocumentID;
END');

-- Adds to an inventory the items on stock (on its date, in its warehouse) it does not list yet, each with its
-- quantity on stock and average price; @Mode = 1 adds the items with negative stock as well.
EXEC (N'CREATE PROCEDURE [dbo].[AddRemainingArticles] @DocumentID int, @Mode bit, @UserID int
AS
BEGIN
    DECLARE @WarID int, @Date datetime;
    SELECT @WarID = [IDMagazynu], @Date = [Data] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID;
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @DocumentID, s.[IDTowaru], s.[Qty], [dbo].[ItemAvgStockPrice](s.[IDTowaru], @WarID, @Date),
        (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
    FROM (SELECT e.[IDTowaru], SUM(e.[Ilosc] * m.[Operator]) AS [Qty]
          FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
          WHERE m.[IDMagazynu] = @WarID AND m.[Data] <= @Date AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0
          GROUP BY e.[IDTowaru]) s
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
    WHERE ISNULL(t.[Usluga], 0) = 0 AND (s.[Qty] > 0 OR (ISNULL(@Mode, 0) = 1 AND s.[Qty] < 0))
      AND s.[IDTowaru] NOT IN (SELECT x.[IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] IS NOT NULL);
END');

-- Inventory from count sheets (type 7 documents listed in dbo.Parameters under @SheetsGUID): each item's
-- counted quantity summed over the sheets, valued from its deliveries on stock by the valuation method, a surplus
-- over the stock at the average price of the sheets' quantities each so valued (with nothing on stock at its
-- average stock price, else its purchase price), dated with the latest sheet. The sheets' serial numbers go with
-- it, each one still on stock in exactly one delivery: none raises state 10, more than one state 11
-- (dboMessageNumbers), with the number as message.
EXEC (N'CREATE PROCEDURE [dbo].[CreateArticlesSheetsBasedInventory] @WarehouseID int, @UserID int, @DocumentNr nvarchar(255), @SheetsGUID nvarchar(50),
    @DocumentType int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Date datetime, @SN nvarchar(255), @Cnt int;
    SELECT @Date = MAX(m.[Data]) FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID);
    SET @Date = ISNULL(@Date, GETDATE());
    SET @SN = NULL;
    SELECT TOP 1 @SN = s.[Number], @Cnt = ISNULL(st.[Cnt], 0)
    FROM [dbo].[SerialNumbers] s
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    LEFT JOIN [dbo].[SNStock](@Date) st ON st.[Number] = s.[Number] AND st.[IDTowaru] = e.[IDTowaru] AND st.[IDMagazynu] = @WarehouseID
    WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID)
      AND ISNULL(st.[Cnt], 0) <> 1
    ORDER BY s.[IDSerialNumber];
    IF @SN IS NOT NULL
    BEGIN
        IF @Cnt > 1
            RAISERROR(@SN, 16, 11);
        ELSE
            RAISERROR(@SN, 16, 10);
        RETURN;
    END
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [IDCompany], [Data], [NrDokumentu], [Uwagi],
        [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
    SELECT @DocumentType, @WarehouseID, @UserID, (SELECT [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarehouseID), @Date, @DocumentNr, N'''', 0,
        GETDATE(), GETDATE(), 0, 0;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @DocumentID, a.[IDTowaru], a.[Qty],
        ISNULL(NULLIF([dbo].[ItemStockValueForQty](a.[IDTowaru], @WarehouseID, @Date, a.[Qty], a.[Val] / NULLIF(a.[Qty], 0)) / NULLIF(a.[Qty], 0), 0),
            [dbo].[ItemAvgStockPrice](a.[IDTowaru], @WarehouseID, @Date)),
        (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
    FROM (SELECT e.[IDTowaru], SUM(ISNULL(e.[Ilosc], 0)) AS [Qty],
              SUM([dbo].[ItemStockValueForQty](e.[IDTowaru], @WarehouseID, @Date, ISNULL(e.[Ilosc], 0), NULL)) AS [Val] FROM [dbo].[ElementRuchuMagazynowego] e
          WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID)
          GROUP BY e.[IDTowaru]) a
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = a.[IDTowaru]
    ORDER BY a.[IDTowaru];
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT n.[IDElementuRuchuMagazynowego], e.[IDTowaru], s.[Number]
    FROM [dbo].[SerialNumbers] s
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    JOIN [dbo].[ElementRuchuMagazynowego] n ON n.[IDRuchuMagazynowego] = @DocumentID AND n.[IDTowaru] = e.[IDTowaru]
    WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID);
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2])
    SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], @DocumentID, @DocumentType
    FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID);
END');

-- Opening balance (type 12, not yet approved) from count sheets: each item's counted quantity summed over the
-- sheets at its purchase price, with the sheets' serial numbers; the sheets are linked to it.
EXEC (N'CREATE PROCEDURE [dbo].[CreateArticlesSheetsBasedOpeningBalance] @WarehouseID int, @Date datetime, @UserID int, @DocumentNr nvarchar(255),
    @SheetsGUID nvarchar(50), @DocumentID int OUTPUT
AS
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [IDCompany], [Data], [NrDokumentu], [Uwagi],
        [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
    SELECT 12, @WarehouseID, @UserID, (SELECT [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarehouseID), ISNULL(@Date, GETDATE()), @DocumentNr, N'''', 0,
        GETDATE(), GETDATE(), 0, 0;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Jednostka], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    SELECT @DocumentID, a.[IDTowaru], a.[Qty], ISNULL(t.[CenaZakupu], 0),
        (SELECT j.[Nazwa] FROM [dbo].[JednostkaMiary] j WHERE j.[IDJednostkiMiary] = t.[IDJednostkiMiary]), N'''', @UserID, @UserID, 0, GETDATE(), GETDATE()
    FROM (SELECT e.[IDTowaru], SUM(ISNULL(e.[Ilosc], 0)) AS [Qty] FROM [dbo].[ElementRuchuMagazynowego] e
          WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID)
          GROUP BY e.[IDTowaru]) a
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = a.[IDTowaru]
    WHERE ISNULL(t.[Usluga], 0) = 0
    ORDER BY a.[IDTowaru];
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT n.[IDElementuRuchuMagazynowego], e.[IDTowaru], s.[Number]
    FROM [dbo].[SerialNumbers] s
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    JOIN [dbo].[ElementRuchuMagazynowego] n ON n.[IDRuchuMagazynowego] = @DocumentID AND n.[IDTowaru] = e.[IDTowaru]
    WHERE e.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID);
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2])
    SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], @DocumentID, 12
    FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SheetsGUID);
END');

-- Clears a warehouse down to the opening balance @BOID made from its stock: every other document of the
-- warehouse goes (with its lines, links to deliveries, serial numbers, MM pairs and document links) and the
-- opening balance becomes the warehouse's stock.
EXEC (N'CREATE PROCEDURE [dbo].[ClearWarehouse] @MagID int, @BOID int
AS
BEGIN
    DECLARE @Docs TABLE ([ID] int PRIMARY KEY);
    INSERT INTO @Docs ([ID]) SELECT [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDMagazynu] = @MagID AND [IDRuchuMagazynowego] <> @BOID;
    DELETE FROM [dbo].[ZaleznosciPZWZ]
    WHERE [IDElementuWZ] IN (SELECT e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs))
       OR [IDElementuPZ] IN (SELECT e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs));
    DELETE FROM [dbo].[SerialNumbers]
    WHERE [IDElementuRuchuMagazynowego] IN (SELECT e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs));
    DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs);
    DELETE FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoZ] IN (SELECT [ID] FROM @Docs) OR [IDRuchuMagazynowegoDo] IN (SELECT [ID] FROM @Docs);
    DELETE r FROM [dbo].[DocumentRelations] r JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID1] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType1]
    WHERE m.[IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs);
    DELETE r FROM [dbo].[DocumentRelations] r JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID2] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType2]
    WHERE m.[IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs);
    DELETE FROM [dbo].[Assembly] WHERE [DocumentID] IN (SELECT [ID] FROM @Docs);
    DELETE FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs);
    UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
    FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDRuchuMagazynowego] = @BOID;
    UPDATE [dbo].[RuchMagazynowy] SET [Operator] = 1, [AcceptedDate] = GETDATE(), [Zmodyfikowano] = GETDATE() WHERE [IDRuchuMagazynowego] = @BOID;
END');

-- Locations of a delivery line still on stock on a date, as one comma-separated list.
EXEC (N'CREATE FUNCTION [dbo].[INLLocations] (@ItemID int, @Date datetime)
RETURNS @r TABLE ([Locations] nvarchar(max))
AS
BEGIN
    DECLARE @s nvarchar(max);
    SET @s = N'''';
    SELECT @s = @s + CASE WHEN @s = N'''' THEN N'''' ELSE N'', '' END + l.[LocationCode]
    FROM (SELECT DISTINCT w.[LocationCode] FROM [dbo].[StanySzczegolowo](@Date) s
          JOIN [dbo].[WarehouseLocations] w ON w.[IDWarehouseLocation] = s.[IDWarehouseLocation]
          WHERE s.[IDTowaru] = @ItemID AND s.[ilosc] > 0 AND w.[LocationCode] IS NOT NULL) l
    ORDER BY l.[LocationCode];
    INSERT INTO @r ([Locations]) VALUES (@s);
    RETURN;
END');


-- Carries the price (and with @UpdateBatchNr the series and expiry date) of a delivery line on to the lines
-- issuing from it: each issue gets the average price of its deliveries (sales only with @IncludeWZ), and an MM
-- or location change line passes it on to the line it brought in (IDRodzic), and so on down the chain.
EXEC (N'CREATE PROCEDURE [dbo].[UpdatePriceForIssues] @ElementID int, @IncludeWZ bit = 0, @UpdatePrices bit = 1, @UpdateBatchNr bit = 0
AS
BEGIN
    DECLARE @Work TABLE ([ID] int PRIMARY KEY, [Done] bit);
    DECLARE @Cur int;
    INSERT INTO @Work ([ID], [Done]) VALUES (@ElementID, 0);
    WHILE EXISTS (SELECT 1 FROM @Work WHERE [Done] = 0)
    BEGIN
        SELECT TOP 1 @Cur = [ID] FROM @Work WHERE [Done] = 0 ORDER BY [ID];
        UPDATE @Work SET [Done] = 1 WHERE [ID] = @Cur;
        IF ISNULL(@UpdatePrices, 0) = 1
            UPDATE w SET [CenaJednostkowa] = ROUND(x.[Val] / x.[Qty], 4), [Zmodyfikowano] = GETDATE()
            FROM [dbo].[ElementRuchuMagazynowego] w
            JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
            JOIN (SELECT z.[IDElementuWZ], SUM(z.[Ilosc]) AS [Qty], SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) AS [Val]
                  FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                  GROUP BY z.[IDElementuWZ]) x ON x.[IDElementuWZ] = w.[IDElementuRuchuMagazynowego]
            WHERE x.[Qty] > 0
              AND w.[IDElementuRuchuMagazynowego] IN (SELECT [IDElementuWZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuPZ] = @Cur)
              AND (m.[IDRodzajuRuchuMagazynowego] IN (3, 6, 9, 10, 13, 25, 27, 33) OR (m.[IDRodzajuRuchuMagazynowego] = 2 AND ISNULL(@IncludeWZ, 0) = 1));
        UPDATE c SET
            [CenaJednostkowa] = CASE WHEN ISNULL(@UpdatePrices, 0) = 1 THEN p.[CenaJednostkowa] ELSE c.[CenaJednostkowa] END,
            [NumerSerii] = CASE WHEN ISNULL(@UpdateBatchNr, 0) = 1 THEN d.[NumerSerii] ELSE c.[NumerSerii] END,
            [DataWaznosci] = CASE WHEN ISNULL(@UpdateBatchNr, 0) = 1 THEN d.[DataWaznosci] ELSE c.[DataWaznosci] END,
            [Zmodyfikowano] = GETDATE()
        FROM [dbo].[ElementRuchuMagazynowego] c
        JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = c.[IDRodzic]
        JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = @Cur
        WHERE p.[IDElementuRuchuMagazynowego] IN (SELECT [IDElementuWZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuPZ] = @Cur)
          AND c.[Ilosc] > 0;
        INSERT INTO @Work ([ID], [Done])
        SELECT DISTINCT c.[IDElementuRuchuMagazynowego], 0
        FROM [dbo].[ElementRuchuMagazynowego] c
        WHERE c.[IDRodzic] IN (SELECT [IDElementuWZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuPZ] = @Cur) AND c.[Ilosc] > 0
          AND c.[IDElementuRuchuMagazynowego] NOT IN (SELECT [ID] FROM @Work);
    END
END');

-- New purchase price of a delivery line, passed on to the lines issuing from it.
EXEC (N'CREATE PROCEDURE [dbo].[UpdatePurchasePrice] @PZElementID int, @Price decimal(18,4)
AS
BEGIN
    UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = @Price, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @PZElementID;
    EXEC [dbo].[UpdatePriceForIssues] @PZElementID, 0, 1, 0;
END');


-- Serial numbers, assembly, document generation and type change (warehouse document procedures, continued)
-- Switches serial numbers on for an item and gives its past documents numbers: each line bringing the item
-- in gets one generated number per piece, each line taking it out the numbers of the deliveries it was
-- taken from (else any still on stock). State 1: a document holds a quantity that is not whole.
EXEC (N'CREATE PROCEDURE [dbo].[EnableSerialNumbers] @ItemID int
AS
BEGIN
    DECLARE @El int, @Qty int, @Sign int, @N int, @Wh int, @Date datetime;
    IF EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ItemID AND [Ilosc] <> ROUND([Ilosc], 0))
    BEGIN
        RAISERROR(N''Istnieją dokumenty na których ilość towaru nie jest liczbą całkowitą.'', 12, 1);
        RETURN;
    END
    UPDATE [dbo].[Towar] SET [UseSerialNumbers] = 1 WHERE [IDTowaru] = @ItemID;
    SET @El = 0;
    WHILE 1 = 1
    BEGIN
        SET @Qty = NULL;
        SELECT TOP 1 @El = e.[IDElementuRuchuMagazynowego], @Qty = CAST(ABS(e.[Ilosc]) AS int), @Sign = SIGN(e.[Ilosc] * ISNULL(m.[Operator], 0)),
               @Wh = m.[IDMagazynu], @Date = m.[Data]
        FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
        WHERE e.[IDTowaru] = @ItemID AND e.[Ilosc] <> 0
          AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego])
          AND (m.[Data] > (SELECT m2.[Data] FROM [dbo].[RuchMagazynowy] m2 JOIN [dbo].[ElementRuchuMagazynowego] e2 ON e2.[IDRuchuMagazynowego] = m2.[IDRuchuMagazynowego] WHERE e2.[IDElementuRuchuMagazynowego] = @El)
               OR (m.[Data] = (SELECT m2.[Data] FROM [dbo].[RuchMagazynowy] m2 JOIN [dbo].[ElementRuchuMagazynowego] e2 ON e2.[IDRuchuMagazynowego] = m2.[IDRuchuMagazynowego] WHERE e2.[IDElementuRuchuMagazynowego] = @El)
                   AND e.[IDElementuRuchuMagazynowego] > @El)
               OR @El = 0)
        ORDER BY m.[Data], e.[IDElementuRuchuMagazynowego];
        IF @Qty IS NULL BREAK;
        IF @Sign >= 0
        BEGIN
            SET @N = 1;
            WHILE @N <= @Qty
            BEGIN
                INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
                VALUES (@El, @ItemID, CAST(@ItemID AS nvarchar(20)) + N''-'' + CAST(@El AS nvarchar(20)) + N''-'' + CAST(@N AS nvarchar(20)));
                SET @N = @N + 1;
            END
        END
        ELSE
            INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
            SELECT TOP (@Qty) @El, @ItemID, st.[Number] FROM [dbo].[SNStock](@Date) st
            WHERE st.[IDTowaru] = @ItemID AND st.[IDMagazynu] = @Wh AND st.[Cnt] > 0
            ORDER BY CASE WHEN st.[IDElementuPZ] IN (SELECT [IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @El) THEN 0 ELSE 1 END, st.[IDElementuPZ], st.[Number];
    END
END');

-- Renames a serial number of an item on every line that carries it. State 3: the new number is taken
-- already (by the item, or with @SNItemUnique = 0 by any item of the warehouse); the message is the ID of
-- the document that holds it.
EXEC (N'CREATE PROCEDURE [dbo].[ModifySerialNumber] @ItemID int, @WarehouseID int, @SNItemUnique bit, @OldSN nvarchar(255), @NewSN nvarchar(255), @Flags int = 0
AS
BEGIN
    DECLARE @DocID int, @Msg nvarchar(50);
    SELECT TOP 1 @DocID = e.[IDRuchuMagazynowego]
    FROM [dbo].[SerialNumbers] s
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE s.[Number] = @NewSN
      AND ((ISNULL(@SNItemUnique, 0) = 1 AND e.[IDTowaru] = @ItemID) OR (ISNULL(@SNItemUnique, 0) = 0 AND (m.[IDMagazynu] = @WarehouseID OR e.[IDTowaru] = @ItemID)))
    ORDER BY m.[Data] DESC, e.[IDRuchuMagazynowego] DESC;
    IF @DocID IS NOT NULL
    BEGIN
        SET @Msg = CAST(@DocID AS nvarchar(50));
        RAISERROR(@Msg, 12, 3);
        RETURN;
    END
    UPDATE s SET [Number] = @NewSN
    FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
    WHERE s.[Number] = @OldSN AND e.[IDTowaru] = @ItemID;
    UPDATE [dbo].[SerialNumbersDC] SET [Number] = @NewSN WHERE [Number] = @OldSN AND [IDItem] = @ItemID;
END');

-- Checks the serial numbers of one document line: no number twice, no more numbers than pieces; a line
-- bringing the item in takes only numbers not on stock in its warehouse, a line taking it out only numbers
-- that are (as of the document date).
EXEC (N'CREATE PROCEDURE [dbo].[AssertSN] @ID int
AS
BEGIN
    DECLARE @ItemID int, @Qty decimal(18,4), @Sign int, @Wh int, @Date datetime, @SN nvarchar(255), @Msg nvarchar(400);
    SELECT @ItemID = e.[IDTowaru], @Qty = ABS(ISNULL(e.[Ilosc], 0)), @Sign = SIGN(ISNULL(e.[Ilosc], 0) * ISNULL(m.[Operator], 0)), @Wh = m.[IDMagazynu], @Date = m.[Data]
    FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDElementuRuchuMagazynowego] = @ID;
    SELECT TOP 1 @SN = [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @ID GROUP BY [Number] HAVING COUNT(*) > 1;
    IF @SN IS NOT NULL
    BEGIN
        SET @Msg = N''Numer seryjny '' + @SN + N'' występuje na pozycji więcej niż raz.'';
        RAISERROR(@Msg, 12, 1);
        RETURN;
    END
    IF (SELECT COUNT(*) FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @ID) > @Qty
    BEGIN
        RAISERROR(N''Liczba numerów seryjnych przekracza ilość na pozycji.'', 12, 2);
        RETURN;
    END
    IF @Sign > 0
        SELECT TOP 1 @SN = s.[Number] FROM [dbo].[SerialNumbers] s
        WHERE s.[IDElementuRuchuMagazynowego] = @ID
          AND (SELECT ISNULL(SUM(SIGN(e.[Ilosc] * ISNULL(m.[Operator], 0))), 0) FROM [dbo].[SerialNumbers] o
               JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = o.[IDElementuRuchuMagazynowego]
               JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE o.[Number] = s.[Number] AND e.[IDTowaru] = @ItemID AND m.[IDMagazynu] = @Wh AND o.[IDElementuRuchuMagazynowego] <> @ID
                 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], NULL) = 0) > 0;
    ELSE IF @Sign < 0
        SELECT TOP 1 @SN = s.[Number] FROM [dbo].[SerialNumbers] s
        WHERE s.[IDElementuRuchuMagazynowego] = @ID
          AND (SELECT ISNULL(SUM(SIGN(e.[Ilosc] * ISNULL(m.[Operator], 0))), 0) FROM [dbo].[SerialNumbers] o
               JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = o.[IDElementuRuchuMagazynowego]
               JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE o.[Number] = s.[Number] AND e.[IDTowaru] = @ItemID AND m.[IDMagazynu] = @Wh AND m.[Data] <= @Date AND o.[IDElementuRuchuMagazynowego] <> @ID
                 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0) <= 0;
    IF @SN IS NOT NULL
    BEGIN
        IF @Sign > 0
            SET @Msg = N''Numer seryjny '' + @SN + N'' jest już na stanie magazynu.'';
        ELSE
            SET @Msg = N''Numeru seryjnego '' + @SN + N'' nie ma na stanie magazynu.'';
        RAISERROR(@Msg, 12, 4);
        RETURN;
    END
END');

-- Saves a line of an assembly (new when @ElementID is not a line of the document): materials as negative
-- lines taken from the deliveries under @GUID (IntParam = delivery line, DecParam = quantity) or the oldest,
-- products as positive lines with flag 1. The serial numbers under @SNGuid (StringParam) replace the line''s.
EXEC (N'CREATE PROCEDURE [dbo].[SaveAssemblyElement] @DocumentID int, @ElementID int OUTPUT, @ArticleID int, @Amount decimal(18,4), @Price decimal(18,4),
    @Series nvarchar(255), @ExpiryDate datetime, @LocationID int, @Comment nvarchar(max), @IsProduct bit, @UserID int, @Flags int, @GUID nvarchar(50), @SNGuid nvarchar(50)
AS
BEGIN
    DECLARE @Qty decimal(18,4);
    SET @Qty = CASE WHEN @IsProduct = 1 THEN ABS(ISNULL(@Amount, 0)) ELSE -ABS(ISNULL(@Amount, 0)) END;
    IF ISNULL(@ElementID, 0) > 0 AND EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ElementID AND [IDRuchuMagazynowego] = @DocumentID)
        UPDATE [dbo].[ElementRuchuMagazynowego]
        SET [IDTowaru] = @ArticleID, [Ilosc] = @Qty, [CenaJednostkowa] = @Price, [NumerSerii] = @Series, [DataWaznosci] = @ExpiryDate,
            [IDWarehouseLocation] = @LocationID, [Uwagi] = @Comment, [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE(),
            [Flags] = CASE WHEN @IsProduct = 1 THEN ISNULL([Flags], 0) | 1 ELSE ISNULL([Flags], 0) & ~1 END
        WHERE [IDElementuRuchuMagazynowego] = @ElementID;
    ELSE
    BEGIN
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [NumerSerii], [DataWaznosci], [IDWarehouseLocation],
            [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Flags], [Utworzono], [Zmodyfikowano], [Jednostka])
        SELECT @DocumentID, @ArticleID, @Qty, @Price, @Series, @ExpiryDate, @LocationID, @Comment, @UserID, @UserID, 0, CASE WHEN @IsProduct = 1 THEN 1 ELSE 0 END,
            GETDATE(), GETDATE(), (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @ArticleID);
        SET @ElementID = CAST(SCOPE_IDENTITY() AS int);
    END
    IF @SNGuid IS NOT NULL
    BEGIN
        DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @ElementID;
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT @ElementID, @ArticleID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SNGuid AND [StringParam] IS NOT NULL ORDER BY [IDParameter];
    END
    IF @IsProduct = 1
    BEGIN
        DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @ElementID;
        RETURN;
    END
    EXEC [dbo].[AllocateIssueElement] @ElementID, @GUID;
    UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * d.[CenaJednostkowa]) / NULLIF(SUM(z.[Ilosc]), 0) FROM [dbo].[ZaleznosciPZWZ] z
        JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] WHERE z.[IDElementuWZ] = @ElementID), [CenaJednostkowa]) WHERE [IDElementuRuchuMagazynowego] = @ElementID;
END');

-- Finishes a two-step assembly: the products waiting in AssemblyLines become product lines (flag 1) of the
-- document, with the serial numbers under @SN_GUID (IntParam = item, StringParam = number); the document
-- takes the state @StatusID and is marked finished.
EXEC (N'CREATE PROCEDURE [dbo].[FinishAssembly] @AssemblyID int, @StatusID int, @UserID int, @SN_GUID nvarchar(50)
AS
BEGIN
    DECLARE @DocID int, @Line int, @ItemID int, @Qty decimal(18,4), @El int, @Cnt int;
    SELECT @DocID = [DocumentID] FROM [dbo].[Assembly] WHERE [IDAssembly] = @AssemblyID;
    IF @DocID IS NULL
        SELECT @DocID = [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDAssembly] = @AssemblyID;
    SET @Line = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Line = MIN([IDAssemblyLine]) FROM [dbo].[AssemblyLines] WHERE [IDAssembly] = @AssemblyID AND [IDAssemblyLine] > @Line;
        IF @Line IS NULL BREAK;
        SELECT @ItemID = [IDItem], @Qty = ABS(ISNULL([Quantity], 0)) FROM [dbo].[AssemblyLines] WHERE [IDAssemblyLine] = @Line;
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [NumerSerii], [DataWaznosci], [IDWarehouseLocation],
            [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Flags], [Utworzono], [Zmodyfikowano], [Jednostka])
        SELECT @DocID, a.[IDItem], @Qty, a.[Price], a.[Series], a.[ExpiryDate], a.[IDWarehouseLocation], a.[Remarks], @UserID, ISNULL(a.[IDUser], @UserID), 0, 1,
            GETDATE(), GETDATE(), (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = a.[IDItem])
        FROM [dbo].[AssemblyLines] a WHERE a.[IDAssemblyLine] = @Line;
        SET @El = CAST(SCOPE_IDENTITY() AS int);
        IF @SN_GUID IS NOT NULL
        BEGIN
            SET @Cnt = CAST(@Qty AS int);
            INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
            SELECT TOP (@Cnt) @El, @ItemID, p.[StringParam] FROM [dbo].[Parameters] p
            WHERE p.[GUID] = @SN_GUID AND p.[IntParam] = @ItemID AND p.[StringParam] IS NOT NULL
              AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                              WHERE e.[IDRuchuMagazynowego] = @DocID AND s.[IDTowaru] = @ItemID AND s.[Number] = p.[StringParam])
            ORDER BY p.[IDParameter];
        END
    END
    DELETE FROM [dbo].[AssemblyLines] WHERE [IDAssembly] = @AssemblyID;
    UPDATE [dbo].[RuchMagazynowy] SET [IsFinished] = 1, [StateID] = ISNULL(@StatusID, [StateID]), [EndTime] = ISNULL([EndTime], GETDATE()),
        [IDModifyingUser] = @UserID, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocID;
END');

-- Assembly from a warehouse document: @GenerateProducts = 0 takes its lines as materials (issued from the
-- oldest deliveries), 1 its product items as products at their lines'' prices, NULL makes an empty assembly.
-- Items with serial numbers come with quantity 0 (their numbers are given on the assembly).
EXEC (N'CREATE PROCEDURE [dbo].[GenerateAssemblyFromWarehouseTransfer] @SrcDocID int, @DstDocType int, @Number nvarchar(255), @UserID int, @GenerateProducts bit,
    @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Wh int, @Acc int, @El int, @ItemID int, @Qty decimal(18,4), @Price decimal(18,4), @Loc int, @Rem nvarchar(max), @NewEl int, @Sn bit, @Dummy int;
    SELECT @Wh = [IDMagazynu], @Acc = [IDKontrahenta] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID;
    EXEC [dbo].[CreateDocument] NULL, NULL, @DstDocType, @Wh, @Number, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    UPDATE [dbo].[Assembly] SET [SrcDocID] = @SrcDocID WHERE [DocumentID] = @DocumentID;
    IF @GenerateProducts IS NULL RETURN;
    SET @El = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @El = MIN([IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @SrcDocID AND [IDElementuRuchuMagazynowego] > @El;
        IF @El IS NULL BREAK;
        SELECT @ItemID = e.[IDTowaru], @Qty = ABS(ISNULL(e.[Ilosc], 0)), @Price = e.[CenaJednostkowa], @Loc = e.[IDWarehouseLocation], @Rem = e.[Uwagi],
               @Sn = ISNULL(t.[UseSerialNumbers], 0), @Dummy = CASE WHEN ISNULL(t.[Produkt], 0) = 1 THEN 1 ELSE 0 END
        FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        WHERE e.[IDElementuRuchuMagazynowego] = @El;
        IF @GenerateProducts = 1 AND @Dummy = 0 CONTINUE;
        IF @Sn = 1 SET @Qty = 0;
        SET @NewEl = NULL;
        EXEC [dbo].[SaveAssemblyElement] @DocumentID, @NewEl OUTPUT, @ItemID, @Qty, @Price, NULL, NULL, @Loc, @Rem, @GenerateProducts, @UserID, 0, NULL, NULL;
        IF @GenerateProducts = 0
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                                            FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                            WHERE z.[IDElementuWZ] = @NewEl), [CenaJednostkowa])
            WHERE [IDElementuRuchuMagazynowego] = @NewEl;
    END
END');

-- Operator a new warehouse document of a type gets (as dbo.CreateDocument gives it).
EXEC (N'CREATE FUNCTION [dbo].[WarehouseTypeOperator] (@DocType int)
RETURNS int
AS
BEGIN
    DECLARE @Base int, @Op int;
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]), @Op = ISNULL([Operator], 0) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @DocType;
    SET @Base = ISNULL(@Base, @DocType);
    SELECT @Op = ISNULL([Operator], @Op) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @Base;
    RETURN CASE WHEN @Base = 9 THEN -1 WHEN @Base IN (6, 8, 13, 27, 33) THEN 1 ELSE ISNULL(@Op, 0) END;
END');

-- Adds the lines of one source warehouse document to document @DocID (helper of the WT-from-WT generation).
-- Flags: 1 the items'' sale prices; 2 issues taken only from the source''s own lines; 16 only what documents
-- of the target type related to the source do not hold yet (per item). Receipts keep the source price,
-- issues take the price of their deliveries; serial numbers go along. Assemblies take the lines as materials.
EXEC (N'CREATE PROCEDURE [dbo].[CopyWarehouseLines] @SrcDocID int, @DocID int, @Flags int, @LocationID int, @UserID int
AS
BEGIN
    DECLARE @Op int, @Base int, @El int, @ItemID int, @Qty decimal(18,4), @Price decimal(18,4), @Loc int, @Rem nvarchar(max), @NewEl int, @Done decimal(18,4),
            @Type int, @Cnt int, @Guid nvarchar(50), @SameWh bit;
    SELECT @Type = [IDRodzajuRuchuMagazynowego], @Op = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID;
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @Type;
    SET @SameWh = CASE WHEN (SELECT [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID)
                          = (SELECT [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID) THEN 1 ELSE 0 END;
    SET @El = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @El = MIN([IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @SrcDocID AND [IDElementuRuchuMagazynowego] > @El;
        IF @El IS NULL BREAK;
        SELECT @ItemID = e.[IDTowaru], @Qty = ABS(ISNULL(e.[Ilosc], 0)),
               @Price = CASE WHEN @Flags & 1 <> 0 THEN t.[CenaSprzedazy] ELSE e.[CenaJednostkowa] END,
               @Loc = CASE WHEN @LocationID IS NOT NULL THEN @LocationID WHEN @SameWh = 1 THEN e.[IDWarehouseLocation] END, @Rem = e.[Uwagi]
        FROM [dbo].[ElementRuchuMagazynowego] e LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        WHERE e.[IDElementuRuchuMagazynowego] = @El;
        IF @Flags & 16 <> 0
        BEGIN
            SELECT @Done = ISNULL(SUM(ABS(d.[Ilosc])), 0) FROM [dbo].[ElementRuchuMagazynowego] d
            JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
            WHERE d.[IDTowaru] = @ItemID AND m.[IDRodzajuRuchuMagazynowego] = @Type AND m.[IDRuchuMagazynowego] <> @DocID
              AND EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r WHERE (r.[ID1] = @SrcDocID AND r.[ID2] = m.[IDRuchuMagazynowego]) OR (r.[ID2] = @SrcDocID AND r.[ID1] = m.[IDRuchuMagazynowego]));
            SET @Done = @Done - ISNULL((SELECT SUM(ABS(e.[Ilosc])) FROM [dbo].[ElementRuchuMagazynowego] e
                                        WHERE e.[IDRuchuMagazynowego] = @SrcDocID AND e.[IDTowaru] = @ItemID AND e.[IDElementuRuchuMagazynowego] < @El), 0);
            IF @Done > 0 SET @Qty = @Qty - @Done;
            IF @Qty <= 0 CONTINUE;
        END
        IF @Base = 13 SET @Qty = -@Qty;
        IF @Op = -1 OR (@Op = 1 AND @Qty < 0)
        BEGIN
            IF @Flags & 1 = 0 SET @Price = NULL;
            INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
                [IDWarehouseLocation], [Wydano], [Flags], [Utworzono], [Zmodyfikowano], [Jednostka])
            SELECT @DocID, @ItemID, @Qty, @Price, @Rem, @UserID, @UserID, @Loc, 0, 0, GETDATE(), GETDATE(),
                (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @ItemID);
            SET @NewEl = CAST(SCOPE_IDENTITY() AS int);
            SET @Guid = NULL;
            IF @Flags & 2 <> 0
            BEGIN
                SET @Guid = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam])
                SELECT @Guid, CASE WHEN (SELECT ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID) * ISNULL(e.[Ilosc], 0) > 0
                                   THEN e.[IDElementuRuchuMagazynowego] ELSE z.[IDElementuPZ] END,
                       CASE WHEN z.[IDElementuPZ] IS NULL THEN ABS(@Qty) ELSE z.[Ilosc] END
                FROM [dbo].[ElementRuchuMagazynowego] e LEFT JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]
                WHERE e.[IDElementuRuchuMagazynowego] = @El;
            END
            EXEC [dbo].[AllocateIssueElement] @NewEl, @Guid;
            IF @Guid IS NOT NULL DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Guid;
            IF @Price IS NULL
                UPDATE [dbo].[ElementRuchuMagazynowego]
                SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                                                FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                                WHERE z.[IDElementuWZ] = @NewEl), 0)
                WHERE [IDElementuRuchuMagazynowego] = @NewEl;
        END
        ELSE
            EXEC [dbo].[InsertWarehouseElement] @DocID, @ItemID, @Qty, @Price, @Rem, @UserID, NULL, @Loc, NULL, @NewEl OUTPUT;
        UPDATE d SET [NumerSerii] = s.[NumerSerii], [DataWaznosci] = s.[DataWaznosci]
        FROM [dbo].[ElementRuchuMagazynowego] d, [dbo].[ElementRuchuMagazynowego] s
        WHERE d.[IDElementuRuchuMagazynowego] = @NewEl AND s.[IDElementuRuchuMagazynowego] = @El;
        SET @Cnt = CAST(ABS(@Qty) AS int);
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT TOP (@Cnt) @NewEl, @ItemID, s.[Number] FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = @El ORDER BY s.[IDSerialNumber];
    END
END');

-- Warehouse document of type @DocumentType from another one (copy, WZ from PZ, assembly from a location
-- change, ...), in @DstWarehouseID or the source''s warehouse, with its account and remarks; lines as
-- dbo.CopyWarehouseLines gives them (@DstLocationID: their location). Flags 4: dated as the source, else
-- today; 8: the source''s dedicated fields are not copied. The caller links the documents itself.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWTFromWT] @SrcDocID int, @DocumentNumber nvarchar(255), @UserID int, @DocumentType int, @DstWarehouseID int,
    @DstLocationID int, @Flags int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Wh int, @Acc int, @Date datetime, @Rem nvarchar(max);
    SELECT @Wh = ISNULL(@DstWarehouseID, [IDMagazynu]), @Acc = [IDKontrahenta], @Rem = [Uwagi],
           @Date = CASE WHEN ISNULL(@Flags, 0) & 4 <> 0 THEN [Data] ELSE GETDATE() END
    FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID;
    EXEC [dbo].[CreateDocument] @Date, @Rem, @DocumentType, @Wh, @DocumentNumber, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    UPDATE d SET [IDCurrency] = s.[IDCurrency], [IDPaymentType] = s.[IDPaymentType], [IDSupplyAddress] = s.[IDSupplyAddress], [TransportNumber] = s.[TransportNumber]
    FROM [dbo].[RuchMagazynowy] d, [dbo].[RuchMagazynowy] s WHERE d.[IDRuchuMagazynowego] = @DocumentID AND s.[IDRuchuMagazynowego] = @SrcDocID;
    UPDATE [dbo].[Assembly] SET [SrcDocID] = @SrcDocID WHERE [DocumentID] = @DocumentID;
    IF ISNULL(@Flags, 0) & 8 = 0
        EXEC [dbo].[CopyDedicatedFields] N''RuchMagazynowy'', N''IDRuchuMagazynowego'', @SrcDocID, N''RuchMagazynowy'', N''IDRuchuMagazynowego'', @DocumentID;
    EXEC [dbo].[CopyWarehouseLines] @SrcDocID, @DocumentID, @Flags, @DstLocationID, @UserID;
END');

-- One warehouse document of type @DocumentType in @WarehouseID from several (@SrcDocGUID, IntParam): the
-- first one''s account, the lines of all (as dbo.CopyWarehouseLines gives them). Flags 4: dated as the latest
-- source, else today. The caller links the documents itself.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWTFromMultipleWTs] @SrcDocGUID nvarchar(50), @DocumentNumber nvarchar(255), @UserID int, @DocumentType int, @WarehouseID int,
    @Flags int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @First int, @Src int, @Acc int, @Date datetime;
    SELECT @First = MIN(p.[IntParam]) FROM [dbo].[Parameters] p WHERE p.[GUID] = @SrcDocGUID;
    IF @First IS NULL
    BEGIN
        RAISERROR(N''Brak dokumentów źródłowych.'', 12, 1);
        RETURN;
    END
    SELECT @Acc = [IDKontrahenta] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @First;
    SELECT @Date = CASE WHEN ISNULL(@Flags, 0) & 4 <> 0 THEN MAX(m.[Data]) ELSE GETDATE() END
    FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @SrcDocGUID);
    EXEC [dbo].[CreateDocument] @Date, NULL, @DocumentType, @WarehouseID, @DocumentNumber, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    UPDATE d SET [IDCurrency] = s.[IDCurrency], [IDPaymentType] = s.[IDPaymentType], [IDSupplyAddress] = s.[IDSupplyAddress]
    FROM [dbo].[RuchMagazynowy] d, [dbo].[RuchMagazynowy] s WHERE d.[IDRuchuMagazynowego] = @DocumentID AND s.[IDRuchuMagazynowego] = @First;
    SET @Src = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Src = MIN([IntParam]) FROM [dbo].[Parameters] WHERE [GUID] = @SrcDocGUID AND [IntParam] > @Src;
        IF @Src IS NULL BREAK;
        EXEC [dbo].[CopyWarehouseLines] @Src, @DocumentID, @Flags, NULL, @UserID;
    END
END');

-- Changes the type (and number) of a warehouse document: it takes the new type''s sign; lines that now issue
-- goods are taken from the oldest deliveries, lines that no longer do are released. Flags 1: the lines take
-- the value they were issued at (the price of their deliveries).
EXEC (N'CREATE PROCEDURE [dbo].[ChangeWarehouseDocumentType] @DocID int, @DocType int, @DstDocType int, @NewDocumentNr nvarchar(255), @Flags int
AS
BEGIN
    DECLARE @OldOp int, @NewOp int, @El int, @Qty decimal(18,4);
    SELECT @OldOp = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID;
    SET @NewOp = [dbo].[WarehouseTypeOperator](@DstDocType);
    IF ISNULL(@Flags, 0) & 1 <> 0
        UPDATE e SET [CenaJednostkowa] = (SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / SUM(z.[Ilosc])
                                          FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                          WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego])
        FROM [dbo].[ElementRuchuMagazynowego] e
        WHERE e.[IDRuchuMagazynowego] = @DocID AND EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego] AND z.[Ilosc] > 0);
    UPDATE [dbo].[RuchMagazynowy] SET [IDRodzajuRuchuMagazynowego] = @DstDocType, [NrDokumentu] = @NewDocumentNr, [Operator] = @NewOp, [Zmodyfikowano] = GETDATE()
    WHERE [IDRuchuMagazynowego] = @DocID;
    SET @El = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @El = MIN([IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocID AND [IDElementuRuchuMagazynowego] > @El;
        IF @El IS NULL BREAK;
        SELECT @Qty = ISNULL([Ilosc], 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El;
        IF @Qty * @NewOp < 0
        BEGIN
            IF NOT (@Qty * @OldOp < 0)
                EXEC [dbo].[AllocateIssueElement] @El, NULL;
        END
        ELSE IF @Qty * @OldOp < 0
        BEGIN
            DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @El;
            UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
            FROM [dbo].[ElementRuchuMagazynowego] d WHERE d.[IDTowaru] = (SELECT [IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El);
        END
    END
END');

-- Joins components on a receipt into composite items: for each composite item under @GuidParam (IntParam =
-- item, DecParam = how many) the lines of its components (dbo.ItemComponents) give up that many sets, and a
-- line of the composite item comes in, priced at the value of the components it takes.
EXEC (N'CREATE PROCEDURE [dbo].[ReplaceDocumentElementsWithComposedItems] @DocID int, @GuidParam nvarchar(50), @UserID int
AS
BEGIN
    DECLARE @Item int, @Sets decimal(18,4), @Comp int, @Need decimal(18,4), @El int, @LQty decimal(18,4), @Take decimal(18,4), @Value decimal(18,4), @NewEl int;
    SET @Item = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Item = MIN([IntParam]) FROM [dbo].[Parameters] WHERE [GUID] = @GuidParam AND [IntParam] > @Item;
        IF @Item IS NULL BREAK;
        SELECT @Sets = SUM([DecParam]) FROM [dbo].[Parameters] WHERE [GUID] = @GuidParam AND [IntParam] = @Item;
        IF ISNULL(@Sets, 0) <= 0 CONTINUE;
        SET @Value = 0;
        SET @Comp = 0;
        WHILE 1 = 1
        BEGIN
            SELECT @Comp = MIN([IDComponent]) FROM [dbo].[ItemComponents] WHERE [IDItem] = @Item AND [IDComponent] > @Comp;
            IF @Comp IS NULL BREAK;
            SELECT @Need = @Sets * ISNULL(SUM([Amount]), 0) FROM [dbo].[ItemComponents] WHERE [IDItem] = @Item AND [IDComponent] = @Comp;
            WHILE @Need > 0
            BEGIN
                SET @El = NULL;
                SELECT TOP 1 @El = [IDElementuRuchuMagazynowego], @LQty = [Ilosc] FROM [dbo].[ElementRuchuMagazynowego]
                WHERE [IDRuchuMagazynowego] = @DocID AND [IDTowaru] = @Comp AND [Ilosc] > 0 ORDER BY [IDElementuRuchuMagazynowego];
                IF @El IS NULL BREAK;
                SET @Take = CASE WHEN @LQty < @Need THEN @LQty ELSE @Need END;
                SELECT @Value = @Value + @Take * ISNULL([CenaJednostkowa], 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El;
                IF @Take >= @LQty
                BEGIN
                    DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @El;
                    DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El;
                END
                ELSE
                    UPDATE [dbo].[ElementRuchuMagazynowego] SET [Ilosc] = [Ilosc] - @Take, [Zmodyfikowano] = GETDATE(), [Uzytkownik] = @UserID
                    WHERE [IDElementuRuchuMagazynowego] = @El;
                SET @Need = @Need - @Take;
            END
        END
        SET @NewEl = NULL;
        EXEC [dbo].[InsertWarehouseElement] @DocID, @Item, @Sets, NULL, NULL, @UserID, NULL, NULL, NULL, @NewEl OUTPUT;
        UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = ROUND(@Value / @Sets, 4) WHERE [IDElementuRuchuMagazynowego] = @NewEl;
    END
END');

-- Saves a line of a repricing (new when @ElementID is not a line of the document) as two lines: the source line
-- takes @Amount1 of @Article1ID off stock at the old price @Price1 (a negative line, linked to the deliveries under
-- @GUID, IntParam = delivery line, DecParam = quantity, or else the oldest), the destination line (IDRodzic = the
-- source line) brings @Amount2 of @Article2ID in at the new price @Price2. The serial numbers under @SN_GUID
-- (StringParam) replace those of both lines.
EXEC (N'CREATE PROCEDURE [dbo].[SaveDiscountElementSN] @DocumentID int, @ElementID int OUTPUT, @Article1ID int, @Amount1 decimal(18,4), @Price1 decimal(18,4),
    @Article2ID int, @Amount2 decimal(18,4), @Price2 decimal(18,4), @Comment nvarchar(max), @UserID int, @LocationID int, @GUID nvarchar(50), @SN_GUID nvarchar(50)
AS
BEGIN
    DECLARE @DstID int;
    IF ISNULL(@ElementID, 0) > 0 AND EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ElementID AND [IDRuchuMagazynowego] = @DocumentID)
        UPDATE [dbo].[ElementRuchuMagazynowego]
        SET [IDTowaru] = @Article1ID, [Ilosc] = -ABS(ISNULL(@Amount1, 0)), [CenaJednostkowa] = @Price1, [IDWarehouseLocation] = @LocationID, [Uwagi] = @Comment,
            [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
        WHERE [IDElementuRuchuMagazynowego] = @ElementID;
    ELSE
    BEGIN
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [IDWarehouseLocation], [Uwagi], [Uzytkownik],
            [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
        SELECT @DocumentID, @Article1ID, -ABS(ISNULL(@Amount1, 0)), @Price1, @LocationID, @Comment, @UserID, @UserID, 0, GETDATE(), GETDATE(),
            (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @Article1ID);
        SET @ElementID = CAST(SCOPE_IDENTITY() AS int);
    END
    SELECT @DstID = [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @ElementID;
    IF @DstID IS NULL
    BEGIN
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [IDWarehouseLocation], [Uwagi], [IDRodzic],
            [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
        SELECT @DocumentID, @Article2ID, ABS(ISNULL(@Amount2, 0)), @Price2, @LocationID, @Comment, @ElementID, @UserID, @UserID, 0, GETDATE(), GETDATE(),
            (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @Article2ID);
        SET @DstID = CAST(SCOPE_IDENTITY() AS int);
    END
    ELSE
        UPDATE [dbo].[ElementRuchuMagazynowego]
        SET [IDTowaru] = @Article2ID, [Ilosc] = ABS(ISNULL(@Amount2, 0)), [CenaJednostkowa] = @Price2, [IDWarehouseLocation] = @LocationID, [Uwagi] = @Comment,
            [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
        WHERE [IDElementuRuchuMagazynowego] = @DstID;
    IF @SN_GUID IS NOT NULL
    BEGIN
        DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] IN (@ElementID, @DstID);
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT @ElementID, @Article1ID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SN_GUID AND [StringParam] IS NOT NULL ORDER BY [IDParameter];
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT @DstID, @Article2ID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SN_GUID AND [StringParam] IS NOT NULL ORDER BY [IDParameter];
    END
    EXEC [dbo].[AllocateIssueElement] @ElementID, @GUID;
END');

-- Repricing of a delivery: a repricing document (same warehouse and contractor, linked to the delivery) with a
-- line for each of the delivery's lines still on stock, taking what is left of it at its price and bringing it
-- back in at the same price, for the new price to be set on the document.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateDiscountFromWT] @SrcDocID int, @DocumentNumber nvarchar(255), @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Wh int, @Acc int, @SrcType int, @El int, @Item int, @Left decimal(18,4), @Price decimal(18,4), @Rem nvarchar(max), @Loc int, @Guid nvarchar(50), @NewEl int;
    SELECT @Wh = [IDMagazynu], @Acc = [IDKontrahenta], @SrcType = [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID;
    EXEC [dbo].[CreateDocument] NULL, N'''', 8, @Wh, @DocumentNumber, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date]) VALUES (@SrcDocID, @SrcType, @DocumentID, 8, GETDATE());
    SET @El = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @El = MIN(e.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        WHERE e.[IDRuchuMagazynowego] = @SrcDocID AND e.[IDElementuRuchuMagazynowego] > @El AND ISNULL(t.[Usluga], 0) = 0;
        IF @El IS NULL BREAK;
        SELECT @Item = [IDTowaru], @Price = ISNULL([CenaJednostkowa], 0), @Rem = [Uwagi], @Loc = [IDWarehouseLocation],
               @Left = ISNULL([Ilosc], 0) - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = @El), 0)
        FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El;
        IF @Left <= 0 CONTINUE;
        SET @Guid = CAST(NEWID() AS nvarchar(50));
        INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@Guid, @El, @Left);
        SET @NewEl = NULL;
        EXEC [dbo].[SaveDiscountElementSN] @DocumentID, @NewEl OUTPUT, @Item, @Left, @Price, @Item, @Left, @Price, @Rem, @UserID, @Loc, @Guid, NULL;
        DELETE FROM [dbo].[Parameters] WHERE [GUID] = @Guid;
    END
END');

-- Warehouse functions called by the program (continued)
-- Most recent opening balance (type 12) of a warehouse dated up to @Date; @ActiveOnly = 1 takes only an
-- approved one (Operator 1). -1 when there is none.
EXEC (N'CREATE FUNCTION [dbo].[MostRecentOB] (@Date datetime, @WarehouseID int, @ActiveOnly bit)
RETURNS int
AS
BEGIN
    DECLARE @ID int;
    SELECT TOP 1 @ID = [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy]
    WHERE [IDRodzajuRuchuMagazynowego] = 12 AND [IDMagazynu] = @WarehouseID AND [Data] <= @Date
      AND (ISNULL(@ActiveOnly, 0) = 0 OR [Operator] = 1)
    ORDER BY [Data] DESC, [IDRuchuMagazynowego] DESC;
    RETURN ISNULL(@ID, -1);
END');

-- Gross value of a warehouse document: its lines'' gross values (quantity times price plus the item''s VAT
-- rate, each rounded to the grosz), as the document''s lines show them.
EXEC (N'CREATE FUNCTION [dbo].[WartoscDokumentuBrutto] (@ID int)
RETURNS decimal(18,2)
AS
BEGIN
    RETURN ISNULL((SELECT SUM(ROUND(ISNULL(e.[Ilosc], 0) * ISNULL(e.[CenaJednostkowa], 0) * (100 + ISNULL(v.[Rate], 0)) / 100, 2))
        FROM [dbo].[ElementRuchuMagazynowego] e
        LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
        WHERE e.[IDRuchuMagazynowego] = @ID), 0);
END');

-- Documents linked to document (@DocID, @DocType) whose type, or base type of a user-defined type, is
-- @RelatedType; @Indirect = 1 adds those linked to it through one other document.
EXEC (N'CREATE FUNCTION [dbo].[RelatedDocumentsEx] (@DocID int, @DocType int, @RelatedType int, @Indirect bit)
RETURNS TABLE
AS
RETURN (
    SELECT DISTINCT r.[ID], r.[TypeID]
    FROM (
        SELECT d.[ID2] AS [ID], d.[IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] d WHERE d.[ID1] = @DocID AND d.[IDType1] = @DocType
        UNION
        SELECT d.[ID1], d.[IDType1] FROM [dbo].[DocumentRelations] d WHERE d.[ID2] = @DocID AND d.[IDType2] = @DocType
        UNION
        SELECT CASE WHEN d2.[ID1] = m.[ID] AND d2.[IDType1] = m.[TypeID] THEN d2.[ID2] ELSE d2.[ID1] END,
               CASE WHEN d2.[ID1] = m.[ID] AND d2.[IDType1] = m.[TypeID] THEN d2.[IDType2] ELSE d2.[IDType1] END
        FROM (
            SELECT d.[ID2] AS [ID], d.[IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] d WHERE d.[ID1] = @DocID AND d.[IDType1] = @DocType
            UNION
            SELECT d.[ID1], d.[IDType1] FROM [dbo].[DocumentRelations] d WHERE d.[ID2] = @DocID AND d.[IDType2] = @DocType
        ) m
        JOIN [dbo].[DocumentRelations] d2 ON (d2.[ID1] = m.[ID] AND d2.[IDType1] = m.[TypeID]) OR (d2.[ID2] = m.[ID] AND d2.[IDType2] = m.[TypeID])
        WHERE ISNULL(@Indirect, 0) = 1
    ) r
    LEFT JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = r.[TypeID]
    WHERE (r.[TypeID] = @RelatedType OR k.[IDParent] = @RelatedType) AND NOT (r.[ID] = @DocID AND r.[TypeID] = @DocType)
)');

-- end of the warehouse document objects
-- Reports, dedicated reports, repairs and migration
-- Copies an item to another warehouse (the warehouse comparison report offers it for items missing there):
-- an item of the same name, code and unit already there is kept, else a copy is made with the group of the
-- same name in that warehouse and the item's prices; returns the target item's ID.
EXEC (N'CREATE PROCEDURE [dbo].[KopiujTowar] @IDTowaru int, @IDMagazynu int
AS
BEGIN
    DECLARE @ID int;
    SELECT TOP 1 @ID = d.[IDTowaru] FROM [dbo].[Towar] s JOIN [dbo].[Towar] d ON d.[Nazwa] = s.[Nazwa] AND ISNULL(d.[KodKreskowy], '''') = ISNULL(s.[KodKreskowy], '''')
        AND d.[IDJednostkiMiary] = s.[IDJednostkiMiary] AND d.[IDMagazynu] = @IDMagazynu
    WHERE s.[IDTowaru] = @IDTowaru AND ISNULL(d.[Archiwalny], 0) = 0;
    IF @ID IS NULL
    BEGIN
        INSERT INTO [dbo].[Towar] ([IDJednostkiMiary], [IDMagazynu], [IDGrupyTowarow], [IDVatRate], [IDDostawcy], [RentUnitID], [Nazwa], [KodKreskowy],
            [CenaZakupu], [CenaSprzedazy], [DomyslnaMarza], [StanMinimalny], [StanMaksymalny], [StanPoczatkowy], [CenaPoczatkowa], [Usluga], [Archiwalny],
            [Produkt], [OkresPrzydatnosci], [MinimalnaCenaSprzedazy], [Uwagi], [RentPriceNet], [RentPriceGross], [RentDepositNet], [RentDepositGross],
            [RentServiceName], [AllowItemBlocking], [UseSerialNumbers], [Zdjecie])
        SELECT s.[IDJednostkiMiary], @IDMagazynu,
            (SELECT TOP 1 g2.[IDGrupyTowarow] FROM [dbo].[GrupyTowarow] g1 JOIN [dbo].[GrupyTowarow] g2 ON g2.[Nazwa] = g1.[Nazwa] AND g2.[IDMagazynu] = @IDMagazynu WHERE g1.[IDGrupyTowarow] = s.[IDGrupyTowarow]),
            s.[IDVatRate], s.[IDDostawcy], s.[RentUnitID], s.[Nazwa], s.[KodKreskowy],
            s.[CenaZakupu], s.[CenaSprzedazy], s.[DomyslnaMarza], s.[StanMinimalny], s.[StanMaksymalny], 0, 0, s.[Usluga], 0,
            s.[Produkt], s.[OkresPrzydatnosci], s.[MinimalnaCenaSprzedazy], s.[Uwagi], s.[RentPriceNet], s.[RentPriceGross], s.[RentDepositNet], s.[RentDepositGross],
            s.[RentServiceName], s.[AllowItemBlocking], s.[UseSerialNumbers], s.[Zdjecie]
        FROM [dbo].[Towar] s WHERE s.[IDTowaru] = @IDTowaru;
        SET @ID = SCOPE_IDENTITY();
        INSERT INTO [dbo].[ItemPrices] ([IDItem], [IDCurrency], [PurchasePrice], [SellPrice])
        SELECT @ID, [IDCurrency], [PurchasePrice], [SellPrice] FROM [dbo].[ItemPrices] WHERE [IDItem] = @IDTowaru;
    END
    RETURN ISNULL(@ID, -1);
END');

-- end of the report, repair and migration objects
-- Invoices, orders and rental: document creation and generation procedures
-- New empty document of any type (user-defined types by their base type), in the table its DAO reads:
-- invoices, payment documents, orders, reservations, weight tickets, user documents, or warehouse
-- documents (with the rental row of rentals/returns, a rental due back a day after its date, and the assembly row of assemblies). A payment
-- document for @SrcInvoiceID takes the invoice's account, currency and amount still unpaid, and pays it (PaymentRelations).
EXEC (N'CREATE PROCEDURE [dbo].[CreateDocument] @Date datetime, @Remarks nvarchar(max), @DocTypeID int, @WarehouseID int, @Number nvarchar(255),
    @AccountID int, @UserID int, @Algorithm int, @SrcInvoiceID int, @ID int OUTPUT
AS
BEGIN
    DECLARE @Base int, @Op int, @Company int, @DefCurr int;
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]), @Op = ISNULL([Operator], 0) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @DocTypeID;
    SET @Base = ISNULL(@Base, @DocTypeID);
    SELECT @Op = ISNULL([Operator], @Op) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @Base;
    SELECT @Company = [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarehouseID;
    SELECT TOP 1 @DefCurr = CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency'';
    SET @Date = ISNULL(@Date, GETDATE());
    IF @Base IN (17, 18, 19, 20, 22, 23, 31, -17, -18)
    BEGIN
        INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [Remarks],
            [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [IDCurrency], [IDPaymentType], [BlockValueCalc])
        VALUES (@DocTypeID, @Number, @WarehouseID, @UserID, @AccountID, @Company, ISNULL(@Algorithm, 0), @Remarks,
            @Date, @Date, @Date, GETDATE(), @DefCurr, (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [IsDefault] = 1 ORDER BY [IDPaymentType]), 0);
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
        IF @Base = 22
            UPDATE [dbo].[Invoices] SET [AdvanceID] = @ID WHERE [IDInvoice] = @ID;
    END
    ELSE IF @Base IN (21, 24, 29, 30)
    BEGIN
        INSERT INTO [dbo].[CashDocuments] ([IDType], [DocType], [IDWarehouse], [IDUser], [Date], [Number], [Remarks], [IDAccount], [IDCurrency], [IDCompany], [IDInvoice], [Amount])
        SELECT @DocTypeID, @DocTypeID, @WarehouseID, @UserID, @Date, @Number, @Remarks, ISNULL(i.[IDAccount], @AccountID), ISNULL(i.[IDCurrency], @DefCurr),
            ISNULL(i.[IDCompany], @Company), i.[IDInvoice],
            CASE WHEN i.[IDInvoice] IS NULL THEN 0
                 ELSE [dbo].[InvoiceGrossValue](i.[IDInvoice], 0) - ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] = i.[IDInvoice]), 0) END
        FROM (SELECT 1 AS [x]) d LEFT JOIN [dbo].[Invoices] i ON i.[IDInvoice] = @SrcInvoiceID;
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
        INSERT INTO [dbo].[PaymentRelations] ([IDCashDocument], [IDInvoice], [Amount]) SELECT @ID, [IDInvoice], 0 FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
    END
    ELSE IF @Base IN (14, 15, 16)
    BEGIN
        INSERT INTO [dbo].[Orders] ([IDOrderType], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Date], [Number], [Remarks], [IDCurrency], [IDPaymentType])
        VALUES (@DocTypeID, @WarehouseID, @UserID, @AccountID, @Company, @Date, @Number, @Remarks, @DefCurr,
            (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [IsDefault] = 1 ORDER BY [IDPaymentType]));
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
    END
    ELSE IF @Base = 28
    BEGIN
        INSERT INTO [dbo].[Reservations] ([IDType], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Date], [Number], [Remarks], [Operator])
        VALUES (@DocTypeID, @WarehouseID, @UserID, @AccountID, @Company, @Date, @Number, @Remarks, @Op);
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
    END
    ELSE IF @Base = 32
    BEGIN
        INSERT INTO [dbo].[WeightDocuments] ([IDType], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Date], [Number], [Remarks], [ArrivalDate])
        VALUES (@DocTypeID, @WarehouseID, @UserID, @AccountID, @Company, @Date, @Number, @Remarks, @Date);
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
    END
    ELSE IF @Base = 34
    BEGIN
        INSERT INTO [dbo].[CustomDocuments] ([IDCustomDocumentType], [DocTypeID], [IDWarehouse], [WarehouseID], [IDUser], [IDAccount], [IDCompany], [Date], [Number], [Remarks])
        VALUES (@DocTypeID, @DocTypeID, @WarehouseID, @WarehouseID, @UserID, @AccountID, @Company, @Date, @Number, @Remarks);
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
    END
    ELSE
    BEGIN
        INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [IDKontrahenta], [IDCompany], [IDCurrency], [Data], [NrDokumentu], [Uwagi],
            [Operator], [Utworzono], [Zmodyfikowano], [IsFinished], [IsTwoStepAssembly])
        VALUES (@DocTypeID, @WarehouseID, @UserID, @AccountID, @Company, @DefCurr, @Date, @Number, @Remarks,
            CASE WHEN @Base = 9 THEN -1 WHEN @Base IN (6, 8, 13, 27, 33) THEN 1 WHEN @Base = 12 THEN 0 ELSE @Op END, GETDATE(), GETDATE(), 0, 0);
        SET @ID = CAST(SCOPE_IDENTITY() AS int);
        IF @Base IN (25, 26)
            INSERT INTO [dbo].[RentalDocuments] ([IDDocument], [IDRuchuMagazynowego], [IDRodzajuRuchuMagazynowego], [DateFrom], [DateTo], [IssuedDate])
            VALUES (@ID, @ID, @DocTypeID, @Date, CASE WHEN @Base = 25 THEN DATEADD(day, 1, @Date) ELSE @Date END, @Date);
        IF @Base = 13
        BEGIN
            INSERT INTO [dbo].[Assembly] ([DocumentID], [DocumentNumber], [DocumentType], [Flags]) VALUES (@ID, @Number, CAST(@DocTypeID AS nvarchar(20)), 0);
            UPDATE [dbo].[RuchMagazynowy] SET [IDAssembly] = CAST(SCOPE_IDENTITY() AS int),
                [StateID] = (SELECT TOP 1 [IDAssemblyState] FROM [dbo].[AssemblyState] WHERE [IsDefault] = 1 ORDER BY [IDAssemblyState])
            WHERE [IDRuchuMagazynowego] = @ID;
        END
    END
END');

-- Line of a generated warehouse document: the item's unit, the serial numbers listed for the item under
-- @SnGuid (IntParam = item, StringParam = number), links to deliveries for issuing lines (dbo.AllocateIssueElement)
-- and then, when no @Price is given, the issue's price from those deliveries (receipts: the average purchase price).
EXEC (N'CREATE PROCEDURE [dbo].[InsertWarehouseElement] @DocID int, @ItemID int, @Qty decimal(18,4), @Price decimal(18,4), @Remarks nvarchar(max), @UserID int,
    @OrderLineID int, @LocationID int, @SnGuid nvarchar(50), @ElementID int OUTPUT
AS
BEGIN
    DECLARE @Op int, @Date datetime, @Cnt int;
    SELECT @Op = ISNULL([Operator], 0), @Date = [Data] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID;
    IF @Price IS NULL AND NOT (@Op = -1 OR (@Op = 1 AND @Qty < 0))
        SET @Price = [dbo].[ItemAvgPurchasePrice](@ItemID, @Date);
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
        [IDWarehouseLocation], [IDOrderLine], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DocID, @ItemID, @Qty, @Price, @Remarks, @UserID, @UserID, @LocationID, @OrderLineID, 0, GETDATE(), GETDATE(),
        (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @ItemID);
    SET @ElementID = CAST(SCOPE_IDENTITY() AS int);
    IF @SnGuid IS NOT NULL
    BEGIN
        SET @Cnt = CAST(ABS(@Qty) AS int);
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT TOP (@Cnt) @ElementID, @ItemID, p.[StringParam] FROM [dbo].[Parameters] p
        WHERE p.[GUID] = @SnGuid AND p.[IntParam] = @ItemID AND p.[StringParam] IS NOT NULL
          AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                          WHERE e.[IDRuchuMagazynowego] = @DocID AND s.[Number] = p.[StringParam] AND s.[IDTowaru] = @ItemID)
        ORDER BY p.[IDParameter];
    END
    IF @Op = -1 OR (@Op = 1 AND @Qty < 0)
    BEGIN
        EXEC [dbo].[AllocateIssueElement] @ElementID, NULL;
        IF @Price IS NULL
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                                            FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                            WHERE z.[IDElementuWZ] = @ElementID), 0)
            WHERE [IDElementuRuchuMagazynowego] = @ElementID;
    END
END');

-- Advance invoice: without a source (@SrcInvoiceID < 0) a new, first invoice of an advance sequence;
-- otherwise the next (or final) invoice of the source's sequence, with the source's header and lines.
-- State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[CreateAdvanceInvoice] @SrcInvoiceID int, @InvoiceType int, @Number nvarchar(255), @WarehouseID int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Number AND [IDInvoiceType] = @InvoiceType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    IF ISNULL(@SrcInvoiceID, -1) < 0 OR NOT EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID)
    BEGIN
        EXEC [dbo].[CreateDocument] NULL, N'''', @InvoiceType, @WarehouseID, @Number, NULL, @UserID, 1, NULL, @DocumentID OUTPUT;
        UPDATE [dbo].[Invoices] SET [AdvanceID] = @DocumentID WHERE [IDInvoice] = @DocumentID;
        RETURN;
    END
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created],
        [AdvanceID], [BlockValueCalc])
    SELECT @InvoiceType, @Number, ISNULL(@WarehouseID, [IDWarehouse]), @UserID, [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks], GETDATE(), GETDATE(),
        DATEADD(day, DATEDIFF(day, [InvoiceDate], [PaymentDate]), GETDATE()), GETDATE(), ISNULL([AdvanceID], [IDInvoice]), 0
    FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    UPDATE [dbo].[Invoices] SET [AdvanceID] = [IDInvoice] WHERE [IDInvoice] = @SrcInvoiceID AND [AdvanceID] IS NULL;
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @DocumentID, [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], @UserID, [Discount], [IDDiscount], [IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @SrcInvoiceID ORDER BY [IDInvoiceLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT [IDInvoice], [IDInvoiceType], @DocumentID, @InvoiceType, GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
END');

-- Correction of an invoice (receipt: receipt correction, purchase invoice: purchase correction): the header
-- and lines of the latest state of the invoice (its last correction, if corrected already), which keeps the
-- new correction's ID in IDCorrection. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceCorrection] @SrcInvoiceID int, @Number nvarchar(255), @WarehouseID int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Src int = @SrcInvoiceID, @Next int, @Base int, @Type int, @n int = 0;
    WHILE @n < 100
    BEGIN
        SET @Next = NULL;
        SELECT @Next = [IDCorrection] FROM [dbo].[Invoices] WHERE [IDInvoice] = @Src AND [IDCorrection] <> [IDInvoice];
        IF @Next IS NULL OR NOT EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @Next) BREAK;
        SET @Src = @Next;
        SET @n = @n + 1;
    END
    SELECT @Base = ISNULL(t.[IDParent], i.[IDInvoiceType]) FROM [dbo].[Invoices] i LEFT JOIN [dbo].[RodzajRuchuMagazynowego] t ON t.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
    WHERE i.[IDInvoice] = @SrcInvoiceID;
    SET @Type = CASE WHEN @Base IN (19, 31) THEN 31 WHEN @Base < 0 THEN -18 ELSE 18 END;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Number AND [IDInvoiceType] = @Type)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created],
        [AdvanceID], [Advance], [BlockValueCalc])
    SELECT @Type, @Number, ISNULL(@WarehouseID, [IDWarehouse]), @UserID, [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks], GETDATE(), GETDATE(), GETDATE(), GETDATE(),
        [AdvanceID], [Advance], 0
    FROM [dbo].[Invoices] WHERE [IDInvoice] = @Src;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @DocumentID, [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], @UserID, [Discount], [IDDiscount], [IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @Src ORDER BY [IDInvoiceLine];
    UPDATE [dbo].[Invoices] SET [IDCorrection] = @DocumentID WHERE [IDInvoice] = @Src;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT @DocumentID, @Type, [IDInvoice], [IDInvoiceType], GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @Src;
END');

-- Warehouse document for an invoice correction: what the correction changes in the quantities of the
-- corrected invoice (per item). @CorrTypeID 6 (stock correction) takes every change, signed as it moves
-- the stock; 4 (customer return) only the goods coming back. Serial numbers: @SnGuid (IntParam = item).
EXEC (N'CREATE PROCEDURE [dbo].[GenerateCorrFromInvCorr] @InvoiceID int, @Number nvarchar(255), @SnGuid nvarchar(50), @WarehouseID int, @UserID int, @CorrTypeID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Src int, @Sign int, @Base int, @Item int, @Qty decimal(18,4), @Price decimal(18,4), @OL int, @El int;
    SELECT TOP 1 @Src = [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @InvoiceID AND [IDInvoice] <> @InvoiceID;
    IF @Src IS NULL
        SELECT TOP 1 @Src = [ID2] FROM [dbo].[DocumentRelations] WHERE [ID1] = @InvoiceID AND [IDType1] IN (18, 31, -18)
            AND [ID2] IN (SELECT [IDInvoice] FROM [dbo].[Invoices]);
    SELECT @Base = ISNULL(t.[IDParent], i.[IDInvoiceType]) FROM [dbo].[Invoices] i LEFT JOIN [dbo].[RodzajRuchuMagazynowego] t ON t.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
    WHERE i.[IDInvoice] = @InvoiceID;
    SET @Sign = CASE WHEN @Base < 0 THEN 1 ELSE -1 END;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @CorrTypeID, @WarehouseID, @Number, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = i.[IDAccount], [IDCurrency] = i.[IDCurrency], [IDCompany] = ISNULL(i.[IDCompany], m.[IDCompany])
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Invoices] i WHERE m.[IDRuchuMagazynowego] = @DocumentID AND i.[IDInvoice] = @InvoiceID;
        DECLARE curGenerateCorrFromInvCorr CURSOR LOCAL FOR
            SELECT d.[IDItem], SUM(d.[Q]) * @Sign, MAX(d.[P]), MAX(d.[OL])
            FROM (SELECT l.[IDItem], CASE WHEN l.[IDInvoice] = @InvoiceID THEN l.[Quantity] ELSE -l.[Quantity] END AS [Q],
                         CASE WHEN l.[IDInvoice] = @InvoiceID THEN ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0) END AS [P], l.[IDOrderLine] AS [OL]
                  FROM [dbo].[InvoiceLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
                  WHERE l.[IDInvoice] IN (@InvoiceID, ISNULL(@Src, -1)) AND ISNULL(t.[Usluga], 0) = 0) d
            GROUP BY d.[IDItem]
            HAVING SUM(d.[Q]) <> 0
            ORDER BY d.[IDItem];
        OPEN curGenerateCorrFromInvCorr;
        FETCH NEXT FROM curGenerateCorrFromInvCorr INTO @Item, @Qty, @Price, @OL;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            IF @CorrTypeID = 6 OR @Qty > 0
            BEGIN
                IF @Qty < 0 OR @Sign = -1 SET @Price = NULL;
                EXEC [dbo].[InsertWarehouseElement] @DocumentID, @Item, @Qty, @Price, NULL, @UserID, @OL, NULL, @SnGuid, @El OUTPUT;
            END
            FETCH NEXT FROM curGenerateCorrFromInvCorr INTO @Item, @Qty, @Price, @OL;
        END
        CLOSE curGenerateCorrFromInvCorr;
        DEALLOCATE curGenerateCorrFromInvCorr;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT [IDInvoice], [IDInvoiceType], @DocumentID, @CorrTypeID, GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = NULL;
        THROW;
    END CATCH
END');

-- Invoice of another type (invoice from a receipt or pro forma, receipt from an invoice) with the source's
-- header and lines. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromInvoice] @SrcInvoiceID int, @Number nvarchar(255), @WarehouseID int, @UserID int, @DstInvoiceType int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @DstBase int;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Number AND [IDInvoiceType] = @DstInvoiceType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT @DstBase = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @DstInvoiceType;
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [BlockValueCalc])
    SELECT @DstInvoiceType, @Number, ISNULL(@WarehouseID, [IDWarehouse]), @UserID, [IDAccount], [IDCompany], CASE WHEN ISNULL(@DstBase, 0) = 19 THEN 1 ELSE [Algorithm] END,
        [IDPaymentType], [IDTransport], [IDCostType], [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [Remarks],
        GETDATE(), GETDATE(), DATEADD(day, DATEDIFF(day, [InvoiceDate], [PaymentDate]), GETDATE()), GETDATE(), 0
    FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @DocumentID, [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], @UserID, [Discount], [IDDiscount], [IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @SrcInvoiceID ORDER BY [IDInvoiceLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT [IDInvoice], [IDInvoiceType], @DocumentID, @DstInvoiceType, GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
END');

-- One invoice from several documents (e.g. receipts) listed under @InvoicesGUID (IntParam): the first one's
-- header, every line. State 3: the documents are of different accounts; state 4: one item at different VAT rates.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromInvoices] @InvoicesGUID nvarchar(50), @UserID int, @InvoiceType int, @DocumentNumber nvarchar(255), @InvAlg int, @InvoiceID int OUTPUT
AS
BEGIN
    DECLARE @First int;
    SET @InvoiceID = -1;
    IF (SELECT COUNT(DISTINCT ISNULL(i.[IDAccount], -1)) FROM [dbo].[Invoices] i JOIN [dbo].[Parameters] p ON p.[IntParam] = i.[IDInvoice] WHERE p.[GUID] = @InvoicesGUID) > 1
    BEGIN
        RAISERROR (N''Dokumenty źródłowe mają różnych kontrahentów.'', 16, 3);
        RETURN;
    END
    IF EXISTS (SELECT l.[IDItem] FROM [dbo].[InvoiceLines] l JOIN [dbo].[Parameters] p ON p.[IntParam] = l.[IDInvoice]
               WHERE p.[GUID] = @InvoicesGUID AND l.[IDItem] IS NOT NULL GROUP BY l.[IDItem] HAVING COUNT(DISTINCT ISNULL(l.[IDVat], -1)) > 1)
    BEGIN
        RAISERROR (N''Ten sam towar ma różne stawki VAT na dokumentach źródłowych.'', 16, 4);
        RETURN;
    END
    SELECT @First = MIN(i.[IDInvoice]) FROM [dbo].[Invoices] i JOIN [dbo].[Parameters] p ON p.[IntParam] = i.[IDInvoice] WHERE p.[GUID] = @InvoicesGUID;
    IF @First IS NULL RETURN;
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [BlockValueCalc])
    SELECT @InvoiceType, @DocumentNumber, [IDWarehouse], @UserID, [IDAccount], [IDCompany], @InvAlg, [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDVatCurrency], [IDVatCurrencyRate], [IDSupplyAddress], GETDATE(), GETDATE(),
        DATEADD(day, DATEDIFF(day, [InvoiceDate], [PaymentDate]), GETDATE()), GETDATE(), 0
    FROM [dbo].[Invoices] WHERE [IDInvoice] = @First;
    SET @InvoiceID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @InvoiceID, l.[IDItem], l.[ItemName], l.[Quantity], l.[PriceNet], l.[PriceGross], l.[IDVat], l.[ForeignCurrencyPriceNet], l.[ForeignCurrencyPriceGross],
        l.[Remarks], @UserID, l.[Discount], l.[IDDiscount], l.[IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[InvoiceLines] l JOIN [dbo].[Parameters] p ON p.[IntParam] = l.[IDInvoice]
    WHERE p.[GUID] = @InvoicesGUID ORDER BY l.[IDInvoice], l.[IDInvoiceLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT i.[IDInvoice], i.[IDInvoiceType], @InvoiceID, @InvoiceType, GETDATE()
    FROM [dbo].[Invoices] i JOIN [dbo].[Parameters] p ON p.[IntParam] = i.[IDInvoice] WHERE p.[GUID] = @InvoicesGUID;
END');

-- Invoice from warehouse documents listed under @GUID (IntParam; optionally only the lines under @ElementsGUID).
-- Prices: the order line the warehouse line was made from, else the item's sale price (receipts: their purchase
-- price); @UseRaisedPrices: the line's warehouse price plus the item's margin. Customer returns go in with minus.
-- @Uninvoiced: only what the invoices already related to the documents do not hold (per item). @GroupArticles:
-- one line per item, price and VAT. @UseCurrencies: the first document's currency with the order's foreign prices.
-- State 2: the number is taken (checked in the transaction that inserts the invoice, its lock held till then).
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromWZ] @InvoiceType int, @Number nvarchar(255), @WarehouseID int, @UserID int, @Algorithm int, @GUID nvarchar(50),
    @ElementsGUID nvarchar(50), @DocumentID int OUTPUT, @UseCurrencies bit, @GroupArticles bit, @Uninvoiced bit, @UseRaisedPrices bit, @ApplyDiscounts bit
AS
BEGIN
    DECLARE @First int, @DefCurr int;
    DECLARE @L TABLE ([ItemID] int, [Qty] decimal(18,4), [PriceNet] decimal(18,4), [FPriceNet] decimal(18,4), [VatID] int, [Discount] decimal(18,4),
        [DiscountID] int, [OrderLineID] int, [Remarks] nvarchar(max), [Ord] int);
    BEGIN TRANSACTION;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WITH (UPDLOCK, HOLDLOCK) WHERE [Number] = @Number AND [IDInvoiceType] = @InvoiceType)
    BEGIN
        ROLLBACK TRANSACTION;
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT TOP 1 @DefCurr = CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency'';
    SELECT @First = MIN(m.[IDRuchuMagazynowego]) FROM [dbo].[Parameters] p JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IntParam] WHERE p.[GUID] = @GUID;
    IF @First IS NULL BEGIN COMMIT TRANSACTION; RETURN; END
    INSERT INTO @L ([ItemID], [Qty], [PriceNet], [FPriceNet], [VatID], [Discount], [DiscountID], [OrderLineID], [Remarks], [Ord])
    SELECT e.[IDTowaru],
        ISNULL(e.[Ilosc], 0) * CASE WHEN ISNULL(k.[IDParent], m.[IDRodzajuRuchuMagazynowego]) = 4 THEN -1 ELSE 1 END,
        CASE WHEN ISNULL(@UseRaisedPrices, 0) = 1 THEN ROUND(ISNULL(e.[CenaJednostkowa], 0) * (100 + ISNULL(t.[DomyslnaMarza], 0)) / 100, 2)
             WHEN ol.[IDOrderLine] IS NOT NULL THEN ol.[PriceNet]
             WHEN ISNULL(m.[Operator], 0) = 1 AND ISNULL(k.[IDParent], m.[IDRodzajuRuchuMagazynowego]) <> 4 THEN ISNULL(e.[CenaJednostkowa], 0)
             ELSE ISNULL(t.[CenaSprzedazy], 0) END,
        CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN ol.[ForeignCurrencyPriceNet] END,
        ISNULL(ol.[IDVat], t.[IDVatRate]),
        CASE WHEN ISNULL(@ApplyDiscounts, 0) = 1 THEN ISNULL(ol.[Discount], 0) ELSE 0 END,
        CASE WHEN ISNULL(@ApplyDiscounts, 0) = 1 THEN ol.[IDDiscount] END,
        e.[IDOrderLine], e.[Uwagi], e.[IDElementuRuchuMagazynowego]
    FROM [dbo].[Parameters] p
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IntParam]
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    LEFT JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
    LEFT JOIN [dbo].[OrderLines] ol ON ol.[IDOrderLine] = e.[IDOrderLine]
    WHERE p.[GUID] = @GUID AND (@ElementsGUID IS NULL OR e.[IDElementuRuchuMagazynowego] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @ElementsGUID));
    IF ISNULL(@Uninvoiced, 0) = 1 OR ISNULL(@GroupArticles, 0) = 1
    BEGIN
        DECLARE @G TABLE ([ItemID] int, [Qty] decimal(18,4), [PriceNet] decimal(18,4), [FPriceNet] decimal(18,4), [VatID] int, [Discount] decimal(18,4),
            [DiscountID] int, [OrderLineID] int, [Remarks] nvarchar(max), [Ord] int);
        INSERT INTO @G SELECT [ItemID], SUM([Qty]), [PriceNet], MAX([FPriceNet]), [VatID], [Discount], MAX([DiscountID]),
            CASE WHEN COUNT(DISTINCT [OrderLineID]) = 1 THEN MAX([OrderLineID]) END, MAX([Remarks]), MIN([Ord])
        FROM @L GROUP BY [ItemID], [PriceNet], [VatID], [Discount];
        DELETE FROM @L;
        INSERT INTO @L SELECT * FROM @G;
    END
    IF ISNULL(@Uninvoiced, 0) = 1
    BEGIN
        UPDATE @L SET [Qty] = [Qty] - ISNULL((SELECT SUM(il.[Quantity]) FROM [dbo].[InvoiceLines] il
                WHERE il.[IDItem] = [ItemID] AND il.[IDInvoice] IN (SELECT r.[ID2] FROM [dbo].[DocumentRelations] r JOIN [dbo].[Parameters] p ON p.[IntParam] = r.[ID1]
                                                                      WHERE p.[GUID] = @GUID AND r.[IDType2] IN (17, 18, 19, 20, 22, 23, 31, -17, -18))), 0);
        DELETE FROM @L WHERE [Qty] <= 0;
    END
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDCurrency], [IdCurrencyRate],
        [IDSupplyAddress], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [BlockValueCalc])
    SELECT @InvoiceType, @Number, ISNULL(@WarehouseID, m.[IDMagazynu]), @UserID, m.[IDKontrahenta], m.[IDCompany], ISNULL(@Algorithm, 0),
        ISNULL(m.[IDPaymentType], (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [IsDefault] = 1 ORDER BY [IDPaymentType])),
        CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN ISNULL(m.[IDCurrency], @DefCurr) ELSE @DefCurr END,
        CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN m.[IDCurrencyRate] END,
        m.[IDSupplyAddress], N'''', GETDATE(), GETDATE(), GETDATE(), GETDATE(), 0
    FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = @First;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @DocumentID, l.[ItemID], t.[Nazwa], l.[Qty], l.[PriceNet], ROUND(l.[PriceNet] * (100 + ISNULL(v.[Rate], 0)) / 100, 2), l.[VatID],
        l.[FPriceNet], ROUND(l.[FPriceNet] * (100 + ISNULL(v.[Rate], 0)) / 100, 2), l.[Remarks], @UserID, l.[Discount], l.[DiscountID], l.[OrderLineID], GETDATE(), GETDATE()
    FROM @L l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[ItemID] LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[VatID]
    ORDER BY l.[Ord];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], @DocumentID, @InvoiceType, GETDATE()
    FROM [dbo].[Parameters] p JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IntParam] WHERE p.[GUID] = @GUID;
    COMMIT TRANSACTION;
END');

-- Invoice from one warehouse document, or from the documents under @SrcDocsGUID (optionally only the lines
-- under @ElementsGUID), priced as dbo.GenerateInvoiceFromWZ prices them.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromWT] @SrcDocID int, @SrcDocsGUID nvarchar(50), @ElementsGUID nvarchar(50), @SrcDocType int, @InvoiceType int, @Number nvarchar(255),
    @WarehouseID int, @UserID int, @Algorithm int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @G nvarchar(50) = CAST(NEWID() AS nvarchar(50)), @Cur bit;
    IF @SrcDocID IS NULL SELECT @SrcDocID = MIN([IntParam]) FROM [dbo].[Parameters] WHERE [GUID] = @SrcDocsGUID;
    SET @Cur = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID AND [IDCurrency] IS NOT NULL
        AND [IDCurrency] <> ISNULL((SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency''), [IDCurrency])) THEN 1 ELSE 0 END;
    IF @SrcDocsGUID IS NULL
        INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@G, @SrcDocID, 0);
    ELSE
        INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) SELECT @G, [IntParam], 0 FROM [dbo].[Parameters] WHERE [GUID] = @SrcDocsGUID;
    EXEC [dbo].[GenerateInvoiceFromWZ] @InvoiceType, @Number, @WarehouseID, @UserID, @Algorithm, @G, @ElementsGUID, @DocumentID OUTPUT, @Cur, 0, 0, 0, 1;
    DELETE FROM [dbo].[Parameters] WHERE [GUID] = @G;
END');

-- Warehouse document of type @WZType from an invoice's lines (@Guid: only the listed lines, IntParam = line,
-- DecParam = quantity), with the invoice's account and relation. Receipts take the line's net price in the
-- base currency, issues the price of the deliveries they are taken from. @Flags & 1: services left out.
-- Serial numbers: @SnGuid (IntParam = item). State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWarehouseTransferFromInvoice] @InvoiceID int, @WZType int, @Number nvarchar(255), @WarehouseID int, @UserID int,
    @Guid nvarchar(50), @SnGuid nvarchar(50), @DocumentID int OUTPUT, @Flags int = 0
AS
BEGIN
    DECLARE @Op int, @Foreign bit, @Item int, @Qty decimal(18,4), @Price decimal(18,4), @OL int, @Rem nvarchar(max), @El int;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRodzajuRuchuMagazynowego] = @WZType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SET @Foreign = [dbo].[InvoiceForeignPrices](@InvoiceID, 0);
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @WZType, @WarehouseID, @Number, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = i.[IDAccount], [IDPaymentType] = i.[IDPaymentType], [IDSupplyAddress] = i.[IDSupplyAddress], [IDCompany] = ISNULL(i.[IDCompany], m.[IDCompany])
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Invoices] i WHERE m.[IDRuchuMagazynowego] = @DocumentID AND i.[IDInvoice] = @InvoiceID;
        SELECT @Op = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID;
        DECLARE curGenerateWarehouseTransferFromInvoice CURSOR LOCAL FOR
            SELECT l.[IDItem], CASE WHEN @Guid IS NULL THEN ABS(ISNULL(l.[Quantity], 0)) ELSE p.[DecParam] END,
                ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0), l.[IDOrderLine], l.[Remarks]
            FROM [dbo].[InvoiceLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
            LEFT JOIN [dbo].[Parameters] p ON p.[GUID] = @Guid AND p.[IntParam] = l.[IDInvoiceLine]
            WHERE l.[IDInvoice] = @InvoiceID AND (@Guid IS NULL OR p.[IDParameter] IS NOT NULL)
              AND ((ISNULL(@Flags, 0) & 1) = 0 OR ISNULL(t.[Usluga], 0) = 0)
            ORDER BY l.[IDInvoiceLine];
        OPEN curGenerateWarehouseTransferFromInvoice;
        FETCH NEXT FROM curGenerateWarehouseTransferFromInvoice INTO @Item, @Qty, @Price, @OL, @Rem;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            IF @Qty <> 0
            BEGIN
                IF @Op <> 1 SET @Price = NULL;
                EXEC [dbo].[InsertWarehouseElement] @DocumentID, @Item, @Qty, @Price, @Rem, @UserID, @OL, NULL, @SnGuid, @El OUTPUT;
            END
            FETCH NEXT FROM curGenerateWarehouseTransferFromInvoice INTO @Item, @Qty, @Price, @OL, @Rem;
        END
        CLOSE curGenerateWarehouseTransferFromInvoice;
        DEALLOCATE curGenerateWarehouseTransferFromInvoice;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT [IDInvoice], [IDInvoiceType], @DocumentID, @WZType, GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = NULL;
        THROW;
    END CATCH
END');

-- WZ (or customer return) from a whole invoice; @Flags & 1 leaves services out.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWZFromInvoice] @InvoiceID int, @WZType int, @Number nvarchar(255), @SnGuid nvarchar(50), @WarehouseID int, @UserID int, @Flags int, @DocumentID int OUTPUT
AS
BEGIN
    EXEC [dbo].[GenerateWarehouseTransferFromInvoice] @InvoiceID, @WZType, @Number, @WarehouseID, @UserID, NULL, @SnGuid, @DocumentID OUTPUT, @Flags;
END');

-- Receipt for an advance invoice: one line of the advance item, quantity 1, at the advance's gross amount and
-- the VAT rate of the invoice's lines. State 2: the number is taken; state 4: the lines have different rates.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateReceiptFromAdvance] @SrcInvoiceID int, @DstReceiptType int, @Number nvarchar(255), @Remarks nvarchar(max), @AdvanceItemID int,
    @_WarehouseID int, @_UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Vat int, @Rate decimal(18,4), @Gross decimal(18,4);
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Number AND [IDInvoiceType] = @DstReceiptType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    IF (SELECT COUNT(DISTINCT ISNULL([IDVat], -1)) FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @SrcInvoiceID) > 1
    BEGIN
        RAISERROR (N''Różne stawki VAT na dokumencie źródłowym.'', 16, 4);
        RETURN;
    END
    SELECT TOP 1 @Vat = l.[IDVat], @Rate = ISNULL(v.[Rate], 0) FROM [dbo].[InvoiceLines] l LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat] WHERE l.[IDInvoice] = @SrcInvoiceID;
    IF @Vat IS NULL
        SELECT @Vat = t.[IDVatRate], @Rate = ISNULL(v.[Rate], 0) FROM [dbo].[Towar] t LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate] WHERE t.[IDTowaru] = @AdvanceItemID;
    SELECT @Gross = ISNULL([Advance], [dbo].[InvoiceGrossValue]([IDInvoice], 1)) FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDCurrency], [Remarks],
        [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [BlockValueCalc])
    SELECT @DstReceiptType, @Number, ISNULL(@_WarehouseID, [IDWarehouse]), @_UserID, [IDAccount], [IDCompany], 1, [IDPaymentType],
        (SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency''), @Remarks, GETDATE(), GETDATE(), GETDATE(), GETDATE(), 0
    FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [Remarks], [IDUser], [Discount], [Created], [Modified])
    SELECT @DocumentID, @AdvanceItemID, t.[Nazwa], 1, ROUND(ISNULL(@Gross, 0) * 100 / (100 + ISNULL(@Rate, 0)), 2), ISNULL(@Gross, 0), @Vat, @Remarks, @_UserID, 0, GETDATE(), GETDATE()
    FROM (SELECT 1 AS [x]) d LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = @AdvanceItemID;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT [IDInvoice], [IDInvoiceType], @DocumentID, @DstReceiptType, GETDATE() FROM [dbo].[Invoices] WHERE [IDInvoice] = @SrcInvoiceID;
END');

-- Puts a discount on the invoice lines it covers (all items or its items): the unit discount, in the
-- invoice's prices (foreign prices: amounts divided by @CurrRate), is a percentage of the net price, a fixed
-- amount, the difference to a fixed price, or for thresholds the step the line's net value falls in.
EXEC (N'CREATE PROCEDURE [dbo].[ApplyDiscountToInvoice] @InvoiceID int, @DiscountID int, @IsForeignCurr bit, @CurrRate decimal(18,6)
AS
BEGIN
    DECLARE @All bit, @Type int, @Val decimal(18,4);
    SELECT @All = ISNULL([AllItems], 0), @Type = ISNULL([DiscountValueType], 0), @Val = ISNULL([DiscountValue], ISNULL([Value], 0))
    FROM [dbo].[Discounts] WHERE [IDDiscount] = @DiscountID;
    IF @Type IS NULL RETURN;
    IF ISNULL(@CurrRate, 0) = 0 SET @CurrRate = 1;
    UPDATE l SET [IDDiscount] = @DiscountID,
        [Discount] = ROUND(CASE x.[T]
            WHEN 0 THEN x.[P] * x.[V] / 100
            WHEN 1 THEN CASE WHEN @IsForeignCurr = 1 THEN x.[V] / @CurrRate ELSE x.[V] END
            WHEN 2 THEN x.[P] - CASE WHEN @IsForeignCurr = 1 THEN x.[V] / @CurrRate ELSE x.[V] END
            ELSE 0 END, 2)
    FROM [dbo].[InvoiceLines] l
    JOIN (SELECT il.[IDInvoiceLine] AS [ID],
                 CASE WHEN @IsForeignCurr = 1 THEN ISNULL(il.[ForeignCurrencyPriceNet], 0) ELSE ISNULL(il.[PriceNet], 0) END AS [P],
                 CASE WHEN @Type = 3 THEN ISNULL(th.[DiscountValueType], 0) ELSE @Type END AS [T],
                 CASE WHEN @Type = 3 THEN ISNULL(th.[DiscountValue], 0) ELSE @Val END AS [V]
          FROM [dbo].[InvoiceLines] il
          LEFT JOIN [dbo].[DiscountThresholds] th ON @Type = 3 AND th.[IDDiscount] = @DiscountID
               AND ISNULL(il.[PriceNet], 0) * ISNULL(il.[Quantity], 0) >= ISNULL(th.[ThresholdFloor], 0)
               AND (th.[ThresholdCeil] IS NULL OR ISNULL(il.[PriceNet], 0) * ISNULL(il.[Quantity], 0) < th.[ThresholdCeil])
          WHERE il.[IDInvoice] = @InvoiceID
            AND (@All = 1 OR il.[IDItem] IN (SELECT [IDItem] FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @DiscountID))) x ON x.[ID] = l.[IDInvoiceLine];
    UPDATE [dbo].[InvoiceLines] SET [Discount] = 0 WHERE [IDInvoice] = @InvoiceID AND [IDDiscount] = @DiscountID AND [Discount] < 0;
END');

-- Relates an invoice with a WZ made without it; the WZ takes the invoice's account when it has none.
EXEC (N'CREATE PROCEDURE [dbo].[LinkInvoiceWithWZ] @InvoiceID int, @WZID int, @WarehouseID int, @UserID int
AS
BEGIN
    DECLARE @InvType int, @WZType int;
    SELECT @InvType = [IDInvoiceType] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
    SELECT @WZType = [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @WZID;
    IF @InvType IS NULL OR @WZType IS NULL RETURN;
    IF NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] WHERE ([ID1] = @WZID AND [IDType1] = @WZType AND [ID2] = @InvoiceID AND [IDType2] = @InvType)
                                                           OR ([ID1] = @InvoiceID AND [IDType1] = @InvType AND [ID2] = @WZID AND [IDType2] = @WZType))
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date]) VALUES (@WZID, @WZType, @InvoiceID, @InvType, GETDATE());
    UPDATE m SET [IDKontrahenta] = i.[IDAccount], [IDModifyingUser] = @UserID, [Zmodyfikowano] = GETDATE()
    FROM [dbo].[RuchMagazynowy] m, [dbo].[Invoices] i
    WHERE m.[IDRuchuMagazynowego] = @WZID AND i.[IDInvoice] = @InvoiceID AND m.[IDKontrahenta] IS NULL;
END');

-- Lines of an order (optionally only those under @ElementsGUID, IntParam = order line) added to a warehouse
-- document, linked to their order lines. @AmountOpts: 0 the ordered quantity, 1 zero quantities, 2 what is
-- still to be realized (issues: no more than the warehouse holds). Receipts and WZ take the order's price (base
-- currency) in the prices mode of dbo.Ustawienia, read as the program reads PricesMode: Netto the net price less the
-- discount, otherwise the net price less the discount (a net amount per unit) grossed up at the line's VAT rate and
-- not rounded; other issues the price of their deliveries. Serial numbers: @SnGuid (IntParam = item).
EXEC (N'CREATE PROCEDURE [dbo].[AddOrderLinesToWarehouseDoc] @DocID int, @OrderID int, @AmountOpts int, @ElementsGUID nvarchar(50), @SnGuid nvarchar(50), @UserID int
AS
BEGIN
    DECLARE @Op int, @War int, @Line int, @Item int, @Qty decimal(18,4), @Left decimal(18,4), @Stock decimal(18,4), @Price decimal(18,4), @Rem nvarchar(max), @El int;
    SELECT @Op = ISNULL([Operator], 0), @War = [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID;
    DECLARE curAddOrderLinesToWarehouseDoc CURSOR LOCAL FOR
        SELECT l.[IDOrderLine], l.[IDItem], ISNULL(l.[Quantity], 0), [dbo].[OrderLineToBeRealised](l.[IDOrderLine]),
            CASE WHEN (SELECT TOP 1 [Wartosc] FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''PricesMode'') = N''Netto'' THEN ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)
                 ELSE (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)) * (100 + ISNULL(v.[Rate], 0)) / 100 END, l.[Remarks]
        FROM [dbo].[OrderLines] l LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
        WHERE l.[IDOrder] = @OrderID AND l.[IDItem] IS NOT NULL
          AND (@ElementsGUID IS NULL OR l.[IDOrderLine] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @ElementsGUID))
        ORDER BY ISNULL(l.[DisplayIndex], l.[IDOrderLine]), l.[IDOrderLine];
    OPEN curAddOrderLinesToWarehouseDoc;
    FETCH NEXT FROM curAddOrderLinesToWarehouseDoc INTO @Line, @Item, @Qty, @Left, @Price, @Rem;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF @AmountOpts = 1 SET @Qty = 0;
        ELSE IF @AmountOpts = 2
        BEGIN
            SET @Qty = @Left;
            IF @Op = -1 AND EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [IDTowaru] = @Item AND ISNULL([Usluga], 0) = 0)
            BEGIN
                SET @Stock = [dbo].[IloscTowaru](@Item, NULL, NULL, @War);
                IF @Stock < @Qty SET @Qty = CASE WHEN @Stock > 0 THEN @Stock ELSE 0 END;
            END
        END
        IF @AmountOpts = 1 OR @Qty > 0
        BEGIN
            IF @Op <> 1 AND NOT EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID AND [IDRodzajuRuchuMagazynowego] = 2) SET @Price = NULL;
            EXEC [dbo].[InsertWarehouseElement] @DocID, @Item, @Qty, @Price, @Rem, @UserID, @Line, NULL, @SnGuid, @El OUTPUT;
        END
        FETCH NEXT FROM curAddOrderLinesToWarehouseDoc INTO @Line, @Item, @Qty, @Left, @Price, @Rem;
    END
    CLOSE curAddOrderLinesToWarehouseDoc;
    DEALLOCATE curAddOrderLinesToWarehouseDoc;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT o.[IDOrder], o.[IDOrderType], @DocID, m.[IDRodzajuRuchuMagazynowego], GETDATE()
    FROM [dbo].[Orders] o, [dbo].[RuchMagazynowy] m WHERE o.[IDOrder] = @OrderID AND m.[IDRuchuMagazynowego] = @DocID;
END');

-- Warehouse document of type @DocumentType (PZ, WZ, PW, RW, ...) from an order, in the order's warehouse,
-- with its account, payment, currency and delivery address. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWarehouseTransferFromOrder] @OrderID int, @DocumentNumber nvarchar(255), @UserID int, @DocumentType int, @SnGuid nvarchar(50),
    @AmountOpts int, @DocumentID int OUTPUT, @ElementsGUID nvarchar(50) = NULL
AS
BEGIN
    DECLARE @War int;
    IF @DocumentNumber IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @DocumentNumber AND [IDRodzajuRuchuMagazynowego] = @DocumentType)
    BEGIN
        RAISERROR (@DocumentNumber, 16, 2);
        RETURN;
    END
    SELECT @War = [IDWarehouse] FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @DocumentType, @War, @DocumentNumber, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = o.[IDAccount], [IDPaymentType] = o.[IDPaymentType], [IDCurrency] = ISNULL(o.[IDCurrency], m.[IDCurrency]),
            [IDCurrencyRate] = o.[IDCurrencyRate], [IDSupplyAddress] = o.[IDSupplyAddress], [IDCompany] = ISNULL(o.[IDCompany], m.[IDCompany]), [TransportNumber] = o.[TransportNumber]
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Orders] o WHERE m.[IDRuchuMagazynowego] = @DocumentID AND o.[IDOrder] = @OrderID;
        EXEC [dbo].[AddOrderLinesToWarehouseDoc] @DocumentID, @OrderID, @AmountOpts, @ElementsGUID, @SnGuid, @UserID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = NULL;
        THROW;
    END CATCH
END');

-- WZ from a customer order (optionally only the lines under @ElementsGUID).
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWZfromOrder] @OrderID int, @DocumentNumber nvarchar(255), @DocumentType int, @UserID int, @AmountOpts int, @ElementsGUID nvarchar(50), @DocumentID int OUTPUT
AS
BEGIN
    EXEC [dbo].[GenerateWarehouseTransferFromOrder] @OrderID, @DocumentNumber, @UserID, @DocumentType, NULL, @AmountOpts, @DocumentID OUTPUT, @ElementsGUID;
END');

-- One WZ from several customer orders (@OrderIDsGUID, IntParam): the first order's header; @AmountFlag 0 the
-- ordered quantities, 1 only what is still to be realized. State 3: orders of different accounts.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWZfromOrders] @OrderIDsGUID nvarchar(50), @DocumentNumber nvarchar(255), @DocumentType int, @UserID int, @AmountFlag int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @First int, @Ord int, @Opts int;
    SET @DocumentID = -1;
    IF (SELECT COUNT(DISTINCT ISNULL(o.[IDAccount], -1)) FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrderIDsGUID) > 1
    BEGIN
        RAISERROR (N''Zamówienia mają różnych kontrahentów.'', 16, 3);
        RETURN;
    END
    SELECT @First = MIN(o.[IDOrder]) FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrderIDsGUID;
    IF @First IS NULL RETURN;
    SET @Opts = CASE WHEN ISNULL(@AmountFlag, 0) = 1 THEN 2 ELSE 0 END;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[GenerateWarehouseTransferFromOrder] @First, @DocumentNumber, @UserID, @DocumentType, NULL, @Opts, @DocumentID OUTPUT, NULL;
        DECLARE curGenerateWZfromOrders CURSOR LOCAL FOR
            SELECT o.[IDOrder] FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder]
            WHERE p.[GUID] = @OrderIDsGUID AND o.[IDOrder] <> @First ORDER BY o.[IDOrder];
        OPEN curGenerateWZfromOrders;
        FETCH NEXT FROM curGenerateWZfromOrders INTO @Ord;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC [dbo].[AddOrderLinesToWarehouseDoc] @DocumentID, @Ord, @Opts, NULL, NULL, @UserID;
            FETCH NEXT FROM curGenerateWZfromOrders INTO @Ord;
        END
        CLOSE curGenerateWZfromOrders;
        DEALLOCATE curGenerateWZfromOrders;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Lines of an order (optionally only those under @ElementsGUID) added to an invoice: what the invoices made
-- from each line do not hold yet, at the order's prices, VAT and discount (@UseCurrencies: with its foreign prices).
EXEC (N'CREATE PROCEDURE [dbo].[AddOrderLinesToInvoice] @InvoiceID int, @OrderID int, @UseCurrencies bit, @ElementsGUID nvarchar(50), @UserID int
AS
BEGIN
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
        [Remarks], [IDUser], [Discount], [IDDiscount], [IDOrderLine], [Created], [Modified])
    SELECT @InvoiceID, l.[IDItem], t.[Nazwa],
        ISNULL(l.[Quantity], 0) - ISNULL((SELECT SUM(il.[Quantity]) FROM [dbo].[InvoiceLines] il WHERE il.[IDOrderLine] = l.[IDOrderLine] AND il.[IDInvoice] <> @InvoiceID), 0),
        l.[PriceNet], l.[PriceGross], l.[IDVat],
        CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN l.[ForeignCurrencyPriceNet] END, CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN l.[ForeignCurrencyPriceGross] END,
        l.[Remarks], @UserID, ISNULL(l.[Discount], 0), l.[IDDiscount], l.[IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[OrderLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
    WHERE l.[IDOrder] = @OrderID
      AND (@ElementsGUID IS NULL OR l.[IDOrderLine] IN (SELECT [IntParam] FROM [dbo].[Parameters] WHERE [GUID] = @ElementsGUID))
      AND ISNULL(l.[Quantity], 0) - ISNULL((SELECT SUM(il.[Quantity]) FROM [dbo].[InvoiceLines] il WHERE il.[IDOrderLine] = l.[IDOrderLine] AND il.[IDInvoice] <> @InvoiceID), 0) > 0
    ORDER BY ISNULL(l.[DisplayIndex], l.[IDOrderLine]), l.[IDOrderLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT o.[IDOrder], o.[IDOrderType], @InvoiceID, i.[IDInvoiceType], GETDATE()
    FROM [dbo].[Orders] o, [dbo].[Invoices] i WHERE o.[IDOrder] = @OrderID AND i.[IDInvoice] = @InvoiceID;
END');

-- Invoice (pro forma, receipt, purchase invoice) from an order: its account, payment, delivery address and,
-- with @UseCurrencies, its currency; lines as dbo.AddOrderLinesToInvoice gives them. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromOrder] @OrderID int, @UserID int, @InvoiceType int, @InvoiceNumber nvarchar(255), @InvoiceAlgorithm int, @UseCurrencies bit,
    @ElementsGUID nvarchar(50), @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @DefCurr int;
    IF @InvoiceNumber IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @InvoiceNumber AND [IDInvoiceType] = @InvoiceType)
    BEGIN
        RAISERROR (@InvoiceNumber, 16, 2);
        RETURN;
    END
    SELECT TOP 1 @DefCurr = CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency'';
    INSERT INTO [dbo].[Invoices] ([IDInvoiceType], [Number], [IDWarehouse], [IDUser], [IDAccount], [IDCompany], [Algorithm], [IDPaymentType], [IDTransport], [IDCostType],
        [IDCurrency], [IdCurrencyRate], [IDSupplyAddress], [Remarks], [InvoiceDate], [IssuedDate], [PaymentDate], [Created], [BlockValueCalc])
    SELECT @InvoiceType, @InvoiceNumber, o.[IDWarehouse], @UserID, o.[IDAccount], o.[IDCompany], ISNULL(@InvoiceAlgorithm, 0),
        ISNULL(o.[IDPaymentType], (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [IsDefault] = 1 ORDER BY [IDPaymentType])), o.[IDTransport], o.[IDCostType],
        CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN ISNULL(o.[IDCurrency], @DefCurr) ELSE @DefCurr END, CASE WHEN ISNULL(@UseCurrencies, 0) = 1 THEN o.[IDCurrencyRate] END,
        o.[IDSupplyAddress], N'''', GETDATE(), GETDATE(), DATEADD(day, ISNULL(pt.[Days], 0), GETDATE()), GETDATE(), 0
    FROM [dbo].[Orders] o LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = o.[IDPaymentType] WHERE o.[IDOrder] = @OrderID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    EXEC [dbo].[AddOrderLinesToInvoice] @DocumentID, @OrderID, @UseCurrencies, @ElementsGUID, @UserID;
END');

-- One invoice from several orders (@OrdersGUID, IntParam): the first order's header, the lines of all.
-- State 3: orders of different accounts; state 4: one item at different VAT rates.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromOrders] @OrdersGUID nvarchar(50), @UserID int, @InvoiceType int, @DocumentNumber nvarchar(255), @InvAlg int, @InvoiceID int OUTPUT
AS
BEGIN
    DECLARE @First int, @Ord int;
    SET @InvoiceID = -1;
    IF (SELECT COUNT(DISTINCT ISNULL(o.[IDAccount], -1)) FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrdersGUID) > 1
    BEGIN
        RAISERROR (N''Zamówienia mają różnych kontrahentów.'', 16, 3);
        RETURN;
    END
    IF EXISTS (SELECT l.[IDItem] FROM [dbo].[OrderLines] l JOIN [dbo].[Parameters] p ON p.[IntParam] = l.[IDOrder]
               WHERE p.[GUID] = @OrdersGUID AND l.[IDItem] IS NOT NULL GROUP BY l.[IDItem] HAVING COUNT(DISTINCT ISNULL(l.[IDVat], -1)) > 1)
    BEGIN
        RAISERROR (N''Ten sam towar ma różne stawki VAT w zamówieniach.'', 16, 4);
        RETURN;
    END
    SELECT @First = MIN(o.[IDOrder]) FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrdersGUID;
    IF @First IS NULL RETURN;
    EXEC [dbo].[GenerateInvoiceFromOrder] @First, @UserID, @InvoiceType, @DocumentNumber, @InvAlg, 0, NULL, @InvoiceID OUTPUT;
    DECLARE curGenerateInvoiceFromOrders CURSOR LOCAL FOR
        SELECT o.[IDOrder] FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrdersGUID AND o.[IDOrder] <> @First ORDER BY o.[IDOrder];
    OPEN curGenerateInvoiceFromOrders;
    FETCH NEXT FROM curGenerateInvoiceFromOrders INTO @Ord;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC [dbo].[AddOrderLinesToInvoice] @InvoiceID, @Ord, 0, NULL, @UserID;
        FETCH NEXT FROM curGenerateInvoiceFromOrders INTO @Ord;
    END
    CLOSE curGenerateInvoiceFromOrders;
    DEALLOCATE curGenerateInvoiceFromOrders;
END');

-- Order of type @OrderType (e.g. customer order from an offer) with the source's header and lines;
-- @Flags 1: the items' current sale prices instead of the source's. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateOrderFromOrder] @OrderID int, @DocumentNumber nvarchar(255), @UserID int, @OrderType int, @Flags int, @DocumentID int OUTPUT
AS
BEGIN
    IF @DocumentNumber IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [Number] = @DocumentNumber AND [IDOrderType] = @OrderType)
    BEGIN
        RAISERROR (@DocumentNumber, 16, 2);
        RETURN;
    END
    INSERT INTO [dbo].[Orders] ([IDOrderType], [IDAccount], [IDUser], [IDWarehouse], [IDPaymentType], [IDCurrency], [IDCurrencyRate], [IDCompany], [IDSupplyAddress],
        [IDTransport], [IDCostType], [Date], [Number], [Remarks], [TransportNumber])
    SELECT @OrderType, [IDAccount], @UserID, [IDWarehouse], [IDPaymentType], [IDCurrency], [IDCurrencyRate], [IDCompany], [IDSupplyAddress],
        [IDTransport], [IDCostType], GETDATE(), @DocumentNumber, [Remarks], [TransportNumber]
    FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [InitialQuantity], [PriceNet], [PriceGross], [Remarks],
        [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross], [DisplayIndex], [Discount], [IDDiscount], [Created], [Modified])
    SELECT @DocumentID, l.[IDItem], l.[IDVat], @UserID, l.[Quantity], l.[Quantity],
        CASE WHEN ISNULL(@Flags, 0) & 1 = 1 AND l.[IDItem] IS NOT NULL THEN ISNULL(t.[CenaSprzedazy], 0) ELSE l.[PriceNet] END,
        CASE WHEN ISNULL(@Flags, 0) & 1 = 1 AND l.[IDItem] IS NOT NULL THEN ROUND(ISNULL(t.[CenaSprzedazy], 0) * (100 + ISNULL(v.[Rate], 0)) / 100, 2) ELSE l.[PriceGross] END,
        l.[Remarks], l.[ForeignCurrencyPriceNet], l.[ForeignCurrencyPriceGross], l.[DisplayIndex],
        CASE WHEN ISNULL(@Flags, 0) & 1 = 1 THEN 0 ELSE l.[Discount] END, CASE WHEN ISNULL(@Flags, 0) & 1 = 1 THEN NULL ELSE l.[IDDiscount] END, GETDATE(), GETDATE()
    FROM [dbo].[OrderLines] l LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem] LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
    WHERE l.[IDOrder] = @OrderID ORDER BY ISNULL(l.[DisplayIndex], l.[IDOrderLine]), l.[IDOrderLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT [IDOrder], [IDOrderType], @DocumentID, @OrderType, GETDATE() FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
END');

-- Supplier order for @SupplierID (0: one order for all suppliers) from customer orders (@OrdersGUID, IntParam): the items whose supplier it is,
-- one line per item (and remark with @GroupByRemarks), at their purchase price. @AmountsAlogrithm 0: what the
-- orders still have to realize; otherwise only the part the warehouse stock does not cover.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateOrderFromOrders] @OrderNumber nvarchar(255), @SupplierID int, @OrdersGUID nvarchar(50), @UserID int, @WarehouseID int, @GroupByRemarks bit,
    @AmountsAlogrithm int, @RoundingColumnID nvarchar(255), @CurrencyID int, @CurrencyRateID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @L TABLE ([ItemID] int, [Remarks] nvarchar(max), [Qty] decimal(18,4));
    SET @DocumentID = -1;
    INSERT INTO @L ([ItemID], [Remarks], [Qty])
    SELECT l.[IDItem], CASE WHEN ISNULL(@GroupByRemarks, 0) = 1 THEN l.[Remarks] END, SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine]))
    FROM [dbo].[OrderLines] l JOIN [dbo].[Parameters] p ON p.[IntParam] = l.[IDOrder] JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
    WHERE p.[GUID] = @OrdersGUID AND (ISNULL(@SupplierID, 0) = 0 OR t.[IDDostawcy] = @SupplierID) AND ISNULL(t.[Usluga], 0) = 0
    GROUP BY l.[IDItem], CASE WHEN ISNULL(@GroupByRemarks, 0) = 1 THEN l.[Remarks] END;
    IF ISNULL(@AmountsAlogrithm, 0) <> 0
        UPDATE @L SET [Qty] = [Qty] - CASE WHEN [dbo].[IloscTowaru]([ItemID], NULL, NULL, @WarehouseID) > 0 THEN [dbo].[IloscTowaru]([ItemID], NULL, NULL, @WarehouseID) ELSE 0 END;
    DELETE FROM @L WHERE [Qty] <= 0;
    INSERT INTO [dbo].[Orders] ([IDOrderType], [IDAccount], [IDUser], [IDWarehouse], [IDCurrency], [IDCurrencyRate], [IDCompany], [Date], [Number], [IDPaymentType])
    SELECT 14, NULLIF(@SupplierID, 0), @UserID, @WarehouseID,
        ISNULL(@CurrencyID, (SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''DefaultCurrency'')), @CurrencyRateID,
        (SELECT [IDCompany] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @WarehouseID), GETDATE(), @OrderNumber,
        ISNULL((SELECT [IDPaymentType] FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @SupplierID), (SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [IsDefault] = 1 ORDER BY [IDPaymentType]));
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [InitialQuantity], [PriceNet], [PriceGross], [Remarks], [Discount], [Created], [Modified])
    SELECT @DocumentID, l.[ItemID], t.[IDVatRate], @UserID, l.[Qty], l.[Qty], ISNULL(t.[CenaZakupu], 0), ROUND(ISNULL(t.[CenaZakupu], 0) * (100 + ISNULL(v.[Rate], 0)) / 100, 2),
        l.[Remarks], 0, GETDATE(), GETDATE()
    FROM @L l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[ItemID] LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
    ORDER BY t.[Nazwa];
    UPDATE [dbo].[OrderLines] SET [DisplayIndex] = [IDOrderLine] WHERE [IDOrder] = @DocumentID;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT o.[IDOrder], o.[IDOrderType], @DocumentID, 14, GETDATE() FROM [dbo].[Orders] o JOIN [dbo].[Parameters] p ON p.[IntParam] = o.[IDOrder] WHERE p.[GUID] = @OrdersGUID;
END');

-- Reservation of what a customer order still has to realize (goods only), linked to the order lines.
-- State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateReservationFromOrder] @OrderID int, @Number nvarchar(255), @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Reservations] WHERE [Number] = @Number)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    INSERT INTO [dbo].[Reservations] ([IDType], [IDAccount], [IDUser], [IDWarehouse], [IDCompany], [Date], [Number], [Remarks], [Operator])
    SELECT 28, [IDAccount], @UserID, [IDWarehouse], [IDCompany], GETDATE(), @Number, [Remarks], 0 FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
    SET @DocumentID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[ReservationLines] ([IDReservation], [IDItem], [Quantity], [Remarks], [IDOrderLine])
    SELECT @DocumentID, l.[IDItem], [dbo].[OrderLineToBeRealised](l.[IDOrderLine]), l.[Remarks], l.[IDOrderLine]
    FROM [dbo].[OrderLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
    WHERE l.[IDOrder] = @OrderID AND ISNULL(t.[Usluga], 0) = 0 AND [dbo].[OrderLineToBeRealised](l.[IDOrderLine]) > 0
    ORDER BY ISNULL(l.[DisplayIndex], l.[IDOrderLine]), l.[IDOrderLine];
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT [IDOrder], [IDOrderType], @DocumentID, 28, GETDATE() FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
END');

-- Puts a discount on the order lines it covers, worked out as dbo.ApplyDiscountToInvoice does for invoices.
EXEC (N'CREATE PROCEDURE [dbo].[ApplyDiscountToOrder] @OrderID int, @DiscountID int, @IsForeignCurr bit, @CurrRate decimal(18,6)
AS
BEGIN
    DECLARE @All bit, @Type int, @Val decimal(18,4);
    SELECT @All = ISNULL([AllItems], 0), @Type = ISNULL([DiscountValueType], 0), @Val = ISNULL([DiscountValue], ISNULL([Value], 0))
    FROM [dbo].[Discounts] WHERE [IDDiscount] = @DiscountID;
    IF @Type IS NULL RETURN;
    IF ISNULL(@CurrRate, 0) = 0 SET @CurrRate = 1;
    UPDATE l SET [IDDiscount] = @DiscountID,
        [Discount] = ROUND(CASE x.[T]
            WHEN 0 THEN x.[P] * x.[V] / 100
            WHEN 1 THEN CASE WHEN @IsForeignCurr = 1 THEN x.[V] / @CurrRate ELSE x.[V] END
            WHEN 2 THEN x.[P] - CASE WHEN @IsForeignCurr = 1 THEN x.[V] / @CurrRate ELSE x.[V] END
            ELSE 0 END, 2)
    FROM [dbo].[OrderLines] l
    JOIN (SELECT ol.[IDOrderLine] AS [ID],
                 CASE WHEN @IsForeignCurr = 1 THEN ISNULL(ol.[ForeignCurrencyPriceNet], 0) ELSE ISNULL(ol.[PriceNet], 0) END AS [P],
                 CASE WHEN @Type = 3 THEN ISNULL(th.[DiscountValueType], 0) ELSE @Type END AS [T],
                 CASE WHEN @Type = 3 THEN ISNULL(th.[DiscountValue], 0) ELSE @Val END AS [V]
          FROM [dbo].[OrderLines] ol
          LEFT JOIN [dbo].[DiscountThresholds] th ON @Type = 3 AND th.[IDDiscount] = @DiscountID
               AND ISNULL(ol.[PriceNet], 0) * ISNULL(ol.[Quantity], 0) >= ISNULL(th.[ThresholdFloor], 0)
               AND (th.[ThresholdCeil] IS NULL OR ISNULL(ol.[PriceNet], 0) * ISNULL(ol.[Quantity], 0) < th.[ThresholdCeil])
          WHERE ol.[IDOrder] = @OrderID AND ol.[IDItem] IS NOT NULL
            AND (@All = 1 OR ol.[IDItem] IN (SELECT [IDItem] FROM [dbo].[DiscountItems] WHERE [IDDiscount] = @DiscountID))) x ON x.[ID] = l.[IDOrderLine];
    UPDATE [dbo].[OrderLines] SET [Discount] = 0 WHERE [IDOrder] = @OrderID AND [IDDiscount] = @DiscountID AND [Discount] < 0;
END');

-- Saves a line of a rental (WY) or rental return (ZW): the warehouse line with its serial numbers (@SnGuidParam,
-- StringParam) and its rental prices, deposit and unit. A rental line is taken from the deliveries under
-- @DeliveryGuid (or the oldest) and cannot drop below what was returned of it (state 5). A return line takes
-- back the rental lines under @DeliveryGuid (IntParam = rental line, DecParam = quantity); more than a rental
-- line still has out raises state 63.
EXEC (N'CREATE PROCEDURE [dbo].[SaveRentalDocumentElement] @ElementID int OUTPUT, @DocumentID int, @ItemID int, @Amount decimal(18,4), @PriceNet decimal(18,4), @PriceGross decimal(18,4),
    @VatID int, @Discount decimal(18,4), @DiscountID int, @DepositNet decimal(18,4), @DepositGross decimal(18,4), @RentUnitID int, @Remarks nvarchar(max), @UserID int,
    @LocationID int, @SnGuidParam nvarchar(50), @DeliveryGuid nvarchar(50)
AS
BEGIN
    DECLARE @Base int, @Msg nvarchar(100);
    SELECT @Base = ISNULL(k.[IDParent], m.[IDRodzajuRuchuMagazynowego]) FROM [dbo].[RuchMagazynowy] m
    LEFT JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego] WHERE m.[IDRuchuMagazynowego] = @DocumentID;
    IF ISNULL(@ElementID, 0) > 0 AND @Base = 25
       AND @Amount < ISNULL((SELECT SUM([Amount]) FROM [dbo].[RentalElementsRelations] WHERE [IDRentElement] = @ElementID), 0)
    BEGIN
        RAISERROR (N''Nie można zmniejszyć ilości. Towar został już zwrócony.'', 16, 5);
        RETURN;
    END
    IF @Base = 26 AND @DeliveryGuid IS NOT NULL AND EXISTS (
        SELECT 1 FROM [dbo].[Parameters] p JOIN [dbo].[ElementRuchuMagazynowego] r ON r.[IDElementuRuchuMagazynowego] = p.[IntParam]
        WHERE p.[GUID] = @DeliveryGuid AND p.[DecParam] > ISNULL(r.[Ilosc], 0) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x
                                                                                       WHERE x.[IDRentElement] = r.[IDElementuRuchuMagazynowego] AND x.[IDReturnElement] <> ISNULL(@ElementID, -1)), 0))
    BEGIN
        SET @Msg = CAST(@ItemID AS nvarchar(20));
        RAISERROR (@Msg, 16, 63);
        RETURN;
    END
    BEGIN TRY
        BEGIN TRANSACTION;
        IF ISNULL(@ElementID, 0) <= 0
        BEGIN
            INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [Uwagi], [Uzytkownik], [IDUserCreated], [IDWarehouseLocation], [Wydano],
                [Utworzono], [Zmodyfikowano], [Jednostka])
            SELECT @DocumentID, @ItemID, @Amount, @Remarks, @UserID, @UserID, @LocationID, 0, GETDATE(), GETDATE(),
                (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @ItemID);
            SET @ElementID = CAST(SCOPE_IDENTITY() AS int);
        END
        ELSE
            UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDTowaru] = @ItemID, [Ilosc] = @Amount, [Uwagi] = @Remarks, [Uzytkownik] = @UserID,
                [IDWarehouseLocation] = ISNULL(@LocationID, [IDWarehouseLocation]), [Zmodyfikowano] = GETDATE()
            WHERE [IDElementuRuchuMagazynowego] = @ElementID;
        IF @SnGuidParam IS NOT NULL
        BEGIN
            DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @ElementID;
            INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
            SELECT @ElementID, @ItemID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SnGuidParam AND [StringParam] IS NOT NULL;
        END
        IF @Base = 26
        BEGIN
            IF @DeliveryGuid IS NOT NULL
            BEGIN
                DELETE FROM [dbo].[RentalElementsRelations] WHERE [IDReturnElement] = @ElementID;
                INSERT INTO [dbo].[RentalElementsRelations] ([IDRentElement], [IDReturnElement], [Amount])
                SELECT [IntParam], @ElementID, [DecParam] FROM [dbo].[Parameters] WHERE [GUID] = @DeliveryGuid AND [DecParam] > 0;
            END
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(x.[Amount] * ISNULL(r.[CenaJednostkowa], 0)) / NULLIF(SUM(x.[Amount]), 0) FROM [dbo].[RentalElementsRelations] x
                                            JOIN [dbo].[ElementRuchuMagazynowego] r ON r.[IDElementuRuchuMagazynowego] = x.[IDRentElement] WHERE x.[IDReturnElement] = @ElementID),
                                           [dbo].[ItemAvgPurchasePrice](@ItemID, NULL))
            WHERE [IDElementuRuchuMagazynowego] = @ElementID;
        END
        ELSE
        BEGIN
            EXEC [dbo].[AllocateIssueElement] @ElementID, @DeliveryGuid;
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0) FROM [dbo].[ZaleznosciPZWZ] z
                                            JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] WHERE z.[IDElementuWZ] = @ElementID), 0)
            WHERE [IDElementuRuchuMagazynowego] = @ElementID;
        END
        IF EXISTS (SELECT 1 FROM [dbo].[RentalDocumentLines] WHERE [IDRelatedDocumentLine] = @ElementID)
            UPDATE [dbo].[RentalDocumentLines] SET [IDVat] = @VatID, [IDRentalUnit] = @RentUnitID, [PriceNet] = @PriceNet, [PriceGross] = @PriceGross,
                [DepositNet] = @DepositNet, [DepositGross] = @DepositGross, [Discount] = @Discount, [IDDiscount] = @DiscountID
            WHERE [IDRelatedDocumentLine] = @ElementID;
        ELSE
            INSERT INTO [dbo].[RentalDocumentLines] ([IDRelatedDocumentLine], [IDVat], [IDRentalUnit], [PriceNet], [PriceGross], [DepositNet], [DepositGross], [Discount], [IDDiscount])
            VALUES (@ElementID, @VatID, @RentUnitID, @PriceNet, @PriceGross, @DepositNet, @DepositGross, @Discount, @DiscountID);
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        THROW;
    END CATCH
END');

-- Rental charge per piece of a return line: for each rental line it takes back, the rental's unit price
-- (net or gross, less discount) times the units from the rental's start to the return (the declared count
-- when given; whole units when the unit counts only full ones), averaged over the quantities taken back.
EXEC (N'CREATE FUNCTION [dbo].[CalculateRentalReturnElementPrice] (@ElementID int, @IsNet bit)
RETURNS decimal(18,4)
AS
BEGIN
    DECLARE @r decimal(18,4), @RetDate datetime;
    SELECT @RetDate = ISNULL(rd.[DateTo], m.[Data]) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego] WHERE e.[IDElementuRuchuMagazynowego] = @ElementID;
    SELECT @r = SUM(q.[Amount] * q.[Price] * q.[Units]) / NULLIF(SUM(q.[Amount]), 0)
    FROM (SELECT x.[Amount],
                 CASE WHEN @IsNet = 1 THEN ISNULL(rl.[PriceNet], 0) - ISNULL(rl.[Discount], 0)
                      ELSE ISNULL(rl.[PriceGross], 0) - ISNULL(rl.[Discount], 0) * (100 + ISNULL(v.[Rate], 0)) / 100 END AS [Price],
                 CASE WHEN x.[DeclaredUnitsCount] IS NOT NULL THEN x.[DeclaredUnitsCount]
                      WHEN ISNULL(u.[Minutes], 0) <= 0 THEN 1
                      WHEN ISNULL(u.[FullUnits], 0) <> 0 THEN CAST(DATEDIFF(minute, ISNULL(rd.[DateFrom], m.[Data]), @RetDate) / u.[Minutes] AS decimal(18,4))
                      ELSE CEILING(CAST(DATEDIFF(minute, ISNULL(rd.[DateFrom], m.[Data]), @RetDate) AS decimal(18,4)) / u.[Minutes]) END AS [Units]
          FROM [dbo].[RentalElementsRelations] x
          JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
          JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
          LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
          LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = re.[IDElementuRuchuMagazynowego]
          LEFT JOIN [dbo].[RentalUnits] u ON u.[IDRentalUnit] = rl.[IDRentalUnit]
          LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = rl.[IDVat]
          WHERE x.[IDReturnElement] = @ElementID) q;
    RETURN ISNULL(ROUND(@r, 2), 0);
END');

-- Return (ZW) of everything a rental (WY) still has out, or only of item @ItemID: lines taking back the rental
-- lines, with their serial numbers, prices and units. State 4: the rental starts after today.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateRentalReturnFromRentalDoc] @RentDocID int, @Number nvarchar(255), @NewDocTypeID int, @ItemID int, @WarehouseID int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int;
    IF EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] m LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
               WHERE m.[IDRuchuMagazynowego] = @RentDocID AND ISNULL(rd.[DateFrom], m.[Data]) > GETDATE())
    BEGIN
        RAISERROR (N''Data zwrotu jest wcześniejsza niż data wypożyczenia.'', 16, 4);
        RETURN;
    END
    SELECT @War = [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @NewDocTypeID, @War, @Number, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = s.[IDKontrahenta], [IDCompany] = s.[IDCompany]
        FROM [dbo].[RuchMagazynowy] m, [dbo].[RuchMagazynowy] s WHERE m.[IDRuchuMagazynowego] = @DocumentID AND s.[IDRuchuMagazynowego] = @RentDocID;
        DECLARE @Map TABLE ([RentEl] int, [RetEl] int);
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated], [IDWarehouseLocation],
            [IDOrderLine], [IDRodzic], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
        SELECT @DocumentID, e.[IDTowaru], ISNULL(e.[Ilosc], 0) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0),
            e.[CenaJednostkowa], e.[Uwagi], @UserID, @UserID, e.[IDWarehouseLocation], e.[IDOrderLine], e.[IDElementuRuchuMagazynowego], 0, GETDATE(), GETDATE(), e.[Jednostka]
        FROM [dbo].[ElementRuchuMagazynowego] e
        WHERE e.[IDRuchuMagazynowego] = @RentDocID AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
          AND ISNULL(e.[Ilosc], 0) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0)
        ORDER BY e.[IDElementuRuchuMagazynowego];
        INSERT INTO [dbo].[RentalElementsRelations] ([IDRentElement], [IDReturnElement], [Amount])
        SELECT [IDRodzic], [IDElementuRuchuMagazynowego], [Ilosc] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocumentID;
        INSERT INTO [dbo].[RentalDocumentLines] ([IDRelatedDocumentLine], [IDVat], [IDRentalUnit], [PriceNet], [PriceGross], [DepositNet], [DepositGross], [Discount], [IDDiscount])
        SELECT n.[IDElementuRuchuMagazynowego], rl.[IDVat], rl.[IDRentalUnit], rl.[PriceNet], rl.[PriceGross], rl.[DepositNet], rl.[DepositGross], rl.[Discount], rl.[IDDiscount]
        FROM [dbo].[ElementRuchuMagazynowego] n JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = n.[IDRodzic]
        WHERE n.[IDRuchuMagazynowego] = @DocumentID;
        INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
        SELECT n.[IDElementuRuchuMagazynowego], s.[IDTowaru], s.[Number]
        FROM [dbo].[ElementRuchuMagazynowego] n JOIN [dbo].[SerialNumbers] s ON s.[IDElementuRuchuMagazynowego] = n.[IDRodzic]
        WHERE n.[IDRuchuMagazynowego] = @DocumentID
          AND NOT EXISTS (SELECT 1 FROM [dbo].[RentalElementsRelations] x JOIN [dbo].[SerialNumbers] s2 ON s2.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
                          WHERE x.[IDRentElement] = n.[IDRodzic] AND x.[IDReturnElement] <> n.[IDElementuRuchuMagazynowego] AND s2.[Number] = s.[Number]);
        UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDRodzic] = NULL WHERE [IDRuchuMagazynowego] = @DocumentID;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT [IDRuchuMagazynowego], [IDRodzajuRuchuMagazynowego], @DocumentID, @NewDocTypeID, GETDATE() FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Rental charges of a return document added to an invoice: per return line the service @ServiceItemID named
-- after the returned item, at dbo.CalculateRentalReturnElementPrice, with the rental's VAT rate.
EXEC (N'CREATE PROCEDURE [dbo].[AddRentalReturnLinesToInvoice] @InvoiceID int, @ReturnDocID int, @ServiceItemID int, @UserID int
AS
BEGIN
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [Remarks], [IDUser], [Discount], [IDOrderLine], [Created], [Modified])
    SELECT @InvoiceID, ISNULL(@ServiceItemID, e.[IDTowaru]), ISNULL(s.[Nazwa] + N'' - '', N'''') + t.[Nazwa], e.[Ilosc],
        [dbo].[CalculateRentalReturnElementPrice](e.[IDElementuRuchuMagazynowego], 1), [dbo].[CalculateRentalReturnElementPrice](e.[IDElementuRuchuMagazynowego], 0),
        ISNULL(rl.[IDVat], ISNULL(s.[IDVatRate], t.[IDVatRate])), e.[Uwagi], @UserID, 0, e.[IDOrderLine], GETDATE(), GETDATE()
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    LEFT JOIN [dbo].[Towar] s ON s.[IDTowaru] = @ServiceItemID
    LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
    WHERE e.[IDRuchuMagazynowego] = @ReturnDocID AND ISNULL(e.[Ilosc], 0) > 0
    ORDER BY e.[IDElementuRuchuMagazynowego];
    IF NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r JOIN [dbo].[Invoices] i ON i.[IDInvoice] = @InvoiceID
                   WHERE r.[ID1] = @ReturnDocID AND r.[ID2] = @InvoiceID AND r.[IDType2] = i.[IDInvoiceType])
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], i.[IDInvoice], i.[IDInvoiceType], GETDATE()
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Invoices] i WHERE m.[IDRuchuMagazynowego] = @ReturnDocID AND i.[IDInvoice] = @InvoiceID;
END');

-- Adds the rental charges of a return document to an existing invoice and relates the two.
EXEC (N'CREATE PROCEDURE [dbo].[LinkInvoiceWithRentalReturnDoc] @InvoiceID int, @RRID int, @BaseServiceItemID int, @WarehouseID int, @UserID int
AS
BEGIN
    EXEC [dbo].[AddRentalReturnLinesToInvoice] @InvoiceID, @RRID, @BaseServiceItemID, @UserID;
END');

-- Invoice for the rental charges of a return document, to the return's account.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromRentReturnDocument] @InvoiceType int, @RentDocID int, @WarehouseID int, @Number nvarchar(255), @UserID int, @Algorithm int,
    @ItemID int, @InvoiceID int OUTPUT
AS
BEGIN
    DECLARE @Acc int;
    SELECT @Acc = [IDKontrahenta] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
    EXEC [dbo].[CreateDocument] NULL, N'''', @InvoiceType, @WarehouseID, @Number, @Acc, @UserID, @Algorithm, NULL, @InvoiceID OUTPUT;
    EXEC [dbo].[AddRentalReturnLinesToInvoice] @InvoiceID, @RentDocID, @ItemID, @UserID;
END');

-- Invoice to @AccountID for rentals (@WyGuid, IntParam = rental document) up to @DateTo: the return documents
-- of those rentals not invoiced yet, plus for what is still out the rental units from the rental's start to
-- @DateTo, under the service @BaseServiceItemID (named @DedicatedServiceName when given).
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceFromRentalDocuments] @InvoiceType int, @Number nvarchar(255), @AccountID int, @DateTo datetime, @Algorithm int, @BaseServiceItemID int,
    @DedicatedServiceName nvarchar(255), @_WarehouseID int, @_UserID int, @WyGuid nvarchar(50), @InvoiceID int OUTPUT
AS
BEGIN
    DECLARE @Ret int;
    EXEC [dbo].[CreateDocument] NULL, N'''', @InvoiceType, @_WarehouseID, @Number, @AccountID, @_UserID, @Algorithm, NULL, @InvoiceID OUTPUT;
    DECLARE curGenerateInvoiceFromRentalDocuments CURSOR LOCAL FOR
        SELECT DISTINCT re.[IDRuchuMagazynowego]
        FROM [dbo].[Parameters] p
        JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = p.[IntParam]
        JOIN [dbo].[RentalElementsRelations] x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
        JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
        JOIN [dbo].[RuchMagazynowy] rm ON rm.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
        WHERE p.[GUID] = @WyGuid AND rm.[Data] <= @DateTo
          AND NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r WHERE r.[ID1] = re.[IDRuchuMagazynowego] AND r.[IDType2] IN (17, 18, 19, 20, 22, 23, 31, -17, -18));
    OPEN curGenerateInvoiceFromRentalDocuments;
    FETCH NEXT FROM curGenerateInvoiceFromRentalDocuments INTO @Ret;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        EXEC [dbo].[AddRentalReturnLinesToInvoice] @InvoiceID, @Ret, @BaseServiceItemID, @_UserID;
        FETCH NEXT FROM curGenerateInvoiceFromRentalDocuments INTO @Ret;
    END
    CLOSE curGenerateInvoiceFromRentalDocuments;
    DEALLOCATE curGenerateInvoiceFromRentalDocuments;
    INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [IDUser], [Discount], [Created], [Modified])
    SELECT @InvoiceID, ISNULL(@BaseServiceItemID, e.[IDTowaru]), ISNULL(ISNULL(@DedicatedServiceName, s.[Nazwa]) + N'' - '', N'''') + t.[Nazwa],
        ISNULL(e.[Ilosc], 0) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0),
        ROUND((ISNULL(rl.[PriceNet], 0) - ISNULL(rl.[Discount], 0)) * CASE WHEN ISNULL(ru.[Minutes], 0) <= 0 THEN CAST(1 AS decimal(18,4))
             ELSE CEILING(CAST(DATEDIFF(minute, ISNULL(rd.[DateFrom], m.[Data]), @DateTo) AS decimal(18,4)) / ru.[Minutes]) END, 2),
        ROUND((ISNULL(rl.[PriceGross], 0) - ISNULL(rl.[Discount], 0) * (100 + ISNULL(v.[Rate], 0)) / 100) * CASE WHEN ISNULL(ru.[Minutes], 0) <= 0 THEN CAST(1 AS decimal(18,4))
             ELSE CEILING(CAST(DATEDIFF(minute, ISNULL(rd.[DateFrom], m.[Data]), @DateTo) AS decimal(18,4)) / ru.[Minutes]) END, 2),
        ISNULL(rl.[IDVat], ISNULL(s.[IDVatRate], t.[IDVatRate])), @_UserID, 0, GETDATE(), GETDATE()
    FROM [dbo].[Parameters] p
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IntParam]
    LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    LEFT JOIN [dbo].[Towar] s ON s.[IDTowaru] = @BaseServiceItemID
    LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
    LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = rl.[IDVat]
    LEFT JOIN [dbo].[RentalUnits] ru ON ru.[IDRentalUnit] = rl.[IDRentalUnit]
    WHERE p.[GUID] = @WyGuid
      AND ISNULL(e.[Ilosc], 0) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0);
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], @InvoiceID, @InvoiceType, GETDATE()
    FROM [dbo].[Parameters] p JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = p.[IntParam] WHERE p.[GUID] = @WyGuid;
END');

-- Rental (WY) of what an order still has to realize (goods only), at the items' rental prices, deposits and
-- units, linked to the order lines; serial numbers: @SnGuid (IntParam = item). State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateRentalDocFromOrder] @OrderID int, @Number nvarchar(255), @UserID int, @SnGuid nvarchar(50), @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRodzajuRuchuMagazynowego] = 25)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT @War = [IDWarehouse] FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', 25, @War, @Number, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = o.[IDAccount], [IDCompany] = ISNULL(o.[IDCompany], m.[IDCompany])
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Orders] o WHERE m.[IDRuchuMagazynowego] = @DocumentID AND o.[IDOrder] = @OrderID;
        EXEC [dbo].[AddOrderLinesToWarehouseDoc] @DocumentID, @OrderID, 2, NULL, @SnGuid, @UserID;
        INSERT INTO [dbo].[RentalDocumentLines] ([IDRelatedDocumentLine], [IDVat], [IDRentalUnit], [PriceNet], [PriceGross], [DepositNet], [DepositGross], [Discount])
        SELECT e.[IDElementuRuchuMagazynowego], t.[IDVatRate], ISNULL(t.[RentUnitID], (SELECT TOP 1 [IDRentalUnit] FROM [dbo].[RentalUnits] WHERE [IsDefault] = 1 ORDER BY [IDRentalUnit])),
            t.[RentPriceNet], t.[RentPriceGross], t.[RentDepositNet], t.[RentDepositGross], 0
        FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] WHERE e.[IDRuchuMagazynowego] = @DocumentID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Rental (WY) of a reservation's lines, at the items' rental prices, deposits and units, taken from the
-- deliveries the reservation holds (ReservationsDeliveriesRelations) or else the oldest. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateRentalDocFromReservation] @ReservationID int, @Number nvarchar(255), @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int, @Line int, @Item int, @Qty decimal(18,4), @Rem nvarchar(max), @El int, @G nvarchar(50);
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRodzajuRuchuMagazynowego] = 25)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT @War = [IDWarehouse] FROM [dbo].[Reservations] WHERE [IDReservation] = @ReservationID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', 25, @War, @Number, NULL, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE m SET [IDKontrahenta] = r.[IDAccount], [IDCompany] = ISNULL(r.[IDCompany], m.[IDCompany])
        FROM [dbo].[RuchMagazynowy] m, [dbo].[Reservations] r WHERE m.[IDRuchuMagazynowego] = @DocumentID AND r.[IDReservation] = @ReservationID;
        UPDATE d SET [DateTo] = r.[EndDate] FROM [dbo].[RentalDocuments] d, [dbo].[Reservations] r WHERE d.[IDDocument] = @DocumentID AND r.[IDReservation] = @ReservationID;
        DECLARE curGenerateRentalDocFromReservation CURSOR LOCAL FOR
            SELECT [IDReservationLine], [IDItem], ISNULL([Quantity], 0), [Remarks] FROM [dbo].[ReservationLines]
            WHERE [IDReservation] = @ReservationID AND [IDItem] IS NOT NULL AND ISNULL([Quantity], 0) > 0 ORDER BY [IDReservationLine];
        OPEN curGenerateRentalDocFromReservation;
        FETCH NEXT FROM curGenerateRentalDocFromReservation INTO @Line, @Item, @Qty, @Rem;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @G = NULL;
            IF EXISTS (SELECT 1 FROM [dbo].[ReservationsDeliveriesRelations] WHERE [IDReservationLine] = @Line)
            BEGIN
                SET @G = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam])
                SELECT @G, [IDDeliveryLine], [Quantity] FROM [dbo].[ReservationsDeliveriesRelations] WHERE [IDReservationLine] = @Line;
            END
            INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
            SELECT @DocumentID, @Item, @Qty, @Rem, @UserID, @UserID, 0, GETDATE(), GETDATE(),
                (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @Item);
            SET @El = CAST(SCOPE_IDENTITY() AS int);
            EXEC [dbo].[AllocateIssueElement] @El, @G;
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0) FROM [dbo].[ZaleznosciPZWZ] z
                                            JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] WHERE z.[IDElementuWZ] = @El), 0)
            WHERE [IDElementuRuchuMagazynowego] = @El;
            IF @G IS NOT NULL DELETE FROM [dbo].[Parameters] WHERE [GUID] = @G;
            FETCH NEXT FROM curGenerateRentalDocFromReservation INTO @Line, @Item, @Qty, @Rem;
        END
        CLOSE curGenerateRentalDocFromReservation;
        DEALLOCATE curGenerateRentalDocFromReservation;
        INSERT INTO [dbo].[RentalDocumentLines] ([IDRelatedDocumentLine], [IDVat], [IDRentalUnit], [PriceNet], [PriceGross], [DepositNet], [DepositGross], [Discount])
        SELECT e.[IDElementuRuchuMagazynowego], t.[IDVatRate], ISNULL(t.[RentUnitID], (SELECT TOP 1 [IDRentalUnit] FROM [dbo].[RentalUnits] WHERE [IsDefault] = 1 ORDER BY [IDRentalUnit])),
            t.[RentPriceNet], t.[RentPriceGross], t.[RentDepositNet], t.[RentDepositGross], 0
        FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] WHERE e.[IDRuchuMagazynowego] = @DocumentID;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date]) VALUES (@ReservationID, 28, @DocumentID, 25, GETDATE());
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Invoices, orders and rental (remaining procedures).

-- Interbranch transfer (MM) to @DstWarehouseID, or a location change (to @LocationID), of what a customer
-- order still has to realize, as far as the stock covers it. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInterbranchTransferFromOrder] @OrderID int, @DocumentNumber nvarchar(255), @DstWarehouseID int, @UserID int,
    @DocumentType int, @LocationID int, @DocumentID int OUTPUT
AS
BEGIN
    EXEC [dbo].[GenerateWarehouseTransferFromOrder] @OrderID, @DocumentNumber, @UserID, @DocumentType, NULL, 2, @DocumentID OUTPUT, NULL;
    IF @DocumentID IS NULL RETURN;
    UPDATE [dbo].[RuchMagazynowy] SET [IDMagazynuZ] = [IDMagazynu], [IDMagazynuDo] = @DstWarehouseID WHERE [IDRuchuMagazynowego] = @DocumentID;
    IF @LocationID IS NOT NULL
        UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDWarehouseLocation] = @LocationID WHERE [IDRuchuMagazynowego] = @DocumentID;
END');

-- Warehouse document of type @DocumentType from a reservation: its lines, in its warehouse, to its account; an issuing
-- document's goods line no more than the warehouse holds, a line with nothing left out. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWarehouseTransferFromReservation] @ReservationID int, @Number nvarchar(255), @DocumentType int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int, @Acc int, @Item int, @Qty decimal(18,4), @Rem nvarchar(max), @OrderLine int, @El int, @Op int, @Stock decimal(18,4);
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRodzajuRuchuMagazynowego] = @DocumentType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT @War = [IDWarehouse], @Acc = [IDAccount] FROM [dbo].[Reservations] WHERE [IDReservation] = @ReservationID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @DocumentType, @War, @Number, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
        SELECT @Op = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID;
        DECLARE curResLines CURSOR LOCAL FOR
            SELECT [IDItem], [Quantity], [Remarks], [IDOrderLine] FROM [dbo].[ReservationLines]
            WHERE [IDReservation] = @ReservationID AND ISNULL([Quantity], 0) > 0 ORDER BY [IDReservationLine];
        OPEN curResLines;
        FETCH NEXT FROM curResLines INTO @Item, @Qty, @Rem, @OrderLine;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            IF @Op = -1 AND EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [IDTowaru] = @Item AND ISNULL([Usluga], 0) = 0)
            BEGIN
                SET @Stock = [dbo].[IloscTowaru](@Item, NULL, NULL, @War);
                IF @Stock < @Qty SET @Qty = CASE WHEN @Stock > 0 THEN @Stock ELSE 0 END;
            END
            IF @Qty > 0
                EXEC [dbo].[InsertWarehouseElement] @DocumentID, @Item, @Qty, NULL, @Rem, @UserID, @OrderLine, NULL, NULL, @El OUTPUT;
            FETCH NEXT FROM curResLines INTO @Item, @Qty, @Rem, @OrderLine;
        END
        CLOSE curResLines;
        DEALLOCATE curResLines;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT r.[IDReservation], r.[IDType], @DocumentID, @DocumentType, GETDATE() FROM [dbo].[Reservations] r WHERE r.[IDReservation] = @ReservationID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = NULL;
        THROW;
    END CATCH
END');

-- Warehouse document of type @DocumentType from a weight ticket: a line per ticket line (its quantity, else its
-- net weight), in the ticket's warehouse, to its account. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateWarehouseTransferFromWeightDocument] @WeightDocumentID int, @Number nvarchar(255), @DocumentType int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int, @Acc int, @Item int, @Qty decimal(18,4), @Rem nvarchar(max), @El int;
    IF @Number IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRodzajuRuchuMagazynowego] = @DocumentType)
    BEGIN
        RAISERROR (@Number, 16, 2);
        RETURN;
    END
    SELECT @War = [IDWarehouse], @Acc = [IDAccount] FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @WeightDocumentID;
    EXEC [dbo].[CreateDocument] NULL, N'''', @DocumentType, @War, @Number, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    UPDATE m SET [TransportNumber] = w.[TransportNumber] FROM [dbo].[RuchMagazynowy] m, [dbo].[WeightDocuments] w
    WHERE m.[IDRuchuMagazynowego] = @DocumentID AND w.[IDWeightDocument] = @WeightDocumentID;
    DECLARE curWeightLines CURSOR LOCAL FOR
        SELECT [IDItem], [Weight], [Remarks] FROM [dbo].[WeightDocumentLines]
        WHERE [IDWeightDocument] = @WeightDocumentID AND [IDItem] IS NOT NULL ORDER BY [IDWeightDocumentLine];
    OPEN curWeightLines;
    FETCH NEXT FROM curWeightLines INTO @Item, @Qty, @Rem;
    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF ISNULL(@Qty, 0) <> 0
            EXEC [dbo].[InsertWarehouseElement] @DocumentID, @Item, @Qty, NULL, @Rem, @UserID, NULL, NULL, NULL, @El OUTPUT;
        FETCH NEXT FROM curWeightLines INTO @Item, @Qty, @Rem;
    END
    CLOSE curWeightLines;
    DEALLOCATE curWeightLines;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT w.[IDWeightDocument], w.[IDType], @DocumentID, @DocumentType, GETDATE() FROM [dbo].[WeightDocuments] w WHERE w.[IDWeightDocument] = @WeightDocumentID;
END');

-- Orders and rental: assembly from an order, cross rental, rental from a return, invoice for unreturned items
-- Assembly (KM) from an order, in the order's warehouse, to its account: @GenerateProducts = 0 takes the order's
-- items as materials (issued from the oldest deliveries, at their prices), 1 its product items as products at the
-- order's net prices less discount, NULL makes an empty assembly. Items with serial numbers come with quantity 0
-- (their numbers are given on the assembly). The order and the assembly are related.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateAssemblyFromOrder] @OrderID int, @DstDocType int, @Number nvarchar(255), @UserID int, @GenerateProducts bit,
    @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Wh int, @Acc int, @Line int, @ItemID int, @Qty decimal(18,4), @Price decimal(18,4), @Rem nvarchar(max), @NewEl int, @Sn bit, @IsProduct int;
    SELECT @Wh = [IDWarehouse], @Acc = [IDAccount] FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID;
    EXEC [dbo].[CreateDocument] NULL, NULL, @DstDocType, @Wh, @Number, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
    INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
    SELECT o.[IDOrder], o.[IDOrderType], @DocumentID, @DstDocType, GETDATE() FROM [dbo].[Orders] o WHERE o.[IDOrder] = @OrderID;
    IF @GenerateProducts IS NULL RETURN;
    SET @Line = 0;
    WHILE 1 = 1
    BEGIN
        SET @ItemID = NULL;
        SELECT @Line = MIN(l.[IDOrderLine]) FROM [dbo].[OrderLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
        WHERE l.[IDOrder] = @OrderID AND l.[IDOrderLine] > @Line AND ISNULL(t.[Usluga], 0) = 0;
        IF @Line IS NULL BREAK;
        SELECT @ItemID = l.[IDItem], @Qty = ABS(ISNULL(l.[Quantity], 0)), @Price = ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0), @Rem = l.[Remarks],
               @Sn = ISNULL(t.[UseSerialNumbers], 0), @IsProduct = CASE WHEN ISNULL(t.[Produkt], 0) = 1 THEN 1 ELSE 0 END
        FROM [dbo].[OrderLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
        WHERE l.[IDOrderLine] = @Line;
        IF @GenerateProducts = 1 AND @IsProduct = 0 CONTINUE;
        IF @Sn = 1 SET @Qty = 0;
        IF @GenerateProducts = 0 SET @Price = NULL;
        SET @NewEl = NULL;
        EXEC [dbo].[SaveAssemblyElement] @DocumentID, @NewEl OUTPUT, @ItemID, @Qty, @Price, NULL, NULL, NULL, @Rem, @GenerateProducts, @UserID, 0, NULL, NULL;
        IF @GenerateProducts = 0
            UPDATE [dbo].[ElementRuchuMagazynowego]
            SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                                            FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                            WHERE z.[IDElementuWZ] = @NewEl), 0)
            WHERE [IDElementuRuchuMagazynowego] = @NewEl;
    END
END');

-- Cross rental: the rental lines under @SrcElementsGUID (IntParam = rental line, DecParam = quantity) come back
-- on a return (ZW, @ReturnNr, to @ReturnAccountID or none when they come from several accounts, at @ReturnLocationID)
-- and go straight out on a new rental (WY, @RentNr) to @RentAccountID, taken from those return lines, with the
-- prices, deposits and units of the rentals they come from. Serial numbers: @SNGUID (IntParam = rental line,
-- StringParam = number). @RentDocID: the new rental.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateCrossRental] @SrcElementsGUID nvarchar(50), @SNGUID nvarchar(50), @ReturnNr nvarchar(255), @ReturnAccountID int,
    @ReturnDate datetime, @ReturnRemarks nvarchar(max), @ReturnLocationID int, @RentNr nvarchar(255), @RentAccountID int, @RentDate datetime,
    @RentRemarks nvarchar(max), @WarehouseID int, @UserID int, @RentDocID int OUTPUT
AS
BEGIN
    DECLARE @RetDocID int, @SrcEl int, @Qty decimal(18,4), @ItemID int, @VatID int, @UnitID int, @PriceNet decimal(18,4), @PriceGross decimal(18,4),
        @DepNet decimal(18,4), @DepGross decimal(18,4), @Disc decimal(18,4), @DiscID int, @Rem nvarchar(max), @RetEl int, @RentEl int,
        @SnG nvarchar(50), @DlvG nvarchar(50);
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] @ReturnDate, @ReturnRemarks, 26, @WarehouseID, @ReturnNr, @ReturnAccountID, @UserID, NULL, NULL, @RetDocID OUTPUT;
        EXEC [dbo].[CreateDocument] @RentDate, @RentRemarks, 25, @WarehouseID, @RentNr, @RentAccountID, @UserID, NULL, NULL, @RentDocID OUTPUT;
        DECLARE curCrossRental CURSOR LOCAL FOR
            SELECT p.[IntParam], p.[DecParam], e.[IDTowaru], rl.[IDVat], rl.[IDRentalUnit], rl.[PriceNet], rl.[PriceGross], rl.[DepositNet], rl.[DepositGross],
                   rl.[Discount], rl.[IDDiscount], e.[Uwagi]
            FROM [dbo].[Parameters] p
            JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = p.[IntParam]
            LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
            WHERE p.[GUID] = @SrcElementsGUID AND p.[DecParam] > 0
            ORDER BY p.[IDParameter];
        OPEN curCrossRental;
        FETCH NEXT FROM curCrossRental INTO @SrcEl, @Qty, @ItemID, @VatID, @UnitID, @PriceNet, @PriceGross, @DepNet, @DepGross, @Disc, @DiscID, @Rem;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @SnG = NULL;
            IF EXISTS (SELECT 1 FROM [dbo].[Parameters] WHERE [GUID] = @SNGUID AND [IntParam] = @SrcEl AND [StringParam] IS NOT NULL)
            BEGIN
                SET @SnG = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [StringParam])
                SELECT @SnG, @ItemID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SNGUID AND [IntParam] = @SrcEl AND [StringParam] IS NOT NULL ORDER BY [IDParameter];
            END
            SET @DlvG = CAST(NEWID() AS nvarchar(50));
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@DlvG, @SrcEl, @Qty);
            SET @RetEl = NULL;
            EXEC [dbo].[SaveRentalDocumentElement] @RetEl OUTPUT, @RetDocID, @ItemID, @Qty, @PriceNet, @PriceGross, @VatID, @Disc, @DiscID, @DepNet, @DepGross,
                @UnitID, @Rem, @UserID, @ReturnLocationID, @SnG, @DlvG;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] = @DlvG;
            INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@DlvG, @RetEl, @Qty);
            SET @RentEl = NULL;
            EXEC [dbo].[SaveRentalDocumentElement] @RentEl OUTPUT, @RentDocID, @ItemID, @Qty, @PriceNet, @PriceGross, @VatID, @Disc, @DiscID, @DepNet, @DepGross,
                @UnitID, @Rem, @UserID, @ReturnLocationID, @SnG, @DlvG;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] IN (@DlvG, @SnG);
            FETCH NEXT FROM curCrossRental INTO @SrcEl, @Qty, @ItemID, @VatID, @UnitID, @PriceNet, @PriceGross, @DepNet, @DepGross, @Disc, @DiscID, @Rem;
        END
        CLOSE curCrossRental;
        DEALLOCATE curCrossRental;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT DISTINCT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], @RetDocID, 26, GETDATE()
        FROM [dbo].[Parameters] p
        JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = p.[IntParam]
        JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
        WHERE p.[GUID] = @SrcElementsGUID AND p.[DecParam] > 0;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date]) VALUES (@RetDocID, 26, @RentDocID, 25, GETDATE());
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @RentDocID = -1;
        THROW;
    END CATCH
END');

-- Rental (WY) of what a rental return (ZW) took back, to the return's account, in @WarehouseID: a line per return
-- line with its serial numbers and the prices, deposits and units it carries, taken from that return line when it
-- still holds the quantity in this warehouse (else from the oldest deliveries). State 6: a serial number of the
-- return is no longer on stock. The return and the new rental are related.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateRentalFromRentalReturn] @RentDocID int, @Number nvarchar(255), @WarehouseID int, @UserID int, @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @Acc int, @SrcWar int, @El int, @Qty decimal(18,4), @ItemID int, @VatID int, @UnitID int, @PriceNet decimal(18,4), @PriceGross decimal(18,4),
        @DepNet decimal(18,4), @DepGross decimal(18,4), @Disc decimal(18,4), @DiscID int, @Rem nvarchar(max), @Loc int, @NewEl int, @SnG nvarchar(50), @DlvG nvarchar(50);
    SELECT @Acc = [IDKontrahenta], @SrcWar = [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
    IF EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
               WHERE e.[IDRuchuMagazynowego] = @RentDocID
                 AND ISNULL((SELECT SUM(k.[Cnt]) FROM [dbo].[SNStock](GETDATE()) k WHERE k.[Number] = s.[Number] AND k.[IDTowaru] = s.[IDTowaru] AND k.[IDMagazynu] = @WarehouseID), 0) <= 0)
    BEGIN
        RAISERROR (N''Brak numerów seryjnych na stanie.'', 16, 6);
        RETURN;
    END
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', 25, @WarehouseID, @Number, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
        DECLARE curRentalFromReturn CURSOR LOCAL FOR
            SELECT e.[IDElementuRuchuMagazynowego], ISNULL(e.[Ilosc], 0), e.[IDTowaru], rl.[IDVat], rl.[IDRentalUnit], rl.[PriceNet], rl.[PriceGross], rl.[DepositNet],
                   rl.[DepositGross], rl.[Discount], rl.[IDDiscount], e.[Uwagi], e.[IDWarehouseLocation]
            FROM [dbo].[ElementRuchuMagazynowego] e
            LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
            WHERE e.[IDRuchuMagazynowego] = @RentDocID AND ISNULL(e.[Ilosc], 0) > 0
            ORDER BY e.[IDElementuRuchuMagazynowego];
        OPEN curRentalFromReturn;
        FETCH NEXT FROM curRentalFromReturn INTO @El, @Qty, @ItemID, @VatID, @UnitID, @PriceNet, @PriceGross, @DepNet, @DepGross, @Disc, @DiscID, @Rem, @Loc;
        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @SnG = NULL;
            IF EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @El)
            BEGIN
                SET @SnG = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [StringParam])
                SELECT @SnG, @ItemID, [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @El ORDER BY [IDSerialNumber];
            END
            SET @DlvG = NULL;
            IF @SrcWar = @WarehouseID
               AND @Qty <= ISNULL((SELECT [Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = @El), 0)
                                   FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @El), 0)
            BEGIN
                SET @DlvG = CAST(NEWID() AS nvarchar(50));
                INSERT INTO [dbo].[Parameters] ([GUID], [IntParam], [DecParam]) VALUES (@DlvG, @El, @Qty);
            END
            SET @NewEl = NULL;
            EXEC [dbo].[SaveRentalDocumentElement] @NewEl OUTPUT, @DocumentID, @ItemID, @Qty, @PriceNet, @PriceGross, @VatID, @Disc, @DiscID, @DepNet, @DepGross,
                @UnitID, @Rem, @UserID, @Loc, @SnG, @DlvG;
            DELETE FROM [dbo].[Parameters] WHERE [GUID] IN (@DlvG, @SnG);
            FETCH NEXT FROM curRentalFromReturn INTO @El, @Qty, @ItemID, @VatID, @UnitID, @PriceNet, @PriceGross, @DepNet, @DepGross, @Disc, @DiscID, @Rem, @Loc;
        END
        CLOSE curRentalFromReturn;
        DEALLOCATE curRentalFromReturn;
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT [IDRuchuMagazynowego], [IDRodzajuRuchuMagazynowego], @DocumentID, 25, GETDATE() FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Invoice of type @InvoiceType (pro forma) for what a rental (WY) still has out: a line per rental line with the
-- quantity not returned, at the line's deposit (else the item's selling price), with the rental's VAT rate, to
-- the rental's account in its warehouse. @InvID = -1 when everything has been returned. The two are related.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateInvoiceForUnreturnedItems] @RentDocID int, @InvoiceType int, @InvAlg int, @Nr nvarchar(255), @_UserID int, @InvID int OUTPUT
AS
BEGIN
    DECLARE @Acc int, @War int;
    SET @InvID = -1;
    IF NOT EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @RentDocID
                   AND ISNULL(e.[Ilosc], 0) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0))
        RETURN;
    SELECT @Acc = [IDKontrahenta], @War = [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, N'''', @InvoiceType, @War, @Nr, @Acc, @_UserID, @InvAlg, NULL, @InvID OUTPUT;
        INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [Remarks], [IDUser], [Discount], [Created], [Modified])
        SELECT @InvID, e.[IDTowaru], t.[Nazwa],
            ISNULL(e.[Ilosc], 0) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0),
            CASE WHEN ISNULL(rl.[DepositNet], 0) > 0 THEN rl.[DepositNet] ELSE ISNULL(t.[CenaSprzedazy], 0) END,
            CASE WHEN ISNULL(rl.[DepositNet], 0) > 0 THEN ISNULL(rl.[DepositGross], rl.[DepositNet])
                 ELSE ROUND(ISNULL(t.[CenaSprzedazy], 0) * (100 + ISNULL(v.[Rate], 0)) / 100, 2) END,
            ISNULL(rl.[IDVat], t.[IDVatRate]), e.[Uwagi], @_UserID, 0, GETDATE(), GETDATE()
        FROM [dbo].[ElementRuchuMagazynowego] e
        JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
        LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
        LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = ISNULL(rl.[IDVat], t.[IDVatRate])
        WHERE e.[IDRuchuMagazynowego] = @RentDocID
          AND ISNULL(e.[Ilosc], 0) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0)
        ORDER BY e.[IDElementuRuchuMagazynowego];
        INSERT INTO [dbo].[DocumentRelations] ([ID1], [IDType1], [ID2], [IDType2], [Date])
        SELECT [IDRuchuMagazynowego], [IDRodzajuRuchuMagazynowego], @InvID, @InvoiceType, GETDATE() FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @RentDocID;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @InvID = -1;
        THROW;
    END CATCH
END');


-- Orders from warehouse documents, composite items on orders
-- Order of type @OrderType from a warehouse document: its account, warehouse, currency, payment, delivery
-- address and remarks, a line per document line with the item's VAT rate and card price (supplier orders
-- the purchase price, other orders the sale price), stored net (@PricesMode 1) or gross (0). The document
-- and the order are related. State 2: the number is taken.
EXEC (N'CREATE PROCEDURE [dbo].[GenerateOrderFromWarehouseTransfer] @SrcDocID int, @DocumentNumber nvarchar(255), @UserID int, @OrderType int, @PricesMode int,
    @DocumentID int OUTPUT
AS
BEGIN
    DECLARE @War int, @Acc int, @SrcType int, @Base int;
    IF @DocumentNumber IS NOT NULL AND EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [Number] = @DocumentNumber AND [IDOrderType] = @OrderType)
    BEGIN
        RAISERROR (@DocumentNumber, 16, 2);
        RETURN;
    END
    SELECT @War = [IDMagazynu], @Acc = [IDKontrahenta], @SrcType = [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @SrcDocID;
    SELECT @Base = ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @OrderType;
    SET @Base = ISNULL(@Base, @OrderType);
    BEGIN TRY
        BEGIN TRANSACTION;
        EXEC [dbo].[CreateDocument] NULL, NULL, @OrderType, @War, @DocumentNumber, @Acc, @UserID, NULL, NULL, @DocumentID OUTPUT;
        UPDATE o SET [IDCurrency] = ISNULL(m.[IDCurrency], o.[IDCurrency]), [IDCurrencyRate] = m.[IDCurrencyRate], [IDPaymentType] = ISNULL(m.[IDPaymentType], o.[IDPaymentType]),
            [IDSupplyAddress] = m.[IDSupplyAddress], [IDCompany] = ISNULL(m.[IDCompany], o.[IDCompany]), [TransportNumber] = m.[TransportNumber], [Remarks] = m.[Uwagi]
        FROM [dbo].[Orders] o, [dbo].[RuchMagazynowy] m WHERE o.[IDOrder] = @DocumentID AND m.[IDRuchuMagazynowego] = @SrcDocID;
        INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [InitialQuantity], [PriceNet], [PriceGross], [Remarks],
            [Discount], [Created], [Modified])
        SELECT @DocumentID, p.[IDTowaru], p.[IDVatRate], @UserID, p.[Qty], p.[Qty],
            CASE WHEN @PricesMode = 0 THEN ROUND(p.[Price] * 100 / (100 + p.[Rate]), 2) ELSE p.[Price] END,
            CASE WHEN @PricesMode = 0 THEN p.[Price] ELSE ROUND(p.[Price] * (100 + p.[Rate]) / 100, 2) END,
            p.[Uwagi], 0, GETDATE(), GETDATE()
        FROM (
            SELECT e.[IDElementuRuchuMagazynowego], e.[IDTowaru], t.[IDVatRate], ABS(ISNULL(e.[Ilosc], 0)) AS [Qty], e.[Uwagi], ISNULL(v.[Rate], 0) AS [Rate],
                ISNULL(CASE WHEN @Base = 14 THEN t.[CenaZakupu] ELSE t.[CenaSprzedazy] END, 0) AS [Price]
            FROM [dbo].[ElementRuchuMagazynowego] e
            JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
            LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
            WHERE e.[IDRuchuMagazynowego] = @SrcDocID
        ) p
        ORDER BY p.[IDElementuRuchuMagazynowego];
        EXEC [dbo].[CreateRelation] @SrcDocID, @SrcType, @DocumentID, @OrderType;
        COMMIT TRANSACTION;
    END TRY
    BEGIN CATCH
        IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION;
        SET @DocumentID = -1;
        THROW;
    END CATCH
END');

-- Joins components on an order into composite items: for each composite item under @GuidParam (IntParam =
-- item, DecParam = how many sets) the lines of its components (dbo.ItemComponents) give up that many sets;
-- a line of the composite item already on the order grows by the sets, else a new line comes in priced at the
-- net value (less discount) of the components it takes, with the item's VAT rate.
EXEC (N'CREATE PROCEDURE [dbo].[ReplaceOrderElementsWithComposedItems] @DocID int, @GuidParam nvarchar(50), @UserID int
AS
BEGIN
    DECLARE @Item int, @Sets decimal(18,4), @Comp int, @Need decimal(18,4), @Line int, @LQty decimal(18,4), @Take decimal(18,4), @Value decimal(18,4),
        @Existing int, @Net decimal(18,4);
    SET @Item = 0;
    WHILE 1 = 1
    BEGIN
        SELECT @Item = MIN([IntParam]) FROM [dbo].[Parameters] WHERE [GUID] = @GuidParam AND [IntParam] > @Item;
        IF @Item IS NULL BREAK;
        SELECT @Sets = SUM([DecParam]) FROM [dbo].[Parameters] WHERE [GUID] = @GuidParam AND [IntParam] = @Item;
        IF ISNULL(@Sets, 0) <= 0 CONTINUE;
        SET @Value = 0;
        SET @Comp = 0;
        WHILE 1 = 1
        BEGIN
            SELECT @Comp = MIN([IDComponent]) FROM [dbo].[ItemComponents] WHERE [IDItem] = @Item AND [IDComponent] > @Comp;
            IF @Comp IS NULL BREAK;
            SELECT @Need = @Sets * ISNULL(SUM([Amount]), 0) FROM [dbo].[ItemComponents] WHERE [IDItem] = @Item AND [IDComponent] = @Comp;
            WHILE @Need > 0
            BEGIN
                SET @Line = NULL;
                SELECT TOP 1 @Line = [IDOrderLine], @LQty = [Quantity] FROM [dbo].[OrderLines]
                WHERE [IDOrder] = @DocID AND [IDItem] = @Comp AND [Quantity] > 0 ORDER BY [IDOrderLine];
                IF @Line IS NULL BREAK;
                SET @Take = CASE WHEN @LQty < @Need THEN @LQty ELSE @Need END;
                SELECT @Value = @Value + @Take * (ISNULL([PriceNet], 0) - ISNULL([Discount], 0)) FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @Line;
                IF @Take >= @LQty
                    DELETE FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @Line;
                ELSE
                    UPDATE [dbo].[OrderLines] SET [Quantity] = [Quantity] - @Take, [Modified] = GETDATE(), [IDUser] = @UserID WHERE [IDOrderLine] = @Line;
                SET @Need = @Need - @Take;
            END
        END
        SET @Existing = NULL;
        SELECT TOP 1 @Existing = [IDOrderLine] FROM [dbo].[OrderLines] WHERE [IDOrder] = @DocID AND [IDItem] = @Item ORDER BY [IDOrderLine];
        IF @Existing IS NOT NULL
            UPDATE [dbo].[OrderLines] SET [Quantity] = ISNULL([Quantity], 0) + @Sets, [Modified] = GETDATE(), [IDUser] = @UserID WHERE [IDOrderLine] = @Existing;
        ELSE
        BEGIN
            SET @Net = ROUND(@Value / @Sets, 4);
            INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [InitialQuantity], [PriceNet], [PriceGross], [Discount], [Created], [Modified])
            SELECT @DocID, t.[IDTowaru], t.[IDVatRate], @UserID, @Sets, @Sets, @Net, ROUND(@Net * (100 + ISNULL(v.[Rate], 0)) / 100, 2), 0, GETDATE(), GETDATE()
            FROM [dbo].[Towar] t LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate] WHERE t.[IDTowaru] = @Item;
        END
    END
END');

-- end of the invoice, order and rental procedures
-- Event log (Użytkownicy › Dziennik zdarzeń, Logs.Select.sql): each table frmLogs names records its inserts (Operation 0),
-- updates (1) and deletes (2) into Logs with the session's CONTEXT_INFO (user, warehouse, computer; db.InjectContextInfo).
-- One trigger a table, <Table>_Log, made from the row below: the Logs columns it fills, their values from x (the changed
-- row: inserted, or deleted for a delete) and the columns of x (# stands for inserted/deleted). Param1 names the object,
-- Param2-5 are what frmLogs describes for the table; the Kontrahent update marks the changed groups against deleted d.
DECLARE @LogTables TABLE ([Table] nvarchar(128), [Key] nvarchar(128), [Params] nvarchar(max), [Vals] nvarchar(max), [Cols] nvarchar(max));
INSERT INTO @LogTables ([Table], [Key], [Params], [Vals], [Cols]) VALUES
(N'Assembly', N'IDAssembly', N'[Param1]', N'LEFT(x.[DocumentNumber], 255)', N'#.[IDAssembly], #.[DocumentNumber]'),
(N'Biblioteka', N'IDBiblioteki', N'[Param1], [Param2]', N'LEFT(x.[NazwaBiblioteki], 255), LEFT(x.[KodBiblioteki], 255)', N'#.[IDBiblioteki], #.[NazwaBiblioteki], #.[KodBiblioteki]'),
(N'Currencies', N'IDCurrency', N'[Param1], [Param2]', N'LEFT(x.[ShortName], 255), LEFT(x.[Name], 255)', N'#.[IDCurrency], #.[ShortName], #.[Name]'),
(N'CurrencyRates', N'IDCurrencyRate', N'[Param1], [Param2], [Param3]', N'(SELECT TOP 1 s.[ShortName] FROM [dbo].[Currencies] s WHERE s.[IDCurrency] = x.[IDSrcCurrency]), (SELECT TOP 1 s.[ShortName] FROM [dbo].[Currencies] s WHERE s.[IDCurrency] = x.[IDDstCurrency]), CAST(x.[Rate] AS nvarchar(50))', N'#.[IDCurrencyRate], #.[IDSrcCurrency], #.[IDDstCurrency], #.[Rate]'),
(N'DedicatedReports', N'IDDedicatedReport', N'[Param1]', N'LEFT(x.[Name], 255)', N'#.[IDDedicatedReport], #.[Name]'),
(N'DiscountAccounts', N'IDDiscountAccount', N'[Param1], [Param2]', N'LEFT((SELECT TOP 1 s.[Name] FROM [dbo].[Discounts] s WHERE s.[IDDiscount] = x.[IDDiscount]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255)', N'#.[IDDiscountAccount], #.[IDDiscount], #.[IDAccount]'),
(N'DiscountItems', N'IDDiscountItem', N'[Param1], [Param2]', N'LEFT((SELECT TOP 1 s.[Name] FROM [dbo].[Discounts] s WHERE s.[IDDiscount] = x.[IDDiscount]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255)', N'#.[IDDiscountItem], #.[IDDiscount], #.[IDItem]'),
(N'Discounts', N'IDDiscount', N'[Param1], [Param2]', N'LEFT(x.[Name], 255), LEFT(x.[Number], 255)', N'#.[IDDiscount], #.[Name], #.[Number]'),
(N'DiscountThresholds', N'IDDiscountThreshold', N'[Param1], [Param2], [Param3], [Param4]', N'LEFT((SELECT TOP 1 s.[Name] FROM [dbo].[Discounts] s WHERE s.[IDDiscount] = x.[IDDiscount]), 255), CAST(x.[ThresholdFloor] AS nvarchar(50)), CAST(x.[ThresholdCeil] AS nvarchar(50)), CAST(x.[DiscountValue] AS nvarchar(50))', N'#.[IDDiscountThreshold], #.[IDDiscount], #.[ThresholdFloor], #.[ThresholdCeil], #.[DiscountValue]'),
(N'ElementBiblioteki', N'IDElementuBiblioteki', N'[Param1], [Param2], [Param3]', N'LEFT((SELECT TOP 1 s.[NazwaBiblioteki] FROM [dbo].[Biblioteka] s WHERE s.[IDBiblioteki] = x.[IDBiblioteki]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDTowaru]), 255), CAST(x.[Ilosc] AS nvarchar(50))', N'#.[IDElementuBiblioteki], #.[IDBiblioteki], #.[IDTowaru], #.[Ilosc]'),
(N'ElementRuchuMagazynowego', N'IDElementuRuchuMagazynowego', N'[Param1], [Param2], [Param3], [Param4]', N'LEFT((SELECT TOP 1 s.[NrDokumentu] FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = x.[IDRuchuMagazynowego]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDTowaru]), 255), CAST(x.[Ilosc] AS nvarchar(50)), CAST(x.[CenaJednostkowa] AS nvarchar(50))', N'#.[IDElementuRuchuMagazynowego], #.[IDRuchuMagazynowego], #.[IDTowaru], #.[Ilosc], #.[CenaJednostkowa]'),
(N'InvoiceLines', N'IDInvoiceLine', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT((SELECT TOP 1 s.[Number] FROM [dbo].[Invoices] s WHERE s.[IDInvoice] = x.[IDInvoice]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255), CAST(x.[Quantity] AS nvarchar(50)), CAST(x.[PriceNet] AS nvarchar(50)), CAST(x.[PriceGross] AS nvarchar(50))', N'#.[IDInvoiceLine], #.[IDInvoice], #.[IDItem], #.[Quantity], #.[PriceNet], #.[PriceGross]'),
(N'Invoices', N'IDInvoice', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT(x.[Number], 255), CAST(x.[InvoiceStatus] AS nvarchar(50)), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), CONVERT(nvarchar(19), x.[PaymentDate], 120), LEFT(x.[Remarks], 255)', N'#.[IDInvoice], #.[Number], #.[InvoiceStatus], #.[IDAccount], #.[PaymentDate], #.[Remarks]'),
(N'Kontrahent', N'IDKontrahenta', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT(x.[Nazwa], 255), CASE WHEN x.[Op] = 1 AND (ISNULL(x.[Odbiorca], 0) <> ISNULL(d.[Odbiorca], 0) OR ISNULL(x.[Dostawca], 0) <> ISNULL(d.[Dostawca], 0) OR ISNULL(x.[Pracownik], 0) <> ISNULL(d.[Pracownik], 0)) THEN N''1'' END, CASE WHEN x.[Op] = 1 AND (ISNULL(x.[NIP], N'''') <> ISNULL(d.[NIP], N'''') OR ISNULL(x.[Regon], N'''') <> ISNULL(d.[Regon], N'''')) THEN N''1'' END, CASE WHEN x.[Op] = 1 AND (ISNULL(x.[Uwagi], N'''') <> ISNULL(d.[Uwagi], N'''') OR ISNULL(x.[NrKonta], N'''') <> ISNULL(d.[NrKonta], N'''')) THEN N''1'' END, CASE WHEN x.[Op] = 1 AND (ISNULL(x.[KodPocztowy], N'''') <> ISNULL(d.[KodPocztowy], N'''') OR ISNULL(x.[Miejscowosc], N'''') <> ISNULL(d.[Miejscowosc], N'''') OR ISNULL(x.[UlicaLokal], N'''') <> ISNULL(d.[UlicaLokal], N'''') OR ISNULL(x.[Telefon], N'''') <> ISNULL(d.[Telefon], N'''') OR ISNULL(x.[Email], N'''') <> ISNULL(d.[Email], N'''') OR ISNULL(x.[Fax], N'''') <> ISNULL(d.[Fax], N'''')) THEN N''1'' END', N'#.[IDKontrahenta], #.[Nazwa], #.[Odbiorca], #.[Dostawca], #.[Pracownik], #.[NIP], #.[Regon], #.[Uwagi], #.[NrKonta], #.[KodPocztowy], #.[Miejscowosc], #.[UlicaLokal], #.[Telefon], #.[Email], #.[Fax]'),
(N'Magazyn', N'IDMagazynu', N'[Param1], [Param2]', N'LEFT(x.[Nazwa], 255), LEFT(x.[Symbol], 255)', N'#.[IDMagazynu], #.[Nazwa], #.[Symbol]'),
(N'OrderLines', N'IDOrderLine', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT((SELECT TOP 1 s.[Number] FROM [dbo].[Orders] s WHERE s.[IDOrder] = x.[IDOrder]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255), CAST(x.[Quantity] AS nvarchar(50)), CAST(x.[PriceNet] AS nvarchar(50)), CAST(x.[PriceGross] AS nvarchar(50))', N'#.[IDOrderLine], #.[IDOrder], #.[IDItem], #.[Quantity], #.[PriceNet], #.[PriceGross]'),
(N'Orders', N'IDOrder', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT(x.[Number], 255), CAST(x.[IDOrderStatus] AS nvarchar(50)), CONVERT(nvarchar(19), x.[Date], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), LEFT(x.[Remarks], 255)', N'#.[IDOrder], #.[Number], #.[IDOrderStatus], #.[Date], #.[IDAccount], #.[Remarks]'),
(N'Rola', N'IDRoli', N'[Param1]', N'LEFT(x.[NazwaRoli], 255)', N'#.[IDRoli], #.[NazwaRoli]'),
(N'RuchMagazynowy', N'IDRuchuMagazynowego', N'[Param1], [Param2], [Param3], [Param5]', N'LEFT(x.[NrDokumentu], 255), CONVERT(nvarchar(19), x.[Data], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDKontrahenta]), 255), LEFT(x.[Uwagi], 255)', N'#.[IDRuchuMagazynowego], #.[NrDokumentu], #.[Data], #.[IDKontrahenta], #.[Uwagi]'),
(N'Szablony', N'IDSzablonu', N'[Param1]', N'LEFT(x.[NazwaSzablonu], 255)', N'#.[IDSzablonu], #.[NazwaSzablonu]'),
(N'Towar', N'IDTowaru', N'[Param1], [Param2]', N'LEFT(x.[Nazwa], 255), LEFT(x.[KodKreskowy], 255)', N'#.[IDTowaru], #.[Nazwa], #.[KodKreskowy]'),
(N'Uzytkownik', N'IDUzytkownika', N'[Param1], [Param2]', N'LEFT(x.[NazwaUzytkownika], 255), LEFT(x.[Login], 255)', N'#.[IDUzytkownika], #.[NazwaUzytkownika], #.[Login]'),
(N'CashDocuments', N'IDCashDocument', N'[Param1], [Param2], [Param3], [Param5]', N'LEFT(x.[Number], 255), CONVERT(nvarchar(19), x.[Date], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), LEFT(x.[Remarks], 255)', N'#.[IDCashDocument], #.[Number], #.[Date], #.[IDAccount], #.[Remarks]'),
(N'RentalDocumentLines', N'IDRentalDocumentLine', N'[Param2], [Param4], [Param5]', N'LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] s ON s.[IDTowaru] = e.[IDTowaru] WHERE e.[IDElementuRuchuMagazynowego] = x.[IDRelatedDocumentLine]), 255), CAST(x.[PriceNet] AS nvarchar(50)), CAST(x.[PriceGross] AS nvarchar(50))', N'#.[IDRentalDocumentLine], #.[IDRelatedDocumentLine], #.[PriceNet], #.[PriceGross]'),
(N'RentalDocuments', N'IDRentalDocument', N'[Param1], [Param2], [Param3]', N'LEFT((SELECT TOP 1 s.[NrDokumentu] FROM [dbo].[RuchMagazynowy] s WHERE s.[IDRuchuMagazynowego] = x.[IDDocument]), 255), CONVERT(nvarchar(19), x.[IssuedDate], 120), CAST(x.[IDStatus] AS nvarchar(50))', N'#.[IDRentalDocument], #.[IDDocument], #.[IssuedDate], #.[IDStatus]'),
(N'ReservationLines', N'IDReservationLine', N'[Param1], [Param2], [Param3]', N'LEFT((SELECT TOP 1 s.[Number] FROM [dbo].[Reservations] s WHERE s.[IDReservation] = x.[IDReservation]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255), CAST(x.[Quantity] AS nvarchar(50))', N'#.[IDReservationLine], #.[IDReservation], #.[IDItem], #.[Quantity]'),
(N'Reservations', N'IDReservation', N'[Param1], [Param2], [Param3], [Param4], [Param5]', N'LEFT(x.[Number], 255), CONVERT(nvarchar(19), x.[Date], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), CASE WHEN x.[EndDate] IS NULL OR x.[EndDate] >= GETDATE() THEN N''1'' ELSE N''0'' END, LEFT(x.[Remarks], 255)', N'#.[IDReservation], #.[Number], #.[Date], #.[IDAccount], #.[EndDate], #.[Remarks]'),
(N'WeightDocumentLines', N'IDWeightDocumentLine', N'[Param1], [Param2], [Param3]', N'LEFT((SELECT TOP 1 s.[Number] FROM [dbo].[WeightDocuments] s WHERE s.[IDWeightDocument] = x.[IDWeightDocument]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255), CAST(x.[Weight] AS nvarchar(50))', N'#.[IDWeightDocumentLine], #.[IDWeightDocument], #.[IDItem], #.[Weight]'),
(N'WeightDocuments', N'IDWeightDocument', N'[Param1], [Param2], [Param3], [Param5]', N'LEFT(x.[Number], 255), CONVERT(nvarchar(19), x.[Date], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), LEFT(x.[Remarks], 255)', N'#.[IDWeightDocument], #.[Number], #.[Date], #.[IDAccount], #.[Remarks]'),
(N'CustomDocumentLines', N'IDCustomDocumentLine', N'[Param1], [Param2], [Param3]', N'LEFT((SELECT TOP 1 s.[Number] FROM [dbo].[CustomDocuments] s WHERE s.[IDCustomDocument] = x.[IDCustomDocument]), 255), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Towar] s WHERE s.[IDTowaru] = x.[IDItem]), 255), CAST(x.[Quantity] AS nvarchar(50))', N'#.[IDCustomDocumentLine], #.[IDCustomDocument], #.[IDItem], #.[Quantity]'),
(N'CustomDocuments', N'IDCustomDocument', N'[Param1], [Param2], [Param3], [Param5]', N'LEFT(x.[Number], 255), CONVERT(nvarchar(19), x.[Date], 120), LEFT((SELECT TOP 1 s.[Nazwa] FROM [dbo].[Kontrahent] s WHERE s.[IDKontrahenta] = x.[IDAccount]), 255), LEFT(x.[Remarks], 255)', N'#.[IDCustomDocument], #.[Number], #.[Date], #.[IDAccount], #.[Remarks]'),
(N'WarehouseLocations', N'IDWarehouseLocation', N'[Param1], [Param2], [Param3], [Param4]', N'LEFT(x.[LocationName], 255), LEFT(x.[LocationCode], 255), CAST(x.[IsArchive] AS nvarchar(50)), CAST(x.[Prio] AS nvarchar(50))', N'#.[IDWarehouseLocation], #.[LocationName], #.[LocationCode], #.[IsArchive], #.[Prio]');
DECLARE @LogTable nvarchar(128), @LogKey nvarchar(128), @LogParams nvarchar(max), @LogVals nvarchar(max), @LogCols nvarchar(max), @LogSql nvarchar(max);
DECLARE curLogTriggers CURSOR LOCAL FOR SELECT [Table], [Key], [Params], [Vals], [Cols] FROM @LogTables;
OPEN curLogTriggers;
FETCH NEXT FROM curLogTriggers INTO @LogTable, @LogKey, @LogParams, @LogVals, @LogCols;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @LogSql = N'CREATE TRIGGER [dbo].' + QUOTENAME(@LogTable + N'_Log') + N' ON [dbo].' + QUOTENAME(@LogTable) + N' AFTER INSERT, UPDATE, DELETE AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[Logs] ([Date], [ContextInfo], [Table], [Operation], [ParamID], ' + @LogParams + N')
    SELECT GETDATE(), CONTEXT_INFO(), N''' + @LogTable + N''', x.[Op], x.' + QUOTENAME(@LogKey) + N', ' + @LogVals + N'
    FROM (SELECT CASE WHEN EXISTS (SELECT 1 FROM deleted d WHERE d.' + QUOTENAME(@LogKey) + N' = i.' + QUOTENAME(@LogKey) + N') THEN 1 ELSE 0 END AS [Op], ' + REPLACE(@LogCols, N'#.', N'i.') + N' FROM inserted i
          UNION ALL
          SELECT 2, ' + REPLACE(@LogCols, N'#.', N'd.') + N' FROM deleted d WHERE NOT EXISTS (SELECT 1 FROM inserted i WHERE i.' + QUOTENAME(@LogKey) + N' = d.' + QUOTENAME(@LogKey) + N')) x'
        + CASE WHEN @LogTable = N'Kontrahent' THEN N' LEFT JOIN deleted d ON x.[Op] = 1 AND d.[IDKontrahenta] = x.[IDKontrahenta]' ELSE N'' END + N';
END';
    EXEC (@LogSql);
    FETCH NEXT FROM curLogTriggers INTO @LogTable, @LogKey, @LogParams, @LogVals, @LogCols;
END
CLOSE curLogTriggers;
DEALLOCATE curLogTriggers;

-- A warehouse document's value (RuchMagazynowy.WartoscDokumentu, as RuchMagazynowy.Document.sql computes it, rounded to
-- the price places, MiejscaCeny) follows every write of its lines; a document whose value stays is not updated (nor logged).
EXEC (N'CREATE TRIGGER [dbo].[ElementRuchuMagazynowego_WartoscDokumentu] ON [dbo].[ElementRuchuMagazynowego] AFTER INSERT, UPDATE, DELETE AS
BEGIN
    SET NOCOUNT ON;
    UPDATE m SET [WartoscDokumentu] = v.[Wartosc]
    FROM [dbo].[RuchMagazynowy] m
    JOIN (SELECT d.[IDRuchuMagazynowego], CAST(ROUND(ISNULL(SUM(e.[Ilosc] * e.[CenaJednostkowa]), 0),
              ISNULL((SELECT TOP 1 CAST([Wartosc] AS int) FROM [dbo].[Ustawienia] WHERE [Nazwa] = N''MiejscaCeny''), 2)) AS decimal(18,4)) AS [Wartosc]
          FROM (SELECT [IDRuchuMagazynowego] FROM inserted UNION SELECT [IDRuchuMagazynowego] FROM deleted) d
          LEFT JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
          GROUP BY d.[IDRuchuMagazynowego]) v ON v.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
    WHERE m.[WartoscDokumentu] IS NULL OR m.[WartoscDokumentu] <> v.[Wartosc];
END');

INSERT INTO WersjaBazy (Data, Numer) VALUES ('2011-01-01', '1.0.0.0')
