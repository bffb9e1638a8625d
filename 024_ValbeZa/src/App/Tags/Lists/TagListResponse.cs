/*
 * Types an API response whose payload is a list of ChatMessage items.
 */
using System.Collections.Generic;
using MCq5iTJOPbL0uZv3ay9;
using ApiResponses;
using ChatMessage = ChatMessages.ChatMessage;

namespace App.Tags.Lists
{
	internal class TagListResponse : ApiResponse<List<ChatMessage>> { }
}
