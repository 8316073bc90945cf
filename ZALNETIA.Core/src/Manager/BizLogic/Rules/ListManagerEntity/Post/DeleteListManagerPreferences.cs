/*
 * Deletes the shared department preferences tied to a deleted list type. A match needs the current
 * app code, the requesting department and the shared-department project id. It also needs a code
 * that begins with GroupsRefreshed- followed by the list type code in braces.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerPreferences : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IPreferenceManager _preferenceManager;
		private readonly IGlobalSettingsProvider _globalSettingsProvider;
		private readonly ILorbevelRequestContext _requestContext;

		public DeleteListManagerPreferences(IPreferenceManager preferenceManager, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext)
		{
			_preferenceManager = preferenceManager;
			_globalSettingsProvider = globalSettingsProvider;
			_requestContext = requestContext;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var appCode = _globalSettingsProvider.AppCode;
			var entityCode = oldEntity.ListTypeCode;
			var deptId = _requestContext.DeptId;

			// In this interpolated string the doubled braces are literal, so a list type code of
			// ABC gives the prefix GroupsRefreshed-{ABC}. StartsWith then accepts any code that
			// continues past that prefix.
			var preferencesToDelete = _preferenceManager.GetCollection(x => x.Code.StartsWith($"GroupsRefreshed-{{{entityCode}}}") && x.AppCode == appCode && x.DeptId == deptId && x.ProjectId == PreferenceProjectId.SharedDepartmentPreferences).ToList();

			if (preferencesToDelete.Any())
			{
				var ids = preferencesToDelete.Select(x => x.Id);

				_preferenceManager.Remove(ids);
			}
		}
	}
}
