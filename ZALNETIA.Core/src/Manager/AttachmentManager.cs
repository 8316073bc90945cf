/*
 * Keeps file attachment records and their stored file contents in step. The base manager handles
 * the records, the storage helper handles the file bytes, and the request context supplies
 * project, department and entity codes. Add stamps those ids on the record. A record whose name
 * equals its zipped name is saved alone with no file. When a same-named attachment already exists,
 * Add either renames it to a numbered revision or deletes it, then writes the new file to a
 * storage chosen by department. Deleted attachments come from their own repository. Temp files go
 * through the file provider under random names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Storage;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// The constructor passes the base manager to the decorator base, and calls to base.Add,
    /// base.Update and base.Remove handle the records. This class adds the file storage steps
    /// around those calls.
    /// </summary>
    public class AttachmentManager : ManagerDecoratorBase<FileAttachment, int>, IAttachmentManager, ITempAttachmentManager, IFFkEntCodeFPAttachmentManager
    {
        private readonly IDeletedAttachmentsRepository _deletedAttachmentsRepository;
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly IFileProvider _fileProvider;
        private readonly IAuditNewManager _auditManager;
        private readonly IStorageManager _storageManager;
        private readonly IStorageHelper _storageHelper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        public AttachmentManager(IDeletedAttachmentsRepository deletedAttachmentsRepository,
            IManagerContract<FileAttachment, int> baseManager,
            IFileProvider fileProvider, IAuditNewManager auditManager,
            IStorageManager storageManager, IStorageHelper storageHelper,
            ILorbevelRequestContext requestContext, IAttachmentRepository attachmentRepository, IListManagerEntityManager listManagerEntityManager,
            IUnicodeConverter unicodeConverter)
            : base(baseManager)
        {
            _deletedAttachmentsRepository = deletedAttachmentsRepository;
            _fileProvider = fileProvider;
            _auditManager = auditManager;
            _storageManager = storageManager;
            _storageHelper = storageHelper;
            _requestContext = requestContext;
            _attachmentRepository = attachmentRepository;
            _listManagerEntityManager = listManagerEntityManager;
            _unicodeConverter = unicodeConverter;
        }

        protected override Expression<Func<FileAttachment, bool>> Filter => null;

        /// <summary>
        /// Steps run in a set order: stamp ids, save link-only records, handle a same-named
        /// predecessor, pick the storage, write the file, and only then save the record. If the
        /// storage write throws, no record is added.
        /// </summary>
        public FileAttachment Add(FileAttachment attachment, Stream stream, bool isNewRevision)
        {
            ListManagerEntity listManagerEntity = null;
            if (attachment.EntityCode.StartsWith("Lists-"))
            {
                // The list type code comes from the request context, or, if that is blank, from
                // the entity code with the prefix removed; "Lists-Risks" gives "Risks".
                string listTypeCode = string.IsNullOrWhiteSpace(_requestContext.ListTypeCode) ? attachment.EntityCode.Replace("Lists-", string.Empty) : _requestContext.ListTypeCode;
                listManagerEntity = _listManagerEntityManager.GetCollection(x => x.ListTypeCode == listTypeCode).FirstOrDefault();
            }
            
            // For entity codes that are not lists, listManagerEntity stays null and the ?.
            // comparison is false, so only the FPM check applies there.
            if(_requestContext.EntityCode == EntityCode.FPM || listManagerEntity?.GroupType == "DeptId") {
                attachment.ProjectId = 0;
            } else {
                attachment.ProjectId = _requestContext.ProjId;
            }
            attachment.DeptId = _requestContext.DeptId;

            // A link stored as the name itself gets no storage id and no file write, and the
            // stream is ignored.
            if (attachment.FileName == attachment.FileNameZipped && IsUrl(attachment.FileName, out var uri))
            {
                return base.Add(attachment);
            }

            // This lookup matches the file name exactly, unlike Get by name, which is
            // case-insensitive and escapes the name first.
            var previousRevisionAttachment = GetPreviousRevisionAttachment(attachment);

            if (previousRevisionAttachment != null)
            {
                // With a new revision the old attachment is kept under a versioned name. Otherwise
                // its record and file are deleted, and an audit is written that has the same old
                // and new name.
                if (isNewRevision)
                {
                    AddNewRevision(previousRevisionAttachment);
                }
                else
                {
                    Remove(previousRevisionAttachment);
                    if (_requestContext.EntityCode != EntityCode.FormAction && _requestContext.EntityCode != EntityCode.ActionMan && _requestContext.EntityCode != EntityCode.NogMan)
                    _auditManager.Add(new Audit
                    {
                        EntityCode = attachment.EntityCode,
                        FKId = attachment.FKId,
                        NewValue = attachment.FileName,
                        OldValue = attachment.FileName,
                        Title = "Replaced File Attachment"
                    });
                }
            }
            

            // The storage id must be set before the write, since the storage helper places the
            // file using the attachment.
            attachment.StorageId = _storageManager.GetTargetStorageId(attachment.DeptId);

            _storageHelper.AddFileToStorage(attachment, stream);

            return base.Add(attachment);
        }

        /// <summary>
        /// Records whose name equals their zipped name have no stored file, so only the record is
        /// updated.
        /// </summary>
        public FileAttachment Update(FileAttachment attachment, Stream stream)
        {
            //Url/file was stored in DB 
            if (attachment.FileName == attachment.FileNameZipped)
            {
                return base.Update(attachment);
            }
            // This reads the record as currently saved, before base.Update overwrites it, so it
            // still points at the old storage.
            var oldAttachment = Get(attachment.Id);

            // When the storage changes, the new copy is written before the old file is removed, so
            // the content is never missing. With no new stream, the old bytes are copied across.
            if (_storageHelper.IsStorageChangeNeeded(attachment, oldAttachment))
            {
                // we are moving the file from one storage to another
                if (stream != null)
                {
                    _storageHelper.AddFileToStorage(attachment, stream);
                }
                else
                {
                    using (Stream oldFileStream = _storageHelper.GetFileFromStorage(oldAttachment))
                    {
                        _storageHelper.AddFileToStorage(attachment, oldFileStream);
                    }
                }

                _storageHelper.RemoveFileFromStorage(oldAttachment);
                return base.Update(attachment);
            }

            // A null stream here updates metadata only, and the stored file is left as it is.
            if (stream != null)
                _storageHelper.UpdateFileInStorage(attachment, stream);
            return base.Update(attachment);
        }

        /// <summary>
        /// None of the GetFile overloads disposes the returned stream, so the caller owns it.
        /// </summary>
        public Stream GetFile(int attachmentId)
        {
            var attachment = Get(attachmentId);
            return _storageHelper.GetFileFromStorage(attachment);
        }

        public Stream GetFile(string fileName, string entityCode, int fkid)
        {
            var attachment = Get(fileName, entityCode, fkid);
            return _storageHelper.GetFileFromStorage(attachment);
        }

        public Stream GetFile(FileAttachment attachment)
        {
            return _storageHelper.GetFileFromStorage(attachment);
        }

        /// <summary>
        /// Candidates are narrowed by entity code and FKId, and the name is then compared in
        /// memory. If no attachment matches, NotFoundException is thrown, and its message shows the
        /// decoded name.
        /// </summary>
        public FileAttachment Get(string fileName, string entityCode, int fkid)
        {
            // The name is escaped as >, <, & in that order and then encoded before the
            // case-insensitive match. Because & is replaced last, the & in the "&#62;" and "&#60;"
            // just added is escaped as well.
            var entity = GetCollection(s => s.EntityCode == entityCode && s.FKId == fkid).FirstOrDefault(x => string.Equals(x.FileName,
                _unicodeConverter.Encode(fileName?.Replace(">", "&#62;")
                .Replace("<", "&#60;")
                    .Replace("&", "&#38;")),
                StringComparison.CurrentCultureIgnoreCase));

            if (entity == null)
            {
                throw new NotFoundException(
                    $"The attachment was not found for the entity: ID {fkid}, EntityCode {entityCode}, FileName {_unicodeConverter.Decode(fileName)}.");
            }

            return entity;
        }

        /// <summary>
        /// The using block disposes the stream after the action returns, even if the action throws.
        /// </summary>
        public void GetFileAndDoAction(int attachmentId, Action<Stream> action)
        {
            var file = Get(attachmentId);

            using (Stream stream = _storageHelper.GetFileFromStorage(file))
            {
                action.Invoke(stream);
            }
        }

        public IEnumerable<FileAttachment> GetAttachmentsForEntity(string entityCode, int entityId)
        {
            var entCode = entityCode;
            var fkId = entityId;
            var collection = GetCollection(fa => fa.EntityCode == entCode && fa.FKId == fkId);
            return collection;
        }

        /// <summary>
        /// Link-only records always count as linkable. Stored files count as linkable only when
        /// their storage implements ILinkFileStorage.
        /// </summary>
        public bool CanCreateLink(int attachmentId)
        {

            var attachment = Get(attachmentId);
            if (attachment.FileName == attachment.FileNameZipped) return true;
            var storage = _storageHelper.GetStorage(attachment) as ILinkFileStorage;
            return storage != null;
         }

        public string CreateLink(int attachmentId)
        {
            // The default link lifetime is five minutes.
            return CreateLink(attachmentId, new TimeSpan(0, 5, 0));
        }

        public string CreateLink(int entityId, TimeSpan lifetime)
        {
            var attachment = Get(entityId);
            if (attachment.FileName == attachment.FileNameZipped && IsUrl(attachment.FileName, out var uri)) return uri;
            var storage = _storageHelper.GetStorage(attachment) as ILinkFileStorage;
            // A storage that cannot create links yields an empty string rather than an exception.
            if (storage == null) return "";
            var fileStorageInfo = _storageHelper.GetStorageInfo(storage, attachment);
            return storage.CreateLink(fileStorageInfo, lifetime);
        }

        public FileAttachment CloneAttachment(int attachmentId, int newFkId, EntityCode newEntityCode)
        {
            var oldAttachment = Get(attachmentId);
            return CloneAttachment(oldAttachment, newFkId, newEntityCode);
        }

        /// <summary>
        /// The passed attachment is changed in place, and the record for the new entity is then
        /// added from it. A one-argument Add is the inherited one, not the three-argument Add
        /// above, so stamping the project, department and revision steps does not happen here.
        /// </summary>
        public FileAttachment CloneAttachment(FileAttachment oldAttachment, int newFkId, EntityCode newEntityCode)
        {
            oldAttachment.FKId = newFkId;
            oldAttachment.EntityCode = newEntityCode.ToString();
            oldAttachment.FileNameZipped = CloneAttachmentToDisk(oldAttachment.FileName, oldAttachment.FileNameZipped, newFkId, newEntityCode);
            return Add(oldAttachment);
        }

        public IEnumerable<FileAttachment> GetImagesForEntities(string entityCode, int[] entitiesIds)
        {
            // This queries the repository directly rather than the base manager, and keeps only
            // records whose format code is "Image".
            return _attachmentRepository.GetCollection(x => x.EntityCode == entityCode && entitiesIds.Contains(x.FKId) && x.FileFormatCode == "Image");
        }

        /// <summary>
        /// Clones physical Attachment from old entityCode / fkId to new
        /// </summary>
        public string CloneAttachmentToDisk(string oldFileName, string oldFileNameZipped, int newFkId, EntityCode newEntityCode)
        {
            // The file is copied through the file provider using the decoded paths, bypassing the
            // storage helper. The still-encoded new name is returned to be stored as
            // FileNameZipped.
            var newFileName = _storageHelper.GenerateZippedName(oldFileName, newFkId, newEntityCode.ToString(), null);
            var oldFilePath = _unicodeConverter.Decode(oldFileNameZipped);
            var newFilePath = _unicodeConverter.Decode(newFileName);
            _fileProvider.CloneFile(oldFilePath, newFilePath);

            return newFileName;
        }

        /// <summary>
        /// The record is removed before the file. If the file removal fails, the record is already
        /// gone.
        /// </summary>
        private void Remove(FileAttachment attachment)
        {
            base.Remove(attachment.Id);
            _storageHelper.RemoveFileFromStorage(attachment);
        }

        /// <summary>
        /// The record is loaded first, because removing the file needs its storage details.
        /// </summary>
        public override void Remove(int entityId)
        {
            var attachment = Get(entityId);
            Remove(attachment);
        }

        /// <summary>
        /// Names containing params are accepted unchanged. Otherwise the name must parse as an
        /// absolute URI with scheme http, https or file, or start with "//". For other schemes,
        /// absoluteUri is still set but false is returned.
        /// </summary>
        private bool IsUrl(string linkName, out string absoluteUri)
        {
            if (TestParamsHelper.StringHasParams(linkName))
            {
                absoluteUri = linkName;
                return true;
            }

            absoluteUri = string.Empty;
            if (Uri.TryCreate(linkName, UriKind.Absolute, out var uri))
            {
                absoluteUri = uri.AbsoluteUri;

                return uri.Scheme == "http" || uri.Scheme == "file" || uri.Scheme == "https" || linkName.StartsWith("//");
            }

            return false;
        }

        /// <summary>
        /// The existing attachment is renamed in place, so "plan.pdf" with next revision "001"
        /// becomes "plan_v001.pdf". The audit is built before FileName changes, so it captures the
        /// old name.
        /// </summary>
        private void AddNewRevision(FileAttachment attachment)
        {
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(attachment.FileName);
            var fileExtension = Path.GetExtension(attachment.FileName);
            var nextRevision = $"_v{GetNextRevision(attachment)}";
            var fileName = $"{fileNameWithoutExtension}{nextRevision}{fileExtension}";

            var audit = new Audit
            {
                EntityCode = attachment.EntityCode,
                FKId = attachment.FKId,
                NewValue = fileName,
                OldValue = attachment.FileName,
                Title = "Replaced File Attachment"
            };

            // The stored copy is reloaded so that reading and removing the file use the old name,
            // while attachment carries the new one.
            var oldAttachment = Get(attachment.Id);
            attachment.FileName = fileName;
            // A space separates the note from any existing comments, and a blank Comments gets no
            // leading space.
            attachment.Comments += (!string.IsNullOrWhiteSpace(attachment.Comments) ? " " : null) + $"Revision {nextRevision} replaced on {DateTime.Now:dd-MMM-yyyy} by {_requestContext.UserName}";

            // The file is copied under the new name before the old one is removed, and the record
            // is updated only after both steps.
            using (Stream oldFileStream = _storageHelper.GetFileFromStorage(oldAttachment))
            {
                _storageHelper.AddFileToStorage(attachment, oldFileStream);
            }

            _storageHelper.RemoveFileFromStorage(oldAttachment);
            base.Update(attachment);
            if (_requestContext.EntityCode != EntityCode.FormAction && _requestContext.EntityCode != EntityCode.ActionMan && _requestContext.EntityCode != EntityCode.NogMan)
            _auditManager.Add(audit);
        }

        /// <summary>
        /// This collects the suffix between "name_v" and the extension for each matching record on
        /// the same entity, then returns the highest value plus one as three digits. For
        /// "plan_v000.pdf" and "plan_v002.pdf" the suffixes parse to 0 and 2, giving "003". With no
        /// matches the result is "000", and a suffix that does not parse as a number counts as 0.
        /// </summary>
        private string GetNextRevision(FileAttachment attachment)
        {
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(attachment.FileName);
            // An empty extension keeps EndsWith true and the Substring length right for names
            // without an extension.
            var fileExtension = Path.GetExtension(attachment.FileName) ?? string.Empty;
            var startsWithName = $"{fileNameWithoutExtension}_v";
            var entityCode = attachment.EntityCode;
            var fkId = attachment.FKId;
            
            var collectionOfRevisions = GetCollection(f => f.FKId == fkId && f.EntityCode == entityCode &&
                                                                     f.FileName.StartsWith(startsWithName) && f.FileName.EndsWith(fileExtension))
                .Select(t => t.FileName.Substring(startsWithName.Length, t.FileName.Length - startsWithName.Length - fileExtension.Length)).ToArray();
            var revision = 000;
            if (collectionOfRevisions.Length != 0)
            {
                revision = collectionOfRevisions.Select(n => int.TryParse(n, out var i) ? i : 0).Max() + 1;
            }

            return revision.ToString("D3");
        }

        private FileAttachment GetPreviousRevisionAttachment(FileAttachment attachment)
        {
            var fkId = attachment.FKId;
            var entityCode = attachment.EntityCode;
            var fileName = attachment.FileName;

            var attach = GetCollection(f => f.FKId == fkId &&
                                            f.EntityCode == entityCode && f.FileName == fileName).FirstOrDefault();

            return attach;
        }

        /// <summary>
        /// A null expression is passed straight to the deleted-attachments repository.
        /// </summary>
        public int CountDeleted(Expression<Func<FileAttachment, bool>> whereExpression = null)
        {
            return _deletedAttachmentsRepository.Count(whereExpression);
        }

        /// <summary>
        /// Checks if this attachment is deleted.
        /// </summary>
        public bool IsDeleted(int entityId)
        {
            // An attachment counts as deleted when the deleted-attachments repository returns a
            // record for this id.
            var attach = _deletedAttachmentsRepository.Get(entityId);
            return attach != null;
        }

        /// <summary>
        /// Returns a deleted attachment from the storage. Returns null in case the attachment was not deleted.
        /// </summary>
        public FileAttachment GetDeletedById(int entityId)
        {
            var attach = _deletedAttachmentsRepository.Get(entityId);
            return attach;
        }

        /// <summary>
        /// Gets a collection of deleted attachments.
        /// </summary>
        public IEnumerable<FileAttachment> GetDeletedCollection(Expression<Func<FileAttachment, bool>> whereExpression)
        {
            return GetDeletedCollection(whereExpression, null, null, null);
        }

        public IEnumerable<FileAttachment> GetDeletedCollection(Expression<Func<FileAttachment, bool>> whereExpression = null, IPagingParams paging = null, IEnumerable<ISortingParams<FileAttachment>> sorting = null, IEnumerable<IFieldParam<FileAttachment>> selectFields = null)
        {
            return _deletedAttachmentsRepository.GetCollection(whereExpression, paging, sorting, selectFields);
        }

        /// <summary>
        /// An id that is not found is ignored. Otherwise the record is removed first, and then its
        /// stored file.
        /// </summary>
        public void RemoveDeleted(int entityId)
        {
            var attach = GetDeletedById(entityId);
            if (attach != null)
            {
                _deletedAttachmentsRepository.Remove(attach.Id);
                _storageHelper.RemoveFileFromStorage(attach);
            }
        }

        public IEnumerable<FileAttachment> GetAttachmentsForSomeEntities(string entityCode, int[] entityIds)
        {
            // This works like GetAttachmentsForEntity for several ids at once, but it queries the
            // repository directly.
            var res = _attachmentRepository.GetCollection(x => x.EntityCode == entityCode && entityIds.Contains(x.FKId));
            return res;
        }

        /// <summary>
        /// Extracts all the content from a .htmlx zipped file and returns a GUID identifying the folder into which it was extracted.
        /// </summary>
        public Guid ExtractHtmlxContent(FileAttachment attachment)
        {
            // The source stream is disposed once unzipping returns, and the returned Guid names
            // the extraction folder.
            using (Stream fileStream = _storageHelper.GetFileFromStorage(attachment))
            {
                return _fileProvider.UnzipToTempDirectory(fileStream);
            }
        }

        public bool IsAlternateFileExchange => _fileProvider.IsAlternateFileExchange;

        public string AddTempFile(Stream content)
        {
            // The id is a new Guid written as 32 hex digits without dashes. Callers pass it back
            // to GetTempFile or UpdateAttachFromTemp.
            string id = GetTemporaryFileName();
            _fileProvider.AddTempFile(id, content);
            return id;
        }

        public Stream GetTempFile(string id)
        {
            return _fileProvider.ReadTempFile(id);
        }

        public FileAttachment UpdateAttachFromTemp(FileAttachment attachment, string id)
        {
            // The temp content goes through the normal Update path, so storage moves apply. The
            // stream is disposed afterwards, but the temp file itself is not deleted here.
            using (Stream contentStrem = GetTempFile(id))
            {
                return Update(attachment, contentStrem);
            }
        }

        private string GetTemporaryFileName()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}
