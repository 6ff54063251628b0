using System;
using System.Xml.Serialization;

namespace magazyn.Logika.eFaktury.KSeF.Model.v_2
{
    // Faktura VAT w strukturze logicznej FA(2) (KSeF), z elementami, które program wypełnia.
    // Kolejność właściwości odpowiada kolejności elementów w schemie, bo XmlSerializer zapisuje je
    // w kolejności deklaracji.

    internal static class Fa2
    {
        public const string Namespace = "http://crd.gov.pl/wzor/2023/06/29/12648/";
    }

    /// <summary>
    /// Faktura VAT w strukturze FA(2) (element główny Faktura).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = Fa2.Namespace)]
    [XmlRoot(Namespace = Fa2.Namespace, IsNullable = false)]
    public class Faktura
    {
        public TNaglowek Naglowek { get; set; }

        public FakturaPodmiot1 Podmiot1 { get; set; }

        public FakturaPodmiot2 Podmiot2 { get; set; }

        [XmlElement("Podmiot3")]
        public FakturaPodmiot3[] Podmiot3 { get; set; }

        public FakturaFA Fa { get; set; }
    }

    /// <summary>
    /// Nagłówek: kod i wariant formularza, data wytworzenia, system.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TNaglowek
    {
        public TNaglowekKodFormularza KodFormularza { get; set; }

        public byte WariantFormularza { get; set; }

        public DateTime DataWytworzeniaFa { get; set; }

        public string SystemInfo { get; set; }
    }

    /// <summary>
    /// Kod formularza (zawsze FA) z kodem systemowym i wersją schemy w atrybutach.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TNaglowekKodFormularza
    {
        [XmlAttribute]
        public string kodSystemowy { get; set; }

        [XmlAttribute]
        public string wersjaSchemy { get; set; }

        [XmlText]
        public string Value { get; set; } = "FA";
    }

    /// <summary>
    /// Adres: kod kraju (ISO 3166) i linie adresu.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TAdres
    {
        public string KodKraju { get; set; }

        public string AdresL1 { get; set; }
    }

