/*
 * Declares a disposable meeting API session that lists upcoming meetings, either all at once or
 * one page at a time. It fetches recordings, webinar and meeting details, and builds stream and
 * thumbnail URLs synchronously. It also downloads media, adds comments, uploads attachments, and
 * joins or leaves meetings for a user id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ValbeZa.Plugins.ZendaRia.MimeTypes;


namespace MeetingServices;

internal interface IMeetingService : ApiSessions.IApiSession, IDisposable
{
    public Task<IEnumerable<MeetingListings.MeetingListing>> GetUpcomingMeetingsAsync();
    /// <summary>
    /// This overload takes a page number and returns a single page instead of the whole sequence.
    /// </summary>
    public Task<MeetingPages.MeetingPage> GetUpcomingMeetingsAsync(int page);
    public Task<Recordings.RecordingList> GetRecordingsAsync(long meetingId);
    public Task<SessionModels.SessionInfo> GetWebinarAsync(long webinarId);
    public Uri GetStreamUrl(long meetingId);
    /// <summary>
    /// Width and height default to 960 by 320, a 3:1 ratio, when the caller leaves them out.
    /// </summary>
    public Uri GetThumbnailUrl(MeetingListings.MeetingListing meeting, int width = 960, int height = 320);
    public Task<MeetingDetailsModels.MeetingDetails> GetMeetingAsync(long meetingId);
    public Task<Downloads.AttachmentDownloadResult> GetMediaAsync(long meetingId, ZendaRiaMimeType type, int attachmentDescriptionId);
    public Task AddCommentAsync(long meetingId, long attachmentId, string name, CommentOptions.AttachmentDescriptionOptions options);
    public Task<Uploads.AttachmentUploadResult> UploadAttachmentAsync(long meetingId, FileModels.ZendaRiaFileBaseModel model);
    public Task JoinMeetingAsync(long meetingId, long userId);
    public Task LeaveMeetingAsync(long meetingId, long userId);
}
