/*
 * When a workflow is deleted, removes the status-code validation whose Code equals the workflow's
 * Status, matched on the request's entity code, its project and the global app code.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Post
{
	public class RemoveStatusFromValidations : IBizPostRule<ZALNETIA.Common.Domain.Workflow>
	{
		private readonly IValidationRepository _validationRepository;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IGlobalSettingsProvider _globalSettingsProvider;

		public RemoveStatusFromValidations(IValidationRepository validationRepository, ILorbevelRequestContext requestContext, IGlobalSettingsProvider globalSettingsProvider)
		{
			_validationRepository = validationRepository;
			_requestContext = requestContext;
			_globalSettingsProvider = globalSettingsProvider;
		}

		public void Process(ZALNETIA.Common.Domain.Workflow newEntity, ZALNETIA.Common.Domain.Workflow oldEntity)
		{
			// Only deletes qualify: a new entity, or a missing old one, ends the rule.
			if (newEntity != null || oldEntity == null)
				return;

			var entityCode = _requestContext.EntityCode;
			var projectId = _requestContext.ProjId;
			var appCode = _globalSettingsProvider.AppCode;
			var workflowStatus = oldEntity.Status;

			// The validation type is derived from the request's entity code, not read from the
			// workflow.
			string statusCodeValidationCode = ValidationHelper.GetStatusCodeValidationCode(entityCode);

			// An entity code with no status-code validation code raises an error instead of being
			// skipped.
			if (string.IsNullOrWhiteSpace(statusCodeValidationCode))
				throw new Exception($"Unable to get a validation code for StatusCode of entity '{entityCode}'.");

			// Only the first match is removed, and nothing is removed when there is no match.
			var relatedValidation = _validationRepository.GetCollection(x => x.AppCode == appCode && x.ProjectId == projectId && x.ValidationType == statusCodeValidationCode && x.Code == workflowStatus)?.FirstOrDefault();
			if (relatedValidation != null)
				_validationRepository.Remove(relatedValidation.Id);
		}
	}
}
