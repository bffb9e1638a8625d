/*
 * Builds RestSharp requests against a configured base address and sends them, turning name/value
 * lists and data models into URL segments, form or query parameters and query strings. Each Send
 * method builds a request with BuildRequest, then hands it to ExecuteRequestAsync. That method
 * reuses one cached client whose authenticator comes from GetSettingsAsync, and if the payload is
 * null and ShouldRetry allows it, it drops the client and tries once more. Transport errors and
 * non-2xx statuses become WebException. Two paging helpers gather items from a loader and keep one
 * item per Id, and a separate HttpWebRequest path with Basic auth returns raw response headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using ValbeZa.ZendaRia.ZendaRiaServices.Models;

using Newtonsoft.Json;

using RestSharp;


namespace ZendaRiaApi
{
  internal abstract partial class RestApiClientBase : IApiClient, IDisposable
  {
    /// <summary>
    /// Supplies BaseAddress for every URL and the ApiId/ApiKey pair used for the Basic header in
    /// CreateWebRequestAsync.
    /// </summary>
    private readonly ApiConfiguration configuration;
    /// <summary>
    /// Null until the first request, then shared by every later call; TryReauthenticateAsync sets
    /// it back to null so that a fresh client with a new authenticator is built.
    /// </summary>
    IRestClient restClient;
    /// <summary>
    /// Passed to every RestSharp call through GetCancellationToken; left unset it is the default
    /// token, which never cancels.
    /// </summary>
    CancellationToken cancellationToken;

    protected RestApiClientBase(ApiConfiguration configuration)
    {
      this.configuration = configuration;
    }

    public CancellationToken StopToken
    {
      get { return this.cancellationToken; }
      set { this.cancellationToken = value; }
    }

    protected ApiConfiguration GetConfiguration()
    {
      return this.configuration;
    }

    protected virtual string GetBaseUrl()
    {
      return this.GetConfiguration().BaseAddress;
    }

    /// <summary>
    /// Returning false means a null payload is never retried; a subclass overrides this to allow
    /// the single reauthenticated second attempt in ExecuteRequestAsync.
    /// </summary>
    protected virtual bool ShouldRetry()
    {
      return false;
    }

    #region Sub-Classes

    /// <summary>
    /// Carries one name and its string value for URL segments, request parameters or query
    /// parameters, depending on which list BuildRequest receives it in.
    /// </summary>
    protected class NameValuePair
    {
      public string Name { get; set; }

      public string Value { get; set; }

      public NameValuePair() { }

      public NameValuePair(string name, string value)
      {
        this.Name = name;
        this.Value = value;
      }

      public NameValuePair(string name, object value)
        : this(name, ConvertObjectToString(value)) { }

      /// <summary>
      /// DateTime values are written as day, month, year and 24-hour time with the invariant
      /// culture, so the text does not change with the thread's culture; any other type uses its
      /// own ToString.
      /// </summary>
      static string ConvertObjectToString(object value)
      {
        switch (value)
        {
          case DateTime date:
            return date.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
          default:
            return value.ToString();
        }
      }
    }

    #endregion

    #region Methods

    #region Protected

    protected Task<TResponse> SendGetAsync<TResponse>(
      string path,
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TResponse : ResponseModel
    {
      var request = this.BuildRequest(path, Method.GET, urlXmlParameters, bodyXmlParameters, queryParameters);

      return this.ExecuteRequestAsync<TResponse>(request);
    }

    /// <summary>
    /// Like SendGetAsync, but it also adds the model's fields as parameters, and the result is
    /// always typed as plain ResponseModel.
    /// </summary>
    protected Task<ResponseModel> SendGetWithBodyAsync<TModel>(
      string path,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.GET, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<ResponseModel>(request);
    }

    protected Task<TResponse> SendPostAsync<TResponse, TModel>(
      string path,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TResponse : ResponseModel
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.POST, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<TResponse>(request);
    }

    protected Task<ResponseModel> SendPutAsync<TModel>(
      string path,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.PUT, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<ResponseModel>(request);
    }

    protected Task<TResponse> SendDeleteAsync<TResponse, TModel>(
      string path,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TResponse : ResponseModel
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.DELETE, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<TResponse>(request);
    }

    /// <summary>
    /// Same request as SendPostAsync, but the model comes after the parameter lists and the
    /// response type is fixed to ResponseModel.
    /// </summary>
    protected Task<ResponseModel> SendPostWithBodyAsync<TModel>(
      string path,
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.POST, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<ResponseModel>(request);
    }

    /// <summary>
    /// Takes its arguments in the same order as SendPostWithBodyAsync, with the model after the
    /// parameter lists.
    /// </summary>
    protected Task<TResponse> SendPatchAsync<TResponse, TModel>(
      string path,
      IEnumerable<NameValuePair> urlXmlParameters = null,
      IEnumerable<NameValuePair> bodyXmlParameters = null,
      TModel model = default(TModel),
      IEnumerable<NameValuePair> queryParameters = null
      )
      where TResponse : ResponseModel
      where TModel : IDataModel
    {
      var request = this.BuildRequest(path, Method.PATCH, urlXmlParameters, bodyXmlParameters, queryParameters);
      AddModelParameters(request, model);

      return this.ExecuteRequestAsync<TResponse>(request);
    }
    #endregion

    #region Private

    /// <summary>
    /// The three lists go to separate RestSharp collections, so the order of the calls below does
    /// not change the result. A null list adds nothing.
    /// </summary>
    IRestRequest BuildRequest(
      string path,
      Method method,
      IEnumerable<NameValuePair> urlXmlParameters,
      IEnumerable<NameValuePair> bodyXmlParameters,
      IEnumerable<NameValuePair> queryXmlParameters)
    {
      var request = new RestRequest(path, method);

      ProcessUrlParameters(request, urlXmlParameters);
      ProcessBodyParameters(request, bodyXmlParameters);
      ProcessQueryXmlParameters(request, queryXmlParameters);

      return request;
    }

    /// <summary>
    /// AddParameter without a type adds a GetOrPost parameter, which RestSharp sends in the query
    /// string for GET and in the form body for other methods.
    /// </summary>
    static void ProcessBodyParameters(IRestRequest request, IEnumerable<NameValuePair> bodyXmlParameters)
    {
      if (bodyXmlParameters == null) return;

      foreach (var parameter in bodyXmlParameters)
      {
        request.AddParameter(parameter.Name, parameter.Value);
      }
    }

    /// <summary>
    /// Each pair fills a placeholder in the request path, so "items/{id}" with the pair ("id", "7")
    /// becomes "items/7".
    /// </summary>
    static void ProcessUrlParameters(IRestRequest request, IEnumerable<NameValuePair> urlXmlParameters)
    {
      if(urlXmlParameters == null) return;

      foreach (var parameter in urlXmlParameters)
      {
        request.AddUrlSegment(parameter.Name, parameter.Value);
      }
    }

    static void ProcessQueryXmlParameters(IRestRequest request, IEnumerable<NameValuePair> queryXmlParameters)
    {
      if (queryXmlParameters == null) return;

      foreach (var parameter in queryXmlParameters)
      {
        request.AddQueryParameter(parameter.Name, parameter.Value);
      }
    }

    /// <summary>
    /// A null model adds nothing. Each key of ToDictionary becomes a GetOrPost parameter, added
    /// after any body parameters already on the request.
    /// </summary>
    static void AddModelParameters<TModel>(IRestRequest request, TModel requestData) where TModel : IDataModel
    {
      if (requestData == null) return;

      IDictionary<string, string> dataDictionary = requestData.ToDictionary();

      foreach (var parameter in dataDictionary)
      {
        request.AddParameter(parameter.Key, parameter.Value);
      }
    }

    /// <summary>
    /// The authenticator is awaited before the client is cached, so if GetSettingsAsync throws,
    /// restClient stays null and the next call tries again.
    /// </summary>
    async Task<IRestClient> CreateRestClientAsync()
    {
      if (this.restClient != null)
      {
        return this.restClient;
      }

      var client = CreateClient<RestClient>(new Uri(this.GetBaseUrl()));
      client.Authenticator = await this.GetSettingsAsync().ConfigureAwait(false);

      this.restClient = client;

      return client;
    }
    #endregion

    #endregion

    /// <summary>
    /// Virtual so that a subclass can supply a different token than StopToken.
    /// </summary>
    protected virtual CancellationToken GetCancellationToken()
    {
      return this.StopToken;
    }

    /// <summary>
    /// Joins plain strings with no separator, so exactly one of the two parts must supply the slash
    /// between them.
    /// </summary>
    protected Uri BuildUri(string relativeSubPartOfUri)
    {
      return new Uri(this.GetBaseUrl() + relativeSubPartOfUri);
    }

    protected string GetEnumValueName(Enum enumItem)
    {
      // This produces JSON of the form {"Values":[{"ZendaRiaEnum":"<name>"}]}, using the enum
      // member's name rather than its numeric value.
      return JsonConvert.SerializeObject(new
      {
        Values = new[] { new { ZendaRiaEnum = enumItem.ToString() } }
      });
    }

    /// <summary>
    /// The Basic credential is "ApiId:ApiKey" encoded as ISO-8859-1 bytes, then Base64. The task is
    /// already completed because no asynchronous work happens here.
    /// </summary>
    private Task<WebRequest> CreateWebRequestAsync(Uri url)
    {
      var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

      httpWebRequest.ContentType = "application/x-www-form-urlencoded";

      string id = $"{this.GetConfiguration().ApiId}:{this.GetConfiguration().ApiKey}";

      string encoded = System.Convert.ToBase64String(System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(id));

      httpWebRequest.Headers.Set("Authorization", $"Basic {encoded}");

      return Task.FromResult<WebRequest>(httpWebRequest);
    }

    /// <summary>
    /// The body is copied only when outStream is given. The response is disposed on return, but its
    /// header collection is still returned.
    /// </summary>
    protected async Task<WebHeaderCollection> GetResponseHeadersAsync(Uri uri, Stream outStream)
    {
      WebRequest webRequest = await this.CreateWebRequestAsync(uri).ConfigureAwait(false);

      using (var response = await webRequest.GetResponseAsync().ConfigureAwait(false))
      {
        if (outStream != null)
        {
          await response.GetResponseStream().CopyToAsync(outStream).ConfigureAwait(false);
        }

        return response.Headers;
      }
    }

    /// <summary>
    /// isFirstTry limits reauthentication to one extra attempt: the recursive call passes false, so
    /// TryReauthenticateAsync refuses a second time.
    /// </summary>
    private async Task<TResponse> ExecuteRequestAsync<TResponse>(IRestRequest request, bool isFirstTry = true)
      where TResponse : ResponseModel
    {
      var restClient = await this.CreateRestClientAsync().ConfigureAwait(false);

      var restResponse = await restClient.ExecuteTaskAsync<TResponse>(request, this.GetCancellationToken()).ConfigureAwait(false);

      var responseData = restResponse.Data;

      // Runs before the error checks, so a transport failure that left Data null can still lead to
      // one retry when ShouldRetry allows it.
      if (await this.TryReauthenticateAsync(request, isFirstTry, responseData).ConfigureAwait(false))
      {
        return await this.ExecuteRequestAsync<TResponse>(request, false).ConfigureAwait(false);
      }

      if (restResponse.ErrorException != null)
      {
        throw new WebException(restResponse.ErrorMessage, restResponse.ErrorException);
      }

      // RestSharp reports HTTP status codes without throwing, so a 404 becomes "Request failed
      // with status code 404." here. Redirect statuses in the 3xx range are rejected too.
      if ((int)restResponse.StatusCode < 200 || (int)restResponse.StatusCode > 299)
      {
        throw new WebException($"Request failed with status code {(int)restResponse.StatusCode}.");
      }

      return responseData;
    }

    /// <summary>
    /// Returns true only on the first attempt, with null data, when ShouldRetry agrees. It then
    /// rebuilds the cached client so the retry uses a new authenticator.
    /// </summary>
    private async Task<bool> TryReauthenticateAsync<TResponse>(IRestRequest request, bool isFirstTry, TResponse responseData)
      where TResponse : ResponseModel
    {
      if (!isFirstTry || responseData != null || !this.ShouldRetry())
      {
        return false;
      }

      this.restClient = null;
      await this.CreateRestClientAsync().ConfigureAwait(false);

      return true;
    }

    /// <summary>
    /// Pages are numbered from 1. When an Id repeats, the first item seen is kept, and result.Count
    /// is read from the page just loaded.
    /// </summary>
    protected async Task<IEnumerable<TItem>> GetAllItemsAsync<TResponse, TCollection, TItem>(Func<int, Task<TResponse>> loader)
       where TResponse : ListBase<TCollection>, new()
       where TCollection : class, IEnumerable<TItem>
       where TItem : class, IZendaRiaModel, new()
    {
      int numberOfPage = 1;
      var resultComparerDictionary = new Dictionary<long, TItem>();

      while (true)
      {
        var result = await loader(numberOfPage).ConfigureAwait(false);

        foreach (var itemCollection in result.Object)
        {
          var itemAlreadyExisting = resultComparerDictionary.TryGetValue(itemCollection.Id, out var _);

          if (!itemAlreadyExisting)
          {
            resultComparerDictionary.Add(itemCollection.Id, itemCollection);
          }
        }

        numberOfPage++;

        // The loop stops once the number of distinct items collected reaches result.Count, or when
        // a page comes back empty. For example, with Count = 50 and 20 items per page, it ends
        // after page 3.
        if (resultComparerDictionary.Count >= result.Count || !result.Object.Any())
        {
          return resultComparerDictionary.Values;
        }
      }
    }

    /// <summary>
    /// The loader receives an offset rather than a page number. The offset counts every item
    /// received so far, duplicates included, so pages of 20 items ask for offsets 0, 20 and 40.
    /// </summary>
    protected async Task<IEnumerable<TItem>> GetAllItemsByIdAsync<TResponse, TCollection, TItem>(Func<int, Task<TResponse>> loader)
      where TResponse : ListBase<TCollection>, new()
      where TCollection : class, IEnumerable<TItem>
      where TItem : class, IZendaRiaModel, new()
    {
      var resultComparerDictionary = new Dictionary<long, TItem>();
      int count = 0;

      while (true)
      {
        var result = await loader(count).ConfigureAwait(false);

        // An empty page ends the loop too, as no later offset brings more items.
        if (!result.Object.Any())
        {
          return resultComparerDictionary.Values;
        }

        count += result.Object.Count();

        foreach (var itemCollection in result.Object)
        {
          var itemAlreadyExisting = resultComparerDictionary.TryGetValue(itemCollection.Id, out var _);

          if (itemAlreadyExisting)
          {
            continue;
          }

          resultComparerDictionary.Add(itemCollection.Id, itemCollection);

          // Returns as soon as the number of distinct items reaches the total reported by the
          // current page, even partway through that page.
          if (resultComparerDictionary.Count >= result.Count)
          {
            return resultComparerDictionary.Values;
          }
        }
      }
    }

    /// <summary>
    /// Creates the client through its parameterless constructor and sets only BaseUrl; the
    /// authenticator is set later by CreateRestClientAsync.
    /// </summary>
    internal static IRestClient CreateClient<TClient>(Uri uri) where TClient : IRestClient, new()
    {
      var client = new TClient { BaseUrl = uri };

      return client;
    }

    /// <summary>
    /// Follows the usual dispose pattern: GC.SuppressFinalize skips finalization, and this base
    /// class's Dispose(bool) releases nothing itself.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);

      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
  }
}
