/*
 * Holds one screener query (columns, filter parameters, an optional instrument list and paging
 * settings) together with the rows gathered for it, and runs its HTTP calls through an HttpClient
 * the caller passes in. RequestPagesAsync asks for page 1 and returns the raw body only when the
 * reply succeeds, otherwise null. RequestAsync fetches one numbered page and, on success, cuts the
 * body back to its last closing brace. ParametersToString, TakeParamToString and
 * GetColumnsSelector build the pieces of the query text and the column selectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.DataProcessing
{
	public sealed partial class Request
	{
		private readonly ICore _core;
		private readonly IList<Column> _columns;
		private readonly Uri _baseUri;
		private int _id = 0;
		private bool _addInstrumentToHeaders;
		private bool _cancel = false;
		private JObject _orderBySelector = null;
		private readonly FilterParametersSet _parameters;

		private IList<IInstrument> _instruments;

		private int _maxCount;
		private int? _pageSize;
		/// <summary>
		/// One row per entry, each row a list of cell values; both constructors start it empty and
		/// Data hands out this same list.
		/// </summary>
		private readonly IList<IList<object>> _data;

		/// <summary>
		/// This constructor leaves _instruments null, so ParametersToString emits only the filter
		/// parameters.
		/// </summary>
		public Request(ICore core, IList<Column> columns, FilterParametersSet parameters, string filter, Uri baseUri)
		{
			_core = core ?? throw new ArgumentNullException(nameof(core));
			_columns = columns ?? throw new ArgumentNullException(nameof(columns));
			_parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
			_baseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
			_data = new List<IList<object>>();
		}

		/// <summary>
		/// Instruments is not null-checked: null behaves like the other constructor, and a list
		/// restricts the query to those symbols.
		/// </summary>
		public Request(ICore core, IList<Column> columns, FilterParametersSet parameters, IList<IInstrument> instruments, Uri baseUri)
		{
			_core = core ?? throw new ArgumentNullException(nameof(core));
			_columns = columns ?? throw new ArgumentNullException(nameof(columns));
			_parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
			_baseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
			_instruments = instruments;
			_data = new List<IList<object>>();
		}

		public int Id
		{
			get => _id;
			set => _id = value;
		}

		public bool Canceled
		{
			get => _cancel;
			set => _cancel = value;
		}

		public bool AddInstrumentToHeaders
		{
			get => _addInstrumentToHeaders;
			set => _addInstrumentToHeaders = value;
		}

		public IList<Column> Columns { get { return _columns; } }

		public JObject OrderBySelector
		{
			get => _orderBySelector;
			set => _orderBySelector = value;
		}

		public FilterParametersSet Parameters { get { return _parameters; } }

		public IList<IInstrument> Instruments
		{
			get => _instruments;
			private set => _instruments = value;
		}

		public int MaxCount
		{
			get => _maxCount;
			set => _maxCount = value;
		}

		public int? PageSize
		{
			get => _pageSize;
			set => _pageSize = value;
		}

		public IList<IList<object>> Data { get { return _data; } }

		private void LogJson(string p)
		{
			System.Diagnostics.Trace.WriteLine("Json Request = " + p);
		}

		public async Task<string> RequestPagesAsync(HttpClient requester, CancellationToken cancellationToken = default)
		{
			if (requester == null)
			{
				throw new ArgumentNullException(nameof(requester));
			}

			// Cancellation is checked once, before the page-count request is sent.
			cancellationToken.ThrowIfCancellationRequested();

			(HttpResponseMessage responseMessage, string content) = await GetContentAsync(requester, 1, cancellationToken).ConfigureAwait(false);
			// An unauthorized or failed reply yields null, which the caller treats as a single page; that
			// page's request then returns the reply with its status.
			if (!responseMessage.IsSuccessStatusCode)
			{
				return null;
			}

			return content;
		}

		/// <summary>
		/// Unauthorized and failed replies are returned untrimmed with their status so the caller can tell
		/// them apart.
		/// </summary>
		public async Task<(string pageResult, HttpStatusCode statusCode)> RequestAsync(
			HttpClient requester, int currentPage, CancellationToken cancellationToken = default)
		{
			(HttpResponseMessage responseMessage, string content) = await GetContentAsync(requester, currentPage, cancellationToken).ConfigureAwait(false);

			// if unauthorized or failed, return.
			if (!responseMessage.IsSuccessStatusCode)
			{
				return (content, responseMessage.StatusCode);
			}

			// Keeps the body up to its last '}', for example {"a":1}]] becomes {"a":1}; a body
			// with no '}' is reduced to an empty string.
			content = content.TrimEnd(']');
			string lastChar = content.Length > 0 ? content.Substring(content.Length - 1) : string.Empty;
			while (lastChar != "}" && content.Length > 0)
			{
				content = content.Substring(0, content.Length - 1);
				lastChar = content.Length > 0 ? content.Substring(content.Length - 1) : string.Empty;
			}

			return (content, responseMessage.StatusCode);
		}

		private string ParametersToString()
		{
			string instrumentsQuery = null;
			
			if (_instruments != null)
			{
				// For symbols A and B this yields Symbol->in("A","B"), followed by a comma and the
				// parameters' OQL text.
				instrumentsQuery =	$"{nameof(IInstrument.Symbol)}->in({string.Join(",", _instruments.Select( i => $"\"{i.Symbol}\""))})";
				return $"{instrumentsQuery},{_parameters.ConvertToOqlRepresentations()}";
			}
			
			return _parameters.ConvertToOqlRepresentations();

		}

		private string TakeParamToString(int take)
		{
			// For take 50 this gives the take keyword, then "->", then 50.
			return $"{TakeParameter.OqlTakeParameter}->{take}";
		}

		/// <summary>
		/// Evaluated lazily, giving one selector per column in column order.
		/// </summary>
		private IEnumerable<JToken> GetColumnsSelector() => _columns.Select(c => c.Selector);
	}
}
