/*
 * Turns a decimal amount into words in one of several languages. The factory picks the
 * implementation from the language and passes the currency's ShortName as the code; Polish also
 * receives the Currency itself for its name forms. The shared ToText rounds the amount, splits it
 * into whole units and cents, asks the language class for the number words and the currency name,
 * and appends the cents as NN/100. Each language builds its words from groups of three digits,
 * with its own rule for choosing a noun form after a number.
 */
using System;
using System.Collections.Generic;
using magazyn.Logika.Model.Currencies;

namespace magazyn.Logika.AmountToText
{
    /// <summary>
    /// Kwota słownie: część całkowita słowami w wybranym języku, nazwa waluty i grosze jako
    /// "NN/100", np. PL: 123,45 PLN - "sto dwadzieścia trzy złote 45/100".
    /// </summary>
    public interface IAmountToText
    {
        /// <summary>
        /// The implementations here round to two places away from zero, write the whole part in
        /// words, and prefix the language's minus word for negative amounts.
        /// </summary>
        string ToText(decimal amount);
    }

    public static class AmountToTextFactory
    {
        public static IAmountToText Create(AmountToTextLanguages language, Currency currency)
        {
            // A null currency or ShortName gives an empty code, and the currency name is then left
            // out of the text.
            string code = currency != null ? (currency.ShortName ?? "") : "";
            switch (language)
            {
                case AmountToTextLanguages.EN:
                    return new AmountToTextEN(code);
                case AmountToTextLanguages.DE:
                    return new AmountToTextDE(code);
                case AmountToTextLanguages.LT:
                    return new AmountToTextLT(code);
                case AmountToTextLanguages.LV:
                    return new AmountToTextLV(code);
                // PL and any other value produce Polish. Only this branch passes the Currency
                // object on.
                default:
                    return new AmountToTextPL(code, currency);
            }
        }
    }

    /// <summary>
    /// Wspólna część: podział na całość i grosze, minus, grupy po trzy cyfry.
    /// </summary>
    internal abstract class AmountToTextBase : IAmountToText
    {
        protected readonly string m_currency;

        protected AmountToTextBase(string currency)
        {
            // Trimmed and upper-cased, so "pln " or "zł" still match the "PLN" and "ZŁ" labels.
            m_currency = (currency ?? "").Trim().ToUpperInvariant();
        }

        public virtual string ToText(decimal amount)
        {
            bool negative = amount < 0;
            // Rounding happens before the split. For example, -123.455 becomes 123.46, giving
            // whole 123, cents 46, and the minus word in front.
            amount = Math.Round(Math.Abs(amount), 2, MidpointRounding.AwayFromZero);
            // The decimal-to-long cast throws OverflowException for amounts beyond the long range.
            long whole = (long)Math.Truncate(amount);
            int cents = (int)((amount - whole) * 100);

            string text = NumberToWords(whole);
            string currency = CurrencyName(whole);
            // The name is skipped when empty, so no double space appears. For example, Polish 2.05
            // PLN gives "dwa złote 05/100".
            string result = text + (currency.Length > 0 ? " " + currency : "") + " " + cents.ToString("00") + "/100";
            return negative ? MinusWord + " " + result : result;
        }

        protected abstract string MinusWord { get; }

        protected abstract string NumberToWords(long number);

        /// <summary>
        /// Nazwa waluty w formie pasującej do liczby; nieznana waluta - jej kod.
        /// </summary>
        protected abstract string CurrencyName(long number);

        /// <summary>
        /// Drops null and empty parts, such as an empty hundreds word, so the words are joined by
        /// single spaces.
        /// </summary>
        protected static string Join(IEnumerable<string> parts)
        {
            List<string> list = new List<string>();
            foreach (string part in parts)
                if (!string.IsNullOrEmpty(part)) list.Add(part);
            return string.Join(" ", list);
        }
    }

