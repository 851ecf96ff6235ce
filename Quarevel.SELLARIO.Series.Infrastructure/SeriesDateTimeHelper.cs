/*
 * Provides static calendar helpers on DateTime values for week numbers, week and month ranges,
 * weekday counts, and German day and month names. Week numbers come from CalculateCalendarWeek,
 * which counts the week holding 1 January as week 1 with weeks starting on Monday. Several methods
 * turn a week number back into dates the same way: they find the Monday on or before 1 January and
 * add whole weeks to it. The DateTime overloads of GetFirstDayOfWeek and GetLastDayOfWeek combine
 * both steps, mapping a date to its week number and then to that week's Monday or Friday. No state
 * is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
	/// <summary>
	/// Every member is static; CalculateCalendarWeek and TheDayOfWeek are extension methods on
	/// DateTime.
	/// </summary>
	public static class SeriesDateTimeHelper
	{
		#region "Private Methods"

		#endregion

		#region "Public Methods"

		/// <summary>
		/// Invariant calendar with FirstDay and Monday: the week holding 1 January is week 1, which
		/// can differ from ISO 8601 numbering near the turn of the year.
		/// </summary>
		public static int CalculateCalendarWeek(this DateTime dt)
		{
			// Example: Friday 1 January 2021 is week 1 here, so Monday 4 January 2021 starts week
			// 2, while ISO 8601 puts those days in week 53 and week 1.
			return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		}

		/// <summary>
		/// Counts Monday to Friday only, with no holidays; for example, February 2021 starts on a
		/// Monday and gives 4 × 5 = 20. A month outside 1 to 12 makes DateTime.DaysInMonth throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static int BusinessDaysInMonth(int Month, int Year)
		{
			var weekends = new DayOfWeek[] { DayOfWeek.Saturday, DayOfWeek.Sunday };
			int DaysThisMonth = DateTime.DaysInMonth(Year, Month);
			// Builds a DateTime for each day number from 1 to the month's length and keeps the
			// ones not falling on Saturday or Sunday.
			IEnumerable<int> WeekDayinThisMonth = Enumerable.Range(1, DaysThisMonth).Where(d => !weekends.Contains(new DateTime(Year, Month, d).DayOfWeek));
			return WeekDayinThisMonth.Count();
		}

        /// <summary>
        /// Counts every day from From to To inclusive, minus weekends, and half a day for 24.12 and
        /// 31.12. Example: Mon 23.12 to Tue 31.12 gives 9 - 2 - 0.5 - 0.5 = 6. The half days are
        /// matched on the date part only and are subtracted only on weekdays.
        /// </summary>
        public static decimal BusinessDaysInDateRange(DateTime From, DateTime To)
		{
            // Decimal is used so the half days on 24.12 and 31.12 add up exactly.
            decimal BusinessDays = 0;
			TimeSpan diff = To - From;
			// The loop compares full DateTime values, time included, and steps from From's time of
			// day. If To has an earlier time than From, the last calendar day is left out; for
			// example, 23.12 08:00 to 31.12 07:00 stops at 30.12. If To is before From, the result
			// is 0.
			for (DateTime day = From; day <= To; day = day.AddDays(1))
			{
                // Every day is counted first; a weekend day is taken back off below, so it nets to
                // zero.
                BusinessDays++;
				// The weekday test keeps a 24.12 that falls on a weekend from going below zero,
				// because that day already nets to zero.
				if (day.Date == new DateTime(day.Year, 12, 24) && day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
					BusinessDays -= Convert.ToDecimal(0.5);

				if (day.Date == new DateTime(day.Year, 12, 31) && day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                    BusinessDays -= Convert.ToDecimal(0.5);

				// Each weekend day undoes the increment above, so only Monday to Friday stays
				// counted.
				if (day.DayOfWeek == DayOfWeek.Saturday)
                    BusinessDays--;

				if (day.DayOfWeek == DayOfWeek.Sunday)
                    BusinessDays--;
			}

			return BusinessDays;
		}

		/// <summary>
		/// Finds the Monday on or before 1 January, then steps
		/// weekNum weeks. Returns Monday to Friday, the start without year and the end with a
		/// two-digit year.
		/// </summary>
		public static string CreateDateRangeOfWeek(int weekNum, int year)
		{
			DateTime startDate = new DateTime(year, 1, 1);
			// DayOfWeek runs from Sunday 0 to Saturday 6, and Monday is 1. Example: 1 January 2020
			// is a Wednesday, so the offset is 1 - 3 = -2, giving Monday 30.12.2019. If 1 January
			// is a Sunday, the offset is +1, which the next step turns into -6, so the start
			// always lies on or before 1 January.
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			// With the FirstDay rule 1 January is always week 1, so this always shifts the week to
			// zero-based.
			if (jan1Week <= 1)
				weekNum -= 1;

			// Example for week 2 of 2020: weekNum becomes 1, so fromDate is 30.12.2019 + 7 =
			// Monday 6.1.2020 and toDate is Friday 10.1.2020.
			DateTime fromDate = firstCalendarDayOfYear.AddDays(weekNum * 7);
			DateTime toDate = fromDate.AddDays(4);

			// ToShortDateString follows the current culture. Removing "." plus the four-digit year
			// only strips the year when the pattern ends in ".yyyy", for example de-DE
			// "06.01.2020" becomes "06.01", giving "06.01 - 10.1.20". The end date is assembled by
			// hand, without zero padding.
			string DateRange = (fromDate.ToShortDateString()).Replace("." + fromDate.Year.ToString(), "") + " - " +
				toDate.Day.ToString() + "." + toDate.Month.ToString() + "." + toDate.Year.ToString().Substring(2);

			return DateRange;
		}

		/// <summary>
		/// Returns five consecutive week numbers starting at the first weekday of the month;
		/// numbers past the last week of the year restart at 1.
		/// </summary>
		public static List<int> LoadWeeks(int Year, int Month)
		{
			var calcWeeks = new List<int>();

			// Uses the first day of the month; if it is a weekend, the next steps move it to the
			// Monday after.
			var BaseDateToUse = new DateTime(Year, Month, 1);
			// A month starting on a weekend begins at the following Monday.
			if (BaseDateToUse.DayOfWeek == DayOfWeek.Saturday)
				BaseDateToUse = BaseDateToUse.AddDays(2);

			if (BaseDateToUse.DayOfWeek == DayOfWeek.Sunday)
				BaseDateToUse = BaseDateToUse.AddDays(1);

			// Example: January 2022 starts on Saturday the 1st, so the base moves to Monday 3
			// January. That day is week 2 because week 1 ran from 27.12.2021 to 2.1.2022, so the
			// list becomes 2, 3, 4, 5, 6.
			int weekStart = CalculateCalendarWeek(BaseDateToUse);

			// The week number of 31 December in the base date's year is the highest number the
			// loop keeps as it is.
			int weekEnd = CalculateCalendarWeek(new DateTime(BaseDateToUse.Year, 12, 31));
			int nextWeek = 1;

			// Always runs five times, so the list always has five entries. Example for December
			// 2020: it starts in week 49, and 31.12.2020 is in week 53, giving 49 to 53.
			for (int i = weekStart; i <= weekStart + 4; i++)
			{
				if (i > 0 && i <= weekEnd)
				{
					calcWeeks.Add(i);
				}
				else
				{
					calcWeeks.Add(nextWeek);
					nextWeek++;
				}
			}

			return calcWeeks;
		}
		//this code below retrieves a list of days for the specified week
		public static List<DateTime> GetDatesInWeek(int weekNum, int year)
		{
			// Returns Monday to Friday of the given week, five dates, each at midnight.
			var Range = new List<DateTime>();

			DateTime startDate = new DateTime(year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			DateTime fromDate = firstCalendarDayOfYear.AddDays(weekNum * 7);
			DateTime toDate = fromDate.AddDays(4);

			// fromDate and toDate are both midnight values built from 1 January, so the Date
			// comparison includes Friday.
			for (DateTime day = fromDate; day.Date <= toDate.Date; day = day.AddDays(1))
				Range.Add(day);

			return Range;
		}


		//this code below retrieves a list of days for the specified week
		public static List<DateTime> GetDatesInFullWeek(int weekNum, int year)
		{
			// Same week start as GetDatesInWeek but covers Monday to Sunday, seven dates.
			var Range = new List<DateTime>();

			DateTime startDate = new DateTime(year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			DateTime fromDate = firstCalendarDayOfYear.AddDays(weekNum * 7);
			// Six days after Monday is the Sunday that ends the week.
			DateTime toDate = fromDate.AddDays(6);

			for (DateTime day = fromDate; day.Date <= toDate.Date; day = day.AddDays(1))
				Range.Add(day);

			return Range;
		}

		/// <summary>
		/// Lists every day from FromDate to ToDate inclusive, stepping from FromDate's time of day.
		/// It returns an empty list when FromDate is after ToDate.
		/// </summary>
		private static List<DateTime> GetDatesInWeek(DateTime FromDate, DateTime ToDate)
		{
			var Range = new List<DateTime>();
			for (DateTime day = FromDate; day <= ToDate; day = day.AddDays(1))
				Range.Add(day);

			return Range;
		}

		/// <summary>
		/// Returns the Friday of the week, not the Sunday, matching the five-day range of
		/// GetDatesInWeek.
		/// </summary>
		public static DateTime GetLastDayOfWeek(int weekNum, int year)
		{
			DateTime startDate = new DateTime(year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			DateTime fromDate = firstCalendarDayOfYear.AddDays(weekNum * 7);
			return fromDate.AddDays(4);
		}

		/// <summary>
		/// Returns the Monday that starts the given week; for week 1 this can lie in the previous
		/// year, such as 30.12.2019 for 2020.
		/// </summary>
		public static DateTime GetFirstDayOfWeek(int weekNum, int year)
		{
			DateTime startDate = new DateTime(year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			return firstCalendarDayOfYear.AddDays(weekNum * 7);
		}

		/// <summary>
		/// The week number comes from the invariant calendar while the shift uses the current
		/// culture's calendar; both use FirstDay and Monday.
		/// </summary>
		public static DateTime GetLastDayOfWeek(DateTime date)
		{
			// Example: Saturday 4.1.2020 is week 1, which becomes 0, giving Monday 30.12.2019 and
			// Friday 3.1.2020. A Saturday or Sunday therefore maps to the Friday before it.
			int weekNum = CalculateCalendarWeek(date);
			// Uses the date's own year, which matches the week number that CalculateCalendarWeek
			// computed for that same year.
			DateTime startDate = new DateTime(date.Year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			DateTime fromDate = firstCalendarDayOfYear.AddDays(weekNum * 7);
			return fromDate.AddDays(4);
		}

		public static DateTime GetFirstDayOfWeek(DateTime date)
		{
			// The time of day is dropped, because the result is built from 1 January at midnight.
			int weekNum = CalculateCalendarWeek(date);
			DateTime startDate = new DateTime(date.Year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				weekNum -= 1;

			return firstCalendarDayOfYear.AddDays(weekNum * 7);
		}

		/// <summary>
		/// Returns the first day of the month of the given date.
		/// </summary>
		public static DateTime GetFirstDayOfMonth(DateTime date)
		{
			return new DateTime(date.Year, date.Month, 1);
		}

		/// <summary>
		/// True only when the computed week start is a Monday in the given month and year.
		/// </summary>
		public static bool IsFirstMondayInCurrentMonth(int Week, int Month, int Year)
		{
			DateTime startDate = new DateTime(Year, 1, 1);
			int daysOffset = (int)DayOfWeek.Monday - (int)startDate.DayOfWeek;
			if (daysOffset > 0)
				daysOffset -= 7;
			DateTime firstCalendarDayOfYear = startDate.AddDays(daysOffset);
			//Checking Week

			var cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			var jan1Week = cal.GetWeekOfYear(startDate, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
			if (jan1Week <= 1)
				Week -= 1;

			// Example: Week 2, Month 1, Year 2020 gives Monday 6.1.2020 and returns true. Week 1
			// gives 30.12.2019, so the month test fails and it returns false. Week 1 can only be
			// true when 1 January is itself a Monday.
			DateTime firstOfWeek = firstCalendarDayOfYear.AddDays(Week * 7);

			if (firstOfWeek.DayOfWeek != DayOfWeek.Monday)
			{
				return false;
			}
			else
			{
				//Checking Month
				if (firstOfWeek.Month != Month)
				{
					return false;
				}
				else
				{
					//Checking Year
					if (firstOfWeek.Year != Year)
					{
						return false;
					}
					else
					{
						return true;
					}
				}
			}
		}

		/// <summary>
		/// Returns German month names; values outside 1 to 12 give an empty string.
		/// </summary>
		public static String ParseInt2Month(int p)
		{
			try
			{
				// Uses the same names as TheMonthNameOfYear(int).
				switch (p)
				{
					case 1:
						return "Januar";
					case 2:
						return "Februar";
					case 3:
						return "März";
					case 4:
						return "April";
					case 5:
						return "Mai";
					case 6:
						return "Juni";
					case 7:
						return "Juli";
					case 8:
						return "August";
					case 9:
						return "September";
					case 10:
						return "Oktober";
					case 11:
						return "November";
					case 12:
						return "Dezember";

					default:
						return string.Empty;
				}

			}
			catch
			{
				return string.Empty;
			}
		}

		public static DateTime? ParseString2Date(String date)
		{
			DateTime tmpDate;
			// DateTime.TryParse reads the text with the current culture, so "01.02.2020" is
			// February 1 under de-DE. Null input or text it cannot parse gives null instead of an
			// exception.
			if (DateTime.TryParse(date, out tmpDate))
			{
				return tmpDate;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gregorian leap rule: 2000 gives 29 days, 1900 gives 28. The range check never fires
		/// because DateTime.Month is always 1 to 12.
		/// </summary>
		public static int GetDaysInMonth(DateTime dateTime)
		{
			int month = dateTime.Month;
			int year = dateTime.Year;

			if (month < 1 || month > 12)
			{
				throw new ArgumentOutOfRangeException("month", month, "month must be between 1 and 12");
			}

			// Return result for September, April, June and November
			if (9 == month || 4 == month || 6 == month || 11 == month)
			{
				return 30;
			}
			// Feb is the complex one
			else if (2 == month)
			{
				// leap year
				if (0 == year % 4)
				{
					// every 400 years it is one, otherwise not every 100 years
					if (0 == year % 400)
					{
						return 29;
					}
					else if (0 == year % 100)
					{
						return 28;
					}
					else
						return 29;
				}
				// not a leap year
				else
					return 28;
			}
			// Month must be January, March, May, July, August, October or December
			else
				return 31;
		}

		/// <summary>
		/// Null means now; MinValue and MaxValue give an empty string. Output is month/day/year
		/// without zero padding.
		/// </summary>
		public static string ToEnglishDate(DateTime? Value)
		{
			// The null check comes first, so a null input formats the current local date instead
			// of returning an empty string.
			if (Value == null)
				Value = DateTime.Now;

			if (Value == DateTime.MinValue)
				return string.Empty;

			if (Value == DateTime.MaxValue)
				return string.Empty;

			if (Value.HasValue)
				return Value.Value.Month.ToString() + "/" + Value.Value.Day.ToString() + "/" + Value.Value.Year.ToString();

			return string.Empty;
		}

		/// <summary>
		/// Today's date with the given time, fields not zero-padded, e.g. 9:5:0.
		/// </summary>
		public static string ToEnglishTime(TimeSpan? Value)
		{
			if (Value == null)
				Value = new TimeSpan(0, 0, 0);

			if (Value.HasValue)
				return DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Year.ToString() + " " + Value.Value.Hours + ":" + Value.Value.Minutes + ":" + Value.Value.Seconds;

			return string.Empty;
		}

        /// <summary>
        /// Monday-first numbering 1 to 7, unlike the Sunday-zero DayOfWeek values.
        /// </summary>
        public static int TheDayOfWeek(this DateTime Today)
        {
            // Maps Monday to 1 and Sunday to 7, the same numbers TheDayNumberOfWeek returns and
            // TheDayNameOfWeek(int) expects.
            switch (Today.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                case DayOfWeek.Sunday:
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Uses the month of the given date and returns the same German names as ParseInt2Month.
        /// </summary>
        public static string TheMonthNameOfYear(this DateTime Today)
        {
            switch (Today.Month)
            {
                case 1:
                    return "Januar";
                case 2:
                    return "Februar";
                case 3:
                    return "März";
                case 4:
                    return "April";
                case 5:
                    return "Mai";
                case 6:
                    return "Juni";
                case 7:
                    return "Juli";
                case 8:
                    return "August";
                case 9:
                    return "September";
                case 10:
                    return "Oktober";
                case 11:
                    return "November";
                case 12:
                    return "Dezember";
                default:
                    return "";
            }
        }

        public static string TheMonthNameOfYear(int Today)
        {
            switch (Today)
            {
                case 1:
                    return "Januar";
                case 2:
                    return "Februar";
                case 3:
                    return "März";
                case 4:
                    return "April";
                case 5:
                    return "Mai";
                case 6:
                    return "Juni";
                case 7:
                    return "Juli";
                case 8:
                    return "August";
                case 9:
                    return "September";
                case 10:
                    return "Oktober";
                case 11:
                    return "November";
                case 12:
                    return "Dezember";
                default:
                    return "";
            }
        }
        /// <summary>
        /// March to July keep their full names without a dot; the other months are cut and end with
        /// a dot, e.g. "Sept.".
        /// </summary>
        public static string TheMonthNameOfYearShort(int Today)
        {
            switch (Today)
            {
                case 1:
                    return "Jan.";
                case 2:
                    return "Feb.";
                case 3:
                    return "März";
                case 4:
                    return "April";
                case 5:
                    return "Mai";
                case 6:
                    return "Juni";
                case 7:
                    return "Juli";
                case 8:
                    return "Aug.";
                case 9:
                    return "Sept.";
                case 10:
                    return "Okt.";
                case 11:
                    return "Nov.";
                case 12:
                    return "Dez.";
                default:
                    return "";
            }
        }

        public static string TheDayNameOfWeek(DateTime Today)
        {
            switch (Today.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "Montag";
                case DayOfWeek.Tuesday:
                    return "Dienstag";
                case DayOfWeek.Wednesday:
                    return "Mittwoch";
                case DayOfWeek.Thursday:
                    return "Donnerstag";
                case DayOfWeek.Friday:
                    return "Freitag";
                case DayOfWeek.Saturday:
                    return "Samstag";
                case DayOfWeek.Sunday:
                    return "Sonntag";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Two-letter German day abbreviations with a trailing dot, Monday to Sunday.
        /// </summary>
        public static string TheDayNameOfWeekShort(DateTime Today)
        {
            switch (Today.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "Mo.";
                case DayOfWeek.Tuesday:
                    return "Di.";
                case DayOfWeek.Wednesday:
                    return "Mi.";
                case DayOfWeek.Thursday:
                    return "Do.";
                case DayOfWeek.Friday:
                    return "Fr.";
                case DayOfWeek.Saturday:
                    return "Sa.";
                case DayOfWeek.Sunday:
                    return "So.";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same mapping as TheDayOfWeek, but called as a plain static method rather than as an
        /// extension.
        /// </summary>
        public static int TheDayNumberOfWeek(DateTime Today)
        {
            switch (Today.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                case DayOfWeek.Sunday:
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Takes the Monday-first number 1 to 7 from TheDayOfWeek; 0 or any other value gives an
        /// empty string.
        /// </summary>
        public static string TheDayNameOfWeek(int Today)
        {
            switch (Today)
            {
                case 1:
                    return "Montag";
                case 2:
                    return "Dienstag";
                case 3:
                    return "Mittwoch";
                case 4:
                    return "Donnerstag";
                case 5:
                    return "Freitag";
                case 6:
                    return "Samstag";
                case 7:
                    return "Sonntag";
                default:
                    return "";
            }
        }

        public static string ToDateString(DateTime Today)
        {
            // Example: Monday 6.1.2020 gives "Montag, 6, Januar 2020", with a comma after the day
            // and no dot.
            return TheDayNameOfWeek(Today) + ", " + Today.Day + ", " + ParseInt2Month(Today.Month) + " " + Today.Year;
        }

        /// <summary>
        /// True for a GUID that is set, false for Guid.Empty.
        /// </summary>
        public static bool Check4GUID(Guid guid)
        {
            return guid != Guid.Empty;
        }

        #endregion
    }
}
