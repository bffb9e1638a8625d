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

namespace ResourceEnvelopes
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

namespace ResourceModels
{
    internal class ResourceBase<T> : global::ResourceBase<T> where T : class
    {
    }
}

namespace ResponseModels
{
    internal class ResponseBase : Responses.PagedResponse
    {
    }
}

namespace PostResponses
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

namespace TagEntries
{
    internal class TagEntry : QuestionOwners.QuestionOwner, ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
    }
}

namespace OwnerInfos
{
    internal class OwnerInfo : QuestionOwners.QuestionOwner
    {
    }
}

namespace PostOwners
{
    internal class PostOwner : QuestionOwners.QuestionOwner
    {
    }
}

namespace AccountInfos
{
    /// <summary>
    /// Where a post is placed.
    /// </summary>
    internal class AccountInfo : ConversationPlaces.ConversationPlace
    {
    }
}

namespace ProviderInfos
{
    internal class ProviderInfo : ChatDocuments.Document
    {
    }
}

namespace PostBlockBases
{
    internal abstract class PostBlockBase : ModelBase
    {
    }
}

namespace PostBlockTypes
{
    internal enum PostBlockType
    {
        Text,
        Photo,
        Document,
        Video
    }
}

namespace MessageBases
{
    internal abstract class MessageBase : ModelBase
    {
    }
}

namespace StatisticsBases
{
    internal abstract class StatisticsBase : ModelBase
    {
    }
}

namespace AccountShapes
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
