using System;
using MeetingServiceShapes;
using System.Threading.Tasks;
using xJ7yEWXZFCqeriYe0va;
using fKn5gm6HdO0Aml4rhD7;
using YNbLiO2kEy6aMFj4XLM;
using AQXeBR6TLLHGXHJyQ6A;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using jbAeTipaKTZYnZvpvfv;
using GVuTPQrk4wx2A6pitHi;
using z5mPo6E81a1HT6M4Rvr;
using F2fpILr1oKc5CXRwkfU;
using App.Documents;
using System.Collections.Generic;

namespace MeetingClient
{
	internal interface IMeetingClient : IServiceBase, IDisposable
	{
		Task<IEnumerable<MeetingId>> GetMeetingsAsync();

		/// <summary>
		/// Overloads the name of the parameterless call but returns ParticipantList rather than
		/// meeting ids.
		/// </summary>
		Task<ParticipantList> GetMeetingsAsync(int maximumNumberOfResults);

		Task<ParticipantDetails> GetParticipantsAsync(long meetingId);

		Task<RecordingInfo> GetRecordingAsync(long meetingId);

		/// <summary>
		/// Builds the URL synchronously, without awaiting any remote call.
		/// </summary>
		Uri GetJoinUrl(long meetingId);

		/// <summary>
		/// Defaults to 960 by 320 when no size is passed, a width-to-height ratio of 3 to 1.
		/// </summary>
		Uri GetThumbnailUrl(MeetingId meeting, int width = 960, int height = 320);

		Task<IMeetingRecord> GetMeetingAsync(long id);

		/// <summary>
		/// The size is an int, so one upload can declare at most int.MaxValue.
		/// </summary>
		Task<FileUpload> UploadAttachmentAsync(long meetingId, ZendaRiaMimeType type, int size);

		Task AddAttachmentAsync(long meetingId, long participantId, string instanceId, AttachmentKind kind);

		Task<AttachmentResult> AddNoteAsync(long meetingId, DocumentInfo document);

		Task JoinMeetingAsync(long meetingId, long participantId);

		Task LeaveMeetingAsync(long meetingId, long participantId);
	}
}
