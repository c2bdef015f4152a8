// Stand-in for Telerik UI for Blazor: reading and writing model members by name.
using System.Globalization;
using System.Reflection;

namespace Telerik.Blazor.Components;

internal static class Reflect
{
    const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

    public static PropertyInfo Prop(object obj, string name) =>
        obj == null || string.IsNullOrEmpty(name) ? null : obj.GetType().GetProperty(name, Flags);

    public static object Get(object obj, string name) => Prop(obj, name)?.GetValue(obj);

    public static void Set(object obj, string name, object value)
    {
        var p = Prop(obj, name);
        p?.SetValue(obj, To(value, p.PropertyType));
    }

    // Converts between related types (bool/bool?, long/int, text to number or date); empty text gives the default.
    public static object To(object value, Type type)
    {
        var u = Nullable.GetUnderlyingType(type) ?? type;
        if (value == null || (value is string s && s.Length == 0 && u != typeof(string)))
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
        if (u.IsInstanceOfType(value)) return value;
        if (u.IsEnum) return Enum.Parse(u, value.ToString());
        if (u == typeof(bool) && value is string b) return b is "on" or "true" or "True";
        return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
    }

    public static object Copy(object obj) =>
        typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(obj, null);

    public static bool IsNumber(Type t)
    {
        t = Nullable.GetUnderlyingType(t) ?? t;
        return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
            || t == typeof(decimal) || t == typeof(double) || t == typeof(float);
    }

    // Text of a value for an <input>: invariant numbers, ISO dates.
    public static string Text(object value) => value switch
    {
        null => "",
        DateTime d => d.ToString("yyyy-MM-dd"),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };
}