    /// <summary>
    /// Po polsku. Gdy waluta ma odmianę nazwy (mianownik, liczba mnoga, dopełniacz) i nazwy
    /// części, grosze też są słownie: "sto dwadzieścia trzy złote czterdzieści pięć groszy".
    /// </summary>
    internal class AmountToTextPL : AmountToTextBase
    {
        /// <summary>
        /// Set only when NameNominative is filled in. While it is null, ToText uses the base NN/100
        /// format and the fixed names in CurrencyName.
        /// </summary>
        private readonly Currency m_currencyForms;

        /// <summary>
        /// Indexed by a single digit. The empty first entry is dropped by Join, so 20 gives just
        /// "dwadzieścia".
        /// </summary>
        private static readonly string[] Units = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
        private static readonly string[] Teens = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        /// <summary>
        /// Entries 0 and 1 are empty because 10–19 come from Teens.
        /// </summary>
        private static readonly string[] Tens = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        private static readonly string[] Hundreds = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
        /// <summary>
        /// One row per power of 1000, holding the forms after 1, after 2–4 and otherwise. Row 0 is
        /// empty because plain units need no group word.
        /// </summary>
        private static readonly string[][] Groups =
        {
            new[] { "", "", "" },
            new[] { "tysiąc", "tysiące", "tysięcy" },
            new[] { "milion", "miliony", "milionów" },
            new[] { "miliard", "miliardy", "miliardów" },
            new[] { "bilion", "biliony", "bilionów" }
        };

        public AmountToTextPL(string currency, Currency currencyForms) : base(currency)
        {
            if (currencyForms != null && !string.IsNullOrEmpty(currencyForms.NameNominative))
                m_currencyForms = currencyForms;
        }

        public override string ToText(decimal amount)
        {
            if (m_currencyForms == null)
                return base.ToText(amount);

            bool negative = amount < 0;
            amount = Math.Round(Math.Abs(amount), 2, MidpointRounding.AwayFromZero);
            long whole = (long)Math.Truncate(amount);
            int cents = (int)((amount - whole) * 100);
            Currency c = m_currencyForms;
            // Uses the currency's three forms through Form. For example, 22 picks the second form
            // and 5 the third. Cents go in words only when the currency names its part. Zero cents
            // then read as "zero" followed by the third part form.
            string result = NumberToWords(whole) + " " + Form(whole, c.NameNominative, c.NamePluralNominative, c.NamePluralGenitive);
            if (!string.IsNullOrEmpty(c.PartName))
                result += " " + NumberToWords(cents) + " " + Form(cents, c.PartName, c.PartNamePluralNominative, c.PartNamePluralGenitive);
            else
                result += " " + cents.ToString("00") + "/100";
            return negative ? MinusWord + " " + result : result;
        }

        protected override string MinusWord { get { return "minus"; } }

        /// <summary>
        /// Forma rzeczownika po liczbie: 1 - pierwsza, 2-4 (poza 12-14) - druga, reszta - trzecia.
        /// </summary>
        internal static string Form(long n, string one, string few, string many)
        {
            // Only exactly 1 takes the first form. For example, 3, 22 and 104 take the second
            // form, while 12–14, 21, 5 and 0 take the third.
            if (n == 1) return one;
            long lastTwo = n % 100, last = n % 10;
            if (last >= 2 && last <= 4 && (lastTwo < 12 || lastTwo > 14)) return few;
            return many;
        }

        private static string Below1000(int n)
        {
            int t = n % 100;
            // For example, 215 gives "dwieście piętnaście", and 40 gives "czterdzieści" because
            // the empty unit is dropped.
            return Join(new[] { Hundreds[n / 100], t >= 10 && t < 20 ? Teens[t - 10] : Join(new[] { Tens[t / 10], Units[t % 10] }) });
        }

