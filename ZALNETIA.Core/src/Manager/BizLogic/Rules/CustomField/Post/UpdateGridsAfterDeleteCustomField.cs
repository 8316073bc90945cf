/*
 * After a custom field is deleted, resets the grid-column metadata named Custom<number> on each
 * form that shows the field, across the projects the request covers. It first gathers project ids,
 * then form names, then loads the matching metadata rows and writes each one back with default
 * column settings. Project ids cover the whole department for department-specific entity codes and
 * are otherwise the request's project. Form names are the entity's own form plus, when an ad hoc
 * form exists, that form and the User...Rpt report forms built on its table.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    public class UpdateGridsAfterDeleteCustomField : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IProjectRepository _projectRepository;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly IMetadataRepository _metadataRepository;

        public UpdateGridsAfterDeleteCustomField(
            ILorbevelRequestContext lorbevelRequestContext,
            IProjectRepository projectRepository,
            IFieldsParamsFactory fieldsParamsFactory,
            IQuickFormRepository quickFormRepository,
            IMetadataRepository metadataRepository)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _projectRepository = projectRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
            _quickFormRepository = quickFormRepository;
            _metadataRepository = metadataRepository;
        }

        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // Only deletes are handled; oldEntity is read without a null check, so a delete must
            // supply it.
            if (newEntity != null)
            {
                return;
            }

            var projIds = GetProjIds();
            var formNames = GetFormNames(oldEntity.EntityCode);
            // For field number 7 the name is "Custom7": it selects the metadata rows and also
            // becomes their caption below.
            var name = $"Custom{oldEntity.Number}";

            var entityCollection = _metadataRepository.GetCollection(x => formNames.Contains(x.EntityCode) && x.Name == name && projIds.Contains(x.ProjectId)).ToList();

            if (!entityCollection.Any())
            {
                return;
            }

            // Each row is hidden in the grid and in quick edit, and its dropdown source, default
            // value, grouping, choice-list and based-on-grid settings are cleared. The caption
            // returns to the slot name and the connection is set to LOCAL; every row is updated
            // with its own call.
            foreach (var entity in entityCollection)
            {
                entity.IsColVisible = false;
                entity.IsColVisibleQuickEdit = false;
                entity.DropDownSQL = "";
                entity.Caption = $"Custom{oldEntity.Number}";
                entity.BasedOnGridId = null;
                entity.IsFieldBasedChoiceList = false;
                entity.AllowGrouping = false;
                entity.DefaultValue = "";
                entity.DBConnection = "LOCAL";

                _metadataRepository.Update(entity);
            }
        }

        /// <summary>
        /// For a department-specific entity code, returns every project in the request's
        /// department, loading only the Id column; otherwise returns just the request's project id.
        /// </summary>
        private int[] GetProjIds()
        {
            var projIds = new List<int>();

            if (_lorbevelRequestContext.EntityCode.IsDeptSpecificEntity())
            {
                var deptId = _lorbevelRequestContext.DeptId;
                var fieldsParam = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.Project>(x => x.Id);

                var projIdsCollection = _projectRepository.GetCollection(x => x.DeptId == deptId, null, null, fieldsParam).Select(x => x.Id);

                projIds.AddRange(projIdsCollection);
            }
            else
            {
                projIds.Add(_lorbevelRequestContext.ProjId);
            }

            return projIds.ToArray();
        }

        private string[] GetFormNames(string entityCode)
        {
            // AdHoc, matched case-insensitively, maps to the AdHoc_Data form name; any other code
            // is the form name as is. For example, TestCase gives form TestCase and ad hoc form
            // TestCaseAdHoc.
            var entityCodeFormName = string.Equals(entityCode, EntityCode.AdHoc.ToString(), System.StringComparison.CurrentCultureIgnoreCase) ? EntityCode.AdHoc_Data.ToString() : entityCode;
            var result = new List<string>() {
                 entityCodeFormName
            };

            var formNameAdHoc = $"{entityCodeFormName}AdHoc";

            var fieldsParam = _fieldsParamsFactory.CreateFieldsParams<QuickForm>(x => x.TableName);
            // Only the first table name found for the ad hoc form is used. With no such form, only
            // the entity's own form name is returned.
            var tableName = _quickFormRepository.GetCollection(x => x.FormName == formNameAdHoc, null, null, fieldsParam).Select(x => x.TableName).FirstOrDefault();
            if (tableName == null)
            {
                return result.ToArray();
            }

            var formNameFieldsParam = _fieldsParamsFactory.CreateFieldsParams<QuickForm>(x => x.FormName);

            // Adds the ad hoc form and the report forms built on the same table, so their columns
            // are reset too. Report forms are those whose name starts with "User" and contains "Rpt".
            var entityCodes = _quickFormRepository.GetCollection(x => (x.FormName == formNameAdHoc || (x.FormName.StartsWith("User") && x.FormName.Contains("Rpt"))) && x.TableName == tableName, null, null, formNameFieldsParam).Select(x => x.FormName);

            // This query also returns the ad hoc form itself, alongside the report forms.
            result.AddRange(entityCodes);

            return result.ToArray();
        }
    }
}
