/*
 * Builds the list of fields a client may filter on for one kind of entity. Each public Get
 * overload runs its handler through ExecuteRequest, picks a project id and calls
 * GetFieldsForFilter with the entity type. The one-argument GetFieldsForFilter loads metadata by
 * entity code, merges in traceability fields and removes a few fields for queries and persons. It
 * then hands off to the two-argument form, which adds computed fields such as counts and linkages,
 * rewrites internal values and drops FolderId without folder permission. That form also sorts by
 * caption, maps to grid field responses and overrides some control types. List requests load their
 * own fields for a list manager and go straight to the second stage.
 */
#region project_code_using
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.UI.Field.Filter;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ralbeRio.Service.Contracts;
#endregion
namespace ralbeRio.Service.UI
{
    public class FilterFieldService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ZALNETIA.Core.Contracts.Business.ISecurityProvider _securityProvider;

        /// <summary>
        /// Maps a response field name to the control type sent back for it. ReplaceFieldTypes
        /// applies it after mapping. The keys are Defect and Folder property names, but they are
        /// matched against every entity's fields by exact name.
        /// </summary>
        private readonly Dictionary<string, string> _replaceFieldTypeDictionary =
            new Dictionary<string, string>()
            {
                {nameof(Defect.ClosedByName), "ComboBox"},
                {nameof(Defect.OpenedByName), "ComboBox"},
                {nameof(Defect.UserName), "ComboBox"},
                {nameof(Defect.OwnerName), "ComboBox"},
                {nameof(Defect.AssignedToName), "ComboBox"},
                {nameof(Defect.ResolvedByName), "ComboBox"},
                {nameof(Folder.FolderName), "TreeComboBox"}
            };

