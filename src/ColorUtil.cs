using UnityEngine;

/// <summary>
/// カラー・ユーティリティ.
/// </summary>
public class ColorUtil {

  /// <summary>
  /// White with zero alpha, usable as a fade target with no colour shift.
  /// </summary>
  public static Color TransparentWite = new Color(1.0f, 1.0f, 1.0f, 0);

  /// <summary>
  /// 生成する.
  /// </summary>
  /// <param name="color">Color.</param>
  public static Color Create(int color) {
    // Reads 0xRRGGBB; alpha defaults to 1. Example: 0xFF8000 gives r 1, g about 0.502, b 0.
    return new Color(
      (color >> 16 & 0xff) / 255.0f,
      (color >> 8 & 0xff) / 255.0f,
      (color & 0xff) / 255.0f);
  }

  /// <summary>
  /// 生成する.
  /// </summary>
  /// <param name="color">Color.</param>
  public static Color Create(uint color, int alpha) {
    // Alpha is given as 0–255; only its low byte is used, so 256 becomes 0.
    return new Color(
      (color >> 16 & 0xff) / 255.0f,
      (color >> 8 & 0xff) / 255.0f,
      (color & 0xff) / 255.0f,
      (alpha & 0xff) / 255.0f);
  }

  /// <summary>
  /// 生成する.
  /// </summary>
  /// <param name="color">Color.</param>
  public static Color Create(uint color, float alpha) {
    // Alpha is taken as a 0–1 value and used unchanged.
    return new Color(
      (color >> 16 & 0xff) / 255.0f,
      (color >> 8 & 0xff) / 255.0f,
      (color & 0xff) / 255.0f,
      alpha);
  }

  /// <summary>
  /// 複製する.
  /// </summary>
  /// <returns>The clone.</returns>
  /// <param name="color">Color.</param>
  public static Color Clone(Color color) {
    return new Color(
      color.r,
      color.g,
      color.b,
      color.a);
  }

  /// <summary>
  /// 複製する.
  /// </summary>
  /// <returns>The clone.</returns>
  /// <param name="color">Color.</param>
  public static Color Clone(Color color, float a) {
    // Keeps the colour channels and replaces only alpha.
    return new Color(
      color.r,
      color.g,
      color.b,
      a);
  }
}
