/*
 * Calendar helpers over DateTime: weekday renumbering, week counts and week boundaries, day
 * arithmetic clamped to the DateTime range, day boundaries, and conversion from DateTimeOffset and
 * strings. Week calculations use the current thread culture's calendar and first day of week with
 * the FirstFourDayWeek rule, read again on each call, so the same year and week can give different
 * dates under different cultures. GetStartOfWeek and GetEndOfWeek find week 1 the same way and
 * differ only in the offset they add.
 */
using System;

using System.Threading;
using System.Globalization;
using System.Diagnostics;

namespace magazyn.Commons.Utils
{
    public class DateUtils
    {
        /// <summary>
        /// These mirror the DateTime range: DaysTo10000 works out to 3652059, the days from the
        /// first day of year 1 to the first day of year 10000, and MaxMillis is that span in
        /// milliseconds, which AddDaysSafe uses to clamp before calling AddDays.
        /// </summary>
        private const int MillisPerSecond = 1000;
        private const int MillisPerMinute = 60 * 1000;
        private const int MillisPerHour = 60 * MillisPerMinute;
        private const int MillisPerDay = 24 * MillisPerHour;
        private const int DaysPerYear = 365;
        private const int DaysPer4Years = DaysPerYear * 4 + 1;
        private const int DaysPer100Years = DaysPer4Years * 25 - 1;
        private const int DaysPer400Years = DaysPer100Years * 4 + 1;
        private const int DaysTo10000 = DaysPer400Years * 25 - 366;
        private const long MaxMillis = (long)DaysTo10000 * MillisPerDay;

        /// <summary>
        /// Read on every access, so a culture change on the thread takes effect at once.
        /// </summary>
        private static Calendar Cal { get { return Thread.CurrentThread.CurrentCulture.Calendar; } }
        private static DayOfWeek FirstDayOfWeek { get { return Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek; } }

        /// <summary>
        /// Konwersja z modelu nd->sb na pn->nd
        /// </summary>
        public static int ToInt(DayOfWeek day)
        {
            // Monday becomes 0 through Sunday 6: Monday (1) gives 0, Saturday (6) gives 5, Sunday
            // (0) gives 6.
            if (day == DayOfWeek.Sunday)
            {
                return 6;
            }
            else
            {
                return (int)day - 1;
            }
        }

        /// <summary>
        /// Compare two data and return true if year, month and days are the same
        /// or false if not.
        /// </summary>
        /// <param name="date1">Data 1</param>
        /// <param name="date2">Data 2</param>
        /// <returns>True jeśli daty są te same</returns>
        public static bool IsDayTheSame(DateTime date1, DateTime date2)
        {
            // Compares calendar fields only; the time of day and DateTimeKind are ignored.
            if (date1.Year == date2.Year && date1.Month == date2.Month && date1.Day == date2.Day)
            {
                return true;
            }

            return false;
        }

        public static bool IsSundayFirstDayOfWeek()
        {
            if (Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek == DayOfWeek.Sunday)
            {
                return true;
            }

            return false;
        }

        [Obsolete("Poprawiona obsługa dat powinna korzystać z metody GetWeekCount")]
        internal static bool Has54Weeks(int year)
        {
            DateTime date = new DateTime(year, 1, 1);
            DayOfWeek firstDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            // Steps back to the first day of the week holding January 1; 371 days is 53 weeks, so
            // if that day is still in the year the week grid spans 54 weeks. E.g. in a leap year
            // whose January 1 is the last day of its week, the start is 6 days earlier and 371
            // days on is December 31.
            int offset = date.DayOfWeek - firstDayOfWeek;
            if (offset < 0)
            {
                offset += 7;
            }

            date = date.AddDays(-offset);

            date = date.AddDays(371);

            return date.Year == year;
        }

        internal static int GetWeekCount(int year)
        {
            DateTime date = new DateTime(year, 12, 31);
            int week;

            // Late December days can belong to the next year's week 1; the loop steps back past
            // them and returns the week of the last day that is not in week 1.
            while ((week = Cal.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, FirstDayOfWeek)) == 1)
            {
                date = date.AddDays(-1);
            }

            return week;
        }

        public static DateTime GetStartOfWeek(int year, int week)
        {
            DateTime date = new DateTime(year, 1, 1);

            // This finds the first day of the year that lies in week 1. When January 1 is already
            // in week 1, the start is moved back to the first day of that week.
            while (Cal.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, FirstDayOfWeek) != 1)
            {
                date = date.AddDays(1);
            }

