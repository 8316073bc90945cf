/*
 * AddTempFile returns a string id; that id then reads the stream back or updates a FileAttachment.
 */
using System.IO;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITempAttachmentManager
    {
        string AddTempFile(Stream content);

        Stream GetTempFile(string id);

        FileAttachment UpdateAttachFromTemp(FileAttachment attachment, string id);
    }
}
