/*
 * Caches reflection results per type, so properties, fields and their custom attributes are read
 * from the runtime once and then served from static dictionaries. The member lists from
 * GetPropertyAttributeMap and GetFieldAttributeMap feed two kinds of derived cache: per-attribute
 * member maps and name indexes. Typed views are rebuilt from those maps on each call. Attributes
 * on the type itself are cached separately, keyed first by the inspected type and then by the
 * attribute type. Each generic wrapper substitutes typeof(T) and delegates to its Type-taking
 * counterpart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class ReflectionCache
{
    /// <summary>
    /// Holds each type's instance properties, public and non-public, as MemberInfo. This list is
    /// the source for both the property attribute map and the property name index.
    /// </summary>
    private static Dictionary<Type, List<MemberInfo>> propertyCache;
    /// <summary>
    /// Property name index per type, built from propertyCache on the first FindPropertyByName call
    /// for that type.
    /// </summary>
    private static Dictionary<Type, Dictionary<string, MemberInfo>> propertyNameCache;
    /// <summary>
    /// Class-level attributes: the outer key is the inspected type and the inner key is the
    /// requested attribute type.
    /// </summary>
    private static Dictionary<Type, Dictionary<Type, List<Attribute>>> attributeCache;
    /// <summary>
    /// The outer key is the inspected type and the middle key is the attribute type. The inner map
    /// holds only properties that carry at least one such attribute. fieldAttributeCache has the
    /// same shape for fields.
    /// </summary>
    private static Dictionary<Type, Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>> propertyAttributeCache;
    private static Dictionary<Type, List<MemberInfo>> fieldCache;
    private static Dictionary<Type, Dictionary<string, MemberInfo>> fieldNameCache;
    private static Dictionary<Type, Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>> fieldAttributeCache;

    /// <summary>
    /// All seven dictionaries exist before any public member runs, so GetOrAdd is never handed an
    /// uninitialised map.
    /// </summary>
    static ReflectionCache() {
        propertyCache = new Dictionary<Type, List<MemberInfo>>();
        propertyNameCache = new Dictionary<Type, Dictionary<string, MemberInfo>>();
        attributeCache = new Dictionary<Type, Dictionary<Type, List<Attribute>>>();
        propertyAttributeCache = new Dictionary<Type, Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>>();
        fieldCache = new Dictionary<Type, List<MemberInfo>>();
        fieldNameCache = new Dictionary<Type, Dictionary<string, MemberInfo>>();
        fieldAttributeCache = new Dictionary<Type, Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>>();
    }
    /// <summary>
    /// The class constraint applies only to this wrapper; GetPropertyAttributeMap itself accepts
    /// any Type, including value types.
    /// </summary>
    public static System.Collections.Generic.List<System.Reflection.MemberInfo> GetPropertyAttributeMapOf<T>() where T : class {
        return GetPropertyAttributeMap(typeof(T));
    }

    public static System.Collections.Generic.List<System.Reflection.MemberInfo> GetPropertyAttributeMap(Type type) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        // The factory lambda defers the GetProperties call to GetOrAdd. Instance together with
        // Public and NonPublic includes private properties but leaves static ones out.
        return DictionaryExtensions.GetOrAdd(propertyCache, type, () => type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OfType<MemberInfo>().ToList());
    }

    public static System.Collections.Generic.List<System.Reflection.MemberInfo> GetFieldAttributeMapOf<T>() where T : class {
        return GetFieldAttributeMap(typeof(T));
    }

    public static System.Collections.Generic.List<System.Reflection.MemberInfo> GetFieldAttributeMap(Type type) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        // Uses the same binding flags as the property list, so static fields are excluded here
        // too.
        return DictionaryExtensions.GetOrAdd(fieldCache, type, () => type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OfType<MemberInfo>().ToList());
    }

    public static IEnumerable<TAttribute> GetAttributesOf<T, TAttribute>() where T : class where TAttribute : Attribute {
        return GetAttributes<TAttribute>(typeof(T));
    }

    /// <summary>
    /// OfType turns the cached untyped list into a lazily filtered sequence of TAttribute.
    /// </summary>
    public static IEnumerable<TAttribute> GetAttributes<TAttribute>(Type type) where TAttribute : Attribute {
        return GetAttributeList(type, typeof(TAttribute)).OfType<TAttribute>();
    }

    public static List<Attribute> GetAttributeList(Type type, Type attributeType) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        Guard.ThrowIfFalse<ArgumentNullException>(attributeType != null);
        // Two-level lookup: an empty inner dictionary is created for the type first, then filled
        // per attribute type. Passing inherit as true lets GetCustomAttributes also return
        // attributes declared on base classes.
        return DictionaryExtensions.GetOrAdd(DictionaryExtensions.GetOrAdd(attributeCache, type, () => new Dictionary<Type, List<Attribute>>()), attributeType, () => type.GetCustomAttributes(attributeType, true).OfType<Attribute>().ToList());
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<TAttribute>> GetPropertyAttributeMapOf<T, TAttribute>() where T : class where TAttribute : Attribute {
        return GetPropertyAttributeMap<TAttribute>(typeof(T));
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<TAttribute>> GetPropertyAttributeMap<TAttribute>(Type type) where TAttribute : Attribute {
        // A new dictionary is built on every call from the cached untyped map, so callers get
        // typed lists without touching the cache. For example, a property tagged twice with
        // TAttribute maps to a list of two.
        return (from entry in GetPropertyAttributeMapFor(type, typeof(TAttribute)) select entry).ToDictionary(entry => entry.Key, entry => entry.Value.OfType<TAttribute>().ToList());
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<Attribute>> GetPropertyAttributeMapFor(Type type, Type attributeType) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        Guard.ThrowIfFalse<ArgumentNullException>(attributeType != null);
        // Each property from GetPropertyAttributeMap is paired with its matching attributes, and
        // the Where drops pairs whose list is empty. A type with no annotated properties therefore
        // caches an empty map.
        return DictionaryExtensions.GetOrAdd(DictionaryExtensions.GetOrAdd(propertyAttributeCache, type, () => new Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>()), attributeType, () => ((from member in GetPropertyAttributeMap(type)
                                                                                                                         select new Pair<MemberInfo, List
                                                                                                                         <Attribute>>(member, member.GetCustomAttributes(attributeType, true).OfType<Attribute>().ToList())).Where(entry => entry.Second.Any()).ToDictionary(entry => entry.First, entry => entry.Second)));
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<TAttribute>> GetFieldAttributeMapOf<T, TAttribute>() where T : class where TAttribute : Attribute {
        return GetFieldAttributeMap<TAttribute>(typeof(T));
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<TAttribute>> GetFieldAttributeMap<TAttribute>(Type type) where TAttribute : Attribute {
        return (from entry in GetFieldAttributeMapFor(type, typeof(TAttribute)) select entry).ToDictionary(entry => entry.Key, entry => entry.Value.OfType<TAttribute>().ToList());
    }

    public static Dictionary<MemberInfo, System.Collections.Generic.List<Attribute>> GetFieldAttributeMapFor(Type type, Type attributeType) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        Guard.ThrowIfFalse<ArgumentNullException>(attributeType != null);
        // Mirrors the property version but starts from the field list and stores its result in
        // fieldAttributeCache.
        return DictionaryExtensions.GetOrAdd(DictionaryExtensions.GetOrAdd(fieldAttributeCache, type, () => new Dictionary<Type, Dictionary<MemberInfo, List<Attribute>>>()), attributeType, () => ((from member in GetFieldAttributeMap(type)
                                                                                                                         select new Pair<MemberInfo, List
                                                                                                                         <Attribute>>(member, member.GetCustomAttributes(attributeType, true).OfType<Attribute>().ToList())).Where(entry => entry.Second.Any()).ToDictionary(entry => entry.First, entry => entry.Second)));
    }

    public static System.Reflection.MemberInfo FindProperty<T>(string name) {
        return FindPropertyByName(typeof(T), name);
    }

    public static System.Reflection.MemberInfo FindPropertyByName(Type type, string name) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        // An empty name fails the same check as a null one, so the index is never queried with an
        // empty key.
        Guard.ThrowIfFalse<ArgumentNullException>(!string.IsNullOrEmpty(name));
        // The index is keyed by member name using the default case-sensitive string comparison.
        // ToDictionary throws on duplicate keys, so a type with two properties of one name, such
        // as overloaded indexers named Item, fails while the index is being built. A name that is
        // absent is handled by GetValueOrDefault instead of the dictionary indexer.
        return DictionaryExtensions.GetValueOrDefault(DictionaryExtensions.GetOrAdd(propertyNameCache, type, () => (from member in GetPropertyAttributeMap(type)
                                       select member).ToDictionary(member => member.Name, member => member)), name);
    }

    public static System.Reflection.MemberInfo FindField<T>(string name) {
        return FindFieldByName(typeof(T), name);
    }

    public static System.Reflection.MemberInfo FindFieldByName(Type type, string name) {
        Guard.ThrowIfFalse<ArgumentNullException>(type != null);
        Guard.ThrowIfFalse<ArgumentNullException>(!string.IsNullOrEmpty(name));
        // Built from the field list, so a property name finds nothing here unless a field has the
        // same name.
        return DictionaryExtensions.GetValueOrDefault(DictionaryExtensions.GetOrAdd(fieldNameCache, type, () => (from member in GetFieldAttributeMap(type)
                                       select member).ToDictionary(member => member.Name, member => member)), name);
    }
}
