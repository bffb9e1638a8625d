/*
 * Lists the kinds of chat entry; data-contract serialization writes CallEvent as call_event and
 * the other kinds by their member names.
 */
using System;
using System.Runtime.Serialization;

namespace ChatModels
{
	internal enum ChatEntryKind
	{
		Message,
		Action,
		[EnumMember(Value = "call_event")]
		CallEvent
	}
}
