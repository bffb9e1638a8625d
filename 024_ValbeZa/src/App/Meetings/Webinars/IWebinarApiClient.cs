/*
 * Declares a disposable, asynchronous API client for webinars: listing pages by listing type,
 * reading details, recording, preview, summary, participants and the linked meeting, registering
 * and cancelling registration, starting and updating a webinar, and returning webinar and
 * thumbnail URIs directly rather than as tasks.
 */
using System;
using System.Threading.Tasks;
using WebinarPages;

namespace App.Meetings.Webinars
{    
    internal interface IWebinarApiClient : ApiClientBases.IApiClientBase, IDisposable
    {       
        /// <summary>
        /// Listing starts at page 1 and the filter defaults to null.
        /// </summary>
        Task<WebinarPage> GetWebinars(ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaWebinarsListingType listingType, bool? filter = null, int page = 1);
        Task<WebinarDetailsResponses.WebinarDetailsResponse> GetWebinarDetails(long webinarId);
        Task<global::Collections.EntityList> GetWebinarRecording(long webinarId);
        Task<MeetingResponses.MeetingResponse> GetMeetingAsync(long meetingId);
        Uri GetWebinarUri(long webinarId);
        /// <summary>
        /// Thumbnail dimensions default to 960 by 480.
        /// </summary>
        Uri GetThumbnailUri(global::Webinars.Webinar webinar, int width = 960, int height = 480);
        Task<WebinarSummaries.WebinarSummary> GetWebinarPreview(long webinarId);
        Task<WebinarSummaries.WebinarSummary> GetWebinarSummary(long webinarId);
        Task RegisterWebinar(long webinarId);
        Task CancelWebinarRegistration(long webinarId);
        Task StartWebinar(long webinarId);
        Task<WebinarUpdateResults.WebinarUpdateResult> UpdateWebinar(long webinarId, WebinarUpdates.WebinarUpdate update);
        Task<ParticipantPages.ParticipantPage> GetWebinarParticipants(long webinarId, ParticipantQueries.ParticipantQuery query);
    }
}
