/*
 * Reads the first number pair in SystemInfo.operatingSystem as a float version.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public class OperatingSystem {

  // 端末のバージョン取得
  public static float VersionNumber
  {
    get {
      Regex regex = new Regex(@"(\d+).(\d+)");
      Match match = regex.Match(SystemInfo.operatingSystem);
      // Invariant culture keeps the dot as decimal point; with no match the parse throws.
      return float.Parse(match.Value, CultureInfo.InvariantCulture);
    }
  }
}
