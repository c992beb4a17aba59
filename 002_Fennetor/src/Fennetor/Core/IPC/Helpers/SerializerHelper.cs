/*
 * Finds protobuf-net Serializer methods by reflection and closes them over a runtime type, so
 * callers can serialize or deserialize objects whose type is known only as a Type value. Each of
 * the three lookups takes the first public method on ProtoBuf.Serializer with a given name and
 * parameter count, then calls MakeGenericMethod with the type. Each returns true with the closed
 * method. Each returns false with a null method when the type is null, when nothing matches, or
 * when reflection throws, for example when the match is not generic or the type breaks its
 * constraints.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Fennetor.Core.IPC.Helpers
{
    public static class SerializerHelper
    {
        public static bool GetDeSerializerForType(Type type, out MethodInfo method)
        {
            if (type == null)
            {
                method = null;
                return false;
            }

            try
            {
                // When several overloads share this name and parameter count, the first one
                // GetMethods returns is taken, and reflection does not guarantee that order.
                var methodInfo = typeof(ProtoBuf.Serializer).GetMethods()
                    .Where(m =>
                    {
                        var parameters = m.GetParameters();
                        return m.Name.Equals("DeserializeWithLengthPrefix") && parameters.Count() == 2;
                    })
                    .FirstOrDefault();

                if (methodInfo == null)
                {
                    method = null;
                    return false;
                }

                method = methodInfo.MakeGenericMethod(type);
                return true;
            }
            catch
            {
                method = null;
                return false;
            }
        }

        internal static bool GetDeSerializeExactForType(Type type, out MethodInfo method)
        {
            if (type == null)
            {
                method = null;
                return false;
            }

            try
            {
                // Same lookup as above, but for the one-parameter Deserialize.
                var methodInfo = typeof(ProtoBuf.Serializer).GetMethods()
                    .Where(m =>
                    {
                        var parameters = m.GetParameters();
                        return m.Name.Equals("Deserialize") && parameters.Count() == 1;
                    })
                    .FirstOrDefault();

                if (methodInfo == null)
                {
                    method = null;
                    return false;
                }

                method = methodInfo.MakeGenericMethod(type);
                return true;
            }
            catch
            {
                method = null;
                return false;
            }
        }

        public static bool GetSerializerForType(Type type, out MethodInfo method)
        {
            if (type == null)
            {
                method = null;
                return false;
            }

            try
            {
                // Matches the three-parameter SerializeWithLengthPrefix; the caller supplies those
                // arguments when invoking the closed method.
                var methodInfo = typeof(ProtoBuf.Serializer).GetMethods()
                    .Where(m =>
                    {
                        var parameters = m.GetParameters();
                        return m.Name.Equals("SerializeWithLengthPrefix") && parameters.Count() == 3;
                    })
                    .FirstOrDefault();

                if (methodInfo == null)
                {
                    method = null;
                    return false;
                }

                method = methodInfo.MakeGenericMethod(type);
                return true;
            }
            catch
            {
                method = null;
                return false;
            }
        }
    }
}
