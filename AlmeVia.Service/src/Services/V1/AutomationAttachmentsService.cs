/*
 * Serves the single file attachment of one automation, found by project, test and agent, through
 * get, create, replace, partial update and delete handlers. Every handler first normalizes the
 * agent, then inside ExecuteRequest resolves the automation through
 * GetAutomationAndFillRequestContext, which also records the automation as the request context's
 * entity. The link between automation and attachment is the automation's AttachmentId: Post sets
 * it, Delete resets it to 0, and the other handlers read it, with a null id read as 0. An
 * attachment is either an external link or a stored file stream, and Get either redirects or
 * streams to match.
 */
#region

using System;
using System.Collections.Generic;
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
using ServiceStack.ServiceHost;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Automations.Attachments.V1;

#endregion

namespace AlmeVia.Service.Services.V1 {
  /// <summary>
  /// Handlers are picked by HTTP verb and request type; each one runs its work inside the base
  /// class's ExecuteRequest.
  /// </summary>
  public class AutomationAttachmentsService : SecureRequestServiceBase {
    private readonly IFFkEntCodeFPAttachmentManager _attachmentManager;
    private readonly ISecuredAutomationManager _automationManager;
    private readonly ITestManager _testManager;
    private readonly IDtoMapper _mapper;
    /// <summary>
    /// Kept here as well as passed to the base so the lookup helper can set FKId and EntityCode on
    /// it.
    /// </summary>
    private readonly ILorbevelRequestContext _requestContext;


    public AutomationAttachmentsService(
      IFFkEntCodeFPAttachmentManager attachmentManager,
      ISecuredAutomationManager automationManager,
      ITestManager testManager,
      IDtoMapper mapper,
      ISecurityByRequestProvider securityByRequestProvider,
      INotificationSendContext notificationSendContext, ILorbevelRequestContext requestContext) : base(
      securityByRequestProvider, requestContext, notificationSendContext) {
      _attachmentManager = attachmentManager;
      _automationManager = automationManager;
      _testManager = testManager;
      _mapper = mapper;
      _requestContext = requestContext;
    }

    /// <summary>
    /// Get the specified attachment from an automation
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public object Get(RequestAutomationAttachmentGet request) {
      // Declared outside the lambda so the code after ExecuteRequest can reuse the id that was
      // resolved inside it.
      var attachmentId = 0;
      // Normalized before lookup because GetAutomation matches Agent by exact equality.
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      var attachmentMeta = ExecuteRequest(request, r => {
        var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);
        // An automation with no attachment gives 0, which the checks below treat as nothing to
        // stream.
        attachmentId = automation.AttachmentId ?? 0;
        var fileAttachment = _attachmentManager.Get(attachmentId);

        return _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(fileAttachment);
      });

      // A null result from ExecuteRequest is passed straight back as a null response.
      if (attachmentMeta == null) {
        return null;
      }

      // JSON clients get only the metadata; any other content type gets the link redirect or the
      // file bytes.
      if (Request.ContentType == "application/json") {
        return attachmentMeta;
      }

      HttpResult result = null;
      if (attachmentId == 0) {
        return null;
      }

      // A non-empty link means the attachment lives elsewhere, so the response points at it
      // instead of sending bytes.
      if (!string.IsNullOrEmpty(attachmentMeta.Link)) {
        if (attachmentMeta.Link.StartsWith("file://"))
          return new HttpResult {
            StatusCode = HttpStatusCode.NotFound,
            Location = attachmentMeta.Link
          };
        return new HttpResult {
          StatusCode = HttpStatusCode.Found,
          Location = attachmentMeta.Link
        };
      }

      // The callback copies the content into a MemoryStream; if the callback never runs, result
      // stays null and null is returned.
      _attachmentManager.GetFileAndDoAction(attachmentId, stream => {
        var memoryStream = new MemoryStream();
        stream.CopyTo(memoryStream);
        // CopyTo leaves the position at the end, so it is rewound to let the response read from
        // the first byte.
        memoryStream.Position = 0;

        // The MIME type comes from the stored file name, for example a name ending in .png gives
        // an image type.
        result = new HttpResult(memoryStream, MimeTypes.GetMimeType(attachmentMeta.FileName));
      });

      return result;
    }

