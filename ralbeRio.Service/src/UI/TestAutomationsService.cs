/*
 * Serves create, read, update and delete endpoints for the automations that belong to a test,
 * running each inside the base class's ExecuteRequest. Reads go through the automation manager and
 * the mapper, and each response is passed through the unicode helper before it is returned. Post
 * and Patch also create or change a file or link attachment. Around those calls they set the
 * shared request context's EntityCode and FKId to the automation, then set them back to the test
 * and the request's Id. A new attachment id is written onto the automation and saved through the
 * manager's Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.TestAutomations;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Domain;
using System.IO;

namespace ralbeRio.Service.UI
{
    public class TestAutomationsService : SecureRequestServiceBase
    {
        private readonly IAutomationManager _automationManager;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IAttachmentManager _attachmentManager;
        /// <summary>
        /// Shared with the base class; Post and Patch write EntityCode and FKId on it around the
        /// attachment calls, so its values differ during those calls.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public TestAutomationsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IAutomationManager automationManager, IServiceHelpers serviceHelpers,
            IDtoMapper mapper, IUnicodeHelper unicodeHelper, IAttachmentManager attachmentManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext) :
            base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _automationManager = automationManager;
            _serviceHelpers = serviceHelpers;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _requestContext = requestContext;
            _attachmentManager = attachmentManager;
        }

        /// <summary>
        /// Lists automations with paging taken from the request context's project, user and entity
        /// code. The total passed to the mapper counts all of the test's automations, not only
        /// this page.
        /// </summary>
        public CollectionResponseBase<TestAutomationsResponse> Get(TestAutomationsGetAllByTestIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = _requestContext.ProjId;
                var userId = _requestContext.UserId;
                var entityCode = _requestContext.EntityCode;

                var pagingParams = _serviceHelpers.GetPagingParams(r, entityCode, projId, userId);

                // Only the automations of the test in the path are listed.
                Expression<Func<Automation, bool>> condition = a => a.TestId == r.Id;
                var collection = _automationManager.GetCollection(condition, pagingParams).ToList();
                var result = _mapper.MapToResponse<TestAutomationsResponse, Automation>(collection, pagingParams, _automationManager.Count(condition));

                // Results can be null, so decoding only runs when the mapper returned a list.
                if (result.Results != null)
                {
                    foreach (var item in result.Results)
                        _unicodeHelper.Decode(item);
                }

                return result;
            });
        }

        public TestAutomationsResponse Get(TestAutomationsGetByIdByTestIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var model = _automationManager.Get(r.AutomationId);
                var result = _mapper.MapToResponse<TestAutomationsResponse, Automation>(model);

                // Decoding happens after mapping, so it acts on the response object and not on the
                // stored entity.
                _unicodeHelper.Decode(result);

                return result;
            });
        }

        public TestAutomationsResponse Post(TestAutomationsPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var model = _mapper.MapFromRequest<Automation, TestAutomationsPostRequest>(r);
                // The automation is saved first because its new Id is needed as FKId for the
                // attachment.
                var updatedModel = _automationManager.Add(model);

                //Attachment
                _requestContext.EntityCode = EntityCode.Automation;
                _requestContext.FKId = updatedModel.Id;

                var attachmentId = AddFile(r.TemporaryFileName, r.FileName, r.FileType, r.ProjectId);
                // Puts the context back to the test, with FKId set to the test id from the
                // request.
                _requestContext.EntityCode = EntityCode.Test;
                _requestContext.FKId = r.Id;

                // AddFile returns 0 when no file type was sent. For example, a post with FileType
                // null makes one Add call and no Update, and AttachmentId is left as mapped.
                if (attachmentId != 0)
                {
                    updatedModel.AttachmentId = attachmentId;
                    updatedModel = _automationManager.Update(updatedModel);
                }

                var result = _mapper.MapToResponse<TestAutomationsResponse, Automation>(updatedModel);

                _unicodeHelper.Decode(result);

                return result;
            });
        }

        public TestAutomationsResponse Patch(TestAutomationsPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var dbModel = _automationManager.Get(r.AutomationId);
                // The stored automation is passed to the mapper together with the request, and the
                // model's Id and AttachmentId are read from what the mapper returns.
                var model = _mapper.MapFromRequest<Automation, TestAutomationsPatchRequest>(r, dbModel);

                //Attachment
                _requestContext.EntityCode = EntityCode.Automation;
                _requestContext.FKId = model.Id;
                // A null or 0 AttachmentId means there is no attachment yet, so one is created. If
                // FileType is blank, AddFile returns 0 and AttachmentId becomes 0, not null.
                if ((model.AttachmentId ?? 0) == 0)
                {
                    var attachmentId = AddFile(r.TemporaryFileName, r.FileName, r.FileType, r.ProjectId);
                    model.AttachmentId = attachmentId;
                }
                else
                {
                    // An existing attachment is changed in place, so its id on the automation
                    // stays the same.
                    UpdateFile(model.AttachmentId.Value, r.TemporaryFileName, r.FileName, r.FileType);
                }

                _requestContext.EntityCode = EntityCode.Test;
                _requestContext.FKId = r.Id;

                // The save comes after the attachment step, so a newly assigned AttachmentId is
                // stored in the same Update.
                var updatedModel = _automationManager.Update(model);
                var result = _mapper.MapToResponse<TestAutomationsResponse, Automation>(updatedModel);

                _unicodeHelper.Decode(result);

                return result;
            }
            );
        }

        public void Delete(TestAutomationsDeleteRequest request)
        {
            // Only the automation is removed by its id; no attachment call is made here.
            ExecuteRequest(request, r => { _automationManager.Remove(r.AutomationId); });
        }

        /// <summary>
        /// Creates an attachment record for the automation and returns its id, or 0 when fileType
        /// is blank. The "link" check lowercases fileType first, so "Link" and "LINK" match too;
        /// for a link, FileNameZipped and LinkName are both set to the file name.
        /// </summary>
        private int AddFile(string temporaryFileName, string fileName, string fileType, int projId)
        {
            if (string.IsNullOrWhiteSpace(fileType))
            {
                return 0;
            }

            var attachmentFileModel = new FileAttachment {FileName = fileName, ProjectId = projId, EntityCode = EntityCode.Automation.ToString() };
            if (fileType.ToLower() == "link")
            {
                attachmentFileModel.FileNameZipped = attachmentFileModel.FileName;
                attachmentFileModel.LinkName = fileName;
            }

            // When no temporary file name is given, as for a link, Add receives a null stream.
            Stream fileStream = null;
            if (!string.IsNullOrWhiteSpace(temporaryFileName))
            {
                fileStream = _attachmentManager.GetTempFile(temporaryFileName);
            }

            var attachmentFileDto = _attachmentManager.Add(attachmentFileModel, fileStream, true);

            // The temp stream is disposed once Add has returned.
            if(fileStream != null) {
                fileStream.Dispose();
            }
            return attachmentFileDto.Id;
        }

        /// <summary>
        /// Changes an existing attachment in place. It returns without changes when fileType is
        /// blank or no attachment has that id. FileName is set first but saved only in the link or
        /// file branches. Any other fileType, or an empty name for the chosen branch, leads to no
        /// update call.
        /// </summary>
        private void UpdateFile(int existingFileId, string temporaryFileName, string fileName, string fileType)
        {
            if (string.IsNullOrWhiteSpace(fileType))
            {
                return;
            }

            var attachmentFileModel = _attachmentManager.Get(existingFileId);
            if (attachmentFileModel == null)
            {
                return;
            }

            attachmentFileModel.FileName = fileName;

            if (fileType.ToLower() == "link")
            {
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    attachmentFileModel.FileNameZipped = fileName;
                    attachmentFileModel.LinkName = fileName;
                    _attachmentManager.Update(attachmentFileModel, null);
                }
            }
            else if (fileType.ToLower() == "file")
            {
                if (!string.IsNullOrWhiteSpace(temporaryFileName))
                {
                    // Switching to an uploaded file clears LinkName before the stored content is
                    // replaced from the temp file.
                    attachmentFileModel.LinkName = null;
                    _attachmentManager.UpdateAttachFromTemp(attachmentFileModel, temporaryFileName);
                }
            }
        }
    }
}
