using System;
using System.Threading.Tasks;
using YKnqphZ83huESEJl4KM;

namespace App.Meetings.Webinars
{    
    internal interface IWebinarApiClient : tkX5hhCcvxbXeFyMDd8.teu207C1rPJJ1reIY6V, IDisposable
    {       
        /// <summary>
        /// Page numbering starts at 1; a null filter leaves the listing unfiltered by that flag.
        /// </summary>
        Task<t167NyZjU97PvkOqwlF> GetWebinars(ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaWebinarsListingType listingType, bool? filter = null, int page = 1);
        Task<DgZ7oIZwYUAeF4w4uJs.cALHxGZt9D5s7BRqLj0> GetWebinarDetails(long webinarId);
        Task<global::Collections.EntityList> GetWebinarRecording(long webinarId);
        Task<Nq386LOeSehTbV1PDs6.kox1yOOKuKSJ3lPgE0F> GetMeetingAsync(long meetingId);
        Uri GetWebinarUri(long webinarId);
        /// <summary>
        /// Default thumbnail size is 960 by 480, a two-to-one aspect ratio.
        /// </summary>
        Uri GetThumbnailUri(global::Webinars.Webinar webinar, int width = 960, int height = 480);
        /// <summary>
        /// Preview and summary return the same type, so callers can treat either result alike.
        /// </summary>
        Task<kKp4U5705hUV8I2RC1F.UgMTo27EqS2BvmdT9ZF> GetWebinarPreview(long webinarId);
        Task<kKp4U5705hUV8I2RC1F.UgMTo27EqS2BvmdT9ZF> GetWebinarSummary(long webinarId);
        /// <summary>
        /// Registration and cancellation return no result; failures surface only through the task.
        /// </summary>
        Task RegisterWebinar(long webinarId);
        Task CancelWebinarRegistration(long webinarId);
        Task StartWebinar(long webinarId);
        /// <summary>
        /// Returns a result of its own type rather than the update object passed in.
        /// </summary>
        Task<Kn0JaecHaanU87dw8ay.gRSk5FcVJMylHS5L4l0> UpdateWebinar(long webinarId, Y6LVruc9V27meWfZlId.bHYchJcMbjvMwM4gwFC update);
        Task<wvStHoBmlfsdJEj60Fy.ECotVWBTU9njW5XptXE> GetWebinarParticipants(long webinarId, jiYO6pBXNB59YqCT3ib.emqfQWBaMIKFh9QxHu5 query);
    }
}
