/*
 * Groups the types for fetching a page and turning it into a typed result. HtmlParser keeps an
 * ICore and an HttpClient. Its one public generic method is backed by private helpers that return
 * DownloadResult values, each holding a body and its encoding. ParseHtmlRequest carries a URL,
 * HTML text, encoding and ResponseFormat into parsing, and ParseHtmlBaseResponse<T> gives callers
 * a header row, data rows, paging state and an error text. PatientWebClient is a WebClient with a
 * Timeout property, and SocialNetworkSharingSettings stores one source string per social network
 * for XML serialization.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using CsvHelper;
using CsvHelper.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Implements IDisposable alongside its HttpClient field, so an instance should be disposed
    /// once the caller is done with it.
    /// </summary>
    public class HtmlParser : IDisposable
    {
        /// <summary>
        /// Both fields are readonly, so the constructor is the only place they can be assigned and
        /// they cannot be swapped later.
        /// </summary>
        private readonly ICore core;
        private readonly HttpClient httpClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlParser(ICore core)
        {
        }

        /// <summary>
        /// The constraint limits TResponse to IParseHtmlResponse types. The token defaults to
        /// CancellationToken.None, so callers that never cancel can leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<TResponse> DownloadAndParseHtmlAsync<TResponse>(Uri requestUri, ResponseFormat responseFormat, CancellationToken cancellationToken = default(CancellationToken)) where TResponse : IParseHtmlResponse
        {
            return default(Task<TResponse>);
        }

        /// <summary>
        /// Takes a ParseHtmlRequest that is already built, which keeps parsing apart from
        /// downloading. It shares the IParseHtmlResponse constraint with the public entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<TResponse> ParseHtmlAsync<TResponse>(ParseHtmlRequest parseRequest, CancellationToken cancellationToken) where TResponse : IParseHtmlResponse
        {
            return default(Task<TResponse>);
        }

        /// <summary>
        /// Starts from a bare Uri, while the two readers below take a prepared HttpRequestMessage.
        /// All three hand back a DownloadResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<DownloadResult> DownloadContentAsync(Uri requestUri, CancellationToken cancellationToken)
        {
            return default(Task<DownloadResult>);
        }

        /// <summary>
        /// Has the same signature as ReadEncodedResponseAsync, so a change to how one reads a
        /// response body may need matching work in the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<DownloadResult> ReadResponseAsync(HttpRequestMessage requestMessage, CancellationToken cancellationToken)
        {
            return default(Task<DownloadResult>);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<DownloadResult> ReadEncodedResponseAsync(HttpRequestMessage requestMessage, CancellationToken cancellationToken)
        {
            return default(Task<DownloadResult>);
        }

        /// <summary>
        /// [MethodImpl(NoInlining)] on this and every other member stops the JIT from inlining it,
        /// so each call keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        /// <summary>
        /// Immutable pair of body text and encoding name: both fields are readonly and can be set
        /// only in the constructor.
        /// </summary>
        private class DownloadResult
        {
            private readonly string content;
            private readonly string contentEncoding;

            /// <summary>
            /// The encoding argument is optional and defaults to an empty string rather than null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DownloadResult(string content, string contentEncoding = "")
            {
            }

            public string Content
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return default(string);
                }
            }

            public string ContentEncoding
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return default(string);
                }
            }
        }
    }

    /// <summary>
    /// Base for parse results in which T is the type of one data row. The fields cover a header
    /// row, the rows themselves, paging state and an error text.
    /// </summary>
    public abstract class ParseHtmlBaseResponse<T> : IParseHtmlResponse
    {
        private string[] header;
        private T[] data;
        private bool hasMore;
        /// <summary>
        /// Paging state: NextPageUri and TotalPages sit next to HasMore, so a caller can request
        /// further pages.
        /// </summary>
        private Uri nextPageUri;
        private int totalPages;
        private string errorMessage;

        public string[] Header
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string[]);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public T[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(T[]);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool HasMore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Uri NextPageUri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Uri);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public int TotalPages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Has no setter, unlike the other properties, so it cannot be assigned from outside.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public string ErrorMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ParseHtmlBaseResponse()
        {
        }
    }

    /// <summary>
    /// Closes T as string[], so Data becomes string[][]: one array of cell strings per row, e.g.
    /// two rows of three cells is a 2-by-3 jagged array.
    /// </summary>
    public class ParseHtmlCsvResponse : ParseHtmlBaseResponse<string[]>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParseHtmlCsvResponse()
        {
        }
    }

    /// <summary>
    /// Input to ParseHtmlAsync: the source URL, the HTML already fetched, its encoding name and the
    /// format the result should take.
    /// </summary>
    public class ParseHtmlRequest
    {
        private Uri resourceUrl;
        private string contentHtml;
        private string contentEncoding;
        private ResponseFormat responseFormat;

        public Uri ResourceUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Uri);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ContentHtml
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ContentEncoding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public ResponseFormat ResponseFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return responseFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParseHtmlRequest()
        {
        }
    }

    /// <summary>
    /// WebClient subclass that adds a Timeout property next to the usual WebClient settings.
    /// </summary>
    public class PatientWebClient : WebClient
    {
        private TimeSpan timeout;

        public TimeSpan Timeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeout;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PatientWebClient(TimeSpan time)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PatientWebClient()
        {
        }

        /// <summary>
        /// WebClient calls GetWebRequest to create the request for each operation, so code in this
        /// override runs for every download the client makes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override WebRequest GetWebRequest(Uri uri)
        {
            return default(WebRequest);
        }
    }

    /// <summary>
    /// [Serializable] plus [XmlElement] on each property lets XmlSerializer write every network's
    /// value as its own child element.
    /// </summary>
    [Serializable]
    public class SocialNetworkSharingSettings : SettingsBase, ISharingSettings
    {
        private string zendaRiaLastSharingSources;
        private string twitterLastSharingSources;
        private string facebookLastSharingSources;

        [XmlElement]
        public string ZendaRiaLastSharingSources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [XmlElement]
        public string TwitterLastSharingSources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [XmlElement]
        public string FacebookLastSharingSources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Pairs with SetLastSharingSources: both take a network name, so callers need not pick one
        /// of the three properties themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLastSharingSources(string name)
        {
            return default(string);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLastSharingSources(string name, string channels)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SocialNetworkSharingSettings()
        {
        }
    }
}
