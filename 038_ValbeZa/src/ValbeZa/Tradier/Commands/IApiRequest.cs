using System.Collections.Generic;
using System.Net.Http;

namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// API reguest data structure.
    /// </summary>
    public interface IApiRequest
    {
        /// <summary>
        /// The HTTP method used by the request.
        /// </summary>
        HttpMethod Method { get; }

        /// <summary>
        /// Route of the API endpoint.
        /// </summary>
        string Route { get; }

        /// <summary>
        /// The body of the request in its final form. This is typically formatted and encoded in the
        /// <see cref="Init"/> method which allows the request to inject additional query parameters to the request via
        /// the attributes.
        /// </summary>
        string Query { get; }

        /// <summary>
        /// The query attributes containing data that will be sent to the API with the request.
        /// </summary>
        IDictionary<string, string> QueryParameters { get; }

        /// <summary>
        /// The type of the endpoint. This can either explicitely inform the API client which endpoint to send a request
        /// to or leave it up to the API client to define endpoints per environment. Useful when a request must be sent to a
        /// specific enviroment or not doing so would result in an error (such as executing a real trade on the sandbox
        /// endpoint).
        /// </summary>
        EndpointType EndpointType { get; }

        /// <summary>
        /// The type of request.
        /// </summary>
        RequestKind Kind { get; }

        /// <summary>
        /// True for a request that needs no account (public market data).
        /// </summary>
        bool IsPublic { get; }

        /// <summary>
        /// Body/query initialization method.
        /// </summary>
        void Init();

        /// <summary>
        /// Parses a response message and constructs an <see cref="IApiResponse"/> for use.
        /// </summary>
        /// <param name="rawResponse">Response message from the API.</param>
        /// <returns>Object that follows the <see cref="IApiResponse"/> interface and contains the data receieved from
        /// the API.</returns>
        IApiResponse ParseResponse(RawResponse rawResponse);
    }

    /// <summary>
    /// API request data structure.
    /// </summary>
    /// <remarks>
    /// Implementation of non-generic version <see cref="IApiRequest"/>.
    /// </remarks>
    /// <typeparam name="TResponse">Type of resposne object returned from the API.</typeparam>
    public interface IApiRequest<TResponse> : IApiRequest
    {
        /// <summary>
        /// Generates an object following the <see cref="IApiResponse"/> interface given the response message from the
        /// API.
        /// </summary>
        /// <param name="rawResponse">Response message from the API.</param>
        /// <returns>Object that follows the <see cref="IApiResponse"/> interface and contains the data receieved from
        /// the API.</returns>
        TResponse GetResponse(RawResponse rawResponse);
    }

    /// <summary>
    /// Data structure for an API response object.
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// The request that generated the response.
        /// </summary>
        IApiRequest Request { get; }

        /// <summary>
        /// Indicates whether or not the request encountered an error.
        /// </summary>
        bool HasError { get; }

        /// <summary>
        /// The error message returned by the API (if any).
        /// </summary>
        string ErrorMessage { get; }
    }
}
