/*
 * Removes the validation entries of a deleted list type in two separate queries against the
 * validation manager. The first targets three fixed validation types. Their code must be the list
 * type code or its Lists-prefixed form, their description the list type code, and their grouping
 * the requesting department. The second targets lookup entries for the list type's fields and
 * custom fields, and runs whether or not the first found anything.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerValidations : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IValidationManager _validationManager;
		private readonly IGlobalSettingsProvider _globalSettingsProvider;
		private readonly ILorbevelRequestContext _requestContext;

		public DeleteListManagerValidations(IValidationManager validationManager, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext)
		{
			_validationManager = validationManager;
			_globalSettingsProvider = globalSettingsProvider;
			_requestContext = requestContext;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var appCode = _globalSettingsProvider.AppCode;
			// The first query considers only these three validation types. An entry of any other
			// type with a matching code is left to the second query or kept.
			var types = new[] { "SecurityEntity", "ImportType", "QFConfig" };
			var listTypeCode = oldEntity.ListTypeCode;
			var entityCode = $"{EntityCode.Lists}-{listTypeCode}";
			// The grouping is text such as DeptId=7 for department 7, so only validations grouped
			// under the requesting department match.
			var grouping = $"DeptId={_requestContext.DeptId}";

			var entityValidations = _validationManager.GetCollection(x => x.AppCode == appCode
														   && types.Contains(x.ValidationType)
														   && (x.Code == listTypeCode || x.Code == entityCode)
														   && x.Description == listTypeCode
														   && x.Grouping1 == grouping).ToList();

			if (entityValidations.Any())
			{
				var ids = entityValidations.Select(x => x.Id);

				_validationManager.Remove(ids);
			}

			// && binds tighter than ||, so this matches "Lookups" entries whose Code starts with
			// "Lists-ABC-Field" or "Lists-ABC-Custom", or any entry whose ValidationType starts
			// with either prefix. This query is limited to the current app but has no department filter.
			var lookupValidations = _validationManager.GetCollection(x => x.AppCode == appCode && (x.ValidationType == "Lookups"
														   &&
														   (x.Code.StartsWith($"{entityCode}-Field") || x.Code.StartsWith($"{entityCode}-Custom"))
														   ||
														   (x.ValidationType.StartsWith($"{entityCode}-Field") || x.ValidationType.StartsWith($"{entityCode}-Custom")))).ToList();

			if (lookupValidations.Any())
			{
				var ids = lookupValidations.Select(x => x.Id);

				_validationManager.Remove(ids);
			}
		}
	}
}
