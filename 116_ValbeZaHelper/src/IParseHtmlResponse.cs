/*
 * Exposes a paged result's header, paging state, next-page URI, error text and count.
 */
using System;

namespace ValbeZa.Helper
{
    public interface IParseHtmlResponse
    {
        string[] Header { get; set; }
        bool HasMore { get; }
        Uri NextPageUri { get; }
        int TotalPages { get; }
        string ErrorMessage { get; }
        int Count { get; }
    }
}