        protected override string NumberToWords(long number)
        {
            if (number == 0) return "zero";
            List<string> parts = new List<string>();
            // Walks from the highest group down to units. The powers of 1000 used here are exact
            // in double, so the cast to long loses nothing.
            for (int g = Groups.Length - 1; g >= 0; g--)
            {
                long div = (long)Math.Pow(1000, g);
                int n = (int)(number / div % 1000);
                if (n == 0) continue;
                // A group equal to 1 gets the group word alone. For example, 1000 gives "tysiąc",
                // not "jeden tysiąc".
                if (g == 0) parts.Add(Below1000(n));
                else if (n == 1) parts.Add(Groups[g][0]);
                else parts.Add(Below1000(n) + " " + Form(n, Groups[g][0], Groups[g][1], Groups[g][2]));
            }
            return Join(parts);
        }

        protected override string CurrencyName(long number)
        {
            // PLN and USD are declined by the number, while EUR stays the same. Any other code is
            // returned as it is, possibly empty.
            switch (m_currency)
            {
                case "PLN":
                case "ZŁ":
                    return Form(number, "złoty", "złote", "złotych");
                case "EUR":
                    return "euro";
                case "USD":
                    return Form(number, "dolar", "dolary", "dolarów");
                default:
                    return m_currency;
            }
        }
    }

    internal class AmountToTextEN : AmountToTextBase
    {
        /// <summary>
        /// Indexed directly by values 0–19, so the teens need no separate table.
        /// </summary>
        private static readonly string[] Small = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        private static readonly string[] Tens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        private static readonly string[] Groups = { "", "thousand", "million", "billion", "trillion" };

        public AmountToTextEN(string currency) : base(currency) { }

        protected override string MinusWord { get { return "minus"; } }

        private static string Below1000(int n)
        {
            List<string> parts = new List<string>();
            if (n >= 100) parts.Add(Small[n / 100] + " hundred");
            int t = n % 100;
            // Tens and units are hyphenated, so 45 gives "forty-five", while 40 gives "forty"
            // alone.
            if (t >= 20) parts.Add(Tens[t / 10] + (t % 10 > 0 ? "-" + Small[t % 10] : ""));
            else if (t > 0) parts.Add(Small[t]);
            return Join(parts);
        }

        protected override string NumberToWords(long number)
        {
            if (number == 0) return "zero";
            List<string> parts = new List<string>();
            for (int g = Groups.Length - 1; g >= 0; g--)
            {
                int n = (int)(number / (long)Math.Pow(1000, g) % 1000);
                if (n == 0) continue;
                // Groups[0] is empty, and Join drops it. For example, 1,234 gives "one thousand
                // two hundred thirty-four".
                parts.Add(Join(new[] { Below1000(n), Groups[g] }));
            }
            return Join(parts);
        }

        protected override string CurrencyName(long number)
        {
            switch (m_currency)
            {
                case "PLN":
                    // Only exactly 1 is singular, so 0 gives "zlotys".
                    return number == 1 ? "zloty" : "zlotys";
                case "EUR":
                    return "euro";
                case "USD":
                    return number == 1 ? "dollar" : "dollars";
                case "GBP":
                    return number == 1 ? "pound" : "pounds";
                default:
                    return m_currency;
            }
        }
    }

    internal class AmountToTextDE : AmountToTextBase
    {
        private static readonly string[] Small = { "null", "eins", "zwei", "drei", "vier", "fünf", "sechs", "sieben", "acht", "neun", "zehn",
            "elf", "zwölf", "dreizehn", "vierzehn", "fünfzehn", "sechzehn", "siebzehn", "achtzehn", "neunzehn" };
        private static readonly string[] Tens = { "", "", "zwanzig", "dreißig", "vierzig", "fünfzig", "sechzig", "siebzig", "achtzig", "neunzig" };

        public AmountToTextDE(string currency) : base(currency) { }

        protected override string MinusWord { get { return "minus"; } }