    /// <summary>
    /// Dane identyfikacyjne sprzedawcy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TPodmiot1
    {
        public string NIP { get; set; }

        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Dane identyfikacyjne nabywcy: NIP, kod UE z numerem VAT UE, kod kraju z numerem
    /// identyfikacyjnym albo znacznik braku identyfikatora (BrakID); ItemsElementName mówi, który.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TPodmiot2
    {
        [XmlElement("NIP", typeof(string))]
        [XmlElement("KodUE", typeof(string))]
        [XmlElement("NrVatUE", typeof(string))]
        [XmlElement("KodKraju", typeof(string))]
        [XmlElement("NrID", typeof(string))]
        [XmlElement("BrakID", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }

        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Dane identyfikacyjne podmiotu trzeciego, jak u nabywcy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TPodmiot3
    {
        [XmlElement("NIP", typeof(string))]
        [XmlElement("KodUE", typeof(string))]
        [XmlElement("NrVatUE", typeof(string))]
        [XmlElement("KodKraju", typeof(string))]
        [XmlElement("NrID", typeof(string))]
        [XmlElement("BrakID", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }

        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Podmiot1 - sprzedawca.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaPodmiot1
    {
        public TPodmiot1 DaneIdentyfikacyjne { get; set; }

        public TAdres Adres { get; set; }

        [XmlElement("DaneKontaktowe")]
        public FakturaPodmiot1DaneKontaktowe[] DaneKontaktowe { get; set; }
    }

    /// <summary>
    /// Adres e-mail i numer telefonu sprzedawcy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaPodmiot1DaneKontaktowe
    {
        public string Email { get; set; }

        public string Telefon { get; set; }
    }

    /// <summary>
    /// Podmiot2 - nabywca.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaPodmiot2
    {
        public TPodmiot2 DaneIdentyfikacyjne { get; set; }

        public TAdres Adres { get; set; }

        [XmlElement("DaneKontaktowe")]
        public FakturaPodmiot2DaneKontaktowe[] DaneKontaktowe { get; set; }
    }

    /// <summary>
    /// Adres e-mail i numer telefonu nabywcy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaPodmiot2DaneKontaktowe
    {
        public string Email { get; set; }

        public string Telefon { get; set; }
    }

    /// <summary>
    /// Podmiot3 - podmiot trzeci i jego rola (Rola albo RolaInna z OpisRoli).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaPodmiot3
    {
        public TPodmiot3 DaneIdentyfikacyjne { get; set; }

        public TAdres Adres { get; set; }

        [XmlElement("Rola", typeof(TRolaPodmiotu3))]
        [XmlElement("RolaInna", typeof(sbyte))]
        [XmlElement("OpisRoli", typeof(string))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// Fa - dane faktury: waluta, daty, numer, sumy według stawek, adnotacje, rodzaj,
    /// dane korekty, zaliczki i wiersze. Pola z parą ...Specified są zapisywane tylko, gdy ta jest
    /// ustawiona.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFA
    {
        public string KodWaluty { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime P_1 { get; set; }

        public string P_2 { get; set; }

        [XmlElement("P_6", typeof(DateTime), DataType = "date")]
        public object Item { get; set; }

        public decimal P_13_1 { get; set; }

        public decimal P_14_1 { get; set; }

        public decimal P_14_1W { get; set; }

        [XmlIgnore]
        public bool P_14_1WSpecified { get; set; }

        public decimal P_13_2 { get; set; }

        public decimal P_14_2 { get; set; }

        public decimal P_14_2W { get; set; }

        [XmlIgnore]
        public bool P_14_2WSpecified { get; set; }

        public decimal P_13_3 { get; set; }

        public decimal P_14_3 { get; set; }

        public decimal P_14_3W { get; set; }

        [XmlIgnore]
        public bool P_14_3WSpecified { get; set; }

        public decimal P_13_4 { get; set; }

        public decimal P_14_4 { get; set; }

        public decimal P_14_4W { get; set; }

        [XmlIgnore]
        public bool P_14_4WSpecified { get; set; }

        public decimal P_13_5 { get; set; }

        public decimal P_14_5 { get; set; }

        [XmlIgnore]
        public bool P_14_5Specified { get; set; }

        public decimal P_13_6_1 { get; set; }

        [XmlIgnore]
        public bool P_13_6_1Specified { get; set; }

        public decimal P_13_6_2 { get; set; }

        [XmlIgnore]
        public bool P_13_6_2Specified { get; set; }

        public decimal P_13_6_3 { get; set; }

        [XmlIgnore]
        public bool P_13_6_3Specified { get; set; }

        public decimal P_13_7 { get; set; }

        [XmlIgnore]
        public bool P_13_7Specified { get; set; }

        public decimal P_13_8 { get; set; }

        [XmlIgnore]
        public bool P_13_8Specified { get; set; }

        public decimal P_13_9 { get; set; }

        [XmlIgnore]
        public bool P_13_9Specified { get; set; }

        public decimal P_13_10 { get; set; }

        [XmlIgnore]
        public bool P_13_10Specified { get; set; }

        public decimal P_13_11 { get; set; }

        [XmlIgnore]
        public bool P_13_11Specified { get; set; }

        public decimal P_15 { get; set; }

        public decimal KursWalutyZ { get; set; }

        [XmlIgnore]
        public bool KursWalutyZSpecified { get; set; }

        public FakturaFAAdnotacje Adnotacje { get; set; }

        public TRodzajFaktury RodzajFaktury { get; set; }

        public string PrzyczynaKorekty { get; set; }

        public TTypKorekty TypKorekty { get; set; }

        [XmlIgnore]
        public bool TypKorektySpecified { get; set; }

        [XmlElement("DaneFaKorygowanej")]
        public FakturaFADaneFaKorygowanej[] DaneFaKorygowanej { get; set; }

        public string NrFaKorygowany { get; set; }

        public decimal P_15ZK { get; set; }

        [XmlIgnore]
        public bool P_15ZKSpecified { get; set; }

        public decimal KursWalutyZK { get; set; }

        [XmlIgnore]
        public bool KursWalutyZKSpecified { get; set; }

        public sbyte FP { get; set; }

        [XmlIgnore]
        public bool FPSpecified { get; set; }

        public sbyte TP { get; set; }

        [XmlIgnore]
        public bool TPSpecified { get; set; }

        [XmlElement("DodatkowyOpis")]
        public TKluczWartosc[] DodatkowyOpis { get; set; }

        [XmlElement("FakturaZaliczkowa")]
        public FakturaFAFakturaZaliczkowa[] FakturaZaliczkowa { get; set; }

        public sbyte ZwrotAkcyzy { get; set; }

        [XmlIgnore]
        public bool ZwrotAkcyzySpecified { get; set; }

        [XmlElement("FaWiersz")]
        public FakturaFAFaWiersz[] FaWiersz { get; set; }
    }

    /// <summary>
    /// Adnotacje (P_16 ... P_23: 1 - tak, 2 - nie), zwolnienie z VAT, nowe środki transportu i
    /// procedura marży.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAAdnotacje
    {
        public sbyte P_16 { get; set; }

        public sbyte P_17 { get; set; }

        public sbyte P_18 { get; set; }

        public sbyte P_18A { get; set; }

        public FakturaFAAdnotacjeZwolnienie Zwolnienie { get; set; }

        public FakturaFAAdnotacjeNoweSrodkiTransportu NoweSrodkiTransportu { get; set; }

        public sbyte P_23 { get; set; }

        public FakturaFAAdnotacjePMarzy PMarzy { get; set; }
    }

    /// <summary>
    /// Zwolnienie z VAT: P_19 z podstawą (P_19A, P_19B albo P_19C) albo P_19N.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAAdnotacjeZwolnienie
    {
        [XmlElement("P_19", typeof(sbyte))]
        [XmlElement("P_19A", typeof(string))]
        [XmlElement("P_19B", typeof(string))]
        [XmlElement("P_19C", typeof(string))]
        [XmlElement("P_19N", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType2[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Wewnątrzwspólnotowa dostawa nowych środków transportu; P_22N - nie dotyczy.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAAdnotacjeNoweSrodkiTransportu
    {
        [XmlElement("P_22N", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType4[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Procedura marży: P_PMarzy z jej rodzajem albo P_PMarzyN.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAAdnotacjePMarzy
    {
        [XmlElement("P_PMarzy", typeof(sbyte))]
        [XmlElement("P_PMarzy_2", typeof(sbyte))]
        [XmlElement("P_PMarzy_3_1", typeof(sbyte))]
        [XmlElement("P_PMarzy_3_2", typeof(sbyte))]
        [XmlElement("P_PMarzy_3_3", typeof(sbyte))]
        [XmlElement("P_PMarzyN", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public sbyte[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType5[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Dane faktury korygowanej: data, numer i jej numer KSeF (NrKSeF z NrKSeFFaKorygowanej)
    /// albo znacznik NrKSeFN, gdy wystawiono ją poza KSeF.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFADaneFaKorygowanej
    {
        [XmlElement(DataType = "date")]
        public DateTime DataWystFaKorygowanej { get; set; }

        public string NrFaKorygowanej { get; set; }

        [XmlElement("NrKSeF", typeof(sbyte))]
        [XmlElement("NrKSeFFaKorygowanej", typeof(string))]
        [XmlElement("NrKSeFN", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType6[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Faktura zaliczkowa rozliczana fakturą końcową: jej numer KSeF albo znacznik NrKSeFZN z jej
    /// numerem.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAFakturaZaliczkowa
    {
        [XmlElement("NrKSeFZN", typeof(sbyte))]
        [XmlElement("NrFaZaliczkowej", typeof(string))]
        [XmlElement("NrKSeFFaZaliczkowej", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType7[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Dodatkowy opis: para klucz - wartość.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class TKluczWartosc
    {
        public string Klucz { get; set; }

        public string Wartosc { get; set; }
    }

    /// <summary>
    /// Wiersz faktury: nazwa, indeks, miara, ilość, ceny, wartości, stawka, GTU i procedura.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public class FakturaFAFaWiersz
    {
        [XmlElement(DataType = "positiveInteger")]
        public string NrWierszaFa { get; set; }

        public string UU_ID { get; set; }

        public string P_7 { get; set; }

        public string Indeks { get; set; }

        public string P_8A { get; set; }

        public decimal P_8B { get; set; }

        [XmlIgnore]
        public bool P_8BSpecified { get; set; }

        public decimal P_9A { get; set; }

        [XmlIgnore]
        public bool P_9ASpecified { get; set; }

        public decimal P_9B { get; set; }

        [XmlIgnore]
        public bool P_9BSpecified { get; set; }

        public decimal P_10 { get; set; }

        [XmlIgnore]
        public bool P_10Specified { get; set; }

        public decimal P_11 { get; set; }

        [XmlIgnore]
        public bool P_11Specified { get; set; }

        public decimal P_11A { get; set; }

        [XmlIgnore]
        public bool P_11ASpecified { get; set; }

        public TStawkaPodatku P_12 { get; set; }

        [XmlIgnore]
        public bool P_12Specified { get; set; }

        public sbyte P_12_Zal_15 { get; set; }

        [XmlIgnore]
        public bool P_12_Zal_15Specified { get; set; }

        public decimal KwotaAkcyzy { get; set; }

        [XmlIgnore]
        public bool KwotaAkcyzySpecified { get; set; }

        public TGTU GTU { get; set; }

        [XmlIgnore]
        public bool GTUSpecified { get; set; }

        public TOznaczenieProcedury Procedura { get; set; }

        [XmlIgnore]
        public bool ProceduraSpecified { get; set; }
    }

    /// <summary>
    /// Rodzaj faktury; VAT - podstawowa.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TRodzajFaktury
    {
        VAT, KOR, ZAL, ROZ, UPR, KOR_ZAL, KOR_ROZ
    }

    /// <summary>
    /// Typ korekty: 1 - w dacie faktury pierwotnej, 2 - w dacie korekty, 3 - w innej dacie.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TTypKorekty
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    /// <summary>
    /// Rola podmiotu trzeciego: 1 faktor, 2 odbiorca, 3 podmiot pierwotny, 4 dodatkowy nabywca,
    /// 5 wystawca faktury, 6 dokonujący płatności, 7 JST - wystawca, 8 JST - odbiorca,
    /// 9 członek grupy VAT - wystawca, 10 członek grupy VAT - odbiorca.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TRolaPodmiotu3
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("8")] Item8,
        [XmlEnum("9")] Item9,
        [XmlEnum("10")] Item10
    }

    /// <summary>
    /// Stawka podatku w wierszu (P_12).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TStawkaPodatku
    {
        [XmlEnum("23")] Item23,
        [XmlEnum("22")] Item22,
        [XmlEnum("8")] Item8,
        [XmlEnum("7")] Item7,
        [XmlEnum("5")] Item5,
        [XmlEnum("4")] Item4,
        [XmlEnum("3")] Item3,
        [XmlEnum("0")] Item0,
        zw,
        oo,
        np
    }

    /// <summary>
    /// Grupa towarów i usług (GTU_01 ... GTU_13).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TGTU
    {
        GTU_01, GTU_02, GTU_03, GTU_04, GTU_05, GTU_06, GTU_07, GTU_08, GTU_09, GTU_10, GTU_11, GTU_12, GTU_13
    }

    /// <summary>
    /// Oznaczenie procedury w wierszu faktury.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = Fa2.Namespace)]
    public enum TOznaczenieProcedury
    {
        WSTO_EE, IED, TT_D, I_42, I_63, B_SPV, B_SPV_DOSTAWA, B_MPV_PROWIZJA
    }

    // Names of the elements of a choice (XmlChoiceIdentifier), one enum per choice.

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        NIP, KodUE, NrVatUE, KodKraju, NrID, BrakID
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        NIP, KodUE, NrVatUE, KodKraju, NrID, BrakID
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType2
    {
        P_19, P_19A, P_19B, P_19C, P_19N
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType4
    {
        P_22N
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType5
    {
        P_PMarzy, P_PMarzy_2, P_PMarzy_3_1, P_PMarzy_3_2, P_PMarzy_3_3, P_PMarzyN
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType6
    {
        NrKSeF, NrKSeFFaKorygowanej, NrKSeFN
    }

    [Serializable]
    [XmlType(Namespace = Fa2.Namespace, IncludeInSchema = false)]
    public enum ItemsChoiceType7
    {
        NrKSeFZN, NrFaZaliczkowej, NrKSeFFaZaliczkowej
    }
}
