/*
 * Before a new project-grid dropdown field is saved, resolves the grid it draws its values from
 * and stores that grid's Id and the dropdown SQL built from it on the field. The entity's target
 * screen and field go to IDropdownSqlHelper.GetBaseGrid along with the request context's project
 * and department. The resulting Id then feeds CreateDropDownSqlForBaseGrid.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Pre-save business rule for <see cref="ListCustomField"/> that sets the base grid information for project grid dropdown fields.
    /// </summary>
    public class SetListCustomFieldBaseGrid : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDropdownSqlHelper _dropdownSqlHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetListCustomFieldBaseGrid"/> rule.
        /// </summary>
        public SetListCustomFieldBaseGrid(ILorbevelRequestContext requestContext, IDropdownSqlHelper dropdownSqlHelper)
        {
            _requestContext = requestContext;
            _dropdownSqlHelper = dropdownSqlHelper;
        }

        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            // Runs only on create; an update keeps the BasedOnGridId and CustomSql it already has.
            if (newEntity == null || oldEntity != null) return newEntity;
            if (newEntity.FieldType != FieldTypes.PROJECT_GRID_DROPDOWN) return newEntity;
            var targetScreen = newEntity.TargetScreen;
            var targetField = newEntity.TargetField;
            if (string.IsNullOrWhiteSpace(targetScreen) || string.IsNullOrWhiteSpace(targetField)) return newEntity;

            var projectId = _requestContext.ProjId;
            var departmentId = _requestContext.DeptId;

            var baseGridMetadata = _dropdownSqlHelper.GetBaseGrid(targetScreen, targetField, projectId, departmentId);
            // When no base grid is found, a null Id is passed on, and BasedOnGridId is set to null
            // alongside whatever SQL the helper returns for it.
            var sql = _dropdownSqlHelper.CreateDropDownSqlForBaseGrid(baseGridMetadata?.Id);
            newEntity.BasedOnGridId = baseGridMetadata?.Id;
            newEntity.CustomSql = sql;

            return newEntity;
        }
    }
}
