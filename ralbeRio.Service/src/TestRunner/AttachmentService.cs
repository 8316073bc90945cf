/*
 * Adds, deletes and lists file attachments on test run results, test steps and tests. Each handler
 * first checks the entity code against a fixed allow-list and writes the entity details onto the
 * shared request context. It then works through the attachment manager and runs stored names
 * through the unicode converter. Upload and listing map the stored attachments to responses, and
 * listing also decides per attachment whether the caller may remove it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.Attachments;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.TestRunner
{
	public class AttachmentService : SecureRequestServiceBase
	{
		private readonly IDtoMapper _mapper;
		private readonly ISecurityProvider _securityProvider;
		private readonly IAttachmentManager _attachmentManager;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IUnicodeConverter _unicodeConverter;

		/// <summary>
		/// This allow-list is matched ignoring case, and it is also joined into the error text when
		/// a code is rejected.
		/// </summary>
		private readonly List<string> _entityCodes = new List<string>
		{
			"TestRunResults",
			"TestSteps",
			"Tests"
		};

		public AttachmentService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, ISecurityProvider securityProvider, IAttachmentManager attachmentManager, ILorbevelRequestContext lorbevelRequestContext, INotificationSendContext notificationSendContext, IUnicodeConverter unicodeConverter, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, lorbevelRequestContext, notificationSendContext, qacServiceCache, cachingContext)
		{
			_mapper = mapper;
			_securityProvider = securityProvider;
			_attachmentManager = attachmentManager;
			_requestContext = lorbevelRequestContext;
			_unicodeConverter = unicodeConverter;
		}

		/// <summary>
		/// Post this instance.
		/// </summary>
		/// <param name="request">The <see cref="AttachmentPostRequest"/>.</param>
		public AttachmentResponse Post(AttachmentPostRequest request) =>
			ExecuteRequest(request, r =>
			{
				if (_entityCodes.Contains(r.EntityCode, StringComparer.CurrentCultureIgnoreCase))
				{
					// A request with no uploaded file returns an empty response rather than an
					// error, and when several files are sent only the first is stored.
					if (!RequestContext.Files.Any()) return new AttachmentResponse();

					var file = RequestContext.Files[0];
					// Path.GetFileName strips any client path, so "C:\docs\log.txt" becomes
					// "log.txt". A name that ends in a separator yields an empty string and is
					// rejected below.
					var fileName = Path.GetFileName(file.FileName);

					if (string.IsNullOrWhiteSpace(fileName)) throw new Exception($"The file name '{file.FileName}' is invalid.");

					// The foreign key and entity code are put on the request context before the
					// manager is called, so the context describes the target entity while the
					// attachment is added.
					_requestContext.FKId = r.Id;
					_requestContext.EntityCode = r.EntityCode.ToEntityCode();

					var attachment = _attachmentManager.Add(new FileAttachment
					{
						FKId = r.Id,
						EntityCode = r.EntityCode,
						AttachmentTypeCode = "File",
						FileName = fileName,
						Title = fileName,
						ProjectId = r.ProjectId
					}, file.InputStream, true);

					// The stored attachment's text is decoded before mapping, so the response
					// carries the readable file name.
					_unicodeConverter.Decode(attachment);

					return _mapper.MapToResponse<AttachmentResponse, FileAttachment>(attachment);
				}

				throw new Exception($"Invalid entity code. Allowed entity codes: {string.Join(", ", _entityCodes)}.");
			});

		/// <summary>
		/// Delete this instance.
		/// </summary>
		/// <param name="request">The <see cref="AttachmentDeleteRequest"/>.</param>
		public void Delete(AttachmentDeleteRequest request) =>
			ExecuteRequest(request, r =>
			{
				if (_entityCodes.Contains(r.EntityCode, StringComparer.CurrentCultureIgnoreCase))
				{
					_requestContext.FKId = r.Id;
					_requestContext.EntityCode = r.EntityCode.ToEntityCode();

					// The requested name is decoded before lookup. The "not found" message still
					// shows the name as it was sent.
					var fileName = _unicodeConverter.Decode(r.FileName);
					var attachment = _attachmentManager.Get(fileName, r.EntityCode, r.Id);

					if (attachment != null)
					{
						_attachmentManager.Remove(attachment);
						return;
					}

					throw new Exception($"The file '{r.FileName}' was not found");
				}

				throw new Exception($"Invalid entity code. Allowed entity codes: {string.Join(", ", _entityCodes)}.");
			});

		/// <summary>
		/// Gets an returns a <see cref="CollectionResponseBase{AttachmentResponse}"/>.
		/// </summary>
		/// <param name="request">The <see cref="AttachmentGetRequest"/>.</param>
		public CollectionResponseBase<AttachmentResponse> Get(AttachmentGetRequest request) =>
			ExecuteRequest(request, r =>
			{
				// Entity code, project and foreign key all come from the request and together pick
				// out the parent item's attachments.
				var entityCode = r.EntityCode;
				var projectId = r.ProjectId;
				var fkId = r.Id;

				_requestContext.EntityCode = entityCode.ToEntityCode();

				// Read access on tests is checked before the entity code is validated, so this
				// check also runs for codes that are rejected afterwards.
				_securityProvider.CheckAccess<Test>(AccessType.Read);

				if (_entityCodes.Contains(entityCode, StringComparer.InvariantCultureIgnoreCase))
				{
					try
					{
						// Results are ordered by Seq so the list keeps its stored sequence. Each
						// item is decoded before mapping, as in Post.
						var attachments = _attachmentManager.GetCollection(x => x.EntityCode == entityCode && x.FKId == fkId && x.ProjectId == projectId).OrderBy(x => x.Seq).ToList();
						foreach (var attachment in attachments) _unicodeConverter.Decode(attachment);

						var result = _mapper.MapToResponse<AttachmentResponse, FileAttachment>(attachments, null, attachments.Count);

						foreach (var attachment in attachments)
						{
							// Responses are matched back to their source attachments by Id, and an
							// attachment with no matching response is skipped.
							var attachmentResponse = result.Results.FirstOrDefault(x => x.Id == attachment.Id);

							if (attachmentResponse != null)
							{
								// Removal is allowed when the current user last updated the
								// attachment or holds update access on projects.
								attachmentResponse.AllowRemove = attachment.UpdateUserId == _requestContext.UserId || _securityProvider.HasAccess(EntityCode.Project, AccessType.Update);
							}
						}

						return result;

					}
					catch (Exception) { return new CollectionResponseBase<AttachmentResponse> { Results = new AttachmentResponse[] { } }; }
				}

				// Only an exception inside the try gives an empty list. This one, for an unknown
				// entity code, is raised outside it and fails the request.
				throw new Exception($"Invalid entity code. Allowed entity codes: {string.Join(", ", _entityCodes)}.");
			});
	}
}
