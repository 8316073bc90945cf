/*
 * Serves lookup (choice list) requests: loading every lookup type that applies to an entity
 * together with its values, and saving a new value list for one lookup type. Loading builds LINQ
 * expressions over validation records from several parts: a code filter chosen per entity, a
 * project or department filter, the app code and the validation type. It then drops types tied to
 * combo-box fields hidden from quick edit and queries the values of each remaining type. Updating
 * rejects values with forbidden characters, removes duplicates and blanks, records the entity in
 * the request context and stores the list. A profiler times both handlers inside ExecuteRequest.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DTO.Types;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.LookUp;
using ZALNETIA.Common.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace welvoDor.Service.Services
{
    public class LookUpService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IValidationManager _validationManager;
        private readonly IGridManager _gridManager;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IContextProvider _contextProvider;
        private readonly ISortingParamsFactory _sortingParamsFactory;

        public LookUpService(IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager,
            IValidationManager validationManager,
            IGridManager gridManager,
            IFieldsParamsFactory fieldsParamsFactory,
            ISortingParamsFactory sortingParamsFactory) : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _validationManager = validationManager;
            _gridManager = gridManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            // The context provider is kept here as well as passed to the base, because
            // SetEntityCodeToContext uses it directly.
            _contextProvider = contextProvider;
            _sortingParamsFactory = sortingParamsFactory;
        }

        public LookUps_LoadResponse Any(LookUps_Load request)
        {
            const string ulsMessage = "LookUps_Load";
            return ExecuteRequest(request, ulsMessage, r =>
            {
                var profiler = new Profiler.Profiler("Service.LookUps_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                var listOfLookUps = new List<LookUp>();

                try
                {
                    // The current project id always comes first and any extra ids are appended.
                    // The list is therefore never empty, and it may hold duplicates, which only
                    // repeat an OR term in the filters built from it.
                    var projIds = new List<int> {r.AuthenticationData.ProjId};
                    if (r.AuthenticationData.ProjIds != null && r.AuthenticationData.ProjIds.Any())
                    {
                        projIds.AddRange(r.AuthenticationData.ProjIds);
                    }

                    var validationEntities =
                        LoadCodeAndDescriptionPropertiesForValidationEntity(r.Entity, r.AuthenticationData.AppCode, r.AuthenticationData.DeptId, projIds);

                    // Types bound to combo-box fields hidden from quick edit are removed before
                    // values are fetched, so no value query runs for them.
                    var codesForRemove = GetCodesForNotVisibleQuickEditFields(r.Entity, projIds);
                    validationEntities.RemoveAll(x => codesForRemove.Contains(x.Code));

                    foreach (var validation in validationEntities)
                    {
                        // One query runs per remaining type. Unlike the type query, the value
                        // filter has no ProjectId 0 alternative, so it returns only values stored
                        // under the given projects or the department.
                        var values = GetValues(r.Entity, r.AuthenticationData.AppCode, validation.Code, r.AuthenticationData.DeptId, projIds);

                        listOfLookUps.Add(new LookUp {Description = validation.Description, Type = validation.Code, Values = new ArrayOfString(values)});
                    }
                }
                finally
                {
                    profiler.Finish();
                }

                return new LookUps_LoadResponse {Result = listOfLookUps};
            });
        }

        public LookUps_UpdateResponse Any(LookUps_Update request)
        {
            const string ulsMessage = "LookUps_Update";
            return ExecuteRequest(request, ulsMessage, r =>
            {
                var profiler = new Profiler.Profiler("Service.LookUps_Update", r.AuthenticationData, _perfLogsManager);
                profiler.Start();

                try
                {
                    // A missing LookUp returns an empty response without writing anything; the
                    // finally block still finishes the profiler.
                    if (r.LookUp == null)
                    {
                        return new LookUps_UpdateResponse();
                    }

                    // Validation runs on the raw list before duplicates are removed. A forbidden
                    // character in any value aborts the whole update with ArgumentException, and
                    // nothing is stored.
                    CheckValues(r.LookUp.Values);

                    var valuesForAdd = new List<string>();
                    if (r.LookUp.Values != null && r.LookUp.Values.Any())
                    {
                        valuesForAdd.AddRange(r.LookUp.Values);
                        // Distinct runs before blanks are removed and compares case-sensitively:
                        // ["A", "A", " ", "a"] becomes ["A", "a"]. With no values in the request,
                        // an empty list is passed on.
                        valuesForAdd = valuesForAdd.Distinct().ToList();
                        valuesForAdd.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                    }

                    SetEntityCodeToContext(r.Entity);

                    // Users, persons and test hosts store their lookups under the department id,
                    // matching the rule in GetProjIdExpression; every other entity uses the
                    // current project id. The entity is lower-cased first, so "Users" also
                    // matches.
                    var singleProjId = (r.Entity.ToLower() == "users" || r.Entity.ToLower() == "persons" || r.Entity.ToLower() == "testhosts")
                        ? r.AuthenticationData.DeptId
                        : r.AuthenticationData.ProjId;

                    _validationManager.AddOrUpdateLookUpValues(r.LookUp.Type, singleProjId, r.AuthenticationData.AppCode, valuesForAdd, false);
                }
                finally
                {
                    profiler.Finish();
                }

                return new LookUps_UpdateResponse();
            });
        }

        /// <summary>
        /// Combines four filters with AND: the code filter, ProjectId 0 OR the project filter, the
        /// app code, and a validation type of Lookups or SystemOptions. Only Code and Description
        /// are read, sorted by ValidationType and then Code.
        /// </summary>
        private List<ZALNETIA.Common.Domain.Validation> LoadCodeAndDescriptionPropertiesForValidationEntity(string entity, string appCode, int deptId,
            List<int> projIds)
        {
            var expressionForValidationTypeProperty = GetExpressionForCodeProperty(entity);
            var expressionForProjectIdProperty =
                ExpressionExtension.Or<ZALNETIA.Common.Domain.Validation>(x => x.ProjectId == 0, GetProjIdExpression(entity, deptId, projIds));
            var wholeExpressionForValidation = ExpressionExtension.And(expressionForValidationTypeProperty, expressionForProjectIdProperty);

            wholeExpressionForValidation = ExpressionExtension.And(wholeExpressionForValidation, x => x.AppCode == appCode);
            wholeExpressionForValidation =
                ExpressionExtension.And(wholeExpressionForValidation, x => x.ValidationType == "Lookups" || x.ValidationType == "SystemOptions");

            var fieldOptions = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.Validation>(new Expression<Func<ZALNETIA.Common.Domain.Validation, object>>[]
            {
                x => x.Code,
                x => x.Description
            });

            var sortingFields = new Dictionary<string, bool>
            {
                {"ValidationType", false},
                {"Code", false}
            };

            var sortingOptions = _sortingParamsFactory
                .CreateSortingParams<ZALNETIA.Common.Domain.Validation>(sortingFields);

            // GroupBy keeps the first record of each code in sorted order. A code stored both
            // under ProjectId 0 and under a project therefore yields a single entry.
            var validationEntities = _validationManager
                .GetCollection(wholeExpressionForValidation, null, sortingOptions, fieldOptions)
                .GroupBy(x => x.Code).Select(g => g.First()).ToList();

            return validationEntities;
        }

        /// <summary>
        /// Maps an entity name, matched case-insensitively, to a filter on Validation.Code. Most
        /// cases combine a prefix with extra inclusions or exclusions. Cases that set only
        /// entityForSearch get the plain StartsWith filter at the end.
        /// </summary>
        private Expression<Func<ZALNETIA.Common.Domain.Validation, bool>> GetExpressionForCodeProperty(string entity)
        {
            var entityForSearch = string.Empty;
            Expression<Func<ZALNETIA.Common.Domain.Validation, bool>> expressionForValidationTypeProperty = null;
            switch (entity.ToLower())
            {
                case "bugs":
                case "defects":
                    entityForSearch = "Bug";
                    expressionForValidationTypeProperty = ExpressionExtension.Or<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch),
                        x => (x.Code == "SoftwareVersion" || x.Code == "FunctionalArea"));
                    break;
                   
                case "functionalspecs":
                case "requirements":
                    entityForSearch = "FunctionalSpec";
                    expressionForValidationTypeProperty = ExpressionExtension.Or<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch),
                        x => x.Code.StartsWith("FunctionalSpecs"));
                    break;
                case "testcases":
                    entityForSearch = "TestCase";
                    expressionForValidationTypeProperty =
                        ExpressionExtension.Or<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch), x => x.Code.StartsWith("TC"));
                    break;
                case "tasks":
                case "projecttasks":
                    entityForSearch = "Task";
                    // Keeps Task codes other than TaskTypeCode, plus any code starting with
                    // ProjectTask.
                    expressionForValidationTypeProperty = ExpressionExtension.And<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch), x => (x.Code != "TaskTypeCode"));
                    expressionForValidationTypeProperty =
                        ExpressionExtension.Or(expressionForValidationTypeProperty,
                            x => x.Code.StartsWith("ProjectTask"));
                    break;
                case "projectplans":
                    entityForSearch = "Proj%Plan";
                    break;
                case "projects":
                    entityForSearch = "Project";
                    // The Project prefix also matches ProjectTask and ProjectPlan codes, so those
                    // are excluded.
                    expressionForValidationTypeProperty =
                        ExpressionExtension.And<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch),
                            x => (!x.Code.StartsWith("ProjectTask") && !x.Code.StartsWith("ProjectPlan")));
                    break;
                case "projectplanmanagement":
                    entityForSearch = "ProjectPlanManagement";
                    expressionForValidationTypeProperty =
                        ExpressionExtension.Or<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch),
                            x => (x.Code == "ProjectPlanTaskPriority"));
                    break;
                case "personvariables":
                    entityForSearch = "UserVariables";
                    break;
                case "fileexchanges":
                    entityForSearch = "FE";
                    break;
                case "tests":
                    entityForSearch = "Test";
                    // The Test prefix also matches TestCase and TestSet codes, so those are
                    // excluded.
                    expressionForValidationTypeProperty =
                        ExpressionExtension.And<ZALNETIA.Common.Domain.Validation>(x => x.Code.StartsWith(entityForSearch), x => (!x.Code.StartsWith("TestCase") && !x.Code.StartsWith("TestSet")));
                    break;
                default:
                    // This check is case-sensitive, unlike the switch. A name longer than 21
                    // characters is cut to its first 21 before the dash is added; "Lists-Colors"
                    // (12 characters) gives "Lists-Colors-".
                    if (entity.StartsWith("Lists-"))
                    {
                        entityForSearch = entity.Length > 21 ? entity.Substring(0, 21) + "-" : entity + "-";
                    }
                    else
                    {
                        // Otherwise one trailing lower-case "s" is dropped: "Widgets" gives the
                        // prefix "Widget".
                        entityForSearch = entity.EndsWith("s") ? entity.Substring(0, entity.Length - 1) : entity;
                    }
                    break;

            }

            // The lambda captures entityForSearch, whose value no longer changes once the switch
            // has ended.
            if (expressionForValidationTypeProperty == null)
            {
                expressionForValidationTypeProperty = x => x.Code.StartsWith(entityForSearch);
            }

            return expressionForValidationTypeProperty;
        }

        /// <summary>
        /// Users, persons and test hosts filter on the department id. Every other entity ORs one
        /// ProjectId equality per id, starting from null. Each lambda captures its own id because
        /// foreach declares a fresh variable per iteration.
        /// </summary>
        private Expression<Func<ZALNETIA.Common.Domain.Validation, bool>> GetProjIdExpression(string entity, int deptId, List<int> projIds)
        {
            Expression<Func<ZALNETIA.Common.Domain.Validation, bool>> projIdExpression = null;
            if (entity.ToLower() == "users" || entity.ToLower() == "persons" || entity.ToLower() == "testhosts")
            {
                projIdExpression = x => x.ProjectId == deptId;
            }
            else
            {
                foreach (var id in projIds)
                {
                    projIdExpression = ExpressionExtension.Or(projIdExpression, x => x.ProjectId == id);
                }
            }
            return projIdExpression;
        }

        /// <summary>
        /// Finds this entity's metadata rows for the given projects that are project defaults
        /// (UserId 0) and hidden from quick edit. It keeps only combo boxes and turns each field
        /// name into its validation type, so the caller can drop those lookup types. The result may
        /// repeat a type, which does no harm because the caller only tests membership.
        /// </summary>
        private List<string> GetCodesForNotVisibleQuickEditFields(string entity, List<int> projIds)
        {
            var entityCode = EntityCodeUtilities.PrepareEntityCode(entity);
            var entityCodeEnum = EntityCodeUtilities.ToEntityCode(entityCode);
            var fieldOptions = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.Metadata>(new Expression<Func<ZALNETIA.Common.Domain.Metadata, object>>[]
            {
                x => x.Name,
                x => x.FieldType
            });

            Expression<Func<ZALNETIA.Common.Domain.Metadata, bool>> wholeExpression = null;

            foreach (var id in projIds)
            {
                wholeExpression = ExpressionExtension.Or(wholeExpression, x => x.ProjectId == id);
            }

            wholeExpression =
                ExpressionExtension.And(wholeExpression, x => x.UserId == 0 && x.EntityCode == entityCodeEnum.ToString()
                                                              && !x.IsColVisibleQuickEdit);

            var geds = _gridManager.GetCollection(wholeExpression, null, null, fieldOptions).ToList();
            geds.RemoveAll(x => x.FieldType != "ComboBox");

            var validationTypes = new List<string>();
            foreach (var ged in geds)
            {
                validationTypes.Add(_validationManager.GetValidationType(entityCodeEnum, ged.Name));
            }

            return validationTypes;
        }

        /// <summary>
        /// Reads only Code. Each value returned is the Code of a record whose ValidationType equals
        /// the lookup type's code.
        /// </summary>
        private List<string> GetValues(string entity, string appCode, string code, int deptId, List<int> projIds)
        {
            var wholeExpression = ExpressionExtension.And<ZALNETIA.Common.Domain.Validation>(x => x.ValidationType == code && x.AppCode == appCode, GetProjIdExpression(entity, deptId, projIds));
            var fieldOptions = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.Validation>(new Expression<Func<ZALNETIA.Common.Domain.Validation, object>>[]
            {
                x => x.Code,
            });

            return _validationManager.GetCollection(wholeExpression, null, null, fieldOptions).Select(x=>x.Code).ToList();
        }

        private void SetEntityCodeToContext(string entity)
        {
            var entityCode = EntityCodeUtilities.PrepareEntityCode(entity);
            var entityCodeEnum = EntityCodeUtilities.ToEntityCode(entityCode);
            // A name that converts to the enum's default value leaves the context unchanged.
            if (entityCodeEnum != default(EntityCode))
            {
                _contextProvider.SetEntityInfo(entityCodeEnum);
            }
        }

        private void CheckValues(IEnumerable<string> values)
        {
            // A null or empty list passes. Otherwise the first value holding a backslash, >, < or
            // double quote throws.
            if (values != null && values.Any())
            {
                foreach (var value in values)
                {
                    if (value.Contains("\\") || value.Contains(">") || value.Contains("<") || value.Contains("\""))
                    {
                        throw new ArgumentException("The names of the values specified in choice lists must contain alphanumeric characters only, and cannot include \\, >, <, \" or extended characters.");
                    }
                }
            }
        }
    }
}
