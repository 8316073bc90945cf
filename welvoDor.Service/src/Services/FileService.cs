/*
 * Serves the four attachment operations. Each one passes its operation name and a work lambda to
 * ExecuteRequest. Every lambda starts a Profiler with the request's AuthenticationData and
 * finishes it in finally, so timing is recorded even when the work throws. The list, add and
 * delete paths first record the owning entity code and FKId on the context provider before calling
 * the attachment manager; the single-file fetch does not. Conversions between entities and SOAP
 * objects go through the injected mapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZALNETIA.Common.Domain;
using Attachment = welvoDor.Service.Entity.DataObjects.Attachment;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.File;
using welvoDor.Service.Profiler;

namespace welvoDor.Service.Services
{
    public class FileService : SecureRequestServiceBase
    {
        private readonly IAttachmentManager _attachmentManager;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IContextProvider _contextProvider;
        private readonly IDtoMapper _mapper;

        public FileService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, 
            IAttachmentManager attachmentManager, IPerfLogsManager perfLogsManager, IDtoMapper mapper)
            : base(basicAuthenticator, contextProvider)
        {
            _attachmentManager = attachmentManager;
            _perfLogsManager = perfLogsManager;
            // The same context provider is given to the base class and kept here, so the entity
            // info set by the operations lands on the instance the base also holds.
            _contextProvider = contextProvider;
            _mapper = mapper;
        }

        public Attachments_GetAttachmentsListResponse Any(Attachments_GetAttachmentsList request)
        {
            const string webMethodName = "Attachments_GetAttachmentsList";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Attachments_GetAttachmentsList", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                        // An unrecognised code stops the request with a plain Exception before any
                        // context is set or any data is read.
                        if (entityCode == EntityCode.Unknown)
                        {
                            throw new Exception("Invalid entity code");
                        }
                        _contextProvider.SetEntityInfo(entityCode, r.FKId);
                        // GetCollection receives null, so the request's EntityCode and FKId reach
                        // the manager only through SetEntityInfo above. This call has to stay
                        // after it.
                        var attachments = _attachmentManager.GetCollection(null);
                        var result =
                            _mapper.MapToSoapObject<FileAttachment, Attachment>(attachments)
                                .ToList();
                        return new Attachments_GetAttachmentsListResponse { Result = result };

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
        }

        public Attachments_GetAttachmentResponse Any(Attachments_GetAttachment request)
        {
            const string webMethodName = "Attachments_GetAttachment";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Attachments_GetAttachment", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // The stored file is copied whole into memory and returned as bytes, so
                        // the response is as large as the file. Both streams are disposed as the
                        // return leaves the using blocks, before finally finishes the profiler.
                        using (var stream = _attachmentManager.GetFile(r.AttachmentId))
                        {
                            using (var ms = new MemoryStream())
                            {
                                stream.CopyTo(ms);
                                var bytes = ms.ToArray();
                                return new Attachments_GetAttachmentResponse { Result = bytes };
                            }
                        }

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
        }

        public Attachments_DeleteResponse Any(Attachments_Delete request)
        {
            const string webMethodName = "Attachments_Delete";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Attachments_Delete", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // The attachment is read first only to learn its owner. If it is found,
                        // its stored entity code and FKId set the context, without the Unknown
                        // check. If it is not found, no context is set, but Remove is still called
                        // with the id.
                        var existingAttachment = _attachmentManager.Get(r.AttachmentId);
                        if (existingAttachment != null)
                        {
                            _contextProvider.SetEntityInfo(EntityCodeUtilities.ToEntityCode(existingAttachment.EntityCode), existingAttachment.FKId);
                        }

                        _attachmentManager.Remove(r.AttachmentId);

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    // This point is reached only when Remove does not throw.
                    return new Attachments_DeleteResponse();
                });
        }

        public Attachments_AddResponse Any(Attachments_Add request)
        {
            const string webMethodName = "Attachments_Add";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Attachments_Add", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    // Declared outside try because it is read after finally. Any exception skips
                    // that read, so the value is always assigned when it is used.
                    int returnValue;
                    try
                    {
                        var entityCode = EntityCodeUtilities.ToEntityCode(r.Attachment.EntityCode);
                        if (entityCode == EntityCode.Unknown)
                        {
                            throw new Exception("Invalid entity code");
                        }
                        var attachment = _mapper.MapFromSoapObject<Attachment, FileAttachment>(r.Attachment, r.AuthenticationData.ProjId);
                        _contextProvider.SetEntityInfo(entityCode, attachment.FKId);
                        Uri uri;
                        // An absolute file, http or https URI in FileName is also copied to
                        // FileNameZipped. A bare name such as report.pdf does not parse as
                        // absolute, and other schemes are skipped, so in those cases
                        // FileNameZipped keeps the value the mapper gave it.
                        if (Uri.TryCreate(attachment.FileName, UriKind.Absolute, out uri))
                        {
                            if (uri.Scheme == "file" || uri.Scheme == "http" || uri.Scheme == "https")
                            {
                                attachment.FileNameZipped = attachment.FileName;
                            }
                        }
                        FileAttachment returnedAttachment;
                        // When File is null, Add gets a null stream. Otherwise the bytes are
                        // wrapped in a MemoryStream that is disposed once Add returns.
                        if (r.File != null)
                        {
                            using (var stream = new MemoryStream(r.File))
                            {
                                returnedAttachment = _attachmentManager.Add(attachment, stream, r.SaveOriginal);
                            }
                        }
                        else
                        {
                            returnedAttachment = _attachmentManager.Add(attachment, null, r.SaveOriginal);
                        }
                        returnValue = returnedAttachment.Id;
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    return new Attachments_AddResponse { Result = returnValue };
                });
        }
    }
}