    /// <summary>
    /// Creates an attachment already within the Api from an posted file. 
    /// </summary>
    /// <param name="request"></param>
    public ResponseAutomationAttachmentSingle Post(RequestAutomationAttachmentPost request) {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r => {
        var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

        // Creation is refused when the attachment manager's GetAll returns any entry at all.
        if (_attachmentManager.GetAll().Any())
          throw new Exception("An attachment already exists for this automation.");

        //This mapping ignores the link so we can know whether we need to save the stream
        var fileAttachment = _mapper.MapFromRequest<FileAttachment, RequestAutomationAttachmentPost>(r);
        // FKId plus the Automation entity name tie the new attachment to this automation record.
        fileAttachment.FKId = automation.Id;
        fileAttachment.EntityCode = EntityExtension.GetEntityName<Automation>();


        MemoryStream streamToSave = null;

        //Only get file from request if we actually want one, we don't care abot
        //multiple files so we just take the first file they sent
        if (string.IsNullOrEmpty(r.Link)) {
          // This branch needs at least one uploaded file; only the first is used and the rest are
          // ignored.
          var file = RequestContext.Files[0];
          // Reads exactly ContentLength bytes, cast to int, into memory.
          var fileData = new BinaryReader(file.InputStream).ReadBytes((int)file.ContentLength);

          fileAttachment.FileName = file.FileName;

          streamToSave = new MemoryStream(fileData);
        }

        // When a link was given, streamToSave stays null, so the attachment is stored with no file
        // content.
        var newAttachment = _attachmentManager.Add(fileAttachment, streamToSave, true);

        // Saving the new id on the automation is what lets Get, Put, Patch and Delete find this
        // attachment later.
        automation.AttachmentId = newAttachment.Id;
        _automationManager.Update(automation);

        return _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(newAttachment);
      });
    }

    /// <summary>
    /// Updates the selected attachments metadata
    /// </summary>
    /// <param name="request"></param>
    public ResponseAutomationAttachmentSingle Put(RequestAutomationAttachmentPut request) {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r => {
        var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

        // The stored attachment is loaded first so the request values are mapped onto it instead
        // of onto a blank entity.
        var dbEntity = _attachmentManager.Get(automation.AttachmentId ?? 0);

        var attachmentToSave = _mapper.MapFromRequest(r, dbEntity);

        MemoryStream streamToSave = null;
        //Only get file from request if we actually want one, we don't care abot
        //multiple files so we just take the first file they sent
        if (string.IsNullOrEmpty(attachmentToSave.LinkName)) {
          var file = RequestContext.Files[0];
          var fileData = new BinaryReader(file.InputStream).ReadBytes((int)file.ContentLength);

          attachmentToSave.FileName = file.FileName;

          streamToSave = new MemoryStream(fileData);
        }

        var attachment = _attachmentManager.Update(attachmentToSave, streamToSave);
        return _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(attachment);
      });
    }

    /// <summary>
    /// Partially updates the selected attachments metadata
    /// </summary>
    /// <param name="request"></param>
    public ResponseAutomationAttachmentSingle Patch(RequestAutomationAttachmentPatch request) {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      return ExecuteRequest(request, r => {
        var attachment = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

        var dbEntity = _attachmentManager.Get(attachment.AttachmentId ?? 0);

        // Only fields flagged as present are copied, so omitted fields keep their stored values.
        if (r.CommentsHasValue) {
          dbEntity.Comments = r.Comments;
        }

        if (r.LinkHasValue) {
          dbEntity.LinkName = r.Link;
        }

        // No stream is passed, so only metadata changes and the stored file is left untouched.
        var updatedAttachment = _attachmentManager.Update(dbEntity);

        return _mapper.MapToResponse<ResponseAutomationAttachmentSingle, FileAttachment>(updatedAttachment);
      });
    }

    /// <summary>
    /// Removes the attachment from the Api and from the server if it is on there. 
    /// </summary>
    /// <param name="request"></param>
    public void Delete(RequestAutomationAttachmentDelete request) {
      request.Agent = TestAgents.ShortToNormal(request.Agent);
      ExecuteRequest(request, r => {
        var automation = GetAutomationAndFillRequestContext(r.ProjectId, r.TestId, r.Agent);

        var attachment = _attachmentManager.Get(automation.AttachmentId ?? 0);

        // The automation is saved with AttachmentId 0 before the attachment is removed; Get reads
        // 0 as no attachment.
        automation.AttachmentId = 0;
        _automationManager.Update(automation);
        _attachmentManager.Remove(attachment.Id);
      });
    }

    /// <summary>
    /// The project id is used only in the error text; the lookup itself goes by test id and agent.
    /// </summary>
    private Automation GetAutomation(int projectId, int testId, string agent) {
      if (!_testManager.IsExist(testId)) {
        throw new NotFoundException($"No test with the ID {testId} in the project with the ID {projectId}.");
      }

      // If several automations share the test and agent, the first one returned is used.
      var automation = _automationManager.GetCollection(auto => auto.TestId == testId && auto.Agent == agent)
        .FirstOrDefault();

      if (automation == null) {
        throw new NotFoundException($"No automation found for the agent {agent}.");
      }

      return automation;
    }

    /// <summary>
    /// Records the automation's id and the Automation entity code on the shared request context
    /// before returning it.
    /// </summary>
    private Automation GetAutomationAndFillRequestContext(int projectId, int testId, string agent) {
      var automation =  GetAutomation(projectId, testId, agent);
      _requestContext.FKId = automation.Id;
      _requestContext.EntityCode = EntityCode.Automation;
      return automation;
    }
  }
}