            // Moves back to the first day of week 1 itself, which may fall in the previous year.
            while (date.DayOfWeek != FirstDayOfWeek)
                date = date.AddDays(-1);

            // Weeks follow in 7-day steps, so week 3 starts 14 days after week 1; week is not
            // range-checked.
            return date.AddDays(7 * (week - 1));
        }

        public static DateTime GetEndOfWeek(int year, int week)
        {
            DateTime date = new DateTime(year, 1, 1);

            while (Cal.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, FirstDayOfWeek) != 1)
            {
                date = date.AddDays(1);
            }

            while (date.DayOfWeek != FirstDayOfWeek)
                date = date.AddDays(-1);

            // The start of the following week minus one millisecond is the last instant of the
            // requested week; week 1 ends 7 days after its start, less 1 ms.
            return date.AddDays(7 * week).AddMilliseconds(-1);
        }

        public static DateTime AddDaysSafe(DateTime date, long days)
        {
            // Checks the whole span against the DateTime range before calling AddDays, so e.g.
            // 4,000,000 days, about 3.46e14 ms, is at least MaxMillis and returns MaxValue at
            // once.
            long millis = (long)(days * MillisPerDay + (days >= 0 ? 0.5 : -0.5));
            if (millis <= -MaxMillis)
                return DateTime.MinValue;
            if (millis >= MaxMillis)
                return DateTime.MaxValue;

            // A span inside the range can still overshoot from this date, e.g. 3,000,000 days
            // added to a late date; the exception is turned into the matching limit.
            try
            {
                return date.AddDays(days); // standardowa obsługa daty
            }
            catch (ArgumentOutOfRangeException)
            {
                return days < 0 ? DateTime.MinValue : DateTime.MaxValue;
            }
        }

        public static DateTime AddDaysSafe(DateTime date, int days, DateTime maxValue)
        {
            // Compares the fractional days left before maxValue: with 1.5 days left, adding 2
            // returns maxValue and adding 1 returns date plus one day; there is no lower bound for
            // negative days.
            if (maxValue.Subtract(date).TotalDays < days)
                return maxValue;

            return date.AddDays(days); // standardowa obsługa daty
        }

        internal static DateTime BeginningOfDay(DateTime d)
        {
            // Midnight of the same date; the new value has DateTimeKind.Unspecified.
            return new DateTime(d.Year, d.Month, d.Day);
        }

        internal static DateTime EndOfDay(DateTime d)
        {
            // Precision is seconds only: the end is 23:59:59.000, so later times within that last
            // second compare greater.
            return new DateTime(d.Year, d.Month, d.Day, 23, 59, 59);
        }

        internal static DateTime FromDateTimeOffset(DateTimeOffset dateTime)
        {
            // A zero offset gives a Utc-kind value, and an offset matching the local zone at that
            // clock time gives a Local-kind value with the same clock time; any other offset is
            // dropped, leaving the clock time as Unspecified.
            if (dateTime.Offset.Equals(TimeSpan.Zero))
                return dateTime.UtcDateTime;

            if (dateTime.Offset.Equals(TimeZoneInfo.Local.GetUtcOffset(dateTime.DateTime)))
                return DateTime.SpecifyKind(dateTime.DateTime, DateTimeKind.Local);

            return dateTime.DateTime;
        }

        /// <summary>
        /// Konwersja daty ze stringa na datę w formacie dd/MM/yyyy, w przypadku niepowodzenia, błąd jest komunikowany w trace i zwracany jest ERROR_DATE
        /// </summary>
        /// <param name="strDate">Data</param>
        /// <returns>Data</returns>
        internal static DateTime FromString(string strDate)
        {
            DateTime result;

            // TryParse uses the current culture, so a string it accepts is read in that culture's
            // day and month order; the invariant dd/MM/yyyy format is tried only after that fails,
            // and a null string also ends in the catch.
            if (DateTime.TryParse(strDate, out result))
            {
                return result;
            }
            else
            {
                try
                {
                    return DateTime.ParseExact(strDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Błąd konwertowania daty podczas importu z XLS: " + ex.Message);
                    return db.ERROR_DATE;
                }
            }
        }
    }
}
