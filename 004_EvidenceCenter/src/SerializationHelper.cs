using System;
using System.Runtime.Serialization;
using System.Text;
using Fennetor.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Concurrent;

/// <summary>
/// Converts objects to and from XML or data-contract text; readers of stored text return null or a
/// fallback when the text is missing.
/// </summary>
public static class SerializationHelper
    {
        /// <summary>
        /// Keeps one XmlSerializer per type, so repeated reads of the same type reuse it. The
        /// dictionary has no locking, so one instance must not be shared across threads.
        /// </summary>
        public class XmlSerializerCache
        {
            private readonly IDictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

            public T DeserializeXml<T>(string A_0)
            {
                XmlSerializer serializer;
                // On a cache miss, the serializer is stored and assigned in the same statement, so
                // the cache is filled before the first read.
                if (!serializers.TryGetValue(typeof(T), out serializer))
                    serializers.Add(typeof(T), serializer = new XmlSerializer(typeof(T)));
                using (var reader = new StringReader(A_0))
                    return (T)serializer.Deserialize(reader);
            }
        }

        public static string SerializeToXml<T>(T A_0)
        {
            string result;
            using (var stringWriter = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(stringWriter, A_0);

                result = stringWriter.ToString();
            }

            return result;
        }

        private static object DeserializeXmlObject(string A_0, Type A_1)
        {
            // Null or empty text yields null instead of an XmlSerializer exception, so
            // LoadWithFallback can substitute its default.
            if (string.IsNullOrEmpty(A_0))
                return null;

            using (var textReader = new StringReader(A_0))
            {
                var xmlSerializer = new XmlSerializer(A_1);
                return xmlSerializer.Deserialize(textReader);
            }
        }

        public static string SerializeToXmlWithTypes<T>(T A_0, IReadOnlyList<Tuple<Type, string>> A_1 = null)
        {
            // The output has no XML declaration, and the empty prefix mapping removes the usual
            // xsi and xsd namespace attributes.
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            var namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[1] { new XmlQualifiedName("", "") });

            using (var stringWriter = new StringWriter())
            {
                using (var writer = XmlWriter.Create(stringWriter, settings))
                {
                    // The overrides change the generated serializer, so it is kept per type and
                    // override list rather than in the per-type cache.
                    var serializer = SerializationHelper.GetOverrideSerializer(typeof(T), A_1);
                    serializer.Serialize(writer, A_0, namespaces);

                    // The text is read while the writer is still open, so anything the writer has
                    // not yet flushed may be missing from the result.
                    return stringWriter.ToString();
                }
            }
        }

        private static readonly ConcurrentDictionary<string, XmlSerializer> overrideSerializers = new ConcurrentDictionary<string, XmlSerializer>();

        private static XmlSerializer GetOverrideSerializer(Type A_0, IReadOnlyList<Tuple<Type, string>> A_1)
        {
            var key = new StringBuilder(A_0.AssemblyQualifiedName);
            if (A_1 != null)
                foreach (var item in A_1)
                    key.Append('\n').Append(item.Item1?.AssemblyQualifiedName).Append('\n').Append(item.Item2);
            return overrideSerializers.GetOrAdd(key.ToString(), _ => new XmlSerializer(A_0, BuildAttributeOverrides(A_1)));
        }

        /// <summary>
        /// Each pair is a declaring type and a member name to skip. A null list gives null, which
        /// the serializer treats as no overrides.
        /// </summary>
        public static XmlAttributeOverrides BuildAttributeOverrides(IEnumerable<Tuple<Type, string>> A_0)
        {
            if (A_0 == null)
            {
                return null;
            }

            var result = new XmlAttributeOverrides();

            // A single XmlAttributes instance marked ignore is shared by every listed member.
            var xmlAttributes = new XmlAttributes
            {
                XmlIgnore = true
            };

            foreach (var current in A_0)
            {
                result.Add(current.Item1, current.Item2, xmlAttributes);
            }
            return result;
        }

        public static T LoadWithFallback<T>(string A_0, Func<T> A_1) where T : class
            => SafeInvoker.Get<T>(
                () => (T)DeserializeXmlObject(A_0, typeof(T)) ?? A_1(),
                A_1(),
                null,
                null);

        public static string SerializeDataContract(object A_0)
        {
            string text;
            using (var memoryStream = new MemoryStream())
            {
                using (var streamReader = new StreamReader(memoryStream))
                {
                    var dataContractSerializer = new DataContractSerializer(A_0.GetType());
                    dataContractSerializer.WriteObject(memoryStream, A_0);
                    // The stream must be rewound before reading, or ReadToEnd starts at the end
                    // and returns empty text.
                    memoryStream.Position = 0L;
                    text = streamReader.ReadToEnd();
                }
            }
            return text;
        }

        public static object DeserializeDataContract(string A_0, Type A_1)
        {
            object result;
            using (var stream = new MemoryStream())
            {
                // The text is encoded as UTF-8 before the data-contract serializer reads it.
                var bytes = Encoding.UTF8.GetBytes(A_0);
                stream.Write(bytes, 0, bytes.Length);
                stream.Position = 0L;
                var dataContractSerializer = new DataContractSerializer(A_1);
                result = dataContractSerializer.ReadObject(stream);
            }
            return result;
        }
    }
