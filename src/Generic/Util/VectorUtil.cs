/*
 * Vector helpers: copying, direction and angle between two points, mirroring on x, and the length
 * of a polyline path.
 */
#region using.
using UnityEngine;
using System.Collections.Generic;
#endregion

namespace Generic.Util {

  public class VectorUtil {

    public static Vector3 Copy(Vector3 vector) {
      return new Vector3(vector.x, vector.y, vector.z);
    }

    public static Vector3 GetTargetDirection(Vector3 from, Vector3 target) {
      // Not normalized: its length is the distance between the two points.
      return target - from;
    }

    /// <summary>
    /// 点と点の角度を取得する.
    /// </summary>
    /// <returns>回転角度</returns>
    /// <param name="from">始点</param>
    /// <param name="target">終点</param>
    public static float GetVector2Angle(Vector2 from, Vector2 target) {
      var baseVector = new Vector2(1, 0);
      var relativePos = target - from;
      // Vector2.Angle is unsigned, from 0 to 180 degrees off the +x axis, so targets (1,1) and
      // (1,-1) from the origin both give 45.
      return Vector2.Angle(baseVector, relativePos);
    }

    /// <summary>
    /// Xを反転する
    /// </summary>
    /// <returns>The x.</returns>
    /// <param name="value">Value.</param>
    public static Vector2 ReverseX(Vector2 value) {
      return new Vector2(-value.x, value.y);
    }

    public static float Distance(List<Vector3> path) {
      
      var distance = 0.0f;

      if (path.Count <= 1) {
        return 0.0f;
      }

      for (int i = 0, size = path.Count; i < size - 1; i++) {
        // Sums the segment lengths, so (0,0,0), (3,4,0), (3,4,2) gives 5 + 2 = 7.
        distance += Vector3.Distance(path[i], path[i + 1]);
      }

      return distance;
    }
  }
}
