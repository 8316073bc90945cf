/*
 * Serves file attachments over HTTP: reading metadata or content, listing, uploading, replacing,
 * changing only metadata, and removing. Every handler first replaces the request's EntityCode with
 * its prepared form from EntityCodeUtilities, then does its work inside the base class's
 * ExecuteRequest. The manager holds the records and their stored content. The mapper turns request
 * DTOs into FileAttachment entities and entities into ResponseFileSingle. Upload and replace
 * buffer the first file of the current request in memory before handing it to the manager.
 */
using System;
using System.IO;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Files;

namespace AlmeVia.Service.Services.V1
{
    public class AttachmentsService : SecureRequestServiceBase
    {
        private readonly IAttachmentManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public AttachmentsService(
            IAttachmentManager manager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,

            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,            
            INotificationSendContext notificationSendContext
            ):base(securityByRequestProvider,requestContext,notificationSendContext)
        {
            _manager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }
        
        /// <summary>
        /// Returns either the attachment's metadata or its content. Metadata is looked up first. A
        /// null result ends the call with null, and only then is the content fetched by a second
        /// manager call on the same Id.
        /// </summary>
        public virtual object Get(RequestFileById requestFile)
        {
            requestFile.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFile.EntityCode);

            var attachmentMeta = ExecuteRequest<RequestFileById, ResponseFileSingle>(requestFile, r =>
            {
                var id = r.Id;
                var attachmentEntity = _manager.Get(id);

                return _mapper.MapToResponse<ResponseFileSingle, FileAttachment>(attachmentEntity);
            });

            if (attachmentMeta == null)
            {
                return null;
            }

            // This is an exact string match. Only a content type of precisely application/json
            // gets the metadata DTO, and any other value, including that type with parameters
            // added, gets the file content.
            if (Request.ContentType == "application/json")
            {
                return attachmentMeta;
            }


            HttpResult result = null;

            // The stream is handed to a callback, so its bytes are copied into a MemoryStream
            // there and the HttpResult is built from that copy. If the callback does not run,
            // result stays null and null is returned.
            _manager.GetFileAndDoAction(requestFile.Id, stream =>
            {
                MemoryStream destination = new MemoryStream();

                stream.CopyTo(destination);
                // CopyTo leaves the copy at its end, so without this rewind the response would
                // read no bytes.
                destination.Position = 0;

                // The MIME type comes from the extension of FileName in the metadata, not from
                // anything in the request.
                result = new HttpResult(
                    destination,
                    MimeTypes.GetMimeType(attachmentMeta.FileName));
            });
            return result;
        }

        public virtual CollectionResponseBase<ResponseFileSingle> Get(RequestFilesAll requestFiles)
        {
            requestFiles.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFiles.EntityCode);

            return ExecuteRequest<RequestFilesAll, CollectionResponseBase<ResponseFileSingle>>(requestFiles, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                var entities = _manager.GetAll(pagingParams);
                // Count is taken without paging, so it is the total number of attachments. For
                // Offset 20 and Limit 10 the page holds at most 10 entities, while count reports
                // the whole set.
                var count = _manager.Count();

                return _mapper.MapToResponse<ResponseFileSingle, FileAttachment>(entities, pagingParams, count);
            });
        }

        public virtual ResponseFileSingle Post(RequestFilePost requestFile)
        {
            requestFile.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFile.EntityCode);

            return ExecuteRequest<RequestFilePost, ResponseFileSingle>(requestFile, r =>
            {
                // With no uploaded file, an ArgumentException is thrown inside ExecuteRequest
                // before anything is mapped or stored.
                if (RequestContext.Files.Length == 0)
                {
                    throw new ArgumentException("The File field is empty.");
                }

                var entity = _mapper.MapFromRequest<FileAttachment, RequestFilePost>(r);
                // Only the first uploaded file is used, and any further files are ignored.
                var file = RequestContext.Files[0];
                // The declared ContentLength is read in full, as the automation attachments read it.
                var bytes = new BinaryReader(file.InputStream).ReadBytes((int)file.ContentLength);

                // The uploaded file's name overrides whatever FileName the mapped entity held.
                entity.FileName = RequestContext.Files[0].FileName;
                var insertedEntity = _manager.Add(entity, new MemoryStream(bytes), true);

                return _mapper.MapToResponse<ResponseFileSingle, FileAttachment>(insertedEntity);
            });
        }

        public virtual ResponseFileSingle Put(RequestFilePut requestFile)
        {
            requestFile.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFile.EntityCode);

            return ExecuteRequest<RequestFilePut, ResponseFileSingle>(requestFile, r =>
            {
                if (RequestContext.Files.Length == 0)
                {
                    throw new ArgumentException("The File field is empty.");
                }

                var id = r.Id;
                // The request is mapped onto the loaded record, so fields the mapper leaves alone
                // keep their stored values. The new content and name then replace the old ones.
                var existingEntity = _manager.Get(id);
                existingEntity = _mapper.MapFromRequest(r, existingEntity);
                var file = RequestContext.Files[0];
                var bytes = new BinaryReader(file.InputStream).ReadBytes((int)file.ContentLength);

                existingEntity.FileName = RequestContext.Files[0].FileName;
                var insertedEntity = _manager.Update(existingEntity, new MemoryStream(bytes));

                return _mapper.MapToResponse<ResponseFileSingle, FileAttachment>(insertedEntity);
            });
        }

        public virtual ResponseFileSingle Patch(RequestFilePatch requestFile)
        {
            requestFile.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFile.EntityCode);

            return ExecuteRequest<RequestFilePatch, ResponseFileSingle>(requestFile, r =>
            {
                // Unlike Put, no file is needed and Update gets no stream, so only metadata
                // changes. The return of MapFromRequest is not kept, so Update sees only what the
                // mapper wrote into existingEntity.
                var existingEntity = _manager.Get(r.Id);
                _mapper.MapFromRequest(r, existingEntity);
                var insertedEntity = _manager.Update(existingEntity);

                return _mapper.MapToResponse<ResponseFileSingle, FileAttachment>(insertedEntity);
            });
        }

        public virtual void Delete(RequestFileByIdDelete requestFileById)
        {
            requestFileById.EntityCode = EntityCodeUtilities.PrepareEntityCode(requestFileById.EntityCode);

            ExecuteRequest<RequestFileByIdDelete>(requestFileById, r =>
            {
                _manager.Remove(r.Id);
            });
        }
    }
}
