/*
 * Declares an empty ScreenUtil class in the Generic.Util namespace.
 */
using UnityEngine;

namespace Generic.Util {
  public class ScreenUtil {
  }
}
