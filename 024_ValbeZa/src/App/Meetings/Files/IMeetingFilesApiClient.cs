using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ItemResponses;
using LcaYdExEsch3kakVQ3i;
using ListResponses;
using tsRMSN2Ih3LYbYLFTM7;

namespace App.Meetings.Files
{
    /// <summary>
    /// File client scoped to meetings; disposable, so whoever creates it disposes it.
    /// </summary>
    internal interface IMeetingFilesApiClient : tkX5hhCcvxbXeFyMDd8.teu207C1rPJJ1reIY6V, IDisposable
    {
        Task<IEnumerable<ResponseItem>> GetFileTypes();
        Task<ListResponse> GetFileType(int typeId);
        Task<kVdpLY2XP25xc2Kc7Zn> GetFileInfo(long fileId);
        Task<ItemResponse> GetFileContent(long fileId);
        Uri GetFileUri(long fileId);
        /// <summary>
        /// Default preview size is 960 by 320, a three-to-one strip.
        /// </summary>
        Uri GetFilePreviewUri(ResponseItem file, int width = 960, int height = 320);
        Task<Nq386LOeSehTbV1PDs6.kox1yOOKuKSJ3lPgE0F> GetMeetingAsync(long meetingId);
        /// <summary>
        /// Takes the mime type and byte size up front rather than the file content itself.
        /// </summary>
        Task<Ga9y5GBi9hHbOc7uHR6.bZqy5kBqOS0L8y0flMW> UploadFileAsync(long meetingId, ZendaRiaMimeType mimeType, int size);
        /// <summary>
        /// Needs both the meeting and file ids, as does DeleteFile, while MoveFile needs only the
        /// file and target ids.
        /// </summary>
        Task UpdateFile(long meetingId, long fileId, string name, FJpRwQhb1nIYYFbKI1C.hdwtq6hBcLoMprLCuLw details);
        Task<wvStHoBmlfsdJEj60Fy.ECotVWBTU9njW5XptXE> GetFileParticipants(long fileId, jiYO6pBXNB59YqCT3ib.emqfQWBaMIKFh9QxHu5 query);
        Task DeleteFile(long meetingId, long fileId);
        Task MoveFile(long fileId, long targetId);
    }
}