        /// <summary>
        /// Only the mapper, metadata manager, request context and security provider are kept here;
        /// the other dependencies are handed to the base class.
        /// </summary>
        public FilterFieldService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IMetadataManager metadataManager, 
            ILorbevelRequestContext requestContext, ZALNETIA.Core.Contracts.Business.INotificationSendContext notificationSendContext, ZALNETIA.Core.Contracts.Business.ISecurityProvider securityProvider,
            ZALNETIA.Core.Contracts.Caching.IQacServiceCache qacServiceCache, ZALNETIA.Core.Contracts.Caching.ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _metadataManager = metadataManager;
            _mapper = mapper;
            _requestContext = requestContext;
            _securityProvider = securityProvider;
        }

        public ResponseGridFieldCollection Get(DeptPersonFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Person and project filters take the project id from the request context instead
                // of the request, and their metadata lookup ignores it because both load fields
                // that are not tied to a project.
                var projId = _requestContext.ProjId;

                return GetFieldsForFilter<Person>(projId);
            });
        }

        public ResponseGridFieldCollection Get(ProjectFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = _requestContext.ProjId;

                return GetFieldsForFilter<Project>(projId);
            });
        }

        public ResponseGridFieldCollection Get(DefectFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<Defect>(projId);
            });
        }

        public ResponseGridFieldCollection Get(RequirementFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<Requirement>(projId);
            });
        }

        public ResponseGridFieldCollection Get(ReleaseFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<Release>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<Test>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestSetFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestSet>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestScheduleFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestSchedule>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestConfigurationFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestConfiguration>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestHostFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestHost>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestRunFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestRun>(projId);
            });
        }

        public ResponseGridFieldCollection Get(TestRunAdHocFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Ad hoc test runs are given exactly the same field set as ordinary test runs,
                // since both use the TestRun type.
                var projId = r.ProjectId;

                return GetFieldsForFilter<TestRun>(projId);
            });
        }

        public ResponseGridFieldCollection Get(ProjectTaskFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<ProjectTask>(projId);
            });
        }

        public ResponseGridFieldCollection Get(ListFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;
                var listManagerId = r.ListManagerId;
                // List fields are loaded per list manager and passed to the two-argument overload
                // directly. The traceability merge and the field removals of the one-argument
                // overload therefore never run for lists. Because the code is List, LinkagesTitle
                // and NotesAll are not added either.
                var fields = _metadataManager.GetProjectFieldsForList(projId, listManagerId).ToList();

                return GetFieldsForFilter<List>(projId, fields);
            });
        }

        public ResponseGridFieldCollection Get(ListManagerFilterFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;

                return GetFieldsForFilter<ListManagerEntity>(projId);
            });
        }

        private ResponseGridFieldCollection GetFieldsForFilter<T>(int projectId) where T : class, IEntity
        {
            List<Metadata> fields;

            // The entity code derived from T drives every branch below and in the second overload.
            var entityCode = EntityExtension.GetEntityCode<T>();

            switch (entityCode)
            {
                case EntityCode.Project:
                    fields = _metadataManager.GetFieldsForProjects().ToList();
                    break;
                case EntityCode.Person:
                    fields = _metadataManager.GetFieldsForPersons().ToList();
                    break;
                default:
                    // Every code other than Project and Person reads project-scoped fields, so
                    // projectId matters only here.
                    fields = _metadataManager.GetProjectFields(entityCode, projectId).ToList();
                    break;
            }

            // Traceability fields are merged for all codes except Blocking, Query, Project and
            // Person. A traceability field whose name already appears in the list is skipped, so
            // project fields keep priority over it.
            if (entityCode != EntityCode.Blocking && entityCode != EntityCode.Query &&
                entityCode != EntityCode.Project && entityCode != EntityCode.Person)
            {
                fields.AddRange(_metadataManager.GetTraceabilityFields(entityCode).Where(g => fields.All(f => f.Name != g.Name)));
            }
            //remove AppCode
            if (entityCode == EntityCode.Query)
            {
                // Queries drop AppCode, matched by name case-insensitively, so a field named
                // "appcode" is removed too.
                fields.RemoveAll(x => string.Equals(x.Name, nameof(ZALNETIA.Common.Domain.Interface.IAppCodeSpecificEntity.AppCode), StringComparison.CurrentCultureIgnoreCase));
            }
            //remove AD fields
            if (entityCode == EntityCode.Person)
            {
                // Persons lose both directory-account fields, each matched by name
                // case-insensitively.
                fields.RemoveAll(x => string.Equals(x.Name, nameof(Person.IsADAccount), StringComparison.CurrentCultureIgnoreCase));
                fields.RemoveAll(x => string.Equals(x.Name, nameof(Person.ADSearchValue), StringComparison.CurrentCultureIgnoreCase));
            }

            // The collected list is passed on and then modified further in place by the second
            // overload.
            return GetFieldsForFilter<T>(projectId, fields);
        }

        private ResponseGridFieldCollection GetFieldsForFilter<T>(int projectId, List<Metadata> fields) where T : class, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<T>();

            // Lists and queries get no LinkagesTitle or NotesAll. Every other code gets each of
            // them once, added at the end of the list.
            if (!new[] {EntityCode.List, EntityCode.Query}.Contains(entityCode))
            {
                //Checking if field is already added,
                //it is possible that the field is already added when adding traceability in the above steps
                if (fields.All(f => f.Name != "LinkagesTitle"))
                {
                    fields.Add(new Metadata() { Name = "LinkagesTitle", Caption = "Linkages: Title", FieldType = FieldTypes.Memo.ToString() });
                }

                if (fields.All(f => f.Name != "NotesAll"))
                {
                    fields.Add(new Metadata() { Name = "NotesAll", Caption = "Notes (All)", FieldType = FieldTypes.Memo.ToString() });
                }
            }
          
            // Only these nine codes get NbrFiles and NbrNotes. Like the other added fields, they
            // are typed Memo, and an existing field with the same name is left as it is.
            if (new[] {
                EntityCode.Release, EntityCode.Requirement, EntityCode.Defect, EntityCode.Test, EntityCode.TestSchedule,
                EntityCode.TestSet, EntityCode.ProjectTask, EntityCode.TestRun,
                EntityCode.ListManager,}.Contains(entityCode))
            {
                if (fields.All(f => f.Name != "NbrFiles"))
                {
                    fields.Add(new Metadata() {Name = "NbrFiles", Caption = "Number of Files", FieldType = FieldTypes.Memo.ToString()});
                }

                if (fields.All(f => f.Name != "NbrNotes"))
                {
                    fields.Add(new Metadata() {Name = "NbrNotes", Caption = "Number of Notes", FieldType = FieldTypes.Memo.ToString()});
                }
            }

            // Only tests get a step count.
            if (entityCode == EntityCode.Test)
            {
                if (fields.All(f => f.Name != "NbrSteps"))
                {
                    fields.Add(new Metadata() {Name = "NbrSteps", Caption = "Number of Steps", FieldType = FieldTypes.Memo.ToString()});
                }
            }

            // Only test schedules get a test count.
            if (entityCode == EntityCode.TestSchedule)
            {
                if (fields.All(f => f.Name != "NbrTests"))
                {
                    fields.Add(new Metadata() {Name = "NbrTests", Caption = "Number of Tests", FieldType = FieldTypes.Memo.ToString()});
                }
            }

            //The InternalValue of the field in the FilterCollection must be the same as the name of the field since we only retrieve the InternalValue
            //from the filter and not the name when generating the query
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, fields, true);

            //we should never get to this point without the folders permission; however just in case
            if (!_securityProvider.HasAccess<T>(AccessType.BasicView, AccessType.FoldersPermission))
            {
                // HasAccess is checked for T with both BasicView and FoldersPermission. When it
                // returns false, FolderId is removed, matched case-insensitively; otherwise the
                // field stays.
                fields.RemoveAll(x => string.Equals(x.Name, nameof(ZALNETIA.Common.Domain.Interface.IHasFolder.FolderId), StringComparison.CurrentCultureIgnoreCase));
            }

            // Sorting by caption happens after all additions and removals, so the added fields
            // fall into place alphabetically rather than staying at the end. For example,
            // "Linkages: Title" comes before "Notes (All)", which comes before "Number of Files".
            fields = fields.OrderBy(x => x.Caption).ToList();
            // The whole sorted list is mapped in one call together with its count. The response is
            // then built from the returned Metadata and Results.
            var queryFields = _mapper.MapToResponse<GridFieldResponse, Metadata>(fields, null, fields.Count);
            // Types are overridden after mapping, so any Type the mapper set for a field named in
            // the dictionary is replaced.
            ReplaceFieldTypes(queryFields.Results);

            return new ResponseGridFieldCollection()
            {
                Metadata = queryFields.Metadata,
                Results = queryFields.Results.ToList()
            };
        }

        /// <summary>
        /// For each dictionary entry, only the first response whose Name equals the key, compared
        /// case-sensitively, gets the new Type. For example, a field named OwnerName becomes
        /// "ComboBox" and FolderName becomes "TreeComboBox". Keys with no matching field are
        /// skipped, and an empty array leaves everything unchanged.
        /// </summary>
        private void ReplaceFieldTypes(GridFieldResponse[] fields)
        {
            foreach (var replaceField in _replaceFieldTypeDictionary)
            {
                var field = fields.FirstOrDefault(x => x.Name == replaceField.Key);
                if (field != null)
                {
                    field.Type = replaceField.Value;
                }
            }
        }
    }
}
