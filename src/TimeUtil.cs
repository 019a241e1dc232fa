/*
 * Time helpers: minutes:seconds text, a same-day check, and conversion of Unix seconds in both
 * directions.
 */
using System;

public class TimeUtil {

  static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
  const string FORMAT_MINUTE_SECOND = "{0}:{1}";

  public static string SecondToString(int value) {

    int minutes = value / 60;
    int seconds = value % 60;

    // 125 gives "02:05"; minutes do not wrap into hours, so 3600 gives "60:00".
    return string.Format(FORMAT_MINUTE_SECOND, minutes.ToString("D2"), seconds.ToString("D2"));
  }

  public static bool IsToday(DateTime dateTime) {
    // Compares local now with the given date's fields as they stand, without converting its kind.
    DateTime now = DateTime.Now;
    return (now.Year == dateTime.Year
      && now.Month == dateTime.Month
      && now.Day == dateTime.Day);
  }

  public static long ToUnitxTime(DateTime dateTime) {
    double seconds = (dateTime.ToUniversalTime() - UnixEpoch).TotalSeconds;
    // The cast drops any fractional seconds.
    return (long)seconds;
  }

  public static DateTime ToDate(long unixTime) {
    return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
  }
}
