/*
 * Picks a random point inside a Rect, each axis drawn by Unity's float Random.Range between the
 * rect's edges.
 */
using UnityEngine;

namespace Generic.Util {
  public class RectUtil {

    /// <summary>
    /// 矩形内のランダムな位置を取得する
    /// </summary>
    /// <returns>The position.</returns>
    /// <param name="rect">Rect.</param>
    public static Vector2 RandomPosition(Rect rect) {
      return new Vector2(
        Random.Range(rect.x, rect.x + rect.width),
        Random.Range(rect.y, rect.y + rect.height)
        );
    }
  }
}
