/*
 * Manages the application's activation code and its limit on concurrent database connections. The
 * stored code is read through Ustawienia and turned into a number by Dekoduj, which accepts three
 * forms: plain decimal text, base-36 text over the Slownik alphabet, or a decimal code swapped
 * through the Odpowiednik table. GenerujKlucz and DekodujKlucz pack and unpack license id,
 * product, purchase day and seat count as decimal digit groups of a number that is then multiplied
 * by mnoznik. A number divisible by mnoznik counts as a full license, while a number below it is a
 * demo run counter that ZwiekszWartoscKoduAktywacyjnego raises until LiczbaPozostalychUruchomien
 * reaches zero. UruchomLicencje, OdswiezLicencje and UsunLicencje manage this process's database
 * row, keyed by Program.g_Guid, and treat a ConnectionNullException as "no connection" rather than
 * an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Net;
using System.Data.SqlClient;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;

using magazyn.Logika;
using magazyn.Logika.Exceptions;

namespace magazyn
{
    /// <summary>
    /// All state is static and shared by the whole process, and every query method re-reads the
    /// stored code instead of caching it, so a code written by ZapisKoduAktywacyjnego is seen at
    /// once by CzyPelnaWersja, IleLicencjiMaKlucz and the rest.
    /// </summary>
    static class KA                             //KONFIGURACJA APLIKACJI = klucz aktywacyjny
    {
        /// <summary>
        /// Day zero for every day count inside a key: Date2Long and Long2Date both measure from it.
        /// It is a mutable static field rather than a constant, so assigning it at run time would
        /// shift every purchase date decoded afterwards.
        /// </summary>
        internal static DateTime startDate = new DateTime(2008, 1, 1);

        /// <summary>
        /// Holds "1" until UsunZabezpieczenie copies the previous demo code here, just before a
        /// valid full key overwrites the stored code.
        /// </summary>
        private static string m_latestDemoCode = "1";

        /// <summary>
        /// Demo allowance: LiczbaPozostalychUruchomien returns testy + 1 minus the stored counter,
        /// so a counter of 1 leaves 30 runs and a counter of 31 or more leaves none.
        /// </summary>
        internal const long testy = 30;
        /// <summary>
        /// Every full key number is a multiple of this value. CzyPoprawnyKod and DekodujKlucz
        /// divide by it before reading the digit groups. Koduj and DekodujInternal leave numbers
        /// below it as plain decimal text, which is how demo counters stay distinct from keys.
        /// </summary>
        internal const long mnoznik = 123457;

        /// <summary>
        /// Seat count that IleLicencjiMaKlucz returns for a valid code with fewer than eight
        /// decimal digits, whatever its seat group holds.
        /// </summary>
        private const int ileLicencjiDlaStarychKluczy = 3;
        /// <summary>
        /// Seat count that IleLicencjiMaKlucz returns for any code below mnoznik, that is, a demo
        /// counter.
        /// </summary>
        private const int ileLicencjiDlaDemo = 10;
        /// <summary>
        /// Maps a decimal code string to replacement key text and returns null when the string is
        /// not a key of the table. DekodujInternal calls it only for numeric text at or above
        /// mnoznik, then decodes the replacement as base 36 instead of the original digits.
        /// </summary>
        internal static string Odpowiednik(string klucz)
        {
            // The dictionary is built anew on every call, so each lookup pays for constructing
            // every entry. A duplicate key in this initializer would throw ArgumentException here
            // on each call.
            Dictionary<string, string> oswd = new Dictionary<string, string>()
            {
    {"12469157", "4F65NWTKX"},
    {"24814857", "8SPOYXO$1"},
    {"37160557", "D698HB4F9"},
    {"49506257", "HJSRSBYUD"},
    {"61851957", "LXCBAPF9L"},
    {"74197657", "QAVUT2VOT"},
    {"86543357", "UOFF4US4H"},
    {"135926157", "1C6LKRNDT5"},
    {"148271857", "1GK542O889"},
    {"160617557", "1KXON6CGN9"},
    {"172963257", "1PB87WTL35"},
    {"185308957", "1TORRF71ID"},
    {"197654657", "1Y2BBC9PXT"},
    {"247160914", "2FKHHZW$WE"},
    {"259383157", "2JY11I6U29"},
    {"271852314", "2OBKL$MXQU"},
    {"284074557", "2SP44QACWT"},
    {"296420257", "2X2NOND1C9"},
    {"308765957", "31G77YDVRD"},
    {"333457357", "3A7AAKFKLL"},
    {"345803057", "3EKTTVGF$P"},
    {"358148757", "3IYDD6H9FT"},
    {"370617914", "3NBWWOXD4E"},
    {"382840157", "3RPGFZVKA5"},
    {"395185857", "3W2ZZAWEP9"},
    {"407531557", "4$GJIT9V4H"},
    {"419877257", "44U324APJL"},
    {"456914357", "4HYPO1D8SX"},
    {"469260057", "4MC97CE381"},
    {"481605757", "4QPSRO5ZNP"},
    {"494198371", "4V3CAZC4LJ"},
    {"506297157", "4ZGVUHKAI1"},
    {"518642857", "53UFDZXQX9"},
    {"530988557", "587YXAYLCD"},
    {"543334257", "5CLIGTC1RL"},
    {"555679957", "5GZ2$BPI6T"},
    {"568025657", "5LCLJMQCLX"},
    {"580618271", "5PQ51IG7IZ"},
    {"592717057", "5U3OM8S1G5"},
    {"605062757", "5YH85JSVV9"},
    {"617408457", "62URPGVKAP"},
    {"629754157", "678B8RWEPT"},
    {"642099857", "6BLUS2X94X"},
    {"666791257", "6KCXUOYXZ5"},
    {"679136957", "6OQHE7CEED"},
    {"691482657", "6T4$XPPUTL"},
    {"703828357", "6XHKH$QP8P"},
    {"716174057", "71V42ZBHP9"},
    {"728519757", "768NL28O3P"},
    {"740865457", "7AM7355UI5"},
    {"753211157", "7EZQMG6OX9"},
    {"765556857", "7JDA5YK5CH"},
    {"777902557", "7NQTQAC1S5"},
    {"790248257", "7S4DA$247H"},
    {"802593957", "7WHWT3QCMH"},
    {"814939657", "8$VGCER71L"},
    {"827285357", "858ZVPS1GP"},
    {"839631057", "89MJF85HVX"},
    {"851976757", "8E$2Z586BD"},
    {"864322457", "8IDMIG9$QH"},
    {"876668157", "8MR61YMH5P"},
    {"889137314", "8R4PL9PYU6"},
    {"901359557", "8VI94S$S$1"},
    {"913705257", "8ZVSO31MF5"},
    {"926050957", "949C8M64UX"},
    {"938396657", "98MVS4JLA5"},
    {"950989271", "9D$FBN2C83"},
    {"963088057", "9HDYUXXW4H"},
    {"975433757", "9LRIE8YQJL"},
    {"987779457", "9Q51XRC6YT"},
    {"1012470857", "9YW5$DDVT1"},
    {"1024816557", "A39OJOEQ85"},
    {"1037162257", "A7N83LHENL"},
    {"1049507957", "AC$RN3UV2T"},
    {"1062100571", "AGEB896I1N"},
    {"1074199357", "AKRUPX95X5"},
    {"1086668514", "AP5E9FP9LQ"},
    {"1098890757", "ATIXSY$2RL"},
    {"1111236457", "AXWHC9$X6P"},
    {"1123582157", "B2A$W63LM5"},
    {"1135927857", "B6NKFOH21D"},
    {"1148273557", "BB13Z6UIGL"},
    {"1160866171", "BFENII$NEF"},
    {"1172964957", "BJS72$8TAX"},
    {"1185310657", "BO5QLIM9Q5"},
    {"1197656357", "BSJA4TN459"},
    {"1210002057", "BWWTOQPSKP"},
    {"1222347757", "C1AD81QMZT"},
    {"1234693457", "C5NWRCRHEX"},
    {"1247162614", "CA1GAV7L3I"},
    {"1259508314", "CEEZUDL1IQ"},
    {"1271854014", "CISJDVYHXY"},
    {"1284076257", "CN62X6WP3P"},
    {"1296421957", "CRJMGWMRJ1"},
    {"1308767657", "CVX6$TPFYH"},
    {"1321113357", "D$APKC2WDP"},
    {"1333582514", "D4O941VM2E"},
    {"1345804757", "D91SNCTT85"},
    {"1358150457", "DDFC79WHNL"},
    {"1370496157", "DHSVQS9Y2T"},
    {"1382841857", "DM6FA3ASHX"},
    {"1395187557", "DQJYTEBMX1"},
    {"1407533257", "DUXID41PCD"},
    {"1420002414", "DZB1WF57$U"},
    {"1432471571", "E3OLFQ8OPB"},
    {"1457286428", "ECFOJ5RGTC"},
    {"1469385214", "EGT82VC8PY"},
    {"1481854371", "EL6RL5OODV"},
    {"1493953157", "EPKB5ONWAX"},
    {"1506298857", "ETXUP71CQ5"},
    {"1518644557", "EYBE8I2759"},
    {"1530990257", "F2OXS$FNKH"},
    {"1543335957", "F72HBXIBZX"},
    {"1555681657", "FBG$V8J6F1"},
    {"1580126143", "FFTKREH8IF"},
    {"1580619971", "FK73Y22RS3"},
    {"1592718757", "FOKNHKAXOL"},
    {"1605064457", "FSY71OQ845"},
    {"1617410157", "FXBQKZR2J9"},
    {"1629755857", "G1PA4ARWYD"},
    {"1642348471", "G62TO7ZVWJ"},
    {"1654447257", "GAGD7IVFSX"},
    {"1666792957", "GETWS1ZY8P"},
    {"1679138657", "GJ7GBKDENX"},
    {"1691731271", "GNL$JZMPZF"},
    {"1704076971", "GRYJDZ7S$R"},
    {"1716175757", "GWC2XHFXX9"},
    {"1728768371", "H$PMGZYOV7"},
    {"1740867157", "H536$AU8RL"},
    {"1753212857", "H9GPK7WX71"},
    {"1765558557", "HDU93QADM9"},
    {"1778027714", "HI7SN8QHAU"},
    {"1790249957", "HMLC6YDWGT"},
    {"1802595657", "HQYVQ9EQVX"},
    {"1814941357", "HVCF9KFLB1"},
    {"1827410514", "HZPYTOXIZY"},
    {"1839632757", "I43ID78C5T"},
    {"1851978457", "I8H1WWYEL5"},
    {"1864324157", "ICULG7Z9$9"},
    {"1876916771", "IH85$CJTYJ"},
    {"1889015557", "ILLOJNFDUX"},
    {"1901484714", "IPZ81QF7IQ"},
    {"1913706957", "IUCRM9H2P5"},
    {"1926052657", "IYQB66JR4L"},
    {"1938398357", "J33UQ3MFK1"},
    {"1950744057", "J7HE9TCHZD"},
    {"1963089757", "JBUXT4DCEH"},
    {"1975435457", "JG8HCFE6TL"},
    {"1987781157", "JKM$W5498X"},
    {"2000126857", "JOZKGGW5OL"},
    {"2012596014", "JTD4$6OVDA"},
    {"2025065171", "JXQNJHSD1R"},
    {"2037163957", "K2472SNWY5"},
    {"2049756571", "K6HQMPVVWB"},
    {"2061855357", "KAVA6$RFSP"},
    {"2074201057", "KF8TPJ4W7X"},
    {"2086546757", "KJMD98UYN9"},
    {"2098892457", "KNZWSR8F2H"},
    {"2111238157", "KSDGC299HL"},
    {"2123707314", "KWQZVDCR62"},
    {"2135929557", "L14JH4IAD5"},
    {"2148275257", "L5I2Z$2URH"},
    {"2160620957", "L9VMIIGB6P"},
    {"2172966657", "LE961TH5LT"},
    {"2185312357", "LIMPMRAW1T"},
    {"2197658057", "LN$96ODKH9"},
    {"2210127214", "LRDSQ6TO5U"},
    {"2222349457", "LVRC9HRVBL"},
    {"2234695157", "M$4VT$5BQT"},
    {"2247040857", "M4IFCIIS61"},
    {"2259386557", "M8VYVTJML5"},
    {"2271732257", "MD9IFBX3$D"},
    {"2284077957", "MHN1YMXXFH"},
    {"2296423657", "MM$LIRD7V1"},
    {"2308892814", "MQE529TBJM"},
    {"2321115057", "MUROLKRIPD"},
    {"2333707671", "MZ5853A9NB"},
    {"2345806457", "N3IROE5TJP"},
    {"2358152157", "N7WB7WJ9YX"},
    {"2370497857", "NC9UR7K4E1"},
    {"2382843557", "NGNEB4MSTH"},
    {"2395189257", "NL$XUN$98P"},
    {"2407534957", "NPEHE5DPNX"},
    {"2419880657", "NTS$Y2GE3D"},
    {"2432226357", "NY5KHS6GIP"},
    {"2444572057", "O2J4137AXT"},
    {"2456917757", "O6WNKE85CX"},
    {"2469263457", "OBA74BATSD"},
    {"2481609157", "OFNQNTOA7L"},
    {"2493954857", "OK1A7QQYN1"},
    {"2506300557", "OOETRNTN2H"},
    {"2518646257", "OSSDBZLJI5"},
    {"2530991957", "OX5WVAMDX9"},
    {"2543337657", "P1JGELN8CD"},
    {"2555683357", "P5WZXWO2RH"},
    {"2568029057", "PAAJHF1J6P"},
    {"2580374757", "PEO3$Q2DLT"},
    {"2593090828", "PJ1MK1B5T$"},
    {"2605189614", "PNF63JJBPI"},
    {"2617411857", "PRSPN1U4VD"},
    {"2629757557", "PW696YWTAT"},
    {"2642103257", "Q$JSRAOPQH"},
    {"2654448957", "Q4XCALPK5L"},
    {"2666918114", "Q9AVTWT1U2"},
    {"2679140357", "QDOFD7R8ZT"},
    {"2691486057", "QI1YWBFHET"},
    {"2703831757", "QMFIG8I5U9"},
    {"2716300914", "QQT1ZJLNIQ"},
    {"2728523157", "QV6LJ1WGOL"},
    {"2740868857", "QZK52CXB3P"},
    {"2753214557", "R3XOLVARIX"},
    {"2765560257", "R8B85DO7Y5"},
    {"2777905957", "RCOROOP2D9"},
    {"2790251657", "RH2B7ZPWSD"},
    {"2802597357", "RLFURI3D7L"},
    {"2814943057", "RPTEBF61N1"},
    {"2827288757", "RU6XUXJI29"},
    {"2840128285", "RYKHE8UXIT"},
    {"2851980157", "S2Y$XYAEWP"},
    {"2864325857", "S7BKHVD3C5"},
    {"2876671557", "SBP41DQJRD"},
    {"2889017257", "SG2NKORE6H"},
    {"2901362957", "SKG74EHGLT"},
    {"2913708657", "SOTQNPIB$X"},
    {"2926177814", "ST7A7$LSPE"},
    {"2938400057", "SXKTQIWLV9"},
    {"2950745757", "T1YD9TXGAD"},
    {"2963091457", "T6BWT4YAPH"},
    {"2975437157", "TAPGCNBR4P"},
    {"2987782857", "TF2ZWRR1K9"},
    {"3000128557", "TJGJG2RVZD"},
    {"3012474257", "TNU2ZSHYEP"},
    {"3024819957", "TS7MJ3ISTT"},
    {"3037165657", "TWL637Y39D"},
    {"3049511357", "U$YPMIYXOH"},
    {"3062103971", "U5C95U52MB"},
    {"3074326214", "U9PSQRW5SY"},
    {"3086548457", "UE3C8NE2XX"},
    {"3098894157", "UIGVSD45D9"},
    {"3111239857", "UMUFBO4ZSD"},
    {"3123585557", "UR7YWLYQ8D"},
    {"3135931257", "UVLIGJ1ENT"},
    {"3148400414", "UZZ1ZU4WCA"},
    {"3160622657", "V4CLJCFPI5"},
    {"3173091814", "V8Q52NJ76M"},
    {"3185314057", "VD3OLYHECD"},
    {"3197659757", "VHH85GUURL"},
    {"3210128914", "VLUROZAYG6"},
    {"3222351157", "VQ8B8HLRM1"},
    {"3234820314", "VULUSM3PAY"},
    {"3247042557", "VYZEBX1WGP"},
    {"3259388257", "W3CXVU4KW5"},
    {"3272104328", "W7QHGDH14$"},
    {"3284079657", "WC4$Z283QP"},
    {"3296425357", "WGHKIZAS65"},
    {"3308771057", "WKV42ABML9"},
    {"3321116757", "WP8NLLCH$D"},
    {"3333462457", "WTM753PXFL"},
    {"3345931614", "WXZQOETF42"},
    {"3358153857", "X2DA8BTGA5"},
    {"3370499557", "X6QTRMUAP9"},
    {"3382845257", "XB4DB57R4H"},
    {"3395190957", "XFHWUG8LJL"},
    {"3407536657", "XJVGDR9FYP"},
    {"3419882357", "XO8ZX2AADT"},
    {"3444820671", "XX$3$HVPR7"},
    {"3456919457", "Y1DMK7GHNT"},
    {"3469265157", "Y5R63IHC2X"},
    {"3481610857", "YA4PMTI6I1"},
    {"3493956557", "YEI964J$X5"},
    {"3506302257", "YIVSPMWHCD"},
    {"3518647957", "YN9C8XXBRH"},
    {"3531117114", "YRMVS9$TFY"},
    {"3543339357", "YW$FBJZ$LP"},
    {"3555685057", "Z$DYUUZV$T"},
    {"3568030757", "Z4RIEDDBG1"},
    {"3592475243", "Z95225YBEV"},
    {"3592845614", "ZDILH6U9JQ"},
    {"3605067857", "ZHW5$P52PL"},
    {"3617413557", "ZM9OK$5X4P"},
    {"3629882714", "ZQN83XB8TI"},
    {"3642104957", "ZV$RNMYNZH"},
    {"3654450657", "ZZEB7COQET"},
    {"3666796357", "1$3RUR2ESU5"},
    {"3679142057", "1$85EAS4V9H"},
    {"3691611214", "1$CIXU38CXY"},
    {"3703833457", "1$GWHDLJ63T"},
    {"3716179157", "1$LA$WWK$IX"},
    {"3728524857", "1$PNKG7KUY1"},
    {"3740870557", "1$U13ZILPD5"},
    {"3753216257", "1$YENJ8BRSH"},
    {"3765561957", "112S72QP87P"},
    {"3777907657", "1175QM1Q2MT"},
    {"3790376814", "11BJA5CTKBA"},
    {"3802599057", "11FWTONRRH1"},
    {"3814944757", "11KAD7YSLW5"},
    {"3827290457", "11ONWR9TGB9"},
    {"3839636157", "11T1GAKUAQD"},
    {"3851981857", "11XEZUAKD5P"},
    {"3864327557", "121SJDLL7KT"},
    {"3876796714", "12662X41B9E"},
    {"3889018957", "12AJMGEZIF5"},
    {"3901364657", "12EX6$4PKUH"},
    {"3913710357", "12JAPJFQF9L"},
    {"3926426428", "12NO92YBTGW"},
    {"3938401757", "12S1SMV6K49"},
    {"3950747457", "12WFC667EJD"},
    {"3963093157", "13$SVQ3A2YT"},
    {"3975438857", "1356F9EAXDX"},
    {"3987784557", "139JYTIQ7TH"},
    {"4000130257", "13DXID8GA8T"},
    {"4012475957", "13IB1WJH4NX"},
    {"4024821657", "13MOLFUHZ31"},
    {"4037167357", "13R24ZCVFI9"},
    {"4049513057", "13VFOINW9XD"},
    {"4061858757", "13ZT8269QCL"},
    {"4074204457", "1446RLHAKRP"},
    {"4086550157", "148KB5LPV79"},
    {"4098895857", "14CXUOWQPMD"},
    {"4111241557", "14HBE87RK1H"},
    {"4123587257", "14LOXRISEGL"},
    {"4135932957", "14Q2HB15UVT"},
    {"4148278657", "14UG$UQVXB5"},
    {"4160624357", "14YTKE1WRQ9"},
    {"4172970057", "15373XCXM5D"},
    {"4185315757", "157KNGNYGKH"},
    {"4197784914", "15BY7$SGE9E"},
    {"4210007157", "15GBQKAR7F9"},
    {"4222352857", "15KPA3LS1UD"},
    {"4234698557", "15P2TMWSW9H"},
    {"4247044257", "15TGD6F6COP"},
    {"4259389957", "15XTWPQ773T"},
    {"4271735657", "1627G9181IX"},
    {"4284081357", "166KZSJLHY5"},
    {"4296427057", "16AYJBUMCD9"},
    {"4308896214", "16FC2V5PU1Q"},
    {"4321118457", "16JPMEGO17H"},
    {"4345809857", "16SGPHW4625"},
    {"4358155557", "16WU91EHMHD"},
    {"4370501257", "1717SKPIGWH"},
    {"4382846957", "175LC4$JBBL"},
    {"4395192657", "179YVNIWRQT"},
    {"4407538357", "17ECF78MU65"},
    {"4419884057", "17IPYQYCWLH"},
    {"4432229757", "17N3IA9DR$L"},
    {"4444575457", "17RH1TRR7FT"},
    {"4456921157", "17VULCVFFUT"},
    {"4469390314", "18$84WDVJJE"},
    {"4493958257", "188Z7Z7774D"},
    {"4506303957", "18DCRIPKNJL"},
    {"4518649657", "18HQB2$LHYP"},
    {"4543341057", "18QHE5NE8TH"},
    {"4555686757", "18UUXOYF38L"},
    {"4568032457", "18Z8H9OW7OH"},
    {"4580378157", "193M$SZX23L"},
    {"4592847314", "197ZKCB$JS2"},
    {"4605193014", "19CD3VM1E76"},
    {"4617662171", "19GQNF4HHVR"},
    {"4629884414", "19L46YMSB1M"},
    {"4642106657", "19PHQHXQI7D"},
    {"4654452357", "19TVA18RCMH"},
    {"4666798057", "19Y8TLKJ925"},
    {"4679143757", "1A2MD4VK3H9"},
    {"4691489457", "1A6ZWO6KXWD"},
    {"4703835157", "1ABDG7HLSBH"},
    {"4716180857", "1AFQZQSMMQL"},
    {"4728526557", "1AK4JAB$35T"},
    {"4740872257", "1AOI2TTDJL1"},
    {"4753217957", "1ASVMD4EE$5"},
    {"4765687114", "1AX95WFHVOM"},
    {"4777909357", "1B1MPFXSOUH"},
    {"4790255057", "1B6$8ZG659P"},
    {"4802600757", "1BADSJ5W7P1"},
    {"4814946457", "1BERC2GX245"},
    {"4827292157", "1BJ4VLRXWJ9"},
    {"4839637857", "1BNIF52YQYD"},
    {"4851983557", "1BRVYOLC7DL"},
    {"4864329257", "1BW9I7WD1SP"},
    {"4876674957", "1C$N1REQI7X"},
    {"4889144114", "1C5$LAX6LWI"},
    {"4901366357", "1C9E4U84T29"},
    {"4914082428", "1CDRODQQ79K"},
    {"4926304671", "1CI57XNQ8FN"},
    {"4938403457", "1CMIRGYLSC1"},
    {"4950749157", "1CQWB$OBURD"},
    {"4963094857", "1CV9UK6PB6L"},
    {"4975440557", "1CZNE3P2RLT"},
    {"4987786257", "1D4$XNTI21D"},
    {"5000131957", "1D8EH7BVIGL"},
    {"5012477657", "1DCS$QMWCVP"},
    {"5026551755", "1DH5K9YY8XV"},
    {"5037292514", "1DLJ3T9$OZA"},
    {"5049514757", "1DPWNCJYW51"},
    {"5061860457", "1DUA6VUZQK5"},
    {"5074206157", "1DYNQFDD6ZD"},
    {"5086551857", "1E319YOE1EH"},
    {"5099144471", "1E7ETHZK6CB"},
    {"5111243257", "1EBSD2B6S99"},
    {"5123588957", "1EG5WLM7MOD"},
    {"5135934657", "1EKJG4X8H3H"},
    {"5148280357", "1EOWZO89BIL"},
    {"5160626057", "1ETAJ7JA5XP"},
    {"5173589042", "1EXO2QUO8NM"},
    {"5185317457", "1F21MACOGS1"},
    {"5197786614", "1F6F5TNRYGI"},
    {"5210008857", "1FASPD62RMD"},
    {"5222354557", "1FF68WH3M1H"},
    {"5234700257", "1FJJSFZH2GP"},
    {"5247045957", "1FNXBZAHWVT"},
    {"5259391657", "1FSAVILIRAX"},
    {"5271737357", "1FWOF2PY1QH"},
    {"5284206514", "1G11YM11JEY"},
    {"5296428757", "1G5FI5QOYKX"},
    {"5308774457", "1G9T1P1PT$1"},
    {"5321120157", "1GE6L9653FL"},
    {"5333465857", "1GIK4SOIJUT"},
    {"5345811557", "1GMXOBZJE9X"},
    {"5358280714", "1GRB7VAMVYE"},
    {"5370502957", "1GVORF$AB4D"},
    {"5382848657", "1H$2AYBB5JH"},
    {"5395194357", "1H4FUHTOLYP"},
    {"5407663514", "1H8TE1QTXNI"},
    {"5419885757", "1HD6XL1S4T9"},
    {"5432231457", "1HHKH4K5L8H"},
    {"5444577157", "1HLY$NV6FNL"},
    {"5456922857", "1HQBK7DJW2T"},
    {"5469268557", "1HUP3QOKQHX"},
    {"5481861171", "1HZ2N9ZQVFR"},
    {"5494083414", "1I3G6TPEALQ"},
    {"5506429114", "1I7TQD$F5$U"},
    {"5518651357", "1IC79WIPY6P"},
    {"5530997057", "1IGKTG8G$M1"},
    {"5543342757", "1IKYCZQTH19"},
    {"5555688457", "1IPBWJ1UBGD"},
    {"5568157614", "1ITPG2KAF4Y"},
    {"5580503314", "1IY2ZM2NVK6"},
    {"5592849014", "1J2GJ5DOPZA"},
    {"5605071257", "1J6U2OVZJ55"},
    {"5617416957", "1JB7M87$DK9"},
    {"5629762657", "1JFL5S431ZP"},
    {"5642231814", "1JJYPBMJ5OA"},
    {"5654454057", "1JOC8UXHCU1"},
    {"5666799757", "1JSPSEFUT99"},
    {"5679145457", "1JX3BXQVNOD"},
    {"5691491157", "1K1GVHGLQ3P"},
    {"5703836857", "1K5UF$RMKIT"},
    {"5716182557", "1KA7YK2NEXX"},
    {"5728651714", "1KELI3L3IMI"},
    {"5740873957", "1KIZ1NAQXSH"},
    {"5753466571", "1KNCL6LX2QB"},
    {"5765565357", "1KRQ4PWSMMP"},
    {"5777911057", "1KW3O97TH1T"},
    {"5790256757", "1L$H7SIUBGX"},
    {"5802602457", "1L4URCFWZWD"},
    {"5814948157", "1L98AVQXUBH"},
    {"5827293857", "1LDLUF1YOQL"},
    {"5839639557", "1LHZDYCZJ5P"},
    {"5851985257", "1LMCXHO$DKT"},
    {"5864577871", "1LQQH16J4IR"},
    {"5876676657", "1LV4$KHEOF5"},
    {"5889022357", "1LZHK4EHCUL"},
    {"5901368057", "1M3V3NPI79P"},
    {"5914331042", "1M88N7$W9ZM"},
    {"5926059457", "1MCM6QBJW3X"},
    {"5938405157", "1MGZQ9MKQJ1"},
    {"5950750857", "1MLD9SXLKY5"},
    {"5963096557", "1MPQTCFZ1DD"},
    {"5975689171", "1MU4CVR56B7"},
    {"5987787957", "1MYHWF9DC7P"},
    {"6000133657", "1N2VFYKE6MT"},
    {"6012479357", "1N78ZJ3IP2L"},
    {"6024825057", "1NBMJ2EJJHP"},
    {"6037170757", "1NG$2LWWZWX"},
    {"6037417671", "1NG$2XRDQM3"},
    {"6049516457", "1NKDM57XUC1"},
    {"6062109071", "1NOR5OJ3Z9V"},
    {"6074207857", "1NT4P81C56D"},
    {"6086677014", "1NXI8RCFMUU"},
    {"6098899257", "1O1VSANDU$L"},
    {"6111615328", "1O69BU5Z87W"},
    {"6123590657", "1OAMVDGS4UX"},
    {"6135936357", "1OF$EXL7FAH"},
    {"6148282057", "1OJDYHIA3PX"},
    {"6160627757", "1ONRI1$NK55"},
    {"6172973457", "1OS51KQDMKH"},
    {"6185319157", "1OWIL41EGZL"},
    {"6197664857", "1P$W4NCFBEP"},
    {"6210010557", "1P59O6USRTX"},
    {"6222356257", "1P9N7QD6895"},
    {"6234948871", "1PE$R9OCD6Z"},
    {"6247171114", "1PIEAT6N6CU"},
    {"6259640271", "1PMRUCP3A1F"},
    {"6271739057", "1PR5DWM$NY5"},
    {"6284084757", "1PVIXFX1ID9"},
    {"6296430457", "1PZWGZFEYSH"},
    {"6308776157", "1Q4A$IQFT7L"},
    {"6321121857", "1Q8NK21GNMP"},
    {"6333714471", "1QD13LJZEKN"},
    {"6345813257", "1QHEN4UUYH1"},
    {"6358282414", "1QLS6O5YG5I"},
    {"6370504657", "1QQ5Q7O99BD"},
    {"6382850357", "1QUJ9QZA3QH"},
    {"6395196057", "1QYWTAAAY5L"},
    {"6407541757", "1R3ACTSOEKT"},
    {"6420010914", "1R7NWDPTQ9M"},
    {"6432233157", "1RC1FX84JFH"},
    {"6444702314", "1RGEZGJ813Y"},
    {"6457048014", "1RKSJ$1LHJ6"},
    {"6469270257", "1RP62JJWAP1"},
    {"6481862871", "1RTJM2V2FMV"},
    {"6493961657", "1RXX5N6P1JT"},
    {"6506307357", "1S2AP6P2HZ1"},
    {"6518653057", "1S6O8Q$3CE5"},
    {"6530998757", "1SB1S9IGSTD"},
    {"6543344457", "1SFFBSTHN8H"},
    {"6555690157", "1SJSVC4IHNL"},
    {"6568035857", "1SO6EVMVY2T"},
    {"6580381557", "1SSJYFJYMI9"},
    {"6592727257", "1SWXHYUZGXD"},
    {"6605072957", "1T1B1IDCXCL"},
    {"6617418657", "1T5OL1ODRRP"},
    {"6629764357", "1TA24LE3U71"},
    {"6642110057", "1TEFO4P4OM5"},
    {"6654455757", "1TIT7OTJZ1P"},
    {"6666801457", "1TN6R84KTGT"},
    {"6679147157", "1TRKARMY9W1"},
    {"6691492857", "1TVXUAXZ4B5"},
    {"6703962014", "1U$BDUGF7ZQ"},
    {"6716184257", "1U4OXE62N5P"},
    {"6728529957", "1U92GXH3HKT"},
    {"6740875657", "1UDG$GS4BZX"},
    {"6753344814", "1UHTK$P9NOQ"},
    {"6765567057", "1UM73KEX2UP"},
    {"6777912757", "1UQKN3PXX9T"},
    {"6790505371", "1UUY6N8GO7R"},
    {"6802727614", "1UZBQ7CTBDY"},
    {"6814949857", "1V3P9QNRIJP"},
    {"6827295557", "1V82TA64YYX"},
    {"6839641257", "1VCGCTH5TE1"},
    {"6851986957", "1VGTWCS6NT5"},
    {"6864332657", "1VL7FWAK48D"},
    {"6876678357", "1VPKZFLKYNH"},
    {"6889024057", "1VTYIYWLT2L"},
    {"6901369757", "1VYC2J8DPI9"},
    {"6913715457", "1W2PM2JEJXD"},
    {"6926061157", "1W735LUFECH"},
    {"6938406857", "1WBGP55G8RL"},
    {"6950876014", "1WFU8OV8YGA"},
    {"6963098257", "1WK7S8675M1"},
    {"6975443957", "1WOLBRH8$15"},
    {"6987789657", "1WSYVAZLGGD"},
    {"7000258814", "1WXCEUI1K4Y"},
    {"7012974885", "1X1PYEMOSCL"},
    {"7024950214", "1X63HY4UAZQ"},
    {"7037172457", "1XAH1HN545L"},
    {"7049765071", "1XEUL15NV3J"},
    {"7062357685", "1XJ84L2VU1P"},
    {"7074209557", "1XNLO4KYPFH"},
    {"7086555257", "1XRZ7NVZJUL"},
    {"7098900957", "1XWCR77$E9P"},
    {"7111246657", "1Y$QAQPDUOX"},
    {"7138407197", "1Y9HDTCWGQD"},
    {"7148407214", "1YDUXD1897U"},
    {"7160752914", "1YI8GWYAXNA"},
    {"7172975157", "1YMM$G994T1"},
    {"7185320857", "1YQZJZK9Z85"},
    {"7197666557", "1YVD3J2NFND"},
    {"7210506085", "1YZQN2DYV3X"},
    {"7222357957", "1Z446LOP4HL"},
    {"7234827114", "1Z8HQ4ZSM62"},
    {"7247172814", "1ZCV9OI62LA"},
    {"7259395057", "1ZH8T8$GVR5"},
    {"7271740757", "1ZLMCS4W66P"},
    {"7284086457", "1ZPZWBN9MLX"},
    {"7296432157", "1ZUDFUYAH11"},
    {"7308777857", "1ZYQZE9BBG5"},
    {"7321123557", "2$34IXKC5V9"},
    {"7333469257", "2$7I2GVD$AD"},
    {"7345814957", "2$BVM$L32PP"},
    {"7358160657", "2$G95JW3X4T"},
    {"7370506357", "2$KMP3T6LK9"},
    {"7382852057", "2$P$8NBK1ZH"},
    {"7395197757", "2$TDS6MKWEL"},
    {"7407666914", "2$XRBPXOE32"},
    {"7419889157", "2124V98ML8T"},
    {"7432234857", "216IESJNFNX"},
    {"7444580557", "21AVYC2$W35"},
    {"7456926257", "21F9HVKECID"},
    {"7469271957", "21JN1FA4EXP"},
    {"7481617657", "21O$KYL59CT"},
    {"7493963357", "21SE4I3IPS1"},
    {"7506432514", "21WRO1TBFGQ"},
    {"7518654757", "22157L49MMH"},
    {"7531000457", "225IR4FAH1L"},
    {"7543346157", "229WANXNXGT"},
    {"7555815314", "22E9U78RF5A"},
    {"7568037557", "22INDQJPMB1"},
    {"7580383257", "22N$XA232Q9"},
    {"7592728957", "22REGTKGJ5H"},
    {"7605074657", "22VS$CVHDKL"},
    {"7617420357", "23$5JWZWO$5"},
    {"7631124084", "234J3GBQMA8"},
    {"7642482128", "238WMZM6AMG"},
    {"7654457457", "23DA6IWZ79H"},
    {"7666803157", "23HNQ2FCNOP"},
    {"7679148857", "23M19LXQ43X"},
    {"7691494557", "23QET5G3KJ5"},
    {"7703840257", "23USCOYH$YD"},
    {"7716185957", "23Z5W89HVDH"},
    {"7728531657", "243JFS6KJSX"},
    {"7741494642", "247WZBPB8IY"},
    {"7753223057", "24CAIV7BGND"},
    {"7765568757", "24GO2EICB2H"},
    {"7777914457", "24L1LY$PRHP"},
    {"7790507071", "24PF5HBVWFJ"},
    {"7802605857", "24TSP$U42C1"},
    {"7814951557", "24Y68K54WR5"},
    {"7827297257", "252JS3G5R69"},
    {"7839642957", "256XBND8FLP"},
    {"7851988657", "25BAV6O9A$T"},
    {"7864334357", "25FOEQ6MQG1"},
    {"7876680057", "25K1Y9HNKV5"},
    {"7889025757", "25OFHSSOFA9"},
    {"7901618371", "25ST1CIJS8B"},
    {"7913717157", "25X6KVTFC4P"},
    {"7938532014", "265XNYMWA8E"},
    {"7950754257", "26AB7IJWBEH"},
    {"7963099957", "26EOR1UX5TL"},
    {"7975569114", "26J2AL6$NI2"},
    {"7987791357", "26NFU4GYUNT"},
    {"8000260514", "26RTDNS2CCA"},
    {"8012482757", "26W6X7AD5I5"},
    {"8024828457", "27$KGQLDZX9"},
    {"8037174157", "274Y$A3RGCH"},
    {"8049519857", "279BJTESARL"},
    {"8074334714", "27I2MW$WMV6"},
    {"8087050785", "27MG6FC5F2D"},
    {"8099273028", "27QTPYN3M84"},
    {"8111248357", "27V79IYNKVP"},
    {"8123594057", "27ZKT2H11AX"},
    {"8135939757", "283YCLS1VQ1"},
    {"8148285457", "288BW5HRY5D"},
    {"8160631157", "28CPFOSSSKH"},
    {"8173223771", "28H2Z8BBJIF"},
    {"8185446014", "28LGIS8BKOI"},
    {"8197668257", "28PU2BJ9RU9"},
    {"8210013957", "28U7LUUAM9D"},
    {"8222606571", "28YL5EK5Z7F"},
    {"8234828814", "292YOXV46D6"},
    {"8247297971", "297C8H67O1N"},
    {"8259396757", "29BPS$OFTY5"},
    {"8271742457", "29G3BJZGOD9"},
    {"8284088157", "29KGV3HU4SH"},
    {"8296433857", "29OUEN$7L7P"},
    {"8308779557", "29T7Y6PXNN1"},
    {"8321372171", "29XLHQ13SKV"},
    {"8333470957", "2A1Z19BZCH9"},
    {"8345816657", "2A6CKSN$6WD"},
    {"8358162357", "2AAQ4C5DNBL"},
    {"8370508057", "2AF3NVGEHQP"},
    {"8382853757", "2AJH7F64K61"},
    {"8395199457", "2ANUQYH5EL5"},
    {"8407545157", "2AS8AHS69$9"},
    {"8420014314", "2AWLU1AMCOU"},
    {"8432483471", "2B$ZDKT2GDF"},
    {"8444582257", "2B5CX43Y$9T"},
    {"8456927957", "2B9QGNTO2P5"},
    {"8469273657", "2BE4$74OX49"},
    {"8481619357", "2BIHJQFPRJD"},
    {"8493965057", "2BMV3A5FTYP"},
    {"8506310757", "2BR8MTGGODT"},
    {"8518656457", "2BVM6CRHISX"},
    {"8531002157", "2BZZPW2ID81"},
    {"8543347857", "2C4D9FKVTN9"},
    {"8555693557", "2C8QSYVWO2D"},
    {"8568039257", "2CD4CIEA4HL"},
    {"8580384957", "2CHHW2BCSX1"},
    {"8592730657", "2CLVFLMDNC5"},
    {"8605076357", "2CQ8Z4XEHR9"},
    {"8617422057", "2CUMIO8FC6D"},
    {"8629767757", "2CZ$27QSSLL"},
    {"8642113457", "2D3DLR1TN$P"},
    {"8654459157", "2D7R5ACUHFT"},
    {"8666804857", "2DC4OTNVBUX"},
    {"8679150557", "2DGI8CYW6A1"},
    {"8691866628", "2DKVRWHHKHC"},
    {"8704088871", "2DP9BG74ZNB"},
    {"8716187657", "2DTMV$42DK1"},
    {"8728656814", "2DY$EJMIH8M"},
    {"8740879057", "2E2DY34TAEH"},
    {"8753224757", "2E6RHMFU4TL"},
    {"8765693914", "2EB515QXMI2"},
    {"8777916157", "2EFIKP98FNX"},
    {"8790385314", "2EJW48ROJCI"},
    {"8802607557", "2EO9NSW16IP"},
    {"8814953257", "2ESN7C72$XT"},
    {"8827298957", "2EX$QVI2VCX"},
    {"8839644657", "2F1EAF$GBS5"},
    {"8851990357", "2F5RTYBH679"},
    {"8864336057", "2FA5DHTUMMH"},
    {"8876681757", "2FEIX14VH1L"},
    {"8889027457", "2FIWGKN8XGT"},
    {"8901373157", "2FNA$3Y9RVX"},
    {"8913842314", "2FRNJNVF3KQ"},
    {"8926064557", "2FW137DPWQL"},
    {"8938410257", "2G$EMR3FZ5X"},
    {"8951002871", "2G4S6AEM43R"},
    {"8963101657", "2G95PTPHO$5"},
    {"8975447357", "2GDJ9D$IIF9"},
    {"8988163428", "2GHWSWBRAMG"},
    {"9000262214", "2GMACG1C2J2"},
    {"9012484457", "2GQNVZQZHP1"},
    {"9025447442", "2GV1FJ2DKEY"},
    {"9037669685", "2GZEZ2DBRKP"},
    {"9049521557", "2H3SILO2$YD"},
    {"9061867257", "2H8624Z2VDH"},
    {"9074459871", "2HCJLOA9$BB"},
    {"9086558657", "2HGX57SH67T"},
    {"9098904357", "2HLAOR3I$MX"},
    {"9111250057", "2HPO8ALVH25"},
    {"9123595757", "2HU1RU48XHD"},
    {"9135941457", "2HYFBDF9RWH"},
    {"9148534071", "2I2SUWXSIUF"},
    {"9160632857", "2I76EG8O2QT"},
    {"9172978557", "2IBJXZJOX5X"},
    {"9185571171", "2IFXHIUV23R"},
    {"9197669957", "2IKB125QM$5"},
    {"9210015657", "2IOOKM2TAFL"},
    {"9222361357", "2IT245DU4UP"},
    {"9234707057", "2IXFNOW7L9X"},
    {"9247052757", "2J1T78EL1P5"},
    {"9259398457", "2J66QRPLW49"},
    {"9271867614", "2JAKAB$PDSQ"},
    {"9284089857", "2JEXTUXPEYT"},
    {"9296435557", "2JJBDEUS3E9"},
    {"9321250414", "2JS2GHGWFHU"},
    {"9333596114", "2JWG$$Z9VX2"},
    {"9345941814", "2K$TJKHNCCA"},
    {"9358164057", "2K5733SLJI1"},
    {"9370509757", "2K9KMN3MDX5"},
    {"9382855457", "2KDY6781OCP"},
    {"9395201157", "2KIBPQQF4RX"},
    {"9407546857", "2KMP9A1FZ71"},
    {"9419892557", "2KR2STJTFM9"},
    {"9432238257", "2KVGCD9JI1L"},
    {"9444583957", "2KZTVXDYSH5"},
    {"9457053114", "2L47FGP2A5M"},
    {"9469275357", "2L8KZ$$$HBD"},
    {"9481621057", "2LCYIJIDXQL"},
    {"9495695155", "2LHC22UFTSR"},
    {"9506312457", "2LLPLM4FMKT"},
    {"9518658157", "2LQ355FGGZX"},
    {"9531003857", "2LUGOP56JF9"},
    {"9543349557", "2LYU88G7DUD"},
    {"9555818714", "2M37RSDCPJ6"},
    {"9568040957", "2M7LBBOAWOX"},
    {"9580386657", "2MBYUV6OD45"},
    {"9592732357", "2MGCEEHP7J9"},
    {"9605078057", "2MKPXXSQ1YD"},
    {"9617423757", "2MP3HH3QWDH"},
    {"9629769457", "2MTH1$M4CSP"},
    {"9642115157", "2MXUKJX577T"},
    {"9654460857", "2N2843861MX"},
    {"9666930014", "2N6LNMXYRBM"},
    {"9679152257", "2NAZ76UYSHP"},
    {"9691497957", "2NFCQQ5ZMWT"},
    {"9703843657", "2NJQA9H$HBX"},
    {"9716312814", "2NO3TSS3Z$E"},
    {"9728658514", "2NSHDCAHFFM"},
    {"9740880757", "2NWUWVLFMLD"},
    {"9753226457", "2O18GF3T3$L"},
    {"9765572157", "2O5LZYM6JFT"},
    {"9777917857", "2O9ZJHX7DUX"},
    {"9790263557", "2OED31888A1"},
    {"9802609257", "2OIQMKQLOP9"},
    {"9814954957", "2ON464NOD4P"},
    {"9827300657", "2ORHPNYP7JT"},
    {"9839646357", "2OVV97OF9Z5"},
    {"9851992057", "2P$8SQZG4E9"},
    {"9864337757", "2P4MCAAGYTD"},
    {"9876683457", "2P8ZVTSUF8L"},
    {"9889029157", "2PDDFDX9PO5"},
    {"9901374857", "2PHQYX8AK39"},
    {"9913720557", "2PM4IH5D8IP"},
    {"9926066257", "2PQI2$GE2XT"},
    {"9938411957", "2PUVLJREXCX"},
    {"9950757657", "2PZ9532FRS1"},
    {"9963103357", "2Q3MOMKT879"},
    {"9975449057", "2Q8$85VU2MD"},
    {"9988165128", "2QCDRP72UTK"},
    {"10000140457", "2QGRB8HVRGL"},
    {"10012979985", "2QL4URT76X5"},
    {"10024831857", "2QPIEB3XGAT"},
    {"10037177557", "2QTVXV1$4Q9"},
    {"10049523257", "2QY9HEC$Z5D"},
    {"10061868957", "2R2N$XUEFKL"},
    {"10074214657", "2R7$KH5F9ZP"},
    {"10086807271", "2RBE4$GLEXJ"},
    {"10098906057", "2RFRNJRGYTX"},
    {"10111251757", "2RK5739UF95"},
    {"10123597457", "2ROIQMKV9O9"},
    {"10135943157", "2RSWA5VW43D"},
    {"10148288857", "2RX9TPE9KIL"},
    {"10160634557", "2S1ND8PAEXP"},
    {"10172980257", "2S6$WS$B9CT"},
    {"10185325957", "2SAEGC4QJSD"},
    {"10197671657", "2SERZVFRE7H"},
    {"10210017357", "2SJ5JEY4UMP"},
    {"10222486514", "2SNJ2Y98CB6"},
    {"10234832214", "2SRWMHK96QA"},
    {"10247054457", "2SWA612JZW5"},
    {"10259400157", "2T$NPKDKUB9"},
    {"10271745857", "2T5193OLOQD"},
    {"10284215014", "2T9ESN71SEY"},
    {"10296437257", "2TDSC6HZZKP"},
    {"10308782957", "2TI5VPT$TZT"},
    {"10321128657", "2TMJF9BEAF1"},
    {"10333721271", "2TQWYSMKFCV"},
    {"10346190428", "2TVAIBXNX1C"},
    {"10358289214", "2TZO1V8JGXQ"},
    {"10382857157", "2U8F4YGKCIX"},
    {"10395202857", "2UCSOHRL6Y1"},
    {"10407918928", "2UH6812TZ58"},
    {"10420017714", "2ULJRKDPJ1M"},
    {"10432239957", "2UPXB3ONQ7D"},
    {"10444585657", "2UUAUMZOKMH"},
    {"10457178271", "2UYOE6AUPKB"},
    {"10469277057", "2V31XPT2VGT"},
    {"10481622757", "2V7FH943PVX"},
    {"10493968457", "2VBT$SF4KB1"},
    {"10506314157", "2VG6KBQ5EQ5"},
    {"10518659857", "2VKK3V16959"},
    {"10531005557", "2VOXNEJJPKH"},
    {"10543351257", "2VTB6XUKJZL"},
    {"10555696957", "2VXOQHCY$ET"},
    {"10568042657", "2W22A$VBGU1"},
    {"10580388357", "2W6FTK6CB95"},
    {"10592734057", "2WATD3HD5O9"},
    {"10605079757", "2WF6WMZQM3H"},
    {"10617425457", "2WJKG6PGOIT"},
    {"10629771157", "2WNXZQ$HIXX"},
    {"10642116857", "2WSBJ9BIDD1"},
    {"10654462557", "2WWP2SMJ7S5"},
    {"1234570", "32MDF8D81UN"},
    {"1481484", "32V4IG36BAD"},
    {"1604941", "32ZI1ZSWDPP"},
    {"1728398", "333VLK4OA5D"},
    {"1851855", "3389552I$LD"},
    {"1975312", "33CMOPE9X11"},
    {"2098769", "33H$8BYWJHX"},
    {"2345683", "33PRBH8I6DL"},
    {"2469140", "33U4V$JJ$SP"},
    {"2716054", "342VY4DODNL"},
    {"2839511", "3479HNOP82P"},
    {"2962968", "34BN19NA$J9"},
    {"3086425", "34G$KXG$B$T"},
    {"3209882", "34KE4D2Q5DX"},
    {"3456796", "34T57FW4G89"},
    {"3580253", "34XIQZ75AND"},
    {"3703710", "351WALZ4J4D"},
    {"3827167", "3569U52SRJD"},
    {"3950624", "35ANDMYDBXP"},
    {"4074081", "35F$X8I8WE1"},
    {"4197538", "35JEGSFBKTH"},
    {"4320995", "35NS$BQCF8L"},
    {"4444452", "35S5JYIBNPL"},
    {"4567909", "35WJ3IU3K59"},
    {"4691366", "36$WN3ZCJUQ"},
    {"4814823", "365A6O3RUAA"},
    {"5061737", "36E19QPQVV5"},
    {"5185194", "36IETA$RQA9"},
    {"5308651", "36MSCYFJUS5"},
    {"5432108", "36R5WEGYX5H"},
    {"5679022", "36ZWZHAD7ZT"},
    {"5802479", "374AJ1ESIFD"},
    {"5925936", "378O2KPTCUH"},
    {"6049393", "37D1M4$U79L"},
    {"6172850", "37HF5NBV1OP"},
    {"6296307", "37LSP6U8I3X"},
    {"6419764", "37Q68QRB6JD"},
    {"6543221", "37UJSAODUYT"},
    {"6790135", "383AVDAFJT1"},
    {"6913592", "387OEX7I88H"},
    {"7037049", "38C1YGIJ2NL"},
    {"7160506", "38GFI$8952X"},
    {"7283963", "38KT1JXZ7I9"},
    {"7407420", "38P6L3NP9XL"},
    {"7530877", "38TK4N62QCT"},
    {"7654334", "38XXO6OG6S1"},
    {"7901248", "396ORAPY5N1"},
    {"8024705", "39B2AU14AKV"},
    {"8148162", "39FFUDY1OHL"},
    {"8271619", "39JTDXV4CX1"},
    {"8395076", "39O6XH657C5"},
    {"8518533", "39SKH$OINRD"},
    {"8641990", "39WY$JZM5FU"},
    {"8765447", "3A1BK3WM6LX"},
    {"8888904", "3A5P3NEZN15"},
    {"9012361", "3AA2N6XD3GD"},
    {"9135818", "3AEG6Q8DXVH"},
    {"9259275", "3AITQ9Y4$AT"},
    {"9382732", "3AN79U2JAQD"},
    {"9506189", "3ARKTDS9D5P"},
    {"9629646", "3AVYCXWONL9"},
    {"9753103", "3B$BWHF24$H"},
    {"9876560", "3B4PG$XFKFP"},
    {"10123474", "3BDGJ3QTVA1"},
    {"10246931", "3BHU2N97BP9"},
    {"10370388", "3BM7M7KZ84X"},
    {"10493845", "3BQL5RAPAK9"},
    {"10617302", "3BUYPALQ4ZD"},
    {"10740759", "3BZC8V4UNF5"},
    {"10864216", "3C3PSFO1T4A"},
    {"10987673", "3C83BZ6CMA5"},
    {"12234712157", "3CGUJG$VZIH"},
    {"12247057857", "3CL82ZBWTXL"},
            };
            string s;
            // TryGetValue leaves s null when klucz is absent, which is the signal DekodujInternal
            // tests for. A null klucz throws ArgumentNullException here.
            oswd.TryGetValue(klucz, out s);
            return s;
        }

        /// <summary>
        /// Exposes m_latestDemoCode for reading and writing. Within this class only
        /// UsunZabezpieczenie assigns it, and nothing here reads it back.
        /// </summary>
        public static string LatestDemoCode { 
            get {return m_latestDemoCode;}
            set { m_latestDemoCode = value; }
        }
        /// <summary>
        /// Returns the text stored under "Kod aktywacyjny", or "9999" when nothing is stored. That
        /// default is below mnoznik, so it decodes as a demo counter already past testy: zero runs
        /// remain, and IleLicencjiMaKlucz reports the demo seat count.
        /// </summary>
        internal static string OdczytKoduAktywacyjnego()
        {
            return Ustawienia.WczytajUstawienie("Kod aktywacyjny", "9999");
        }
        /// <summary>
        /// The code is the first argument and the setting name the second, the reverse of the order
        /// used by WczytajUstawienie above. Ustawienia.OdswiezProduktLicencji is called only after
        /// the write, so it sees the new code.
        /// </summary>
        internal static void ZapisKoduAktywacyjnego(string kod)
        {
            Ustawienia.ZapiszUstawienie(kod, "Kod aktywacyjny");
            Ustawienia.OdswiezProduktLicencji();
        }

        internal static long OdczytKoduNumerycznego(out long extraNr)
        {
            // kod is a local copy, so the upper-casing or Odpowiednik substitution that Dekoduj
            // applies through ref never reaches the stored setting.
            string kod = OdczytKoduAktywacyjnego();
            return Dekoduj(ref kod, out extraNr);
        }


        /// <summary>
        /// Advances the demo counter by one whenever the stored code is not a valid full key. For
        /// example, a stored "5" becomes "6", leaving testy + 1 − 6 = 25 runs. A valid full key is
        /// never changed here.
        /// </summary>
        internal static void ZwiekszWartoscKoduAktywacyjnego()
        {
            long kod, extraNr;
            kod = OdczytKoduNumerycznego(out extraNr);
            if (!CzyPoprawnyKod(kod))
            {
                // extraNr is reused as the new value and overwrites the suffix just read. The
                // result is written as decimal text, so a stored invalid base-36 code is replaced
                // by its decoded number plus one.
                extraNr = kod + 1;
                ZapisKoduAktywacyjnego(extraNr.ToString());
            }
        }

        /// <summary>
        /// Sprawdza kod numeryczny czy jest poprawny.
        /// prawidłowe: 123457, 1469385214, 1358150457
        /// niepoprawny: 23451345, 23456345, 1469395214
        /// </summary>
        /// <param name="nr">Kod we formacie numerycznym</param>
        /// <returns></returns>
        internal static bool CzyPoprawnyKod(long nr)
        {
            // Demo counters and zero are rejected here first; without this step 0 would pass the
            // divisibility test below.
            if (nr < mnoznik)
                return false;
            // The two lowest decimal digits of the quotient are the seat group written by
            // GenerujKlucz, and a seat count of 99 is refused. For example, 102001099 × mnoznik
            // divides evenly but is invalid, while 102001005 × mnoznik is valid.
            if ((nr / mnoznik) % 100 == 99)
                return false;
            else
                return (nr % mnoznik == 0);
        }

        /// <summary>
        /// Only checks that the stored code decodes to a valid key. The purchase-date window is
        /// checked separately by CzyAktualnaWersja.
        /// </summary>
        internal static bool CzyPelnaWersja()
        {
            long extraNr;
            return CzyPoprawnyKod(OdczytKoduNumerycznego(out extraNr));
        }

        /// <summary>
        /// A full key allows start-up only while the database version date is within a year of
        /// purchase. In every other case, including a full but outdated key, the decision falls to
        /// the demo counter. For any code at or above mnoznik that counter gives zero runs, so an
        /// outdated full key is refused.
        /// </summary>
        internal static bool CzyDopuscicUruchomienie()
        {
            if (CzyPelnaWersja() && CzyAktualnaWersja())
                return true;
            else
                return LiczbaPozostalychUruchomien() > 0;
        }

        /// <summary>
        /// The upper bound is exclusive: a version dated exactly one year after purchase is already
        /// not current. When the code carries no purchase day, DataZakupuLicencji returns the
        /// current time, so any version dated earlier than a year from now passes.
        /// </summary>
        internal static bool CzyAktualnaWersja()
        {
            if (DataWersji() < DataZakupuLicencji().AddYears(1))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses the same one-year window as CzyAktualnaWersja, but measures it against the link
        /// time of the running executable from DataKompilacji. It returns false for a build linked
        /// a year or more after purchase.
        /// </summary>
        internal static bool CzyMoznaAktualizowacBaze()
        {
            return DataKompilacji() < DataZakupuLicencji().AddYears(1);
        }

        /// <summary>
        /// Stores a code entered by the user if it decodes to a valid full key. On failure it
        /// returns false and leaves both the stored code and LatestDemoCode untouched.
        /// </summary>
        internal static bool UsunZabezpieczenie(string kod)
        {
            long extraNr;
            // sprawdź czy podany do wpisania kod, jest w ogóle poprawny i da się odszyfrować
            if (!CzyPoprawnyKod(Dekoduj(ref kod, out extraNr)))
                return false;

            // This step must come before the write below: once the new code is stored,
            // OdczytKoduAktywacyjnego would return it instead of the demo counter being replaced.
            // An existing full key is not copied.
            if (!CzyPelnaWersja())
                LatestDemoCode = OdczytKoduAktywacyjnego();

            // kod went to Dekoduj by ref. When it had no '0' separator, it has already been
            // upper-cased and possibly replaced by its Odpowiednik text, and that normalised form
            // is what gets stored. With a separator, the text is stored as entered.
            ZapisKoduAktywacyjnego(kod);
            return true;
        }

        internal static long LiczbaPozostalychUruchomien()
        {
            long rozmiarLicencji, extraNr;
            // Examples: counter 1 gives 30 + 1 − 1 = 30 runs; counter 31 gives 0; counter 40 gives
            // −9. Any full key, at least mnoznik, gives a large negative value here.
            rozmiarLicencji = testy + 1 - OdczytKoduNumerycznego(out extraNr);
            // Negative results are clamped so callers only ever see zero or more remaining runs.
            if (rozmiarLicencji < 0)
                rozmiarLicencji = 0;
            return rozmiarLicencji;
        }

        /// <summary>
        /// Supplies the seat limit that UruchomLicencje compares against the connection count. An
        /// invalid code at or above mnoznik yields 0, so UruchomLicencje always refuses it, because
        /// any count is at least 0.
        /// </summary>
        internal static int IleLicencjiMaKlucz()
        {
            long kod, extraNr;
            kod = OdczytKoduNumerycznego(out extraNr);
            // For a valid key of eight or more digits, the seat group is the quotient modulo 100.
            // For the key built from GenerujKlucz(1, 2, ten days, 5), the quotient is 102001005,
            // giving 5 seats. mnoznik itself has six digits and falls to the fixed count of 3.
            if (CzyPoprawnyKod(kod))
                if (kod.ToString().Length < 8)
                    return ileLicencjiDlaStarychKluczy;
                else
                    return (int)((kod / mnoznik) % 100);
            else
                if (kod < mnoznik)
                    return ileLicencjiDlaDemo;
                else
                    return 0;

        }
        internal static DateTime DataZakupuLicencji()
        {
            long kod, extraNr;
            kod = OdczytKoduNumerycznego(out extraNr);
            if (CzyPoprawnyKod(kod))
            {
                // Division by 100 drops the seat group, and modulo 10000 keeps the four-digit day
                // group. For example, quotient 102001005 / 100 = 1020010, and 1020010 % 10000 =
                // 10, which is startDate plus ten days.
                long zakup = ((kod / mnoznik) / 100) % 10000;
                // A zero day group or an invalid code falls through to DateTime.Now, so the
                // one-year checks then count from the current moment.
                if (zakup > 0)
                    return Long2Date(zakup);
            }
            return DateTime.Now;
        }

        internal static int ProduktLicencji()
        {
            long kod, extraNr;
            kod = OdczytKoduNumerycznego(out extraNr);
            if (CzyPoprawnyKod(kod))
                return (int)(kod / mnoznik / 1000000 % 100 | extraNr);
            else
                return 0;
        }

        /// <summary>
        /// Decodes the given key text rather than the stored code. The boolean result of
        /// DekodujKlucz is ignored, so a key that is not a multiple of mnoznik returns that
        /// method's default product of 1.
        /// </summary>
        internal static long ProduktLicencji2(string klucz)
        {
            int idLicencji, produkt, stanowiska;
            DateTime data;
            DekodujKlucz(klucz, out idLicencji, out produkt, out data, out stanowiska);
            return produkt;
        }

        internal static string ZwrocIPKomputera()
        {
            try
            {
                // Resolves this machine's own host name. The first address in the list is returned
                // as is, whether IPv4 or IPv6, in the order the resolver gave.
                IPHostEntry ipHost = Dns.GetHostEntry(Dns.GetHostName());
                if (ipHost.AddressList.Length > 0)
                    return ipHost.AddressList[0].ToString();
            }
            catch
            {
            }
            // Reached when resolution throws, since the catch swallows every exception, or when it
            // returns no addresses; callers then receive an empty string, never null.
            return "";
        }

        internal static string ZwrocNazweUzytkownika()
        {
            string NazwaUzytkownika = "";
            try
            {
                NazwaUzytkownika = WindowsIdentity.GetCurrent().Name;
                int idx = NazwaUzytkownika.IndexOf(@"\");

                // Only a backslash at index 2 or later strips the prefix; a name with a backslash
                // at index 0 or 1 is returned whole. Any failure leaves the empty string set
                // above.
                if (idx > 1)
                    NazwaUzytkownika = NazwaUzytkownika.Substring(idx + 1);
            }
            catch
            {
            }
            return NazwaUzytkownika;
        }

        internal static long Date2Long(DateTime d)
        {
            // TimeSpan.Days truncates toward zero, so the time of day is dropped and dates before
            // startDate give negative numbers. GenerujKlucz stores this in a four-digit group, so
            // only 0 to 9999 survives the round trip through DekodujKlucz.
            return (long)(d - startDate).Days;
        }

        internal static DateTime Long2Date(long l)
        {
            // Inverse of Date2Long. The result falls at midnight, because startDate has no time
            // part.
            return startDate.AddDays(l);
        }

        /// <summary>
        /// Dekoduje tekst zapisany znakami $123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ na liczbę dziesiętną
        /// </summary>
        /// <param name="kod">Kod do zdekodowania - paramater referencyjny</param>
        /// <returns>Odkodowana liczba</returns>
        internal static long Dekoduj(ref string kod, out long extraNr)
        {
            // Slownik contains no '0', so in non-numeric text a '0' can only be the separator
            // GenerujKlucz places before a product suffix. Purely decimal text takes the
            // single-part path even when it contains zeros.
            extraNr = 0;
            long Odkodowane;
            // long.TryParse returns false for a null string, so a null kod reaches kod.Contains
            // and throws NullReferenceException.
            if (!long.TryParse(kod, out Odkodowane) && kod.Contains("0"))
            {
                // The text is split at the first '0'. For example, "ABC0Z" gives key "ABC" and
                // suffix "Z". The suffix is decoded with forceDecode, so it is always read as base
                // 36 (here 35), even when it consists only of digits.
                int idx = kod.IndexOf('0');
                string normalnyKod = kod.Substring(0, idx);
                string extraKod = kod.Substring(idx + 1);
                extraNr = DekodujInternal(ref extraKod, true);
                // Only local copies are passed by ref on this path, so the caller's kod is not
                // rewritten, unlike the single-part path below.
                return DekodujInternal(ref normalnyKod);
            }
            return DekodujInternal(ref kod);
        }

        private static long DekodujInternal(ref string kod)
        {
            return DekodujInternal(ref kod, false);
        }

        /// <summary>
        /// Unless forceDecode is set, numeric text is treated in one of three ways. Below mnoznik
        /// it is returned as the number itself. At or above mnoznik it is swapped for its
        /// Odpowiednik text when one exists. Otherwise its digits are decoded as base-36
        /// characters. For example, "37" returns 37, but with forceDecode "37" gives 3×36+7 = 115.
        /// </summary>
        private static long DekodujInternal(ref string kod, bool forceDecode)
        {
            long Odkodowane;
            if (long.TryParse(kod, out Odkodowane) && !forceDecode)
            {
                if (Odkodowane < mnoznik)
                    return Odkodowane;

                // The replacement is written back through the ref parameter and then upper-cased
                // below, so the caller ends up holding the table text rather than the digits it
                // passed in.
                string dash = Odpowiednik(Odkodowane.ToString());
                if (dash != null)
                    kod = dash;
            }

            // A character's digit value is its index: '$' is 0, '1'–'9' are 1–9 and 'A'–'Z' are
            // 10–35. ToUpper makes lower-case input decode the same; for example, "11" and "1y"
            // decode to 37 and 70.
            string Slownik = "$123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            kod = kod.ToUpper();
            int i = 0, Idx = 0;
            Odkodowane = 0;
            // Characters are read most significant first, multiplying the running total by 36 each
            // step. An empty string leaves the total at 0.
            while (i < kod.Length)
            {
                Idx = Slownik.IndexOf(kod[i]);
                Odkodowane = Odkodowane * 36 + (uint)Idx;
                i++;
            }
            return Odkodowane;
        }

        /// <summary>
        /// Numbers below mnoznik come back as plain decimal text, which DekodujInternal returns
        /// unchanged, so demo counters round-trip as ordinary numbers.
        /// </summary>
        internal static string Koduj(long liczba)
        {
            return Koduj(liczba, false);
        }

        /// <summary>
        /// forceCodeAll makes even small numbers use the base-36 alphabet. GenerujKlucz relies on
        /// this for the product suffix, so the suffix never contains digits that Dekoduj would
        /// treat as decimal or a '0' it would split on.
        /// </summary>
        internal static string Koduj(long liczba, bool forceCodeAll)
        {
            if (liczba < mnoznik && !forceCodeAll)
                return liczba.ToString();

            string Slownik = "$123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // The array is filled from index 12 backwards, so up to 13 base-36 digits fit, which
            // is enough for any positive long. Unused leading slots keep their default '\0'.
            int po = 12;  //pozycja w Słowniku
            long reszt = 0;
            char[] Odkodowane = new char[po + 1];

            // The do-while always writes at least one digit, so Koduj(0, true) returns "$". For
            // example, Koduj(37, true): 37 % 36 = 1 gives '1', leaving 1, which gives another '1',
            // so the result is "11".
            do
            {
                reszt = liczba % 36;
                Odkodowane[po] = Slownik[(int)reszt];
                liczba = (liczba - reszt) / 36;
                po--;
            } while (liczba > 0);
            // No Slownik digit is '\0', so trimming it removes exactly the unused leading slots
            // and leaves only the written digits.
            char[] znaki = {'\0'};
            return new string(Odkodowane).Trim(znaki);
        }

        /// <summary>
        /// Packs the fields as decimal groups: license id, two product digits, four day digits and
        /// two seat digits, then multiplies by mnoznik. For example, (1, 2, ten days after
        /// startDate, 5) gives ((1×100+2)×10000+10)×100+5 = 102001005, which is multiplied by
        /// mnoznik and encoded. A group that exceeds its width spills into its neighbour, and 99
        /// seats makes CzyPoprawnyKod reject the key.
        /// </summary>
        internal static string GenerujKlucz(int idLicencji, int produkt, DateTime data, int stanowiska)
        {
            long dataLong = Date2Long(data);
            // The 100L literal makes the arithmetic long from the first multiplication, so
            // idLicencji × 100 is not computed in int.
            long liczba = (((idLicencji * 100L + (produkt & 0x3f)) * 10000 + dataLong) * 100 + stanowiska) * mnoznik;
            // Products below 64 fit entirely in the masked group. Larger ones keep only their low
            // six bits inside the number, and the full value follows a '0' separator. For example,
            // produkt 70 puts 70 & 0x3f = 6 in the number and appends "0" + Koduj(70, true) =
            // "01Y".
            if (produkt >> 6 == 0)
                return KA.Koduj(liczba);
            return KA.Koduj(liczba) + "0" + KA.Koduj(produkt, true);
        }

        /// <summary>
        /// Reverses GenerujKlucz by peeling the groups off from the lowest. For a number that is
        /// not a multiple of mnoznik it returns false with defaults of 0 seats, the current time,
        /// product 1 and id 0. Unlike CzyPoprawnyKod, it accepts a seat group of 99.
        /// </summary>
        internal static bool DekodujKlucz(string kod, out int idLicencji, out int produkt, out DateTime data, out int stanowiska)
        {
            long liczba, extraNr;
            liczba = KA.Dekoduj(ref kod, out extraNr);
            stanowiska = 0;
            data = DateTime.Now;
            produkt = 1;
            idLicencji = 0;

            if (liczba % mnoznik == 0)
            {
                // Tracing 102001005: seats 102001005 % 100 = 5, then 1020010 % 10000 = 10 days,
                // then 102 % 100 = 2 for the product, and 102 / 100 = 1 for the id.
                liczba /= mnoznik;
                stanowiska = (int)(liczba % 100);
                liczba = liczba / 100;
                data = Long2Date(liczba % 10000);
                liczba /= 10000;
                // For produkt 70 the group holds 6 and extraNr holds 70, and 6 | 70 = 70. When
                // there is no suffix, extraNr is 0 and the group is used alone.
                produkt = (int)(liczba % 100 | extraNr);
                idLicencji = (int)(liczba / 100);
                return true;
            }
            return false;
        }

        internal static string WersjaBazy()
        {
            // Returns the text that db.SqlString produces for the WersjaBazy.AktualnyNumer.sql
            // script.
            return db.SqlString("WersjaBazy.AktualnyNumer.sql");
        }

        internal static DateTime DataWersji()
        {
            // This date is compared with the purchase date in CzyAktualnaWersja and is also the
            // fallback in DataKompilacji.
            return db.SqlDate("WersjaBazy.AktualnaData.sql");
        }

        /// <summary>
        /// Reads the linker timestamp from the PE header of the running assembly. Offset 60 holds
        /// e_lfanew, the file offset of the PE signature, and TimeDateStamp lies 8 bytes past it
        /// (the 4-byte signature, then the Machine and NumberOfSections fields). Only the first
        /// 2048 bytes are read, so the header must start within them. Any exception is traced and
        /// DataWersji is returned instead.
        /// </summary>
        internal static DateTime DataKompilacji()
        {
            try
            {
                string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                const int c_PeHeaderOffset = 60;
                const int c_LinkerTimestampOffset = 8;
                byte[] b = new byte[2048];
                using (System.IO.FileStream s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    s.Read(b, 0, 2048);

                int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
                // The stamp is read as a signed 32-bit count of seconds since the Unix epoch in
                // UTC, and is converted to local time below.
                int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
                DateTime linkTimeLocal = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(secondsSince1970);
                return linkTimeLocal.ToLocalTime();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Nie udało sie pobrać daty kompilacji: " + ex);
                return KA.DataWersji();
            }
        }

        /// <summary>
        /// Registers this process as an active connection if the key's seat limit allows it. Its
        /// own row is deleted first, so an earlier registration under the same Program.g_Guid is
        /// not counted against the limit. It returns false when the limit is reached or there is no
        /// connection. Exceptions other than ConnectionNullException reach the caller.
        /// </summary>
        internal static bool UruchomLicencje()
        {
            try
            {
                KA.UsunLicencje();

                // For example, with 5 seats, 5 counted connections return false, while 4 lead to
                // inserting the fifth. UsunLicencje already swallowed its own
                // ConnectionNullException, so the catch below only sees one raised by the count or
                // the insert.
                if (db.SqlInt("AktywnaLicencja.IloscPolaczen.sql") >= KA.IleLicencjiMaKlucz())
                    return false;

                string stacjaRoboczaUzytkownika = Environment.MachineName;

                // The row is keyed by the process-wide Program.g_Guid, the same value
                // OdswiezLicencje and UsunLicencje pass. The IP and user name may be empty strings
                // when their lookups fail.
                db.SqlNonQuery("AktywnaLicencja.DodajLicencje.sql",
                               new SqlParameter("@IDPolaczenia", Program.g_Guid),
                               new SqlParameter("@NazwaKomputera", stacjaRoboczaUzytkownika),
                               new SqlParameter("@IPKomputera", KA.ZwrocIPKomputera()),
                               new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
                               new SqlParameter("@NazwaUzytkownika", KA.ZwrocNazweUzytkownika()));
            }
            catch (ConnectionNullException)
            {
                return false;
            }
            return true;
        }

        internal static int IloscPolaczen()
        {
            // Unlike the other database calls here, this one does not catch
            // ConnectionNullException, so a missing connection reaches the caller.
            return db.SqlInt("AktywnaLicencja.IloscPolaczen.sql");
        }

        internal static void OdswiezLicencje()
        {
            try
            {
                // Runs the refresh script for this process's row. When there is no connection,
                // nothing runs and no error is raised.
                db.SqlNonQuery("AktywnaLicencja.OdswiezLicencje.sql", new SqlParameter("@IDPolaczenia", Program.g_Guid));
            }
            catch (ConnectionNullException) { }
        }

        internal static void UsunLicencje()
        {
            try
            {
                // Removes this process's row by Program.g_Guid. UruchomLicencje calls this first
                // so that re-registering does not count itself; with no connection it does
                // nothing.
                db.SqlNonQuery("AktywnaLicencja.UsunLicencje.sql", new SqlParameter("@IDPolaczenia", Program.g_Guid));
            }
            catch (ConnectionNullException) { }
        }

        internal static void BrakLicencji()
        {
            // Opens frmActiveUsers as an MDI child of Program.g_FormaGlowna, passing the message
            // through T.R. It neither stops the application nor closes any connection itself.
            Program.g_FormaGlowna.OtworzFormeMDI(new frmActiveUsers(T.R("Umowa licencyjna nie pozwala na większą ilość połączeń z bazą! Aktualnie pracują:")));
        }
    }
}
