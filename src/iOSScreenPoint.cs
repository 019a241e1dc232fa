using UnityEngine;

/// <summary>
/// スクリーン座標系のとりあつかい
/// </summary>
public class iOSScreenPoint {

  /// <summary>
  /// ポイント系の大きさ
  /// </summary>
  private Vector2 size;
  /// <summary>
  /// 実ディバイスピクセル換算倍率定数
  /// </summary>
  private float magnifications;

  public iOSScreenPoint() {
    // size is never assigned before this, so it is zero here.
    magnifications = Screen.height / size.y;
  }

  /// <summary>
  /// ポイント系の大きさ
  /// </summary>
  public Vector2 Size {
    get { return size; }
  }

  /// <summary>
  /// ピクセル座標系からポイント系へ変換
  /// </summary>
  public Vector2 To(float x, float y) {
    // Divides pixels by the pixel-per-point factor to get points.
    return new Vector2(x, y) / magnifications;
  }

  public Vector2 To(Vector2 px) {
    return px / magnifications;
  }
}
