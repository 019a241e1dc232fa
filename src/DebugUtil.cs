using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;


public class DebugUtil {

  /// <summary>
  /// The objects being dumped, outermost first, so a back-reference is named instead of entered.
  /// </summary>
  private static List<object> dumping = new List<object>();

  public static void Dump(object o) {
    String text = Dump(o, string.Empty, string.Empty);
    Debug.Log(text);
  }

  /// <summary>
  /// Builds text recursively; space grows by four spaces per nesting level.
  /// </summary>
  private static string Dump(object obj, string space, string text) {

    Type type = obj.GetType();
    if (dumping.Exists(o => ReferenceEquals(o, obj))) {
      return text + space + type.Name + " { ... }\n";
    }
    dumping.Add(obj);
    BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    FieldInfo[] fields = type.GetFields(f);
    text += space + type.Name + " {\n";

    foreach (FieldInfo field in fields)
    {
      // Primitives (a char or ulong holds a field of its own type) and strings are printed as
      // values; every other field is logged and dumped recursively.
      if (!field.FieldType.IsPrimitive
        && field.FieldType != typeof(string)) {

        Debug.Log(field.Name);
        Debug.Log(field.FieldType);
        Debug.Log(field.GetValue(obj));

        // Null fields are printed as null instead of recursed into.
        if (field.GetValue(obj) == null) {
          text += space + "    " + field.Name + " => null \n";
        } else {
          // Only a field declared exactly as IList stops the loop, ending output for the remaining
          // fields of this object.
          if (field.FieldType == typeof(System.Collections.IList)) {
            break;
          } else {
            text += space + "    " + field.Name + " => \n";
            text = Dump(field.GetValue(obj), space + "    ", text);
          }
        }
      } else {
        text += space + "    " + field.Name + " => " + field.GetValue(obj) + "\n";
      }
    }
    text += space + "}\n";
    dumping.RemoveAt(dumping.Count - 1);
    return text;
  }
}
