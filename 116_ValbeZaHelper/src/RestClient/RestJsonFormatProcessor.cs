/*
 * Plugs Json.NET into RestSharp as both the request serializer and the response deserializer, so
 * one object can serve a client in both directions while holding the content type, date format,
 * namespace and root element settings RestSharp expects.
 */
#region Using directives

using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    public sealed class RestJsonFormatProcessor : RestSharp.Serializers.ISerializer, RestSharp.Deserializers.IDeserializer
    {
        #region Variables

        private string _ContentType;
        private string _Namespace;
        private string _DateFormat;

        #endregion

        #region Properties

        /// <summary>
        /// Returns a new instance on every access, so settings changed on one Default result do not
        /// carry over to the next.
        /// </summary>
        public static RestJsonFormatProcessor Default { get { return new RestJsonFormatProcessor(); } }

        public string ContentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ContentType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ContentType = value;
            }
        }

        public string DateFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DateFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DateFormat = value;
            }
        }

        public string Namespace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Namespace;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Namespace = value;
            }
        }

        public string RootElement { get; set; }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize(object obj)
        {
            // Uses Json.NET's default settings, so names come from the object's JsonProperty
            // attributes or its member names.
            return JsonConvert.SerializeObject(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Deserialize<T>(RestSharp.IRestResponse response)
        {
            // Reads the raw response body as text; JSON properties with no matching member on T
            // are skipped rather than causing an error.
            return JsonConvert.DeserializeObject<T>(response.Content, new JsonSerializerSettings
            {
                MissingMemberHandling = MissingMemberHandling.Ignore
            });
        }

        #endregion
    }
}
