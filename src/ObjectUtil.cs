/*
 * Copies, by reflection, the public instance fields and properties declared on one object's type
 * into same-named members of another object.
 */
using System.Reflection;
public class ObjectUtil {

  public static void CopyMemberVariable(object target, object value) {
    var valueType = value.GetType();
    var targetType = target.GetType();

    // DeclaredOnly leaves out the members that the value's type inherits.
    var valueMemberInfos = valueType.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    foreach (var valueMemberInfo in valueMemberInfos) {

      // Names the target lacks are skipped; methods and other member kinds pass this test but
      // match neither branch below.
      if (targetType.GetMember(valueMemberInfo.Name).Length == 0) continue;

      if (valueMemberInfo.MemberType == MemberTypes.Field) {
        FieldInfo field = targetType.GetField(valueMemberInfo.Name);
        field.SetValue(target, valueType.GetField(valueMemberInfo.Name).GetValue(value));
      }
      else if (valueMemberInfo.MemberType == MemberTypes.Property) {
        PropertyInfo prop = targetType.GetProperty(valueMemberInfo.Name);
        prop.SetValue(target, valueType.GetProperty(valueMemberInfo.Name).GetValue(value, null), null);
      }
    }
  }
}
