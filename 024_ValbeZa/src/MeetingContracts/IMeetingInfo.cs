using ValbeZa.Plugins.ZendaRia.Models;
using MeetingDetailShapes;
using System;
using System.Collections.Generic;
using FokNQNpGsshqdGkT6nJ;
using KS4jD5Kfu21576JQC72;

namespace MeetingContracts
{
	internal interface IMeetingInfo
	{
		MeetingDetails Meeting { get; }

		/// <summary>
		/// Nullable, so a meeting can exist with no start time set.
		/// </summary>
		DateTime? GetStartTime();

		MeetingSchedule GetSchedule();

		MeetingRoom GetRoom();

		List<IZendaRiaProfile> Participants { get; }

		/// <summary>
		/// Identifies participants by a long id rather than by a profile object.
		/// </summary>
		bool HasParticipant(long participantId);

		bool CanJoin(long participantId);
	}
}
