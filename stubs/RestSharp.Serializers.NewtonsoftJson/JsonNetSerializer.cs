// Stand-in for the RestSharp.Serializers.NewtonsoftJson package (not served here): JsonNetSerializer,
// the JSON serializer a RestClient takes through UseSerializer. It writes request bodies and reads
// responses with Newtonsoft.Json, fitted to RestSharp 108's IRestSerializer.
using System;
using Newtonsoft.Json;
using RestSharp.Serializers;

namespace RestSharp
{
    public class JsonNetSerializer : IRestSerializer, ISerializer, IDeserializer
    {
        private readonly JsonSerializerSettings _settings;

        public JsonNetSerializer() : this(new JsonSerializerSettings())
        {
        }

        public JsonNetSerializer(JsonSerializerSettings settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public ISerializer Serializer => this;

        public IDeserializer Deserializer => this;

        public string ContentType { get; set; } = Serializers.ContentType.Json;

        public string[] AcceptedContentTypes => Serializers.ContentType.JsonAccept;

        /// <summary>Any JSON media type, e.g. application/json or application/problem+json.</summary>
        public SupportsContentType SupportsContentType =>
            contentType => contentType != null && contentType.IndexOf("json", StringComparison.OrdinalIgnoreCase) >= 0;

        public DataFormat DataFormat => DataFormat.Json;

        /// <summary>The request body as JSON; null for no object.</summary>
        public string Serialize(object obj) => obj == null ? null : JsonConvert.SerializeObject(obj, _settings);

        public string Serialize(Parameter parameter) => Serialize(parameter.Value);

        /// <summary>The response's JSON content as T; default(T) when there is no content.</summary>
        public T Deserialize<T>(RestResponse response)
        {
            if (string.IsNullOrEmpty(response.Content))
                return default;
            return JsonConvert.DeserializeObject<T>(response.Content, _settings);
        }
    }
}
