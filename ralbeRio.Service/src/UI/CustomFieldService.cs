/*
 * Serves custom-field definitions through thirteen sets of entity-named routes, plus three shared
 * combobox lookups. Every public handler is a one-line wrapper that passes its request to the base
 * class's ExecuteRequest, with a lambda calling one private method. No handler passes the entity
 * on: the private methods read the entity code, project and department from the shared request
 * context. Reads, adds and updates all end in ProcessCustomFields, which adds run-screen flags,
 * grid-metadata settings and choice lists to the mapped responses. The listing, editor-config and
 * editor-workflow methods build fixed form descriptions for the client. GetEditorWorkflow reshapes
 * its form from the workflow values the client sends back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.CustomField;
using ralbeRio.Service.Entity.UI.CustomField.Contact;
using ralbeRio.Service.Entity.UI.CustomField.DeptPerson;
using ralbeRio.Service.Entity.UI.CustomField.Defect;
using ralbeRio.Service.Entity.UI.CustomField.Project;
using ralbeRio.Service.Entity.UI.CustomField.ProjectPlan;
using ralbeRio.Service.Entity.UI.CustomField.ProjectTask;
using ralbeRio.Service.Entity.UI.CustomField.Release;
using ralbeRio.Service.Entity.UI.CustomField.Requirement;
using ralbeRio.Service.Entity.UI.CustomField.Test;
using ralbeRio.Service.Entity.UI.CustomField.TestConfiguration;
using ralbeRio.Service.Entity.UI.CustomField.TestHost;
using ralbeRio.Service.Entity.UI.CustomField.TestSchedule;
using ralbeRio.Service.Entity.UI.CustomField.TestSet;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ServiceStack.Text;
using Combobox = ZALNETIA.Common.Domain.Combobox;
using CustomField = ZALNETIA.Common.Domain.CustomField;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Each public handler only picks which private method runs, so a change to a private method
    /// affects all thirteen entity routes at once. Adding a new entity means adding one handler per
    /// region, each with its own request type.
    /// </summary>
    public class CustomFieldService : SecureRequestServiceBase
    {
        /// <summary>
        /// The request context is the only source of entity code, project and department for the
        /// private methods. The request objects themselves carry only Id, WorkflowValues,
        /// TargetScreen or the posted and patched field data.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Used on the two read paths, GetCustomFields and GetCustomField, where response objects
        /// are decoded after mapping.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        /// Supplies the screen and field lists for the combobox routes and the named choice lists
        /// read in FillChoiceValues.
        /// </summary>
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Reads grid metadata rows and is used only by FillValuesFromGrids, to find SQL text and
        /// based-choice targets.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Supplies the department's text editor height and the two test-run preference lists used
        /// for test schedule fields.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// Read only for the enterprise check that trims the SQL types from the field-type
        /// combobox.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// Only the first five dependencies go to SecureRequestServiceBase. The request context is
        /// both passed to the base and kept here, and the remaining managers and factories are
        /// stored for the private methods.
        /// </summary>
        public CustomFieldService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ICustomFieldManager customFieldManager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            ISortingParamsFactory sortingParamsFactory,
            IValidationManager validationManager,
            IMetadataManager metadataManager,
            IPreferenceManager preferenceManager,
            IGlobalSettingsProvider globalSettingsProvider)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            // The same request context instance given to the base is kept, so the private methods
            // can read EntityCode, ProjId and DeptId at call time rather than at construction.
            _requestContext = requestContext;
            _customFieldManager = customFieldManager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _validationManager = validationManager;
            _metadataManager = metadataManager;
            _preferenceManager = preferenceManager;
            _globalSettingsProvider = globalSettingsProvider;
        }

        #region Collections

        /// <summary>
        /// All thirteen collection handlers are identical. The lambda never reads r, so which
        /// entity's fields are listed is decided by the request context, not by the request type.
        /// </summary>
        public CustomFieldResponseCollection Get(DeptPersonCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(ProjectCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(DefectCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(ContactCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(ProjectPlanCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(ProjectTaskCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(ReleaseCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(RequirementCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(TestCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(TestConfigurationCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(TestHostCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(TestScheduleCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        public CustomFieldResponseCollection Get(TestSetCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetCustomFields());
        }

        #endregion

        #region Single

        /// <summary>
        /// Single gets pass only r.Id on. GetCustomField enriches the mapped field and then decodes
        /// it before returning.
        /// </summary>
        public CustomFieldResponseSingle Get(DeptPersonCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(ProjectCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(DefectCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(ContactCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(ProjectPlanCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(ProjectTaskCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(ReleaseCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(RequirementCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(TestCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(TestConfigurationCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(TestHostCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(TestScheduleCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        public CustomFieldResponseSingle Get(TestSetCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetCustomField(r.Id));
        }

        /// <summary>
        /// Posts hand the whole request to AddCustomField, which takes CustomFieldPostRequestBase.
        /// Every entity-specific post request type must therefore derive from that base for this
        /// call to compile.
        /// </summary>
        public CustomFieldResponseSingle Post(DeptPersonCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(ProjectCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(DefectCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(ContactCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(ProjectPlanCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(ProjectTaskCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(ReleaseCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(RequirementCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(TestCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(TestConfigurationCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(TestHostCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(TestScheduleCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        public CustomFieldResponseSingle Post(TestSetCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r => AddCustomField(r));
        }

        /// <summary>
        /// Patches pass the whole request to UpdateCustomField, which uses r.Id from the body to
        /// load the stored field before mapping the patch onto it.
        /// </summary>
        public CustomFieldResponseSingle Patch(DeptPersonCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(ProjectCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(DefectCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(ContactCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(ProjectPlanCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(ProjectTaskCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(ReleaseCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(RequirementCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(TestCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(TestConfigurationCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(TestHostCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(TestScheduleCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        public CustomFieldResponseSingle Patch(TestSetCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r => UpdateCustomField(r));
        }

        /// <summary>
        /// The lambda has a block body with no return value, so this ExecuteRequest call takes a
        /// delegate without a result and the handler returns void.
        /// </summary>
        public void Delete(DeptPersonCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(ProjectCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(DefectCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(ContactCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(ProjectPlanCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(ProjectTaskCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(ReleaseCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(RequirementCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(TestCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(TestConfigurationCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(TestHostCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(TestScheduleCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        public void Delete(TestSetCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteCustomField(r.Id);
            });
        }

        #endregion

        #region Listing configuration

        /// <summary>
        /// None of these handlers reads its request. Any values sent with it have no effect, and
        /// all thirteen routes share one builder.
        /// </summary>
        public ListingConfigResponse Get(DeptPersonCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(ProjectCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(ContactCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(DefectCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(ProjectPlanCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(ProjectTaskCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(ReleaseCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(RequirementCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(TestCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(TestConfigurationCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(TestHostCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(TestScheduleCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        public ListingConfigResponse Get(TestSetCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfig());
        }

        #endregion

        #region Editor config

        /// <summary>
        /// Apart from the text editor height, which follows the department preference, the response
        /// does not vary with the route it is requested through.
        /// </summary>
        public CustomFieldEditorConfigResponse Get(DeptPersonCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(ProjectCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(DefectCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(ContactCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(ProjectPlanCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(ProjectTaskCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(ReleaseCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(RequirementCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(TestCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(TestConfigurationCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(TestHostCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(TestScheduleCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        public CustomFieldEditorConfigResponse Get(TestSetCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorConfig());
        }

        #endregion

        #region Editor workflows

        /// <summary>
        /// Only r.WorkflowValues is passed on. The entity that decides Field Number editability and
        /// the run-screen fields comes from the request context.
        /// </summary>
        public WorkflowResponse Get(DeptPersonCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(ProjectCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(DefectCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(ContactCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(ProjectPlanCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(ProjectTaskCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(ReleaseCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(RequirementCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(TestCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(TestConfigurationCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(TestHostCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(TestScheduleCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        public WorkflowResponse Get(TestSetCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => GetEditorWorkflow(r.WorkflowValues));
        }

        #endregion

        #region Combobox values

        /// <summary>
        /// Gets screens where based choices are available
        /// </summary>
        public ComboboxResponse Get(CustomFieldTargetScreenGetRequest request)
        {
            // The request is not read. Project and department for the screen list come from the
            // request context.
            return ExecuteRequest(request, r => GetTargetScreens());
        }

        /// <summary>
        /// Gets fields by screen name
        /// </summary>
        public ComboboxResponse Get(CustomFieldTargetFieldGetRequest request)
        {
            // r.TargetScreen is the only request value read here. It is passed on unchanged as the
            // form name, together with the project from the request context.
            return ExecuteRequest(request, r => GetTargetFields(r.TargetScreen));
        }

        public ComboboxResponse Get(CustomFieldFieldTypeComboboxGetRequest request)
        {
            // The type list does not depend on the entity or project; only the enterprise setting
            // changes it.
            return ExecuteRequest(request, r => GetFieldTypesCombobox());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a new response on every call, with five columns in a fixed order: number,
        /// required flag, name, type and size.
        /// </summary>
        private ListingConfigResponse GetListingConfig()
        {
            // The listing layout is identical for every entity. Only the entity code and plural
            // name vary, and both come from the request context.
            var entityCode = _requestContext.EntityCode;

            // EntityName uses the plural friendly name here, while GetEditorConfig uses the
            // singular name of the custom-field entity.
            var response = new ListingConfigResponse
            {
                Type = "basiclisting",
                EntityCode = entityCode.ToString(),
                EntityName = entityCode.GetUserFriendlyEntityNamePlural(),
                Columns = new List<ListingConfigColumn>
                {
                    new ListingConfigColumn
                    {
                        // The column widths add up to 975 (95 + 70 + 600 + 150 + 60), with the
                        // name column taking most of it.
                        Name = "FieldNumber",
                        Caption = "Field Number",
                        Type = FieldTypes.Integer.ToString(),
                        Width = 95
                    },
                    new ListingConfigColumn
                    {
                        Name = "IsRequired",
                        Caption = "Required",
                        Type = FieldTypes.Boolean.ToString(),
                        Width = 70
                    },
                    new ListingConfigColumn
                    {
                        Name = "FieldName",
                        Caption = "Name",
                        Type = FieldTypes.Integer.ToString(),
                        Width = 600
                    },
                    new ListingConfigColumn
                    {
                        Name = "FieldType",
                        Caption = "Type",
                        Type = FieldTypes.Integer.ToString(),
                        Width = 150
                    },
                    new ListingConfigColumn
                    {
                        Name = "FieldSize",
                        Caption = "Size",
                        Type = FieldTypes.Text.ToString(),
                        Width = 60
                    }
                }
            };
            return response;
        }

        private ComboboxResponse GetTargetScreens()
        {
            // Screens are sorted by description for display. The code is the value sent back as
            // TargetScreen.
            var list = _validationManager.GetEntitiesScreens(_requestContext.ProjId, _requestContext.DeptId)
                    .OrderBy(x => x.Description)
                    .Select(x => new ComboboxItem {Value = x.Code, Caption = x.Description})
                    .ToList();

            // Count and Total both equal the list size, because the whole list is returned without
            // paging. An empty source gives 0 for both.
            return new ComboboxResponse { Items = list, Count = list.Count, Total = list.Count };
        }

        /// <summary>
        /// formName goes straight to the procedure together with the current project. A null or
        /// unknown name is handed on as is, and the result depends on what the procedure returns
        /// for it.
        /// </summary>
        private ComboboxResponse GetTargetFields(string formName)
        {
            // The procedure can return one column more than once. Grouping by column name keeps
            // one entry per column and uses the first caption found.
            var fields = _validationManager.SpGetFieldsListForBasedChoice(_requestContext.ProjId, formName)
                .GroupBy(x => x.ColName)
                .Select(x => new ComboboxItem { Value = x.Key, Caption = x.FirstOrDefault()?.ColCaption})
                .ToList();

            // No sorting is applied here, unlike GetTargetScreens, which orders by description. As
            // with the screens, Count and Total are the full list size.
            return new ComboboxResponse { Items = fields, Count = fields.Count, Total = fields.Count };
        }

        private ComboboxResponse GetFieldTypesCombobox()
        {
            // Each key of the CustomFieldTypes pairs becomes the item's Value and each value its
            // Caption.
            var types = CustomFieldTypes.GetFieldTypes().Select(x => new ComboboxItem() { Value = x.Key, Caption = x.Value}).ToList();
            // SQL lookup types are offered only in enterprise installs. The names must match
            // CustomFieldTypes exactly, since RemoveAll compares with case.
            if (!_globalSettingsProvider.IsEnterprise)
            {
                // The comparison is against Value, which holds the pair's key, so these two
                // strings must match the keys rather than the captions.
                types.RemoveAll(x => x.Value == "SQL Look Up" || x.Value == "SQL Look Up Sub");
            }
            
            // Count and Total are taken after the removal. A non-enterprise install therefore
            // reports two fewer items than an enterprise one whenever both SQL types are in the
            // source list.
            return new ComboboxResponse { Items = types, Count = types.Count, Total = types.Count };
        }

        /// <summary>
        /// Builds the editor form for one field. The form depends on the entity being edited and on
        /// the "Key=Value" strings the client sends back for the workflow fields declared in
        /// GetEditorConfig (FieldType, TargetScreen, Id). A null or all-blank list yields the base
        /// form as it would appear for a new field.
        /// </summary>
        private WorkflowResponse GetEditorWorkflow(List<string> workflowValues)
        {
            // EditFields starts empty, and fields are appended in this sequence: number, name,
            // type, the optional run-screen pair, type-specific fields, then the Required switch.
            var response = new WorkflowResponse { EditFields = new List<EditFieldResponse>() };

            // Only the listed entities let an existing field change its number. For every other
            // entity, Field Number is read-only once the field has an Id; see the id == 0 check
            // below.
            var editable = false;
            // There is no default case. Any entity code not listed falls through with editable
            // still false.
            switch (_requestContext.EntityCode)
            {
                case EntityCode.Project:
                case EntityCode.DeptPerson:
                case EntityCode.Contact:
                case EntityCode.Defect:
                case EntityCode.Release:
                case EntityCode.TestConfiguration:
                case EntityCode.TestSchedule:
                case EntityCode.Requirement:
                    editable = true;
                    break;
            }

            // Field Number accepts 1 to 90, the same bound as MaxFields = 90 in GetEditorConfig.
            // For example, 0 or 91 fails these rules.
            response.EditFields.Add(new EditFieldResponse
            {
                Name = "FieldNumber",
                Caption = "Field Number",
                Type = FieldTypes.Integer.ToString(),
                Editable = editable,
                Width = 100,
                ValidationRules = new List<EditorValidationRule>
                {
                    new EditorValidationRule { Name = "Required" },
                    new EditorValidationRule { Name = "GreaterThanOrEqualsTo", Value = "1" },
                    new EditorValidationRule { Name = "LessThanOrEqualsTo", Value = "90" }
                }
            });

            // Field Name allows at most 30 characters, the same limit as the TitleField of the
            // edit tab in GetEditorConfig.
            response.EditFields.Add(new EditFieldResponse
            {
                Name = "FieldName",
                Caption = "Field Name",
                Type = FieldTypes.Integer.ToString(),
                Editable = true,
                Width = 150,
                ValidationRules = new List<EditorValidationRule>
                {
                    new EditorValidationRule { Name = "Required" },
                    new EditorValidationRule { Name = "MaxLength", Value = "30" }
                }
            });

            // Field Type is a list field. Its chosen value comes back as the FieldType workflow
            // value, which decides the type-specific fields added below.
            response.EditFields.Add(new EditFieldResponse
            {
                Name = "FieldType",
                Caption = "Field Type",
                Type = FieldTypes.List.ToString(),
                Editable = true,
                Width = 150,
                ValidationRules = new List<EditorValidationRule>
                {
                    new EditorValidationRule { Name = "Required" }
                }
            });

            // The two run-screen switches are added only for test schedule routes.
            // ProcessCustomFields likewise fills their values only for that entity.
            if (_requestContext.EntityCode == EntityCode.TestSchedule)
            {
                response.EditFields.Add(new EditFieldResponse
                {
                    Name = "ShowOnRunScreen",
                    Caption = "Show on Run Screen",
                    Type = FieldTypes.Boolean.ToString(),
                    Editable = true,
                    Width = 150,
                });

                response.EditFields.Add(new EditFieldResponse
                {
                    Name = "IsRequiredOnRunScreen",
                    Caption = "Required on Run Screen",
                    Type = FieldTypes.Boolean.ToString(),
                    Editable = true,
                    Width = 150,
                });
            }

            // id and fieldType keep these defaults when no usable workflow value arrives. That
            // yields the new-field form, with Field Number editable and a Required switch.
            var id = 0;
            string fieldType = string.Empty;
            if (workflowValues != null)
            {
                // Blank entries are skipped as a group. A list holding only empty strings is
                // treated like no list, so the form behaves as if adding a new field.
                if (workflowValues.Any(x => !string.IsNullOrWhiteSpace(x)))
                {
                    foreach (var value in workflowValues)
                    {
                        // Entries without '=' are ignored. Only the text before the first '=' is
                        // the key and only the text between the first and second '=' is the value,
                        // so "FieldType=a=b" yields "a".
                        if (value.Contains("="))
                        {
                            // For example, Split('=') on "Id=12" gives "Id" and "12". Because of
                            // Trim, " Id =12" matches the same key.
                            var val = value.Split('=')[0].Trim();
                            // Keys are matched with case, so entries such as "id=12" or
                            // "fieldtype=text" are skipped.
                            switch (val)
                            {
                                case "Id":
                                    // A non-numeric or missing Id leaves id at 0, which later
                                    // makes Field Number editable as if the field were new.
                                    if (int.TryParse(value.Split('=')[1].Trim(), out int i))
                                    {
                                        // For example, "Id=12" sets id to 12, so Field Number
                                        // stays read-only unless the entity was listed above. A
                                        // negative value such as "Id=-5" also parses and counts as
                                        // an existing field.
                                        id = i;
                                    }
                                    break;

                                case "FieldType":
                                    // The raw value is kept with its original case for the "Yes /
                                    // No" check below. The type-specific fields are chosen from
                                    // its lower-cased form.
                                    fieldType = value.Split('=')[1].Trim();
                                    // Type names are compared lower-case, so "Look Up" and "look
                                    // up" pick the same extra fields. An unknown type adds nothing
                                    // beyond the base form.
                                    switch (fieldType.ToLower())
                                    {
                                        // Both list-based types get a free-text Values memo. For
                                        // existing fields, FillChoiceValues fills that memo with
                                        // the newline-joined choice list.
                                        case "multiselect":
                                        case "look up":
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "Values",
                                                Caption = "List of values",
                                                Type = FieldTypes.Memo.ToString(),
                                                Editable = true,
                                                Width = 200,
                                            });

                                            // SortValues defaults to "true" on the form. For an
                                            // existing field, FillChoiceValues sets it from the
                                            // stored Sort of its choice list, which may be null.
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "SortValues",
                                                Caption = "Sort alphabetically",
                                                Type = FieldTypes.Boolean.ToString(),
                                                Editable = true,
                                                DefaultValue = "true",
                                                Width = 100,
                                            });
                                            break;

                                        // These two types are filtered out of the type list unless
                                        // the install is enterprise (see GetFieldTypesCombobox),
                                        // but a client can still send them here and get the Custom
                                        // SQL field.
                                        case "sql look up":
                                        case "sql look up sub":
                                            // The Custom SQL memo is the same member that
                                            // FillValuesFromGrids fills from the grid row's
                                            // DropDownSQL when an existing field is read.
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "CustomSql",
                                                Caption = "Custom SQL",
                                                Type = FieldTypes.Memo.ToString(),
                                                Editable = true,
                                                Width = 200,
                                            });
                                            break;

                                        // TargetScreen is one of the workflow fields declared in
                                        // GetEditorConfig, so a change to it comes back here as a
                                        // workflow value. This method reads no TargetScreen key,
                                        // though.
                                        case "field look up":
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "TargetScreen",
                                                Caption = "Target Screen",
                                                Type = FieldTypes.List.ToString(),
                                                Editable = true,
                                                Width = 100,
                                            });
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "TargetField",
                                                Caption = "Target Field",
                                                Type = FieldTypes.List.ToString(),
                                                Editable = true,
                                                Width = 100,
                                            });
                                            break;

                                        // A text field's size must be 1 to 20000. MaxLength 6 caps
                                        // how many characters the input may hold, so 20000 (5
                                        // digits) fits.
                                        case "text":
                                            // DefaultValue "50" lies inside the 1 to 20000 range,
                                            // so a new text field passes these rules without
                                            // edits.
                                            response.EditFields.Add(new EditFieldResponse
                                            {
                                                Name = "FieldSize",
                                                Caption = "Field Size",
                                                Type = FieldTypes.Integer.ToString(),
                                                Editable = true,
                                                Width = 100,
                                                DefaultValue = "50",
                                                ValidationRules = new List<EditorValidationRule>
                                                {
                                                    new EditorValidationRule {Name = "Required"},
                                                    new EditorValidationRule {Name = "MaxLength", Value = "6"},
                                                    new EditorValidationRule {Name = "GreaterThanOrEqualsTo", Value = "1"},
                                                    new EditorValidationRule {Name = "LessThanOrEqualsTo", Value = "20000"}
                                                }
                                            });
                                            break;
                                    }
                                    // This break leaves the key switch. Any key other than Id and
                                    // FieldType, including TargetScreen, passes through without
                                    // effect.
                                    break;
                            }
                        }
                    }
                }
            }

            // A "Yes / No" field gets no Required switch, because the comparison ignores case.
            // With several FieldType entries only the last one counts here, while each one has
            // already added its extra fields above.
            if (!string.Equals(fieldType, "Yes / No", StringComparison.CurrentCultureIgnoreCase))
            {
                // The Required switch is appended last, after any type-specific fields, so it
                // comes after them in EditFields.
                response.EditFields.Add(new EditFieldResponse()
                {
                    Name = "IsRequired",
                    Caption = "Required",
                    Type = FieldTypes.Boolean.ToString(),
                    Editable = true,
                    Width = 150
                });
            }

            // A new field (no Id) must always let the user pick its number, whatever the entity.
            // This overrides the editable flag chosen above.
            if (id == 0)
            {
                // The override finds the field by its Name, so it depends on the FieldNumber entry
                // added at the top of this method keeping that name.
                var field = response.EditFields.FirstOrDefault(x => x.Name == "FieldNumber");
                if (field != null)
                {
                    field.Editable = true;
                }
            }

            // At minimum the form holds Field Number, Field Name and Field Type. A "Yes / No"
            // field outside test schedules stops there.
            return response;
        }

        /// <summary>
        /// The editor form describes custom-field records themselves, so it always uses
        /// EntityCode.CustomField, whatever entity the request came from.
        /// </summary>
        private CustomFieldEditorConfigResponse GetEditorConfig()
        {
            var customFieldEntityCode = EntityCode.CustomField;

            // MaxFields 90 matches the upper bound of the Field Number rule in GetEditorWorkflow.
            var response = new CustomFieldEditorConfigResponse
            {
                EntityCode = customFieldEntityCode.ToString(),
                EntityName = customFieldEntityCode.GetUserFriendlyEntityNameSingular(),
                Type = "basicedit",
                AddCaption = "Add",
                EditCaption = "Edit",
                Actions = new List<EditorConfigAction>(),
                Tabs = new List<EditorConfigTab>(),
                MaxFields = 90
            };

            //tabs

            response.Tabs.Add(new EditorConfigTab
            {
                Type = "edit",
                WorkflowFields = new List<string>() { "FieldType", "TargetScreen", "Id" },
                EntityCode = EntityCode.CustomField.ToString(),
                Name = "Edit",
                LayoutColumns = 2,
                TextEditorHeight = GetTextEditorHeight(),
                RememberLastLinkedItem = false,
                TitleField = new EditorConfigTabField
                {
                    Name = "FieldName",
                    Caption = "Field Name",
                    Type = FieldTypes.Integer,
                    Editable = true,
                    Width = 100,
                    ValidationRules = new List<EditorConfigTabFieldValidationRule>
                    {
                        new EditorConfigTabFieldValidationRule {Name = "Required"},
                        new EditorConfigTabFieldValidationRule {Name = "MaxLength", Value = "30"}
                    }
                }
            });

            //actions
            response.Actions.Add(new EditorConfigAction { Type = "delete" });
            // Four actions are offered: delete, cancel, update and save. The list is the same for
            // adding and editing, since nothing here depends on an Id.
            response.Actions.Add(new EditorConfigAction { Type = "cancel" });
            response.Actions.Add(new EditorConfigAction { Type = "update" });
            response.Actions.Add(new EditorConfigAction { Type = "save" });

            return response;
        }

        /// <summary>
        /// A stored height of zero or less means no preference, and the editor falls back to 150.
        /// </summary>
        private int? GetTextEditorHeight()
        {
            // The height preference is read per department only; the project is not passed.
            var heightPreference = _preferenceManager.GetTextEditorHeight(_requestContext.DeptId);
            // For example, a stored 0 or -1 returns 150, and a stored 300 returns 300. The result
            // is never null despite the nullable return type.
            return heightPreference > 0 ? heightPreference : 150;
        }

        /// <summary>
        /// Lists every custom field of the request context's entity, sorted by number, then maps,
        /// decodes and enriches them.
        /// </summary>
        private CustomFieldResponseCollection GetCustomFields()
        {
            var entityCode = _requestContext.EntityCode;
            // Fields are listed by Number in ascending order, assuming the boolean selects
            // ascending.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<CustomField>(x => x.Number, true).ToList();

            // Both lists are materialised with ToList, because ProcessCustomFields takes List
            // arguments and walks them more than once.
            var businessObjects = _customFieldManager.GetCustomFields(entityCode, null, sortingParams).ToList();
            var responseObjects =
                _mapper.MapToResponse<CustomFieldResponseSingle, CustomField>(businessObjects).ToList();

            foreach (var obj in responseObjects)
            {
                // Names are decoded one by one after mapping, so the listing shows decoded text.
                // GetCustomField decodes after ProcessCustomFields instead; both orders decode the
                // same object.
                _unicodeHelper.Decode(obj);
            }

            // Enrichment runs after decoding here. Values set by ProcessCustomFields, such as
            // Values, CustomSql, TargetScreen, TargetField and the run-screen flags, do not pass
            // through Decode on this path.
            ProcessCustomFields(businessObjects, responseObjects);

            // No paging is applied: offset is 0 and limit, count and total all equal the full
            // result size.
            var response = new CustomFieldResponseCollection
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Offset = 0,
                        Limit = responseObjects.Count,
                        Count = responseObjects.Count,
                        Total = responseObjects.Count
                    }
                },
                Results = responseObjects
            };

            return response;
        }

        private CustomFieldResponseSingle GetCustomField(int id)
        {
            // The field is fetched by Id alone, not by the entity code of the request route, so
            // any entity's endpoint can read any field with a known Id.
            var businessObject = _customFieldManager.Get(id);
            // The single objects are wrapped in one-item lists, so ProcessCustomFields can be
            // shared with the collection and add paths.
            var responseObject = _mapper.MapToResponse<CustomFieldResponseSingle, CustomField>(businessObject);

            ProcessCustomFields(new List<CustomField>() { businessObject }, new List<CustomFieldResponseSingle>() { responseObject });

            // Decode runs after enrichment on this path, so it sees the choice values and grid
            // settings as well, unlike in GetCustomFields.
            _unicodeHelper.Decode(responseObject);
            return responseObject;
        }

        /// <summary>
        /// Joins business objects and response objects by Id, not by position, so both lists may be
        /// in any order; a response whose Id has no business object gets no grid or choice values.
        /// </summary>
        private void ProcessCustomFields(List<CustomField> customFields, List<CustomFieldResponseSingle> responseFields)
        {
            // Run-screen flags exist only for test schedule fields. The preference lists are
            // matched against FieldNumber, so a field whose number is missing from a list reads as
            // false, not as unknown.
            if (_requestContext.EntityCode == EntityCode.TestSchedule)
            {
                // Both preference lists are loaded once per call for the current project and
                // department, then checked for each field in turn.
                var testCustomsInRunScreen = _preferenceManager.GetTestCustomsInTestRun(_requestContext.ProjId, _requestContext.DeptId);
                var testCustomsRequiredInRunScreen = _preferenceManager.GetTestCustomsRequiredInTestRun(_requestContext.ProjId, _requestContext.DeptId);

                foreach (var field in responseFields)
                {
                    // The cast to int throws if FieldNumber is null, so every test schedule field
                    // is assumed to carry a number here.
                    field.ShowOnRunScreen = testCustomsInRunScreen.Contains(field.FieldNumber);
                    field.IsRequiredOnRunScreen = testCustomsRequiredInRunScreen.Contains(field.FieldNumber);
                }
            }

            // Grid lookups run before choice values. Each fills separate response members
            // (CustomSql and TargetScreen/TargetField versus Values/SortValues), so swapping them
            // changes nothing today.
            FillValuesFromGrids(customFields, responseFields);
            FillChoiceValues(customFields, responseFields);
        }

        /// <summary>
        /// Fills Values (one choice per line) and SortValues for fields that have a lookup list.
        /// Only one lookup call is made, for the distinct names.
        /// </summary>
        private void FillChoiceValues(List<CustomField> customFields, List<CustomFieldResponseSingle> responseFields)
        {
            // Choice lists are looked up within the group taken from the request context, not per
            // entity.
            var groupId = _requestContext.GetCustomFieldGroupId();

            // Fields with a null, empty or whitespace LookupName are skipped, so their Values and
            // SortValues stay as the mapper set them.
            var fieldsWithLookups = customFields.Where(x => !string.IsNullOrWhiteSpace(x.LookupName)).ToList();
            if (fieldsWithLookups.Any())
            {
                // Responses are matched to these fields by Id. If no Id is shared, the loop below
                // does nothing, although the lookup call is still made.
                var fieldsWithLookupsResponse = responseFields.Where(x => fieldsWithLookups.Select(c => c.Id).Contains(x.Id)).ToList();

                // Distinct avoids asking for the same list twice. For example, three fields
                // sharing one lookup name send a single name.
                var lookupNames = fieldsWithLookups.Select(x => x.LookupName).Distinct().ToArray();
                var choiceLists = _validationManager.GetValuesByLookupNames(groupId, lookupNames).ToList();

                foreach (var responseField in fieldsWithLookupsResponse)
                {
                    // If two business objects share an Id, the first one's lookup name is used.
                    var lookupName = fieldsWithLookups.FirstOrDefault(x => x.Id == responseField.Id)?.LookupName;
                    if (!string.IsNullOrWhiteSpace(lookupName))
                    {
                        // A lookup name with no matching list gives an empty Values string and a
                        // null SortValues, instead of an error.
                        var choiceList = choiceLists.FirstOrDefault(x => x.Name == lookupName);
                        // For example, a list holding A and B becomes "A" + Environment.NewLine +
                        // "B", which on Windows is "A\r\nB".
                        responseField.Values = string.Join(Environment.NewLine, choiceList?.Values ?? new string[0]);
                        responseField.SortValues = choiceList?.Sort;
                    }
                }
            }
        }

        /// <summary>
        /// SQL and "based" field settings are stored in grid metadata rows named "Custom" plus the
        /// field number. For example, field 7 of the current entity maps to the row named "Custom7"
        /// in the current project.
        /// </summary>
        private void FillValuesFromGrids(List<CustomField> customFields, List<CustomFieldResponseSingle> responseFields)
        {
            // Grid rows are looked up under the request context's project, not under a project
            // stored on the field.
            var projectId = _requestContext.ProjId;
            // Backup runs share the test run's grid metadata, so their rows are looked up under
            // the test run entity code.
            var gridsEntityCode = _requestContext.EntityCode == EntityCode.BackupRun ? EntityCode.TestRun.ToString() : _requestContext.EntityCode.ToString();

            //sql-type custom fields - should have SQL data in Grids
            var customSqlFields = customFields.Where(x => x.FieldType == "SQL Look Up" || x.FieldType == "SQL Look Up Sub").ToList();
            // Only the two SQL type names are matched, with exact case, unlike the lower-cased
            // comparison in GetEditorWorkflow. A field stored as "sql look up" gets no CustomSql
            // here.
            if (customSqlFields.Any())
            {
                var customSqlFieldsResponse = responseFields.Where(x => customSqlFields.Select(c => c.Id).Contains(x.Id)).ToList();

                // Row names are built from each response's FieldNumber. If FieldNumber is null,
                // the interpolation yields plain "Custom".
                var sqlFieldNames = customSqlFieldsResponse.Select(x => $"Custom{x.FieldNumber}").ToArray();
                // Only rows that have SQL text are fetched. A SQL field without a row keeps
                // CustomSql unset.
                var customSqlGrids = _metadataManager.GetCollection(x => x.ProjectId == projectId && sqlFieldNames.Contains(x.Name) && x.DropDownSQL != null && x.EntityCode == gridsEntityCode).ToList();
                // If several grid rows carry the same name, all are fetched and the first one
                // found is used.
                foreach (var responseField in customSqlFieldsResponse)
                {
                    var customSqlGrid = customSqlGrids.FirstOrDefault(x => x.Name == $"Custom{responseField.FieldNumber}");
                    if (customSqlGrid != null)
                    {
                        responseField.CustomSql = customSqlGrid.DropDownSQL;
                    }
                }
            }

            //based choice
            var basedCustomFields = customFields.Where(x => x.FieldType == "Field Look Up").ToList();
            if (basedCustomFields.Any())
            {
                // As with the SQL types, only the exact-case "Field Look Up" name is matched.
                var basedCustomFieldsResponse = responseFields.Where(x => basedCustomFields.Select(c => c.Id).Contains(x.Id)).ToList();

                var basedCustomFieldsNames = basedCustomFieldsResponse.Select(x => $"Custom{x.FieldNumber}").ToArray();
                // Only rows pointing at a base grid (BasedOnGridId > 0) are fetched. The second
                // query then loads those base rows by Id to get the entity and column the choice
                // is based on.
                var customFieldsGrids = _metadataManager.GetCollection(x => x.ProjectId == projectId && basedCustomFieldsNames.Contains(x.Name) && x.EntityCode == gridsEntityCode && x.BasedOnGridId > 0).ToList();

                // Distinct keeps the second query small when several fields point at the same base
                // grid row.
                var baseGridsIds = customFieldsGrids.Select(x => x.BasedOnGridId).Distinct().ToArray();
                // This query filters by Id alone, with no project or entity condition, so a base
                // row is found whatever its project or entity.
                var columns = _metadataManager.GetCollection(x => baseGridsIds.Contains(x.Id)).ToList();
                foreach (var responseField in basedCustomFieldsResponse)
                {
                    var customFieldGrid = customFieldsGrids.FirstOrDefault(x => x.Name == $"Custom{responseField.FieldNumber}");
                    // A field whose grid row is missing, or whose base row is not found, keeps
                    // TargetScreen and TargetField unset.
                    if (customFieldGrid != null)
                    {
                        var col = columns.FirstOrDefault(x => x.Id == customFieldGrid.BasedOnGridId);
                        if (col != null)
                        {
                            // TargetScreen and TargetField are sent as JSON strings of a
                            // value/caption pair, so the client's list editors can show the saved
                            // selection.
                            responseField.TargetScreen = JsonSerializer.SerializeToString(new Combobox { Value = col.EntityCode, Caption = col.EntityCode.GetUserFriendlyEntityNamePlural() });
                            responseField.TargetField = JsonSerializer.SerializeToString(new Combobox { Value = col.Name, Caption = col.Caption });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The new field always takes the entity code of the route it was posted to, whatever the
        /// request body says. The SQL and target settings go to the manager separately, because
        /// they live in grid metadata rather than on the field.
        /// </summary>
        private CustomFieldResponseSingle AddCustomField(CustomFieldPostRequestBase request)
        {
            // The one-argument MapFromRequest creates a new business object. The two-argument form
            // in UpdateCustomField maps onto an existing one instead.
            var businessObject = _mapper.MapFromRequest<CustomField, CustomFieldPostRequestBase>(request);
            businessObject.EntityCode = _requestContext.EntityCode.ToString();

            // The literal false and true are passed by position, so their meaning follows the
            // manager's parameter order. The response is built from the object the manager
            // returns, so values it sets during the add appear in the response.
            var dbBusinessObject = _customFieldManager.AddCustomField(businessObject, false, request.CustomSql, true, request.TargetScreen, request.TargetField);
            var responseObject = _mapper.MapToResponse<CustomFieldResponseSingle, CustomField>(dbBusinessObject);

            // The returned object, not the mapped request, is enriched, so grid and choice lookups
            // use the Id, FieldType and LookupName that come back from the manager.
            ProcessCustomFields(new List<CustomField>() { dbBusinessObject }, new List<CustomFieldResponseSingle>() { responseObject });

            // No Decode call is made before returning, unlike the two read paths.
            return responseObject;
        }

        /// <summary>
        /// The request is mapped onto the stored object, so members absent from the patch keep
        /// their stored values.
        /// </summary>
        private CustomFieldResponseSingle UpdateCustomField(CustomFieldPatchRequestBase request)
        {
            var businessObject = _customFieldManager.Get(request.Id);
            var updatedBusinessObject = _mapper.MapFromRequest<CustomField, CustomFieldPatchRequestBase>(request, businessObject);

            // As in AddCustomField, the three grid settings go to the manager beside the field
            // itself.
            var dbBusinessObject = _customFieldManager.UpdateCustomField(updatedBusinessObject, request.CustomSql, request.TargetScreen, request.TargetField);
            var responseObject = _mapper.MapToResponse<CustomFieldResponseSingle, CustomField>(dbBusinessObject);

            // The pre-update object is passed here. Grid and choice values are looked up by its
            // Id, FieldType and LookupName, so the object returned by the manager is not used for
            // them.
            ProcessCustomFields(new List<CustomField>() { businessObject }, new List<CustomFieldResponseSingle>() { responseObject });

            // As with AddCustomField, the response is returned without a Decode call.
            return responseObject;
        }

        /// <summary>
        /// The stored object is loaded first, so the manager deletes using the full record rather
        /// than only the Id.
        /// </summary>
        private void DeleteCustomField(int id)
        {
            // The delete handlers pass only r.Id, so no other member of the request body plays a
            // part in the delete.
            var businessObject = _customFieldManager.Get(id);
            _customFieldManager.DeleteCustomField(businessObject);
        }

        #endregion
    }
}
