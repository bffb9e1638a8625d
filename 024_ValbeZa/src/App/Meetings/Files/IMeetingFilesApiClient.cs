/*
 * Declares an asynchronous, disposable API client for meeting files: it lists file types, reads a
 * file's info and content, returns plain and preview URIs directly rather than as tasks, fetches a
 * meeting, uploads, updates, deletes and moves files, and pages through a file's participants.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ItemResponses;
using MeetingFileInfos;
using ListResponses;
using tsRMSN2Ih3LYbYLFTM7;

namespace App.Meetings.Files
{
    internal interface IMeetingFilesApiClient : ApiClientBases.IApiClientBase, IDisposable
    {
        Task<IEnumerable<ResponseItem>> GetFileTypes();
        Task<ListResponse> GetFileType(int typeId);
        Task<MeetingFileInfo> GetFileInfo(long fileId);
        Task<ItemResponse> GetFileContent(long fileId);
        Uri GetFileUri(long fileId);
        /// <summary>
        /// Preview size defaults to 960 by 320 unless the caller passes other dimensions.
        /// </summary>
        Uri GetFilePreviewUri(ResponseItem file, int width = 960, int height = 320);
        Task<MeetingResponses.MeetingResponse> GetMeetingAsync(long meetingId);
        Task<FileUploadResponses.FileUploadResponse> UploadFileAsync(long meetingId, ZendaRiaMimeType mimeType, int size);
        Task UpdateFile(long meetingId, long fileId, string name, FileUpdates.FileUpdateDetails details);
        Task<ParticipantPages.ParticipantPage> GetFileParticipants(long fileId, ParticipantQueries.ParticipantQuery query);
        Task DeleteFile(long meetingId, long fileId);
        Task MoveFile(long fileId, long targetId);
    }
}
