/*
 * Numeric helpers: random integers and percentage draws from one shared System.Random, truncation
 * to a number of decimals, and a fractional-part test.
 */
using System;

public class MathUtil {

  static Random random = new Random();

  public static int Random(int start, int range) {
    // The upper bound is exclusive, so Random(5, 3) returns 5, 6 or 7.
    return random.Next(start, start + range);
  }

  /// <summary>
  /// 抽選
  /// </summary>
  /// <returns></returns>
  public static bool DrawLots(int rate) {
    if (rate <= 0) return false;
    if (rate >= 100) return true;

    // Next(100) gives 0 to 99, so rate 30 is true for 30 of the 100 values.
    return random.Next(100) < rate;
  }

  /// <summary>
  /// 小数点以下切り捨て
  /// </summary>
  /// <param name="value"></param>
  /// <param name="digits"></param>
  /// <returns></returns>
  public static double Truncate(double value, int digits) {
    double coefficient = Math.Pow(10.0, digits);
    // Truncate(3.14159, 2) turns 314.159 into 314, then 3.14; negative values move toward zero.
    return Math.Truncate(value * coefficient) / coefficient;
  }

  public static bool IsDecimal(decimal value) {
    return value - Math.Floor(value) != 0;
  }
}
