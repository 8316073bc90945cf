/*
 * Serves the send-email screens for defects, project tasks, releases, requirements, tests, test
 * configurations, test hosts, test schedules, test sets and lists. Every public overload hands its
 * request to the inherited ExecuteRequest with one shared private handler. The concrete request
 * type only picks the route, and the entity being emailed is read from _requestContext.EntityCode.
 * Template create, read, update and delete go through _emailTemplateManager and _mapper, and
 * _unicodeHelper.Decode is run on the responses. Preview and send expand entity tags with
 * IsEmailGenerationProcess raised on the request context. Send then records recipient usage and
 * appends a note to the entity.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Extensions;
using ralbeRio.Service.Entity.UI.SendEmail.Preview;
using ralbeRio.Service.Entity.UI.SendEmail.Send;
using ralbeRio.Service.Entity.UI.SendEmail.Template;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Defect;
using ralbeRio.Service.Entity.UI.SendEmail.Template.ProjectTask;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Release;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Requirement;
using ralbeRio.Service.Entity.UI.SendEmail.Template.Test;
using ralbeRio.Service.Entity.UI.SendEmail.Template.TestConfiguration;
using ralbeRio.Service.Entity.UI.SendEmail.Template.TestHost;
using ralbeRio.Service.Entity.UI.SendEmail.Template.TestSchedule;
using ralbeRio.Service.Entity.UI.SendEmail.Template.TestSet;
using ralbeRio.Service.Entity.UI.SendEmail.Template.List;
using ralbeRio.Service.Entity.UI.SendEmail.Config;
using ralbeRio.Service.Entity.UI.SendEmail.Config.Defect;
using ralbeRio.Service.Entity.UI.SendEmail.Config.ProjectTask;
using ralbeRio.Service.Entity.UI.SendEmail.Config.Release;
using ralbeRio.Service.Entity.UI.SendEmail.Config.Requirement;
using ralbeRio.Service.Entity.UI.SendEmail.Config.Test;
using ralbeRio.Service.Entity.UI.SendEmail.Config.TestConfiguration;
using ralbeRio.Service.Entity.UI.SendEmail.Config.TestHost;
using ralbeRio.Service.Entity.UI.SendEmail.Config.TestSchedule;
using ralbeRio.Service.Entity.UI.SendEmail.Config.TestSet;
using ralbeRio.Service.Entity.UI.SendEmail.Config.List;

namespace ralbeRio.Service.UI
{
	/// <summary>
	/// Each public method passes a typed request and a handler to ExecuteRequest from
	/// SecureRequestServiceBase, so no handler here is reached without going through that base
	/// method.
	/// </summary>
	public class SendEmailService : SecureRequestServiceBase
	{
		/// <summary>
		/// The service also keeps its own reference to the request context. Handlers read the
		/// entity code, user, project, list type and user name from it, and preview and send write
		/// its IsEmailGenerationProcess flag.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IEmailTemplateManager _emailTemplateManager;
		private readonly IDtoMapper _mapper;
		private readonly IUnicodeHelper _unicodeHelper;
		private readonly ISortingParamsFactory _sortingParamsFactory;
		private readonly IPersonManager _personManager;
		private readonly IMetadataManager _metadataManager;
		/// <summary>
		/// These three email services are used only by the preview and send handlers: tag
		/// conversion, Razor page rendering and the actual send.
		/// </summary>
		private readonly ZALNETIA.Core.Contracts.Business.Email.ISendEmailHelper _sendEmailHelper;
		private readonly ZALNETIA.Core.Contracts.Business.Email.IRazorPageGenerator _razorPageGenerator;
		private readonly ZALNETIA.Core.Contracts.Business.Email.IEmailManager _emailManager;
		private readonly IPreferenceManager _preferenceManager;
		private readonly INotesManager _notesManager;

		/// <summary>
		/// The first five arguments go straight to the base class. The remaining ones are stored
		/// for the handlers below.
		/// </summary>
		public SendEmailService(
			ISecurityByRequestProvider securityByRequestProvider,
			ILorbevelRequestContext requestContext,
			ZALNETIA.Core.Contracts.Business.INotificationSendContext notificationSendContext,
			ZALNETIA.Core.Contracts.Caching.IQacServiceCache qacServiceCache,
			ZALNETIA.Core.Contracts.Caching.ICachingContext cachingContext,
			IEmailTemplateManager emailTemplateManager,
			IDtoMapper mapper,
			IUnicodeHelper unicodeHelper,
			ISortingParamsFactory sortingParamsFactory,
			IPersonManager personManager,
			IMetadataManager metadataManager,
			ZALNETIA.Core.Contracts.Business.Email.ISendEmailHelper sendEmailHelper,
			ZALNETIA.Core.Contracts.Business.Email.IRazorPageGenerator razorPageGenerator,
			ZALNETIA.Core.Contracts.Business.Email.IEmailManager emailManager,
			IPreferenceManager preferenceManager,
			INotesManager notesManager
		)
			: base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_requestContext = requestContext;
			_emailTemplateManager = emailTemplateManager;
			_mapper = mapper;
			_unicodeHelper = unicodeHelper;
			_sortingParamsFactory = sortingParamsFactory;
			_personManager = personManager;
			_metadataManager = metadataManager;
			_sendEmailHelper = sendEmailHelper;
			_razorPageGenerator = razorPageGenerator;
			_emailManager = emailManager;
			_preferenceManager = preferenceManager;
			_notesManager = notesManager;
		}

		/* Templates */

		//Get
		public SendEmailTemplateResponseCollection Get(SendEmailDefectTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		/// <summary>
		/// The GetAll overloads are identical. The request is not read, and GetAllTemplates asks
		/// the manager for its collection with a null filter, so every entity route lists the same
		/// templates.
		/// </summary>
		public SendEmailTemplateResponseCollection Get(SendEmailProjectTaskTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailReleaseTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailRequirementTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailTestTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailTestConfigurationTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailTestHostTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailTestScheduleTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());

		public SendEmailTemplateResponseCollection Get(SendEmailTestSetTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());
		
		public SendEmailTemplateResponseCollection Get(SendEmailListTemplateGetAllRequest request)
			=> ExecuteRequest(request, r => GetAllTemplates());


		//Combobox
		public ComboboxResponse Get(SendEmailDefectTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		/// <summary>
		/// The combobox overloads all share GetTemplatesCombobox and ignore the request body, just
		/// as the GetAll overloads do.
		/// </summary>
		public ComboboxResponse Get(SendEmailProjectTaskTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailReleaseTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailRequirementTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailTestTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailTestConfigurationTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailTestHostTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailTestScheduleTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailTestSetTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());

		public ComboboxResponse Get(SendEmailListTemplateGetComboboxRequest request)
			=> ExecuteRequest(request, r => GetTemplatesCombobox());


		//GetById
		public SendEmailTemplateResponseSingle Get(SendEmailDefectTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		/// <summary>
		/// The GetById overloads pass only r.Id on. A missing id is handled however
		/// _emailTemplateManager.Get handles it.
		/// </summary>
		public SendEmailTemplateResponseSingle Get(SendEmailProjectTaskTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailReleaseTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailRequirementTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailTestTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailTestConfigurationTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailTestHostTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailTestScheduleTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailTestSetTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));

		public SendEmailTemplateResponseSingle Get(SendEmailListTemplateGetByIdRequest request)
			=> ExecuteRequest(request, r => GetTemplateById(r.Id));


		//Add
		public SendEmailTemplateResponseSingle Post(SendEmailDefectTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		/// <summary>
		/// AddTemplate is passed as a method group, so each Post request type must derive from
		/// SendEmailTemplatePostBase.
		/// </summary>
		public SendEmailTemplateResponseSingle Post(SendEmailProjectTaskTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailReleaseTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailRequirementTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailTestTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailTestConfigurationTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailTestHostTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailTestScheduleTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailTestSetTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);

		public SendEmailTemplateResponseSingle Post(SendEmailListTemplatePostRequest request)
			=> ExecuteRequest(request, AddTemplate);


		//Update
		public SendEmailTemplateResponseSingle Patch(SendEmailDefectTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		/// <summary>
		/// UpdateTemplate is passed as a method group, so each Patch request type must derive from
		/// SendEmailTemplatePatchBase.
		/// </summary>
		public SendEmailTemplateResponseSingle Patch(SendEmailProjectTaskTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailReleaseTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailRequirementTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailTestTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailTestConfigurationTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailTestHostTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailTestScheduleTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailTestSetTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);

		public SendEmailTemplateResponseSingle Patch(SendEmailListTemplatePatchRequest request)
			=> ExecuteRequest(request, UpdateTemplate);


		//Delete
		public void Delete(SendEmailDefectTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		/// <summary>
		/// Delete calls the manager directly with the id. Nothing is mapped or returned.
		/// </summary>
		public void Delete(SendEmailProjectTaskTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailReleaseTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailRequirementTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailTestTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailTestConfigurationTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailTestHostTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailTestScheduleTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailTestSetTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));

		public void Delete(SendEmailListTemplateDeleteRequest request)
			=> ExecuteRequest(request, r => _emailTemplateManager.Remove(r.Id));


		/* Config */

		public SendEmailConfigResponse Get(DefectSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		/// <summary>
		/// Every config route returns GetConfig for whatever entity code the request context
		/// carries. The request object itself is not read.
		/// </summary>
		public SendEmailConfigResponse Get(ProjectTaskSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(ReleaseSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(RequirementSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(TestSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(TestConfigurationSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(TestHostSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(TestScheduleSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(TestSetSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());

		public SendEmailConfigResponse Get(ListSendEmailConfigGetRequest request)
			=> ExecuteRequest(request, r => GetConfig());


		/* Preview */

		public SendEmailPreviewResponse Post(DefectSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		/// <summary>
		/// Preview requests must derive from SendEmailPreviewPostRequestBase, which supplies Id,
		/// EmailSubject and EmailBody to GetPreview.
		/// </summary>
		public SendEmailPreviewResponse Post(ProjectTaskSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(ReleaseSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(RequirementSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(TestConfigurationSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(TestHostSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(TestScheduleSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(TestSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(TestSetSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);

		public SendEmailPreviewResponse Post(ListSendEmailPreviewPostRequest request)
			=> ExecuteRequest(request, GetPreview);


		/* Send */
		public void Post(DefectSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		/// <summary>
		/// Send requests must derive from SendEmailSendPostRequestBase, which supplies recipients,
		/// attachments, subject, body and the entity Id.
		/// </summary>
		public void Post(ProjectTaskSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(ReleaseSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(RequirementSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(TestConfigurationSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(TestHostSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(TestScheduleSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(TestSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(TestSetSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		public void Post(ListSendEmailSendPostRequest request)
			=> ExecuteRequest(request, SendEmail);

		/// <summary>
		/// Sends one email, stores which addresses were used, and adds a note to the entity. All of
		/// this runs inside the IsEmailGenerationProcess window.
		/// </summary>
		private void SendEmail(SendEmailSendPostRequestBase request)
		{
			// The flag is raised before any tag conversion so that it covers the whole operation.
			// The finally block lowers it again even when a step throws.
			_requestContext.IsEmailGenerationProcess = true;

			try
			{
				// The entity code comes from the request context, not the request. The same value
				// drives tag conversion, usage storage and the note's entity code.
				var entityCanod = _requestContext.EntityCode;

				var userId = _requestContext.UserId;
				var projId = _requestContext.ProjId;

				// Subject and body are converted separately. The last argument is false for the
				// subject and true for the body.
				var subject = _sendEmailHelper.ConvertTextWithEntityTags(request.Id, entityCanod, request.EmailSubject, false);
				var body = _sendEmailHelper.ConvertTextWithEntityTags(request.Id, entityCanod, request.EmailBody, true);
				// To is joined without a null check, unlike Cc and Bcc. For example, ["a@x",
				// "b@y"] becomes "a@x;b@y".
				var to = String.Join(";", request.To);
				// A null or empty Cc list becomes an empty string, and Bcc below is handled the
				// same way.
				var cc = (request.Cc?.Any() ?? false) ? String.Join(";", request.Cc) : string.Empty;
				var bcc = (request.Bcc?.Any() ?? false) ? String.Join(";", request.Bcc) : string.Empty;

				// A null AttachmentsIds list passes null. This call happens before usage and the
				// note are written, so if it throws, neither is recorded.
				_emailManager.SendEmail(subject, body, to, cc, bcc, request.AttachmentsIds?.ToArray(), string.Empty);

				// Union removes exact duplicates using the default string comparer and keeps the
				// order of first appearance. For example, To [a, b] and Cc [b, c] give [a, b, c].
				var uniqueEmailsList = request.To.Union(request.Cc ?? new List<string>()).Union(request.Bcc ?? new List<string>()).ToList();
				
				// For lists, usage is stored against the list type code instead of the entity
				// code.
				if (entityCanod == EntityCode.List)
					_preferenceManager.SaveSendEmailEmailsUsageForList(uniqueEmailsList, _requestContext.ListTypeCode, userId, projId);
				else
					_preferenceManager.SaveSendEmailEmailsUsage(uniqueEmailsList, entityCanod, userId, projId);

				// A list with ListTypeCode 5 gives "Lists-5". Any other entity uses its enum name.
				var notesEntityCode = entityCanod == EntityCode.List ? $"Lists-{_requestContext.ListTypeCode}" : entityCanod.ToString();
				// The next sequence number is the count of notes already on this entity and Id,
				// plus one. Three existing notes give Seq 4. The count and the add are two
				// separate calls.
				var seq = _notesManager.Count(x => x.EntityCode == notesEntityCode && x.FKId == request.Id) + 1;
				// The recipients and the original subject are HTML-encoded. The body is appended
				// as the request sent it, so the note holds the text before tag conversion.
				_notesManager.Add(new Note
				{
					FKId = request.Id,
					EntityCode = notesEntityCode,
					NotesTypeCode = "Notes",
					Seq = seq,
					Description = $"{_requestContext.UserName} sent email to {WebUtility.HtmlEncode(String.Join("; ", uniqueEmailsList))}.<br/>SUBJECT: {WebUtility.HtmlEncode(request.EmailSubject)}<br/>{request.EmailBody}",
					UpdateUserId = userId
				});
				
			}
			finally
			{
				// Runs whether or not the send succeeded, so the request context does not stay
				// marked as generating email.
				_requestContext.IsEmailGenerationProcess = false;
			}
		}

		/// <summary>
		/// Builds the preview with the same tag conversion as SendEmail but sends nothing and
		/// stores nothing. Only the body is wrapped in the Razor "EmailPage".
		/// </summary>
		private SendEmailPreviewResponse GetPreview(SendEmailPreviewPostRequestBase request)
		{
			_requestContext.IsEmailGenerationProcess = true;

			try
			{
				// The flags match SendEmail (false for subject, true for body), so the preview
				// shows the same expanded text that a send would use.
				var subjectPrevew = _sendEmailHelper.ConvertTextWithEntityTags(request.Id, _requestContext.EntityCode, request.EmailSubject, false);
				var bodyPreview = _sendEmailHelper.ConvertTextWithEntityTags(request.Id, _requestContext.EntityCode, request.EmailBody, true);

				// The subject is returned only converted. The body is rendered into the
				// "EmailPage" Razor page.
				var bodyGenerated = _razorPageGenerator.GenerateRazorPageForEntity("EmailPage", bodyPreview);

				return new SendEmailPreviewResponse
				{
					EmailSubject = subjectPrevew,
					EmailBody = bodyGenerated
				};
			}
			finally
			{
				// Lowers the flag on both success and exception, mirroring SendEmail.
				_requestContext.IsEmailGenerationProcess = false;
			}
		}


		//Metods
		private SendEmailTemplateResponseSingle UpdateTemplate(SendEmailTemplatePatchBase request)
		{
			// The stored template is loaded first because it is both the unchanged reply and the
			// target that the request is mapped onto.
			var existingTemplate = _emailTemplateManager.Get(request.Id);

			// When the request reports no changes, the stored template is mapped and returned
			// without calling Update. This path also skips the Decode step used on the other path.
			if (!request.HasChanges())
			{
				return _mapper.MapToResponse<SendEmailTemplateResponseSingle, EmailTemplate>(existingTemplate);
			}

			// The request is mapped onto the loaded template, so the object passed to Update
			// starts from the stored values.
			var template = _mapper.MapFromRequest(request, existingTemplate);
			var updatedTemplate = _emailTemplateManager.Update(template);
			var response = _mapper.MapToResponse<SendEmailTemplateResponseSingle, EmailTemplate>(updatedTemplate);
			// Decode is called for its effect on the response object. Its return value is not
			// used.
			_unicodeHelper.Decode(response);

			return response;
		}

		/// <summary>
		/// Maps the request to a new EmailTemplate, saves it, and returns the saved result rather
		/// than the mapped input.
		/// </summary>
		private SendEmailTemplateResponseSingle AddTemplate(SendEmailTemplatePostBase request)
		{
			var dto = _mapper.MapFromRequest<EmailTemplate, SendEmailTemplatePostBase>(request);
			var result = _emailTemplateManager.Add(dto);

			var response = _mapper.MapToResponse<SendEmailTemplateResponseSingle, EmailTemplate>(result);
			// Decoding is applied to the response, not to what was stored.
			_unicodeHelper.Decode(response);
			return response;
		}

		/// <summary>
		/// Fetches, maps and decodes a single template. Nothing here checks for a missing id.
		/// </summary>
		private SendEmailTemplateResponseSingle GetTemplateById(int id)
		{
			var template = _emailTemplateManager.Get(id);

			var response = _mapper.MapToResponse<SendEmailTemplateResponseSingle, EmailTemplate>(template);
			_unicodeHelper.Decode(response);

			return response;
		}

		private SendEmailTemplateResponseCollection GetAllTemplates()
		{
			// Templates are fetched sorted by DateCreated, in whatever direction the factory's
			// default gives.
			var sortingParamsCollection = _sortingParamsFactory.CreateSortingParams<EmailTemplate>(templates => templates.DateCreated);

			// The null filter asks the manager for its whole collection. ToList materialises it
			// once so it can be both counted and mapped.
			var templates = _emailTemplateManager.GetCollection(null, sortingParamsCollection).ToList();

			// The total passed to the mapper is the full list count, since no paging is applied
			// here.
			var result = _mapper.MapToResponse<SendEmailTemplateResponseSingle, EmailTemplate>(templates, null, templates.Count);

			// Each mapped template is decoded in place before the results are copied.
			foreach (var template in result.Results)
			{
				_unicodeHelper.Decode(template);
			}

			// Metadata and results are copied into the collection response type that the endpoints
			// return.
			var collectionResponse = new SendEmailTemplateResponseCollection
			{
				Metadata = result.Metadata,
				Results = result.Results.ToList()
			};

			return collectionResponse;
		}

		private ComboboxResponse GetTemplatesCombobox()
		{
			// The same DateCreated-sorted fetch as GetAllTemplates is used, but the items are
			// reordered by TemplateName below, so the output follows name order.
			var sortingParamsCollection = _sortingParamsFactory.CreateSortingParams<EmailTemplate>(templates => templates.DateCreated);

			var templates = _emailTemplateManager.GetCollection(null, sortingParamsCollection).ToList();

			// Total and Count both equal the number of templates, because every template becomes
			// one item. Each Value is the template Id as a string.
			var combobox = new ComboboxResponse
			{
				Total = templates.Count,
				Items = templates.OrderBy(x => x.TemplateName).Select(x =>
					new ComboboxItem
					{
						Value = x.Id.ToString(),
						Caption = x.TemplateName
					}).ToList(),
				Count = templates.Count
			};

			// Decoding runs on the whole combobox after the items are built.
			_unicodeHelper.Decode(combobox);

			return combobox;
		}

		/// <summary>
		/// Builds the compose-screen setup: recipient suggestions, a default body and the tag list,
		/// all chosen by the request context's entity code.
		/// </summary>
		private SendEmailConfigResponse GetConfig()
		{
			var entityCode = _requestContext.EntityCode;
			var userId = _requestContext.UserId;
			var projId = _requestContext.ProjId;

			// The known recipients are the users of the current project.
			var users = _personManager.GetUsersByProjId(_requestContext.ProjId).ToList();

			// emailsUsage is keyed by email address, with an int value that is used below for
			// ordering. For lists it is looked up by list type code.
			var emailsUsage = entityCode == EntityCode.List
				? _preferenceManager.GetSendEmailEmailsUsageForList(_requestContext.ListTypeCode, userId, projId)
				: _preferenceManager.GetSendEmailEmailsUsage(entityCode, userId, projId);

			// Captions read "Last, First" plus " Mi" when Mi is not blank. For example, Doe, Jane,
			// Q gives "Doe, Jane Q", and a blank Mi gives "Doe, Jane".
			var usersComboBox = users.Select(x => new ComboboxItem
			{
				Value = x.Email,
				Caption = $"{x.LastName}, {x.FirstName}{(String.IsNullOrWhiteSpace(x.Mi) ? String.Empty : $" {x.Mi}")}"
			}).ToList();

			// Addresses from usage that match no project user are added with the address as the
			// caption. The match ignores case using the current culture.
			foreach (var emailUsage in emailsUsage)
			{
				if (!usersComboBox.Any(x => String.Equals(x.Value, emailUsage.Key, StringComparison.CurrentCultureIgnoreCase)))
				{
					usersComboBox.Add(new ComboboxItem
					{
						Value = emailUsage.Key,
						Caption = emailUsage.Key
					});
				}

			}

			// Items are ordered by their usage value, looked up with the lower-cased Value. Items
			// with no entry get Int32.MinValue and sink to the bottom, and ties fall back to
			// Caption. For example, usage {b@x: 5, a@x: 2} plus unused user c@x orders b@x, a@x,
			// then c@x.
			usersComboBox = usersComboBox
				.OrderByDescending(x => emailsUsage.ContainsKey(x.Value.ToLower()) ? emailsUsage[x.Value.ToLower()] : Int32.MinValue)
				.ThenBy(x => x.Caption)
				.ToList();
			
			// Every default body starts with {Details} and ends with {TakeMeThereLink}. The
			// entity-specific variants insert their extra tags in between, matching the tags
			// GetTags offers.
			var body = "{Details}<br/><br/>{TakeMeThereLink}";

			if (entityCode == EntityCode.TestStep)
				body = "{Details}<br/>{TestSteps}<br/><br/>{TakeMeThereLink}";
			else if (entityCode == EntityCode.Release)
				body = "{Details}<br/>{ReleaseTraceability}<br/><br/>{TakeMeThereLink}";
			else if (entityCode == EntityCode.TestSet)
				body = "{Details}<br/>{TestRunsLinkedWithTestSet}<br/>{TestsLinkedWithTestSet}<br/><br/>{TakeMeThereLink}";
			else if (entityCode == EntityCode.TestConfiguration)
				body = "{Details}<br/>{TestRunsByTestConfig}<br/><br/>{TakeMeThereLink}";
			else if (entityCode == EntityCode.TestRun)
				body = "{Details}<br/>{TestRunItemsByTestRuns}<br/><br/>{TakeMeThereLink}";
			else if (entityCode == EntityCode.TestSchedule)
				body = "{Details}<br/>{TestSetsLinkedWithTestSchedule}<br/><br/>{TakeMeThereLink}";

			// The tags, the user list and the list type code are all returned together so the
			// client can compose and send against the same context.
			var config = new SendEmailConfigResponse
			{
				EntityUserFriendlyName = entityCode.GetUserFriendlyEntityNameSingular(),
				DefaultBody = body,
				Tags = GetTags(entityCode),
				Users = usersComboBox,
				ListTypeCode = _requestContext.ListTypeCode
			};

			return config;
		}

		private List<ComboboxItem> GetTags(EntityCode entityCode)
		{
			// Lists take their fields by project and list type. Every other entity takes them by
			// entity code and project.
			var fields = entityCode == EntityCode.List
				? _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode)
				: _metadataManager.GetProjectFields(entityCode, _requestContext.ProjId);

			// {Details} and {TakeMeThereLink} are offered for every entity.
			var tags = new List<ComboboxItem>
			{
				new ComboboxItem
				{
					Value = "{Details}",
					Caption = "[Details]"
				},
				new ComboboxItem
				{
					Value = "{TakeMeThereLink}",
					Caption = "[TakeMeThere Link]"
				}
			};

			// Entities with no case here get only the two base tags plus their fields.
			switch (entityCode)
			{
				case EntityCode.TestStep:
					tags.Add(new ComboboxItem
					{
						Value = "{TestSteps}",
						Caption = "[Test Steps]"
					});
					break;
				case EntityCode.TestSet:
					tags.Add(new ComboboxItem
					{
						Value = "{TestRunsLinkedWithTestSet}",
						Caption = "[TestRuns Linked With TestSet]"
					});
					tags.Add(new ComboboxItem
					{
						Value = "{TestsLinkedWithTestSet}",
						Caption = "[Tests Linked With TestSet]"
					});
					break;
				case EntityCode.TestConfiguration:
					tags.Add(new ComboboxItem
					{
						Value = "{TestRunsByTestConfig}",
						Caption = "[TestRuns By Test Config]"
					});
					break;
				case EntityCode.TestRun:
					tags.Add(new ComboboxItem
					{
						Value = "{TestRunItemsByTestRuns}",
						Caption = "[TestRun Items]"
					});
					break;
				case EntityCode.TestSchedule:
					tags.Add(new ComboboxItem
					{
						Value = "{TestSetsLinkedWithTestSchedule}",
						Caption = "[TestSets Linked With Test Schedule]"
					});
					break;
				case EntityCode.Release:
					tags.Add(new ComboboxItem
					{
						Value = "{ReleaseTraceability}",
						Caption = "[Release Traceability]"
					});
					break;
			}

			// Each field becomes a tag whose Value is its caption wrapped in braces. The tripled
			// braces in the interpolation produce literal braces, so "Priority" gives
			// "{Priority}".
			tags.AddRange(fields.Select(x => new ComboboxItem
			{
				Value = $"{{{x.Caption}}}",
				Caption = $"{x.Caption}"
			}));

			// Sorting happens before the date tags are added, so those three always come last, in
			// their listed order.
			tags = tags.OrderBy(x => x.Caption).ToList();

			// Unlike the other tags, these values carry no braces.
			var defaultTags = new List<ComboboxItem>
			{
				new ComboboxItem
				{
					Value = "date",
					Caption = "[Date]"
				},
				new ComboboxItem
				{
					Value = "dateInitials",
					Caption = "[Date: My Initials]"
				},
				new ComboboxItem
				{
					Value = "dateName",
					Caption = "[Date: My Name]"
				}
			};

			// The date tags are appended after sorting, which is why they end the returned list.
			tags.AddRange(defaultTags);

			return tags;
		}
	}
}