        /// <summary>
        /// Liczba poniżej 1000 pisana łącznie; "ein" zamiast "eins" przed kolejnym członem.
        /// </summary>
        private static string Below1000(int n, bool standalone)
        {
            string result = "";
            // The hundreds are written as one word. For example, 100–199 start with "einhundert".
            if (n >= 100) result += (n / 100 == 1 ? "ein" : Small[n / 100]) + "hundert";
            int t = n % 100;
            // The final group ends in "eins" (101 → "einhunderteins"), while a multiplier uses
            // "ein" (1000 → "eintausend").
            if (t == 1) result += standalone ? "eins" : "ein";
            else if (t > 0 && t < 20) result += Small[t];
            else if (t >= 20) result += (t % 10 > 0 ? (t % 10 == 1 ? "ein" : Small[t % 10]) + "und" : "") + Tens[t / 10];
            return result;
        }

        protected override string NumberToWords(long number)
        {
            if (number == 0) return "null";
            List<string> parts = new List<string>();
            // Splits the number into billions, millions, thousands and the rest below 1000.
            long billions = number / 1000000000, millions = number / 1000000 % 1000, thousands = number / 1000 % 1000, rest = number % 1000;
            if (billions > 0) parts.Add(billions == 1 ? "eine Milliarde" : Below1000((int)billions, false) + " Milliarden");
            if (millions > 0) parts.Add(millions == 1 ? "eine Million" : Below1000((int)millions, false) + " Millionen");
            // Thousands and the rest are written together without a space. For example, 1234 gives
            // "eintausendzweihundertvierunddreißig". When both are zero the part is "", and Join
            // drops it.
            string small = (thousands > 0 ? Below1000((int)thousands, false) + "tausend" : "") + (rest > 0 ? Below1000((int)rest, true) : "");
            parts.Add(small);
            return Join(parts);
        }

        /// <summary>
        /// The name is never declined, whatever the number.
        /// </summary>
        protected override string CurrencyName(long number)
        {
            switch (m_currency)
            {
                case "PLN":
                    return "Zloty";
                case "EUR":
                    return "Euro";
                case "USD":
                    return "Dollar";
                default:
                    return m_currency;
            }
        }
    }

    internal class AmountToTextLT : AmountToTextBase
    {
        private static readonly string[] Small = { "nulis", "vienas", "du", "trys", "keturi", "penki", "šeši", "septyni", "aštuoni", "devyni", "dešimt",
            "vienuolika", "dvylika", "trylika", "keturiolika", "penkiolika", "šešiolika", "septyniolika", "aštuoniolika", "devyniolika" };
        private static readonly string[] Tens = { "", "", "dvidešimt", "trisdešimt", "keturiasdešimt", "penkiasdešimt", "šešiasdešimt", "septyniasdešimt", "aštuoniasdešimt", "devyniasdešimt" };
        private static readonly string[][] Groups =
        {
            new[] { "", "", "" },
            new[] { "tūkstantis", "tūkstančiai", "tūkstančių" },
            new[] { "milijonas", "milijonai", "milijonų" },
            new[] { "milijardas", "milijardai", "milijardų" }
        };

        public AmountToTextLT(string currency) : base(currency) { }

        protected override string MinusWord { get { return "minus"; } }

        /// <summary>
        /// Forma po liczbie: kończące się na 1 (poza 11) - pierwsza, 10-20 i kończące się na 0 - trzecia, reszta - druga.
        /// </summary>
        private static string Form(long n, string one, string few, string many)
        {
            // For example, 1 and 21 take the first form, 10–20 and round tens the third, and 2–9
            // or 22 the second. Zero also takes the third.
            long lastTwo = n % 100, last = n % 10;
            if (last == 0 || (lastTwo >= 10 && lastTwo <= 20)) return many;
            if (last == 1) return one;
            return few;
        }

