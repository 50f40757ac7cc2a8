using System;
using System.Globalization;

namespace ZendaVik.PowerFlashPoint.LMSsupport
{
	/// <summary>
	/// Converts the author's MaxTimeAllowed, written as "hours:minutes:seconds" (fewer parts count from the
	/// seconds up, so "90" is 90 seconds and "5:00" five minutes; seconds may carry a fraction), into the time
	/// formats the LMS standards ask for.
	/// </summary>
	public static class SCORMHelper
	{
		/// <summary>
		/// SCORM 1.2 and AICC CMITimeSpan: HHHH:MM:SS.SS, e.g. "1:30:5" gives "01:30:05".
		/// </summary>
		public static string ConvertStringToCMITimeSpan(string time)
		{
			int hours, minutes;
			double seconds;
			ParseTime(time, out hours, out minutes, out seconds);
			string text = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + Math.Floor(seconds).ToString("00");
			double fraction = Math.Round(seconds - Math.Floor(seconds), 2);
			if (fraction > 0)
				text += fraction.ToString(".00", CultureInfo.InvariantCulture).TrimEnd('0');
			return text;
		}

		/// <summary>
		/// SCORM 2004 timeinterval (ISO 8601 duration), e.g. "1:30:5" gives "PT1H30M5S".
		/// </summary>
		public static string ConvertStringTo_timeInterval(string time)
		{
			int hours, minutes;
			double seconds;
			ParseTime(time, out hours, out minutes, out seconds);
			return "PT" + hours + "H" + minutes + "M" + Math.Round(seconds, 2).ToString(CultureInfo.InvariantCulture) + "S";
		}

		/// <summary>
		/// True when the time adds up to no time at all.
		/// </summary>
		public static bool IsTimeZero(string time)
		{
			int hours, minutes;
			double seconds;
			ParseTime(time, out hours, out minutes, out seconds);
			return hours == 0 && minutes == 0 && seconds == 0;
		}

		private static void ParseTime(string time, out int hours, out int minutes, out double seconds)
		{
			string[] parts = time.Trim().Split(':');
			Array.Reverse(parts);
			seconds = parts.Length > 0 && parts[0].Trim() != "" ? double.Parse(parts[0], CultureInfo.InvariantCulture) : 0;
			minutes = parts.Length > 1 && parts[1].Trim() != "" ? int.Parse(parts[1]) : 0;
			hours = parts.Length > 2 && parts[2].Trim() != "" ? int.Parse(parts[2]) : 0;
			// Seconds and minutes past 59 carry over, so "90" gives 00:01:30.
			minutes += (int)(seconds / 60);
			seconds -= 60 * (int)(seconds / 60);
			hours += minutes / 60;
			minutes %= 60;
		}
	}
}
