/*
 * Builds a file request with a FileRequest folder. FileName and Version are each added only when
 * their argument is not null, and an empty string is still added.
 */
using System;

namespace MdsApiHelper
{
    public class FileRequestBuilder : RequestBuilder
    {
        public FileRequestBuilder(string sFileName, string sVersion)
        {
            MakeRequest(MdsApi.MessageType.FileRequest);
            MdsApi.IMessageFolder fileRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.FileRequest);
            if (sFileName != null)
                fileRequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.FileName, sFileName));
            if (sVersion != null)
                fileRequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Version, sVersion));
        }
    }
}