        private static string Below1000(int n)
        {
            List<string> parts = new List<string>();
            // For example, 100 gives "šimtas", and 300 gives "trys šimtai".
            if (n >= 100) parts.Add((n / 100 == 1 ? "" : Small[n / 100] + " ") + (n / 100 == 1 ? "šimtas" : "šimtai"));
            int t = n % 100;
            if (t >= 20) parts.Add(Join(new[] { Tens[t / 10], t % 10 > 0 ? Small[t % 10] : "" }));
            else if (t > 0) parts.Add(Small[t]);
            return Join(parts);
        }

        protected override string NumberToWords(long number)
        {
            if (number == 0) return "nulis";
            List<string> parts = new List<string>();
            for (int g = Groups.Length - 1; g >= 0; g--)
            {
                int n = (int)(number / (long)Math.Pow(1000, g) % 1000);
                if (n == 0) continue;
                // Unlike the Polish version, a group equal to 1 keeps its number word. For
                // example, 1000 gives "vienas tūkstantis".
                parts.Add(g == 0 ? Below1000(n) : Below1000(n) + " " + Form(n, Groups[g][0], Groups[g][1], Groups[g][2]));
            }
            return Join(parts);
        }

        protected override string CurrencyName(long number)
        {
            switch (m_currency)
            {
                case "EUR":
                    // Euro is declined with the Lithuanian Form rule, while the other names are
                    // fixed.
                    return Form(number, "euras", "eurai", "eurų");
                case "PLN":
                    return "zlotų";
                default:
                    return m_currency;
            }
        }
    }

    internal class AmountToTextLV : AmountToTextBase
    {
        private static readonly string[] Small = { "nulle", "viens", "divi", "trīs", "četri", "pieci", "seši", "septiņi", "astoņi", "deviņi", "desmit",
            "vienpadsmit", "divpadsmit", "trīspadsmit", "četrpadsmit", "piecpadsmit", "sešpadsmit", "septiņpadsmit", "astoņpadsmit", "deviņpadsmit" };
        private static readonly string[] Tens = { "", "", "divdesmit", "trīsdesmit", "četrdesmit", "piecdesmit", "sešdesmit", "septiņdesmit", "astoņdesmit", "deviņdesmit" };
        /// <summary>
        /// Index 1 is the standalone "simts". Index 0 is empty, and Join drops it.
        /// </summary>
        private static readonly string[] Hundreds = { "", "simts", "divsimt", "trīssimt", "četrsimt", "piecsimt", "sešsimt", "septiņsimt", "astoņsimt", "deviņsimt" };
        private static readonly string[][] Groups =
        {
            new[] { "", "" },
            new[] { "tūkstotis", "tūkstoši" },
            new[] { "miljons", "miljoni" },
            new[] { "miljards", "miljardi" }
        };

        public AmountToTextLV(string currency) : base(currency) { }

        protected override string MinusWord { get { return "mīnus"; } }

        private static string Below1000(int n)
        {
            List<string> parts = new List<string>();
            parts.Add(Hundreds[n / 100]);
            int t = n % 100;
            if (t >= 20) parts.Add(Join(new[] { Tens[t / 10], t % 10 > 0 ? Small[t % 10] : "" }));
            else if (t > 0) parts.Add(Small[t]);
            return Join(parts);
        }

        protected override string NumberToWords(long number)
        {
            if (number == 0) return "nulle";
            List<string> parts = new List<string>();
            for (int g = Groups.Length - 1; g >= 0; g--)
            {
                int n = (int)(number / (long)Math.Pow(1000, g) % 1000);
                if (n == 0) continue;
                if (g == 0) parts.Add(Below1000(n));
                else parts.Add((n == 1 ? "" : Below1000(n) + " ") + (n % 10 == 1 && n % 100 != 11 ? Groups[g][0] : Groups[g][1]));
            }
            return Join(parts);
        }

        protected override string CurrencyName(long number)
        {
            // The names are fixed, whatever the number. An unknown code is returned as it is.
            switch (m_currency)
            {
                case "EUR":
                    return "eiro";
                case "PLN":
                    return "zloti";
                default:
                    return m_currency;
            }
        }
    }
}
