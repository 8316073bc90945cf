/*
 * Serves the attachments of a project's entities. Every entity operation starts with
 * PrepareContext, which writes the entity code and key into the request context, checks the access
 * type needed and returns the text code the attachments are stored under. GetAttachment then looks
 * an attachment up by id and only accepts it when it belongs to that code and key. Adds turn a
 * FileForAdd into a FileAttachment: a link keeps its address, while a file takes its content from
 * a temporary upload that AddTemporaryFile made in an earlier request. Titles, comments and
 * non-link names pass through the Unicode converter's Encode on the way in and Decode on the way
 * out. Every download ends in CreateFileResult, which can shrink the content to a thumbnail and
 * sets the Content-Disposition header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.File;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Attachments ("files") of the entities of a project: list, read, add (from a temporary file uploaded
    /// before through /temporaryfiles), change, remove and download. The per-route handlers are in
    /// FileService.Requests.cs; each names the entity code of its route and hands on to the helpers here.
    /// Access: Read for reading and downloads, Add for adding and bulk changes, Update for changing and
    /// removing one attachment (as the routes' notes say).
    /// </summary>
    public partial class FileService : SecureRequestServiceBase
    {
        /// <summary>
        /// Width and height (in pixels, proportions kept) of the thumbnails that downloads with Thumbnail set return.
        /// </summary>
        private const int ThumbnailSize = 200;

        /// <summary>
        /// These are the two type codes this service writes. IsLink compares a type with
        /// LinkAttachmentType ignoring case, so any other type text, null included, is handled as a
        /// stored file.
        /// </summary>
        private const string FileAttachmentType = "File";
        private const string LinkAttachmentType = "Link";

        private readonly IAttachmentManager _attachmentManager;
        private readonly ITempAttachmentManager _tempAttachmentManager;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// This is the same context the base class receives. PrepareContext and
        /// GetAttachmentEntityCode write the entity, key and list type into it before any manager
        /// call of the operation.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Encode is applied to titles, comments and non-link names before they are stored, and
        /// Decode is applied when they are read back in ToResponse and DownloadFile, so the two
        /// directions must stay paired.
        /// </summary>
        private readonly IUnicodeConverter _unicodeConverter;

        public FileService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext,
            IAttachmentManager attachmentManager, IListManagerEntityManager listManagerEntityManager,
            ISecurityProvider securityProvider, IUnicodeConverter unicodeConverter)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _attachmentManager = attachmentManager;
            // The attachment manager keeps the temporary files too.
            _tempAttachmentManager = attachmentManager;
            _listManagerEntityManager = listManagerEntityManager;
            _securityProvider = securityProvider;
            _requestContext = requestContext;
            _unicodeConverter = unicodeConverter;
        }

        #region temporary files

        /// <summary>
        /// Stores the upload's bytes under a name chosen by the temporary store and returns that
        /// name, which a later add or update sends back as TemporaryFileName. Nothing is attached
        /// to an entity yet, so the response carries no Id.
        /// </summary>
        private FileResponse AddTemporaryFile()
        {
            // Only the first uploaded file is kept, as in TestRunner/AttachmentService.cs.
            var file = RequestContext.Files.FirstOrDefault();
            if (file == null)
            {
                // A request with no uploaded file fails here, before anything is stored.
                throw new ArgumentException("No file was uploaded.");
            }

            // Any directory part the client sent is dropped, so "docs/a.png" becomes "a.png".
            var fileName = Path.GetFileName(file.FileName);
            var temporaryFileName = _tempAttachmentManager.AddTempFile(file.InputStream);

            // Both dates are the server's local time at upload, and the title starts out as the
            // file name.
            return new FileResponse
            {
                ProjectId = _requestContext.ProjId,
                TemporaryFileName = temporaryFileName,
                FileName = fileName,
                Title = fileName,
                FileType = FileAttachmentType,
                DateCreated = DateTime.Now,
                DateUpdated = DateTime.Now,
                UpdateUserId = _requestContext.UserId
            };
        }

        /// <summary>
        /// The content is found by the temporary name alone. The name passed in only sets the MIME
        /// type and the Content-Disposition header.
        /// </summary>
        private HttpResult DownloadTemporaryFile(string temporaryFileName, string fileName, bool inline, bool thumbnail)
        {
            var stream = _tempAttachmentManager.GetTempFile(temporaryFileName);
            // A missing temporary file is reported as not found here, before CreateFileResult's
            // own null check could run.
            if (stream == null)
            {
                throw new NotFoundException($"The temporary file '{temporaryFileName}' was not found");
            }

            return CreateFileResult(stream, fileName, inline, thumbnail);
        }

        #endregion

        #region attachments

        /// <summary>
        /// The text the attachments of an entity carry in FileAttachment.EntityCode; list items use
        /// "Lists-" and their list type code (see AttachmentManager.Add).
        /// </summary>
        private string GetAttachmentEntityCode(EntityCode entityCode, int? listManagerId)
        {
            // For every entity except lists, the stored code is the enum member's name as text.
            if (entityCode != EntityCode.List)
            {
                return entityCode.ToString();
            }

            // A missing listManagerId is looked up as 0, and a list that is not found gives the
            // not-found error below.
            var listManagerEntity = _listManagerEntityManager.Get(listManagerId ?? 0);
            if (listManagerEntity == null)
            {
                throw new NotFoundException($"The list with the ID {listManagerId} was not found");
            }

            // The list type is also left in the request context as a side effect, so later calls
            // in the same request can see it. For example, a list whose ListTypeCode is X gives
            // "Lists-X".
            _requestContext.ListTypeCode = listManagerEntity.ListTypeCode;
            return "Lists-" + listManagerEntity.ListTypeCode;
        }

        /// <summary>
        /// Must run first in every entity operation. The context fields are set before CheckAccess
        /// is called, and the returned code is the one GetAttachment compares against.
        /// </summary>
        private string PrepareContext(EntityCode entityCode, int fkId, int? listManagerId, AccessType access)
        {
            _requestContext.EntityCode = entityCode;
            _requestContext.FKId = fkId;
            _securityProvider.CheckAccess(access, entityCode);
            return GetAttachmentEntityCode(entityCode, listManagerId);
        }

        private ResponseFilesCollection GetFiles(EntityCode entityCode, int fkId, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Read);
            // Sorting by Seq keeps the stored order in the response; each attachment is then
            // decoded by ToResponse.
            var attachments = _attachmentManager.GetAttachmentsForEntity(code, fkId).OrderBy(x => x.Seq).ToList();
            return ToCollection(attachments.Select(ToResponse).ToArray());
        }

        private FileResponse GetFile(EntityCode entityCode, int fkId, int fileId, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Read);
            return ToResponse(GetAttachment(code, fkId, fileId));
        }

        /// <summary>
        /// Only this single add passes a step number on. AddFiles always adds without one.
        /// </summary>
        private FileResponse AddFile(EntityCode entityCode, int projectId, int fkId, FileForAdd file, int? listManagerId = null, int? stepSeq = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Add);
            return ToResponse(AddAttachment(code, projectId, fkId, file, stepSeq));
        }

        private ResponseFilesCollection AddFiles(EntityCode entityCode, int projectId, int fkId, IEnumerable<FileForAdd> files, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Add);
            // A null list adds nothing and returns an empty collection. Items are added one after
            // another, so a failing item throws after the earlier ones were already stored.
            var results = (files ?? Enumerable.Empty<FileForAdd>())
                .Select(x => ToResponse(AddAttachment(code, projectId, fkId, x, null)))
                .ToArray();

            return ToCollection(results);
        }

        /// <summary>
        /// PATCH changes only the members sent (null ones stay); PUT replaces them all.
        /// </summary>
        private FileResponse UpdateFile(EntityCode entityCode, int fkId, int fileId, FileForAdd file, bool partial, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Update);
            var attachment = GetAttachment(code, fkId, fileId);

            // With partial set, a member sent as null keeps its stored value. With PUT, a null
            // title or comment is encoded and written as it is. For example, PATCH {Comments: "x"}
            // changes only Comments.
            if (!partial || file.Title != null) attachment.Title = _unicodeConverter.Encode(file.Title);
            if (!partial || file.Comments != null) attachment.Comments = _unicodeConverter.Encode(file.Comments);
            // Even on PUT, a null FileType keeps the stored type code instead of clearing it.
            if (!partial || file.FileType != null) attachment.AttachmentTypeCode = file.FileType ?? attachment.AttachmentTypeCode;

            // The type sent wins over the stored one when choosing the link branch, so PATCH
            // {FileType: "Link"} on a file attachment takes this branch.
            if (IsLink(file.FileType ?? attachment.AttachmentTypeCode))
            {
                // The address goes unencoded into all three name fields, as in AddAttachment. A
                // blank name keeps the old address, and any TemporaryFileName is ignored on this
                // branch.
                if (!string.IsNullOrWhiteSpace(file.FileName))
                {
                    attachment.FileName = file.FileName;
                    attachment.FileNameZipped = file.FileName;
                    attachment.LinkName = file.FileName;
                }

                return ToResponse(_attachmentManager.Update(attachment, null));
            }

            if (!partial || file.FileName != null)
            {
                attachment.FileName = _unicodeConverter.Encode(file.FileName ?? attachment.FileName);
            }

            if (!string.IsNullOrWhiteSpace(file.TemporaryFileName))
            {
                // New content: the attachment points at the uploaded temporary file and stops being a link.
                attachment.LinkName = null;
                return ToResponse(_tempAttachmentManager.UpdateAttachFromTemp(attachment, file.TemporaryFileName));
            }

            // Without a new upload only the metadata is saved, and no content stream is passed.
            return ToResponse(_attachmentManager.Update(attachment, null));
        }

        private void DeleteFile(EntityCode entityCode, int fkId, int fileId, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Update);
            // GetAttachment runs first, so an id that belongs to another entity is reported as not
            // found and not removed.
            _attachmentManager.Remove(GetAttachment(code, fkId, fileId));
        }

        private void DeleteFiles(EntityCode entityCode, int fkId, IEnumerable<int> fileIds, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Add);
            // Distinct keeps a repeated id from being looked up again after its removal. Ids are
            // removed one by one, so an unknown id stops the loop after the earlier ones are
            // already gone.
            foreach (var fileId in (fileIds ?? Enumerable.Empty<int>()).Distinct())
            {
                _attachmentManager.Remove(GetAttachment(code, fkId, fileId));
            }
        }

        private HttpResult DownloadFile(EntityCode entityCode, int fkId, int fileId, bool inline, bool thumbnail, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Read);
            var attachment = GetAttachment(code, fkId, fileId);
            // The stored name is decoded so that the header carries the name as it was uploaded.
            return CreateFileResult(_attachmentManager.GetFile(attachment), _unicodeConverter.Decode(attachment.FileName), inline, thumbnail);
        }

        private HttpResult DownloadFileByName(EntityCode entityCode, int fkId, string fileName, bool inline, bool thumbnail, int? listManagerId = null)
        {
            var code = PrepareContext(entityCode, fkId, listManagerId, AccessType.Read);
            // Names are stored encoded (see AddAttachment), as AttachmentService.Delete looks them up.
            var attachment = _attachmentManager.Get(_unicodeConverter.Encode(fileName), code, fkId)
                             ?? _attachmentManager.Get(fileName, code, fkId);
            // The not-found error comes only when neither lookup matches. After that, the name
            // from the request, not the stored one, goes into the header.
            if (attachment == null)
            {
                throw new NotFoundException($"The file '{fileName}' was not found");
            }

            return CreateFileResult(_attachmentManager.GetFile(attachment), fileName, inline, thumbnail);
        }

        private FileAttachment GetAttachment(string attachmentEntityCode, int fkId, int fileId)
        {
            // The id alone finds the attachment; the key and the case-insensitive entity code then
            // tie it to the caller's entity. So asking for attachment 9 under key 1, when 9
            // belongs to key 2, gives the same not-found error as an unknown id.
            var attachment = _attachmentManager.Get(fileId);
            if (attachment == null || attachment.FKId != fkId
                || !string.Equals(attachment.EntityCode, attachmentEntityCode, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotFoundException($"The attachment with the ID {fileId} was not found");
            }

            return attachment;
        }

        private FileAttachment AddAttachment(string attachmentEntityCode, int projectId, int fkId, FileForAdd file, int? stepSeq)
        {
            // Every add needs a non-blank FileName, links too, because for a link it holds the
            // address.
            if (file == null || string.IsNullOrWhiteSpace(file.FileName))
            {
                throw new ArgumentException("The file name must not be empty.");
            }

            // Any type other than Link, including null or unknown text, is stored as File.
            var isLink = IsLink(file.FileType);
            var attachment = new FileAttachment
            {
                FKId = fkId,
                ProjectId = projectId,
                EntityCode = attachmentEntityCode,
                AttachmentTypeCode = isLink ? LinkAttachmentType : FileAttachmentType,
                FileName = isLink ? file.FileName : _unicodeConverter.Encode(Path.GetFileName(file.FileName)),
                Title = _unicodeConverter.Encode(string.IsNullOrWhiteSpace(file.Title) ? file.FileName : file.Title),
                Comments = _unicodeConverter.Encode(file.Comments),
                Step = stepSeq?.ToString()
            };

            if (isLink)
            {
                // A link keeps its address as both names, so the manager stores no content (AttachmentManager.Add).
                attachment.FileNameZipped = file.FileName;
                attachment.LinkName = file.FileName;
                return _attachmentManager.Add(attachment, null, true);
            }

            // A non-link add needs content, and that content can only come from a temporary
            // upload.
            if (string.IsNullOrWhiteSpace(file.TemporaryFileName))
            {
                throw new ArgumentException($"No uploaded content was given for the file '{file.FileName}'.");
            }

            // The temporary stream is disposed as soon as Add returns, so Add has to read it
            // before then.
            using (var content = _tempAttachmentManager.GetTempFile(file.TemporaryFileName))
            {
                return _attachmentManager.Add(attachment, content, true);
            }
        }

        #endregion

        #region helpers

        private static bool IsLink(string fileType)
        {
            return string.Equals(fileType, LinkAttachmentType, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reverses AddAttachment's storage: link names come back as stored, while other names,
        /// titles and comments are decoded.
        /// </summary>
        private FileResponse ToResponse(FileAttachment attachment)
        {
            return new FileResponse
            {
                Id = attachment.Id,
                ProjectId = attachment.ProjectId,
                FKId = attachment.FKId,
                EntityCode = attachment.EntityCode,
                FileName = IsLink(attachment.AttachmentTypeCode) ? attachment.FileName : _unicodeConverter.Decode(attachment.FileName),
                Title = _unicodeConverter.Decode(attachment.Title),
                Comments = _unicodeConverter.Decode(attachment.Comments),
                FileType = attachment.AttachmentTypeCode,
                DateCreated = attachment.DateCreated,
                DateUpdated = attachment.DateUpdated,
                UpdateUserId = attachment.UpdateUserId,
                UserName = attachment.UserName
            };
        }

        private static ResponseFilesCollection ToCollection(FileResponse[] results)
        {
            var collection = new ResponseFilesCollection { Results = results };
            // Count and Total are both the array length, because every result is returned at once
            // without paging.
            collection.Metadata.ResultSet.Count = results.Length;
            collection.Metadata.ResultSet.Total = results.Length;
            return collection;
        }

        private static HttpResult CreateFileResult(Stream stream, string fileName, bool inline, bool thumbnail)
        {
            if (stream == null)
            {
                throw new NotFoundException($"The content of the file '{fileName}' was not found");
            }

            // The original stream is disposed once the thumbnail stream has been made, and from
            // then on the result holds only the thumbnail, at most ThumbnailSize on each side.
            if (thumbnail)
            {
                using (stream)
                {
                    stream = ThumbnailGenerator.CreateThumbnail(stream, ThumbnailSize, ThumbnailSize);
                }
            }

            // The MIME type is taken from the name's extension; a null name is treated as empty.
            var result = new HttpResult(stream, MimeTypes.GetMimeType(fileName ?? string.Empty));
            // RFC 5987 filename* form, as TestTokenService.cs writes it, so non-ASCII names survive the header.
            result.Options.Add("Content-Disposition",
                string.Format("{0}; filename*=UTF-8''{1}", inline || thumbnail ? "inline" : "attachment", Uri.EscapeDataString(fileName ?? string.Empty)));
            return result;
        }

        #endregion
    }
}
