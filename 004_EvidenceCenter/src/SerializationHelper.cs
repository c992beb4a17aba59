/*
 * Converts objects to and from XML text using XmlSerializer and DataContractSerializer.
 * SerializeToXml and DeserializeXmlObject build a fresh serializer on each call.
 * XmlSerializerCache keeps one serializer per type for each instance. SerializeToXmlWithTypes
 * draws from a shared static map keyed by type and ignored-member list, built with XmlIgnore
 * overrides from BuildAttributeOverrides. LoadWithFallback substitutes a caller-supplied default
 * for a null result.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Fennetor.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Concurrent;

public static class SerializationHelper
    {
        public class XmlSerializerCache
        {
            /// <summary>
            /// Filled lazily: the first DeserializeXml call for a type stores its serializer for
            /// reuse.
            /// </summary>
            private readonly IDictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

            public T DeserializeXml<T>(string xml)
            {
                XmlSerializer serializer;
                if (!serializers.TryGetValue(typeof(T), out serializer))
                    serializers.Add(typeof(T), serializer = new XmlSerializer(typeof(T)));
                using (var reader = new StringReader(xml))
                    return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16, so the written XML declaration names utf-16 as its
        /// encoding.
        /// </summary>
        public static string SerializeToXml<T>(T value)
        {
            string result;
            using (var stringWriter = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(stringWriter, value);

                result = stringWriter.ToString();
            }

            return result;
        }

        private static object DeserializeXmlObject(string xml, Type type)
        {
            // Null or empty input yields null rather than a parse error, and LoadWithFallback
            // replaces that null with its fallback value.
            if (string.IsNullOrEmpty(xml))
                return null;

            using (var textReader = new StringReader(xml))
            {
                var xmlSerializer = new XmlSerializer(type);
                return xmlSerializer.Deserialize(textReader);
            }
        }

        public static string SerializeToXmlWithTypes<T>(T value, IReadOnlyList<Tuple<Type, string>> ignoredMembers = null)
        {
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            // Mapping the empty prefix to the empty namespace stops the default xsi and xsd
            // declarations on the root element.
            var namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[1] { new XmlQualifiedName("", "") });

            using (var stringWriter = new StringWriter())
            {
                using (var writer = XmlWriter.Create(stringWriter, settings))
                {
                    // The overrides change the generated serializer, so it is kept per type and
                    // override list rather than in the per-type cache.
                    var serializer = SerializationHelper.GetOverrideSerializer(typeof(T), ignoredMembers);
                    serializer.Serialize(writer, value, namespaces);

                    return stringWriter.ToString();
                }
            }
        }

        private static readonly ConcurrentDictionary<string, XmlSerializer> overrideSerializers = new ConcurrentDictionary<string, XmlSerializer>();

        private static XmlSerializer GetOverrideSerializer(Type type, IReadOnlyList<Tuple<Type, string>> ignoredMembers)
        {
            // The key is the type's assembly-qualified name plus, for each ignored member, a
            // newline, its type's name, a newline and the member name. Reordered lists get
            // separate entries, while null and empty lists share one.
            var key = new StringBuilder(type.AssemblyQualifiedName);
            if (ignoredMembers != null)
                foreach (var item in ignoredMembers)
                    key.Append('\n').Append(item.Item1?.AssemblyQualifiedName).Append('\n').Append(item.Item2);
            return overrideSerializers.GetOrAdd(key.ToString(), _ => new XmlSerializer(type, BuildAttributeOverrides(ignoredMembers)));
        }

        public static XmlAttributeOverrides BuildAttributeOverrides(IEnumerable<Tuple<Type, string>> ignoredMembers)
        {
            if (ignoredMembers == null)
            {
                return null;
            }

            // A single XmlAttributes instance with XmlIgnore set is shared by every listed type
            // and member pair.
            var result = new XmlAttributeOverrides();

            var xmlAttributes = new XmlAttributes
            {
                XmlIgnore = true
            };

            foreach (var current in ignoredMembers)
            {
                result.Add(current.Item1, current.Item2, xmlAttributes);
            }
            return result;
        }

        /// <summary>
        /// fallback() is evaluated eagerly as the second argument, so it runs on every call, and
        /// again inside the lambda when that lambda runs and deserialization yields null.
        /// </summary>
        public static T LoadWithFallback<T>(string xml, Func<T> fallback) where T : class
            => SafeInvoker.Get<T>(
                () => (T)DeserializeXmlObject(xml, typeof(T)) ?? fallback(),
                fallback(),
                null,
                null);

        public static string SerializeDataContract(object value)
        {
            string text;
            using (var memoryStream = new MemoryStream())
            {
                using (var streamReader = new StreamReader(memoryStream))
                {
                    // Uses the runtime type of value, so a null value throws before anything is
                    // written.
                    var dataContractSerializer = new DataContractSerializer(value.GetType());
                    dataContractSerializer.WriteObject(memoryStream, value);
                    // Rewinding is required: after WriteObject the position is at the end, and
                    // ReadToEnd would return an empty string.
                    memoryStream.Position = 0L;
                    text = streamReader.ReadToEnd();
                }
            }
            return text;
        }

        public static object DeserializeDataContract(string text, Type type)
        {
            object result;
            using (var stream = new MemoryStream())
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
                // Rewound for the same reason as in SerializeDataContract, so ReadObject starts at
                // the first byte.
                stream.Position = 0L;
                var dataContractSerializer = new DataContractSerializer(type);
                result = dataContractSerializer.ReadObject(stream);
            }
            return result;
        }
    }
