/*
 * Host contract for one group session, with connection, activity and readiness flags, events for
 * connection and activity changes, and a title and identifier.
 */
using ZendaRiaGroups;
using System;

namespace ZendaRiaHosts
{
	internal interface IZendaRiaGroupHost
	{
		IZendaRiaGroupSession Group { get; }

		bool IsConnected { get; }

		bool IsActive { get; }

		bool IsReady { get; }

		event EventHandler ConnectionChanged;

		event EventHandler ActivityChanged;

		string Title { get; }

		string Identifier { get; }
	}
}
