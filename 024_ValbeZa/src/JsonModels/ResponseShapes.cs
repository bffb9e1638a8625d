// The bases and item shapes the community's replies, posts and accounts are written against, which stand
// nowhere else: the envelopes are the service's reply with its payload under "data" (DataResponse<T>).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Json
{
    /// <summary>
    /// Base of the models the community reads and writes as JSON.
    /// </summary>
    internal abstract class JsonModelBase : ModelBase
    {
    }
}

/// <summary>
/// A request body the community sends.
/// </summary>
internal interface IDataModel
{
}

namespace ApiResponses
{
    internal class ApiResponse<T> : DataResponses.DataResponse<T> where T : class
    {
    }
}

namespace AbrSQ53wunu7atGUKIs
{
    internal class Envelope<T> : DataResponses.DataResponse<T> where T : class
    {
    }
}

/// <summary>
/// A reply listing items of one kind under "data".
/// </summary>
internal class ResourceBase<T> : DataResponses.DataResponse<List<T>> where T : class
{
}

namespace k4PwUVIfXn39MxsSZUY
{
    internal class ResourceBase<T> : global::ResourceBase<T> where T : class
    {
    }
}

namespace gOtx9wC99AHjOO1XRSj
{
    internal class ResponseBase : Responses.PagedResponse
    {
    }
}

namespace M7OjbeilI4jcEdkoJYY
{
    /// <summary>
    /// A post in a page of posts (PostList).
    /// </summary>
    internal class PostResponse : ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}

namespace yrGScabKPI759NBJ3Nw
{
    internal class TagEntry : Yi22nJYkiuLsmyhnXHb.QuestionOwner, ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
    }
}

namespace sKtaIkUVGsQVmtwsdty
{
    internal class hSArkGUk3u2As4ltCPv : Yi22nJYkiuLsmyhnXHb.QuestionOwner
    {
    }
}

namespace YUDolPikrdHnJfmrdks
{
    internal class PostOwner : Yi22nJYkiuLsmyhnXHb.QuestionOwner
    {
    }
}

namespace wyu7KADqru4eNBe0rpm
{
    /// <summary>
    /// Where a post is placed.
    /// </summary>
    internal class AccountInfo : xtIie7G9pS0CbwiBogV.ConversationPlace
    {
    }
}

namespace qGPBSAxU3nY1L2Jv7Zg
{
    internal class ProviderInfo : fRjdG8FsTi3PxGmRBA4.Document
    {
    }
}

namespace X1GJjmevqQAvtu9REqd
{
    internal abstract class iLBwyIe5MZiUsvmZu5B : ModelBase
    {
    }
}

namespace RkkOC3cFWIwRXLsrMyq
{
    internal enum sNiZx9cApUberEwrjQH
    {
        Text,
        Photo,
        Document,
        Video
    }
}

namespace iJbl1Ch9FkhEyM4fPPp
{
    internal abstract class MessageBase : ModelBase
    {
    }
}

namespace drtM8jeveAKcXkXJY9h
{
    internal abstract class StatisticsBase : ModelBase
    {
    }
}

namespace oCLbEqhTT0gjZpL6FjM
{
    internal class Account : ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("statistics")]
        public App.Accounts.Models.AccountStatistics Statistics { get; set; }
    }
}

namespace App.Documents
{
    /// <summary>
    /// A document's content, kept beside its JSON (DocumentInfo.Document).
    /// </summary>
    internal class DocumentData
    {
        public string Name { get; set; }

        public byte[] Content { get; set; }
    }
}

namespace rBcoeZShEncONQqlu5A { }
namespace BO6FhHdrCCtiTMKm6ZC { }
namespace MCq5iTJOPbL0uZv3ay9 { }
