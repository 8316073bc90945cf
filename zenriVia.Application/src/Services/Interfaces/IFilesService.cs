/*
 * Attachment operations, each taking AuthenticationData; metadata and file bytes are passed
 * separately, and lookups go by entity code with foreign key, or by attachment id.
 */
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface IFilesService
    {
        int Add(AuthenticationData AuthenticationData, Attachment objAttach, byte[] objFile, bool blnSaveOriginal);
        Attachment[] LoadByCriteria(AuthenticationData AuthenticationData, string EntityCode, int FKId);
        byte[] LoadById(AuthenticationData AuthenticationData, int AttachmentId);
        void Delete(AuthenticationData AuthenticationData, int AttachmentId);
    }
}
