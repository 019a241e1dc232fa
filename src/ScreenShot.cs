/*
 * Takes one screenshot at a time by adding a ScreenCapture component to the main camera. It holds
 * the capture statically until Clear and calls the caller's callback once, when the capture is
 * done.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// スクリーンショットクラス.
/// </summary>
public class ScreenShot {

  // メンバ.
  private static ScreenCapture screenCapture;
  private static UnityAction callback;

  // プロパティ.
  /// <summary>
  /// スクリーンショット.
  /// </summary>
  public static Texture2D Texture {
    // Valid only between Save and Clear; after Clear, screenCapture is null.
    get { return screenCapture.Texture; }
  }

  /// <summary>
  /// 破棄.
  /// </summary>
  public static void Clear() {
    if (screenCapture != null) {
      screenCapture.Destroy();
      screenCapture = null;
    }

    callback = null;
  }

  /// <summary>
  /// 保存する.
  /// </summary>
  /// <param name="callback">Callback.</param>
  public static void Save(UnityAction callback) {

    // 破棄.
    Clear();
    ScreenShot.callback = callback;

    // Camera.main must exist when Save is called.
    screenCapture = Camera.main.gameObject.AddComponent<ScreenCapture>();
    screenCapture.Take(OnCaptureComplete);
  }

  static void OnCaptureComplete() {
    callback();
    callback = null;
  }
}
