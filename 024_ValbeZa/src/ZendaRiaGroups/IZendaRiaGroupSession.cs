/*
 * Defines one group session, extending IZendaRiaGroup and IDisposable. It exposes the group's
 * descriptor, call, client manager, services, meeting and current participant, along with flags
 * for which parts (participants, questions, chat, calling) are enabled. It also bundles
 * participant lookup, activation, chat and question operations. Events report changes to
 * connection status, group data, participants, chat messages, questions and the call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static ValbeZa.Helper.GeoProvider;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Groups;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;
using ChatModels;
using MeetingParticipants;

namespace ZendaRiaGroups
{
	internal interface IZendaRiaGroupSession : IZendaRiaGroup, IDisposable
	{
		bool IsLightweightLoad { get; set; }

		string WindowTitle { get; }

		ZendaRiaGroupDescriptor Descriptor { get; }

		CallManager Call { get; }

		ClientManager Manager { get; }

		YardServices Services { get; }

		ZendaRiaConnectionStatus ConnectionStatus { get; }

		bool IsActive { get; }

		bool IsActivationStatusChangeAllowed { get; }

		bool IsParticipantsEnabled { get; }

		bool IsQuestionsEnabled { get; }

		bool IsChatEnabled { get; }

		bool IsCallingEnabled { get; }

		bool IsSendActionNotifications { get; }

		Meeting Meeting { get; }

		MeetingState MeetingStatus { get; }

		YardGroupType Type { get; }

		CurrentParticipant Me { get; }

		void Init();

		void InitWithMeeting(Meeting meeting);

		void InitMeeting(Meeting meeting);

		Task<IEnumerable<Language>> GetLanguagesAsync();

		IMeetingParticipant GetOwnerParticipant();

		IMeetingParticipant GetMyParticipant();

		IMeetingParticipant GetParticipant(long participantId);

		IEnumerable<IMeetingParticipant> GetParticipants();

		Task<Meeting> GetMeetingAsync(CancellationToken cancellationToken);

		Task ActivateAsync(CancellationToken cancellationToken);

		Task DeactivateAsync(CancellationToken cancellationToken);

		/// <summary>
		/// Optional defaults are compiled into each call site, so a caller that omits arguments
		/// passes kinds null, page 1 and pageSize 50 whatever the implementation declares. The
		/// token is nullable, so an omitted token arrives as null rather than
		/// CancellationToken.None.
		/// </summary>
		Task<ChatMessagePage> GetChatMessagesAsync(IEnumerable<ChatEntryKind> kinds = null, int page = 1, int pageSize = 50, CancellationToken? cancellationToken = null);

		Task TouchChatMessagesAsync(CancellationToken cancellationToken);

		/// <summary>
		/// Takes the text, attachments and related message directly, whereas SendChatMessageAsync
		/// below takes a prepared ChatMessageRequest.
		/// </summary>
		Task SentChatMessageAsync(string text, IList<ChatAttachment> attachments, ChatMessage relatedMessage, CancellationToken cancellationToken);

		Task EditChatMessageAsync(ChatMessage message, string text, CancellationToken cancellationToken);

		Task SendChatMessageAsync(ChatMessageRequest request, CancellationToken cancellationToken);

		Task DeleteChatMessageAsync(long messageId, CancellationToken cancellationToken);

		/// <summary>
		/// Unlike the chat calls, this and the other question operations take no cancellation
		/// token; an omitted pageSize is 100.
		/// </summary>
		Task<QuestionPage> GetQuestionsAsync(int page, int pageSize = 100);

		Task AskQuestionAsync(string text, ZendaRiaQuestionPrivacy privacy);

		Task WriteQuestionAnswerAsync(Question question, string answer, ZendaRiaQuestionPrivacy privacy);

		Task CancelQuestionAsync(Question question);

		string GetNotificationId();

		/// <summary>
		/// An event can only be raised inside its declaring type, so this method lets other code
		/// trigger ParticipantChanged through the interface.
		/// </summary>
		void FireParticipantChanged(IMeetingParticipant participant, ParticipantChangeKind changeKind);

		event EventHandler<ValbeZa.Plugins.EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;

		event EventHandler YardGroupDataChanged;

		event EventHandler<ParticipantChangedArgs> ParticipantChanged;

		event EventHandler<ValbeZa.Plugins.EventArgs<ChatMessage>> NewChatMessage;

		event EventHandler<ValbeZa.Plugins.EventArgs<ChatMessage>> UpdateChatMessage;

		event EventHandler<ValbeZa.Plugins.EventArgs<ChatMessage>> DeleteChatMessage;

		event EventHandler<ValbeZa.Plugins.EventArgs<Question>> QuestionAsked;

		event EventHandler<ValbeZa.Plugins.EventArgs<Question>> QuestionAnswered;

		event EventHandler CallChanged;
	}
}
