/*
 * On create only, builds three Validation rows through one helper and adds them one by one through
 * the validation manager. Each row gets the app code from global settings, project 0, the
 * request's department in Grouping1 and the request's user as updater.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
    /// <summary>
    /// Post rule that registers the new list in three validation types: a security entity, an
    /// import type and a QuickForm config entry.
    /// </summary>
    public class CreateListManagerValidations : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly IValidationManager _validationManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _requestContext;

        public CreateListManagerValidations(IValidationManager validationManager, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext)
        {
            _validationManager = validationManager;
            _globalSettingsProvider = globalSettingsProvider;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            // Edits and deletes return here, so the rows are added only for a list with no earlier
            // state.
            if (newEntity == null || oldEntity != null)
            {
                return;
            }
            // SecurityEntity and ImportType use the "Lists-{code}" entity code, while QFConfig
            // uses the bare code, which matches the QuickForm's FormName.
            var secEntity = CreateListManagerValidation("SecurityEntity", $"Lists-{newEntity.ListTypeCode}", newEntity.ListTypeCode);
            // The variable named file holds the ImportType row, and all three rows take the bare
            // ListTypeCode as their Description.
            var file = CreateListManagerValidation("ImportType", $"Lists-{newEntity.ListTypeCode}", newEntity.ListTypeCode);
            var qfConfig = CreateListManagerValidation("QFConfig", newEntity.ListTypeCode, newEntity.ListTypeCode);
            // Rows are added in the order security entity, import type, QFConfig, so if an earlier
            // Add throws, the later rows are not added.
            _validationManager.Add(secEntity);
            _validationManager.Add(file);
            _validationManager.Add(qfConfig);
        }

        /// <summary>
        /// Fills the fields shared by all three rows, so only type, code and description vary.
        /// Grouping1 reads "DeptId=5" for department 5, while Description2 and Grouping2 are left
        /// null.
        /// </summary>
        private ZALNETIA.Common.Domain.Validation CreateListManagerValidation(string type, string code, string description)
        {
            return new ZALNETIA.Common.Domain.Validation
            {
                AppCode = _globalSettingsProvider.AppCode,
                ProjectId = 0,
                ValidationType = type,
                Code = code,
                Description = description,
                Description2 = null,
                Grouping1 = $"DeptId={_requestContext.DeptId}",
                Grouping2 = null,
                SortOrder = 0,
                IsActive = true,
                UpdateUserId = _requestContext.UserId,
                DateCreated = DateTime.Now,
                DateUpdated = DateTime.Now,
                IsNonStandard = false
            };
        }
    }
}
