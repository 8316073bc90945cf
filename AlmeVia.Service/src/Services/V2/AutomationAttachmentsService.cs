/*
 * Serves the single file attachment of a test automation through GET, POST, PUT, PATCH and DELETE
 * handlers. Each handler first converts the request's agent with TestAgents.ShortToNormal. Inside
 * ExecuteRequest it then finds the automation by test id and agent through
 * GetAutomationAndFillRequestContext, which also writes the automation's id and entity code into
 * the shared request context. The attachment is reached through the automation's AttachmentId,
 * with null read as 0. An attachment carries either uploaded bytes or only a link, so GET answers
 * with metadata, a redirect or the file bytes, and POST and PUT read the first uploaded file into
 * memory only when no link is set.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Automations.Attachments.V2;

namespace AlmeVia.Service.Services.V2 {
    /// <summary>
    /// All five fields are assigned once in the constructor. _requestContext is kept here as well
    /// as passed to the base so that GetAutomationAndFillRequestContext can write FKId and
    /// EntityCode into it.
    /// </summary>
    public class AutomationAttachmentsService : SecureRequestServiceBase {
        private readonly IFFkEntCodeFPAttachmentManager _attachmentManager;
        private readonly ISecuredAutomationManager _automationManager;
        private readonly ITestManager _testManager;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _requestContext;

        public AutomationAttachmentsService(
            IFFkEntCodeFPAttachmentManager attachmentManager,
            ISecuredAutomationManager automationManager,
            ITestManager testManager,
            IDtoMapper mapper,
            ISecurityByRequestProvider securityByRequestProvider,
            INotificationSendContext notificationSendContext,
            ILorbevelRequestContext requestContext) 
            : base(securityByRequestProvider, requestContext, notificationSendContext) {
            _attachmentManager = attachmentManager;
            _automationManager = automationManager;
            _testManager = testManager;
            _mapper = mapper;
            _requestContext = requestContext;
        }

        public object Get(RequestAutomationAttachmentGetV2 request) {
            // The ExecuteRequest callback assigns this and the code after it reads it. It stays 0
            // when the automation has no AttachmentId, and a 0 makes the method return null before
            // any link or file handling.
            var attachmentId = 0;
            // The agent is converted before ExecuteRequest, so the Agent equality test in
            // GetAutomation compares the converted value.
            request.Agent = TestAgents.ShortToNormal(request.Agent);

            var attachmentMeta = ExecuteRequest(request, r => {
                var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);
                attachmentId = automation.AttachmentId ?? 0;
                var attachment = _attachmentManager.Get(attachmentId);
                var dto = _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(attachment);
                return dto;
            });

            if (attachmentMeta == null) {
                return null;
            }

            // This is an exact string comparison, so only a bare application/json content type
            // gets the metadata DTO; any other value, including one with parameters, goes on to
            // link or file delivery.
            if (Request.ContentType == "application/json") {
                return attachmentMeta;
            }

            HttpResult result = null;
            if (attachmentId == 0) {
                return null;
            }

            if (!string.IsNullOrEmpty(attachmentMeta.Link)) {
                if (attachmentMeta.Link.StartsWith("file://")) {
                    return new HttpResult {
                        StatusCode = HttpStatusCode.NotFound,
                        Location = attachmentMeta.Link
                    };
                }

                return new HttpResult {
                    StatusCode = HttpStatusCode.Found,
                    Location = attachmentMeta.Link
                };
            }

            // Without a link, the stored file is copied into a memory stream and returned with a
            // MIME type taken from the attachment's file name. If the manager never invokes the
            // callback, result stays null and so does the response.
            _attachmentManager.GetFileAndDoAction(attachmentId, stream => {
                var memStream = new MemoryStream();
                stream.CopyTo(memStream);
                result = new HttpResult(memStream, MimeTypes.GetMimeType(attachmentMeta.FileName));
            });

            return result;
        }

        public ResponseAutomationAttachmentSingle Post(RequestAutomationAttachmentPostV2 request) {
            request.Agent = TestAgents.ShortToNormal(request.Agent);
            return ExecuteRequest(request, r =>
            {
                var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);
                // Creation fails with a plain Exception as soon as GetAll yields any attachment,
                // before anything is mapped or stored.
                if (_attachmentManager.GetAll().Any()) {
                    throw new Exception("An attachment already exists for this automation.");
                }

                var entity = _mapper.MapFromRequest<FileAttachment, RequestAutomationAttachmentPostV2>(r);
                // FKId and the Automation entity name tie the new attachment to the automation
                // that was found.
                entity.FKId = automation.Id;
                entity.EntityCode = EntityExtension.GetEntityName<Automation>();

                MemoryStream file = null;
                // With no Link, the request must carry at least one uploaded file; only Files[0]
                // is read, and its whole ContentLength is buffered. With a Link, Add receives a
                // null stream.
                if (string.IsNullOrEmpty(r.Link)) {
                    var requestFile = RequestContext.Files[0];
                    var data = new BinaryReader(requestFile.InputStream).ReadBytes((int)requestFile.ContentLength);
                    entity.FileName = requestFile.FileName;
                    file = new MemoryStream(data);
                }

                var result = _attachmentManager.Add(entity, file, true);
                // The response is built from a fresh Get by the id that Add returned, not from the
                // entity that was sent to Add.
                var dto = _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(_attachmentManager.Get(result.Id));
                return dto; 
            });
        }

        public ResponseAutomationAttachmentSingle Put(RequestAutomationAttachmentPutV2 request) {
            request.Agent = TestAgents.ShortToNormal(request.Agent);
            return ExecuteRequest(request, r => {
                var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

                var attachment = _attachmentManager.Get(automation.AttachmentId ?? 0);
                var entity = _mapper.MapFromRequest<FileAttachment, RequestAutomationAttachmentPutV2>(r, attachment);

                MemoryStream file = null;
                // Post tests the request's Link, but this branch tests LinkName on the entity
                // after mapping. When that is empty, the first uploaded file becomes the new
                // content; otherwise Update gets a null stream.
                if (string.IsNullOrEmpty(entity.LinkName)) {
                    var requestFile = RequestContext.Files[0];
                    var data = new BinaryReader(requestFile.InputStream).ReadBytes((int)requestFile.ContentLength);
                    entity.FileName = requestFile.FileName;
                    file = new MemoryStream(data);
                }

                var result = _attachmentManager.Update(entity, file);
                var dto = _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(result);
                return dto;
            });
        }

        public ResponseAutomationAttachmentSingle Patch(RequestAutomationAttachmentPatchV2 request) {
            request.Agent = TestAgents.ShortToNormal(request.Agent);
            return ExecuteRequest(request, r => {
                var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

                var entity = _attachmentManager.Get(automation.AttachmentId ?? 0);
                // Only fields whose HasValue flag is set are changed, so an explicit null Comments
                // clears the stored comments, while an omitted Comments leaves them as they are.
                // No file content is touched.
                if (r.CommentsHasValue) {
                    entity.Comments = r.Comments;
                }
                if (r.LinkHasValue) {
                    entity.LinkName = r.Link;
                }

                var result = _attachmentManager.Update(entity);
                var dto = _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(result);
                return dto;
            });
        }

        public void Delete(RequestAutomationAttachmentDeleteV2 request) {
            request.Agent = TestAgents.ShortToNormal(request.Agent);
            ExecuteRequest(request, r => {
                var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);
                var attachment = _attachmentManager.Get(automation.AttachmentId ?? 0);
                // The automation's AttachmentId is set to 0 and saved before the attachment itself
                // is removed, so the automation stops pointing at it first.
                automation.AttachmentId = 0;
                _automationManager.Update(automation);

                _attachmentManager.Remove(attachment.Id);
            });
        }

        private Automation GetAutomation(int projectId, int testId, string agent) {
            // projectId is not part of the lookup; it only appears in the error text. A missing
            // test gives NotFoundException before any automation is searched.
            if (!_testManager.IsExist(testId))
                throw new NotFoundException($"No test with the ID {testId} in the project with the ID {projectId}.");

            // If several automations match the test and agent, the first one returned is used.
            var automation = _automationManager.GetCollection(auto => auto.TestId == testId && auto.Agent == agent).FirstOrDefault();
            if (automation == null) {
                throw new NotFoundException($"No automation found for the agent {agent}.");
            }

            return automation;
        }

        private Automation GetAutomationAndFillRequestContext(int projectId, int testId, string agent) {
            var auto = GetAutomation(projectId, testId, agent);
            // Sets FKId and EntityCode on the request context that this service shares with its
            // base before the caller goes on.
            _requestContext.FKId = auto.Id;
            _requestContext.EntityCode = EntityCode.Automation;

            return auto;
        }
    }
}
