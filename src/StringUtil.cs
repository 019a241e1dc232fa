/// <summary>
/// String helpers: repeating a string and formatting a price with digit grouping.
/// </summary>
public class StringUtil {

  public static string Repeat(int count, string paddingString) {
    string target = string.Empty;
    for (int i = 0; i < count; ++i) {
      target += paddingString;
    }
    return target;
  }

  /// <summary>
  /// 金額表記
  /// </summary>
  /// <param name="value"></param>
  /// <returns></returns>
  public static string Price(long value) {
    // In an English culture, 1234567 gives "1,234,567" and 0 gives "0".
    return string.Format("{0:#,0}", value);
  }
}
