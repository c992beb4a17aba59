/*
 * Reads a reflected field's or property's declared type, or assigns a value to it on a target
 * object; any other member kind throws NotSupportedException.
 */
using System;
using System.Reflection;

public static class MemberInfoExtensions
{
    public static Type GetMemberType(this MemberInfo member)
    {
        Guard.ThrowIfFalse<ArgumentNullException>(member != null);
        MemberTypes memberType = member.MemberType;
        if (memberType == MemberTypes.Field)
        {
            return ((FieldInfo)member).FieldType;
        }
        if (memberType == MemberTypes.Property)
        {
            return ((PropertyInfo)member).PropertyType;
        }
        throw new NotSupportedException();
    }

    public static void SetMemberValue(this MemberInfo member, object target, object value)
    {
        Guard.ThrowIfFalse<ArgumentNullException>(member != null);
        MemberTypes memberType = member.MemberType;
        if (memberType == MemberTypes.Field)
        {
            ((FieldInfo)member).SetValue(target, value);
            return;
        }
        if (memberType == MemberTypes.Property)
        {
            ((PropertyInfo)member).SetValue(target, value, null);
            return;
        }
        throw new NotSupportedException();
    }
}
