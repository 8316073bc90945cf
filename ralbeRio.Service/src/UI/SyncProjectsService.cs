/*
 * Serves the project synchronization screen: a fixed column layout, a per-entity list of what can
 * be synced along with custom field conflicts, and a post that runs the sync. The entity list and
 * the post both rely on GetEntities. GetEntities loads the custom field definitions of the allowed
 * entity codes for the source and destination projects, then builds one row per allowed entity,
 * with flags taken from four switch helpers. GetCustomFields marks a source field with an error
 * when a destination project holds a clashing field. Post rebuilds that list and refuses to sync
 * if any requested field carries an error. Every request runs through ExecuteRequest from the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ralbeRio.Service.Entity.UI.Project;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Project.Synchronize;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using CustomField = ZALNETIA.Common.Domain.CustomField;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Project synchronization.
    /// </summary>
    public class SyncProjectsService : SecureRequestServiceBase 
    {
        /// <summary>
        /// Supplies the caller's department and user id for the sync, and AllowedProjects, which
        /// turns conflicting project ids into names.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Source of the custom field definitions that GetEntities compares across projects.
        /// </summary>
        private readonly ICustomFieldManager _customFieldManager;
        /// <summary>
        /// Receives the final synchronization call once validation has passed.
        /// </summary>
        private readonly IProjectManager _projectManager;
        /// <summary>
        /// Converts posted entity items into the SyncProjectEntity form that the project manager
        /// expects.
        /// </summary>
        private readonly IDtoMapper _mapper;
        
        public SyncProjectsService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ICustomFieldManager customFieldManager,
            IProjectManager projectManager, IDtoMapper mapper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _customFieldManager = customFieldManager;
            _projectManager = projectManager;
            _mapper = mapper;
        }

        public ProjectSynchronizeEntityResponseCollection Get(ProjectSynchronizeEntitiesGetRequest request)
        {
            // Returns the same rows, errors included, that ValidateCustomFields computes when the
            // sync is posted.
            return ExecuteRequest<ProjectSynchronizeEntitiesGetRequest, ProjectSynchronizeEntityResponseCollection>(request, r => GetEntities(r.SourceProjectId, r.DestinationProjectsIds));
        }

        public ProjectSynchronizeConfigResponse Get(ProjectSynchronizeConfigGetRequest request)
        {
            // Builds the layout without reading the request: six columns, each with controls. Each
            // Source value matches a property that GetEntities sets on
            // ProjectSynchronizeEntityResponse, such as EntityName or Folders.
            return ExecuteRequest<ProjectSynchronizeConfigGetRequest, ProjectSynchronizeConfigResponse>(request, r =>
            {
                var res = new ProjectSynchronizeConfigResponse
                {
                    Fields = new List<ProjectSynchronizeFieldResponse>
                    {
                        new ProjectSynchronizeFieldResponse
                        {
                            // The select-all column has an empty caption and holds only a
                            // checkbox.
                            Name = "ChooseAll", Caption = "", Width = 47, 
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "", 
                                    Type = FieldTypes.CheckBox
                                }
                            }
                        },
                        new ProjectSynchronizeFieldResponse()
                        {
                            Name = "EntityCode", Caption = "Entity", Width = 200,
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "",
                                    Type = FieldTypes.TextBox,
                                    Source = "EntityName"
                                }
                            }
                        },
                        new ProjectSynchronizeFieldResponse()
                        {
                            Name = "Folders", Caption = "Folders", Width = 120,
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "",
                                    Type = FieldTypes.RadioGroup,
                                    Source = "Folders"
                                }
                            }
                        },
                        new ProjectSynchronizeFieldResponse()
                        {
                            Name = "Workflows", Caption = "Workflow and State Transitions", Width = 210,
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "", 
                                    Type = FieldTypes.RadioGroup,
                                    Source = "Workflows"
                                }
                            }
                        },
                        new ProjectSynchronizeFieldResponse()
                        {
                            Name = "ChoiceLists", Caption = "Choice Lists", Width = 120,
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "",
                                    Type = FieldTypes.RadioGroup,
                                    Source = "ChoiceLists"
                                }
                            }
                        },
                        new ProjectSynchronizeFieldResponse()
                        {
                            Name = "CustomFields", Caption = "Custom Fields", Width = 170,
                            Controls = new []
                            {
                                new ProjectSynchronizeFieldResponse()
                                {
                                    // The custom fields column is the only one with two controls,
                                    // so each carries a Name to tell the radio group apart from
                                    // the "Choose fields" button.
                                    Caption = "",
                                    Type = FieldTypes.RadioGroup,
                                    Source = "CustomFields",
                                    Name = "CustomFields"
                                },
                                new ProjectSynchronizeFieldResponse()
                                {
                                    Caption = "Choose fields",
                                    Type = FieldTypes.ButtonGroup,
                                    Name = "ChooseFields"
                                }
                            }
                        }
                    }
                };
                return res;
            });
        }

        public void Post(ProjectSynchronizePostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // The department and user come from the request context, not from the posted body.
                var userDeptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;

                // Mapping runs before validation, but nothing is persisted until
                // SynchronizeProject, so a validation exception leaves all projects untouched.
                var entities = _mapper.MapFromRequest<SyncProjectEntity, ProjectSynchronizeEntityPostItem>(r.Entities);
                // Must stay ahead of SynchronizeProject: it throws on any conflict in the
                // requested custom fields, and that prevents the sync call.
                ValidateCustomFields(r);
                
                // Users is read without a null check, so the request has to carry a list, even an
                // empty one.
                _projectManager.SynchronizeProject(userDeptId, r.SourceProjectId, r.DestinationProjectsIds, userId, r.Users.Select(x => x.Id).ToArray(), entities.ToArray());
            });
        }

        /// <summary>
        /// Looks only at entities that ask for specific custom fields. It rebuilds the server-side
        /// conflict list and gathers the errors of the requested field numbers. If any are found,
        /// it throws a single exception with one distinct message per line.
        /// </summary>
        private void ValidateCustomFields(ProjectSynchronizePostRequest request)
        {
            // The `== true` comparisons turn null into false, so a null Entities list, or entities
            // whose CustomFields is null or empty, drop out here.
            var entities = request.Entities?.Where(x => x.CustomFields?.Any() == true).ToList();
            if (entities?.Any() != true)
                return;

            // Conflicts are recomputed from the stored definitions, not taken from anything the
            // client sends back.
            var filteredEntities = GetEntities(request.SourceProjectId, request.DestinationProjectsIds);
            var validationErrors = new List<string>();
            foreach (var requestEntity in entities)
            {
                // A requested entity code outside AllowedEntities has no row and is skipped, not
                // reported.
                var existingEntity = filteredEntities.Results.FirstOrDefault(x => x.EntityCode == requestEntity.EntityCode);
                if (existingEntity == null)
                    continue;

                // check only requested fields that have errors
                var customFieldErrors = existingEntity.CustomFieldsList
                    ?.Where(x => !string.IsNullOrWhiteSpace(x.Error) && requestEntity.CustomFields.Contains(x.FieldNumber))
                    .Select(x => x.Error)
                    .ToList();
                // CustomFieldsList stays unset for entities whose HasCustomFields is false. The
                // null-conditional then yields null, which this check treats as no errors.
                if (customFieldErrors?.Any() == true)
                    validationErrors.AddRange(customFieldErrors);
            }

            if (validationErrors.Any())
            {
                var errorMessage = new StringBuilder();
                // Messages name only the projects and the kind of clash, so fields 3 and 5 that
                // both clash by number in the same project give identical text; Distinct prints it
                // once.
                foreach (var error in validationErrors.Distinct()) 
                    errorMessage.AppendLine(error);

                throw new Exception(errorMessage.ToString());
            }
        }

        /// <summary>
        /// Builds one row for each entry of SynchronizeProject.AllowedEntities, in that order. Rows
        /// appear even when every capability flag is false.
        /// </summary>
        private ProjectSynchronizeEntityResponseCollection GetEntities(int sourceProjectId, int[] destinationProjectsIds)
        {
            // CustomField.EntityCode is compared as a string, so the allowed enum values are
            // converted first.
            var entitiesFilter = SynchronizeProject.AllowedEntities.Select(x => x.ToString()).ToArray();
            // GroupId is matched against project ids. Source fields come from the single source
            // project, and destination fields from any of the destination projects.
            var sourceCustomFields = _customFieldManager.GetCollectionWithoutBizLogic(x => entitiesFilter.Contains(x.EntityCode) && x.GroupId == sourceProjectId).ToList();
            var destinationCustomFields = _customFieldManager.GetCollectionWithoutBizLogic(x => entitiesFilter.Contains(x.EntityCode) && destinationProjectsIds.Contains(x.GroupId)).ToList();
            var results = new List<ProjectSynchronizeEntityResponse>();
            // Both custom field lists are loaded once, before the loop, and split by entity inside
            // GetCustomFields.
            foreach (var entity in SynchronizeProject.AllowedEntities)
            {
                var res = new ProjectSynchronizeEntityResponse()
                {
                    EntityCode = entity.ToString(),
                    EntityName = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entity),
                };

                // sync only works with folders, workflows, choice lists, custom fields
                res.Folders = HasFolders(entity);
                res.Workflows = HasWorkflows(entity);
                res.ChoiceLists = HasChoiceLists(entity);
                res.CustomFields = HasCustomFields(entity);
                 
                // Custom field details are only filled for entities that support custom field
                // sync.
                if (res.CustomFields)
                    res.CustomFieldsList = GetCustomFields(entity, sourceCustomFields, destinationCustomFields); // if can copy custom fields then get custom field names

                results.Add(res);
            }

            // The whole list goes out as one page, so Count, Limit and Total are equal and Offset
            // is 0.
            return new ProjectSynchronizeEntityResponseCollection()
            {
                Metadata = new CollectionResponseMetadata()
                {
                    ResultSet = new ResultSetMetadata()
                    {
                        Count = results.Count,
                        Limit = results.Count,
                        Total = results.Count,
                        Offset = 0
                    }
                },
                Results = results
            };
        }
        /// <summary>
        /// Returns one entry per source field of the entity. Fields that exist only in destinations
        /// are not listed.
        /// </summary>
        private ProjectSynchronizeEntityCustomFieldResponse[] GetCustomFields(EntityCode entityCode, List<CustomField> sourceCustomFields, List<CustomField> destinationCustomFields)
        {
            var entitySourceCustomFields = sourceCustomFields.Where(x => x.EntityCode == entityCode.ToString()).ToList();
            var entityDestinationCustomFields = destinationCustomFields.Where(x => x.EntityCode == entityCode.ToString()).ToList();

            var results = new List<ProjectSynchronizeEntityCustomFieldResponse>();
            foreach (var sourceEntityField in entitySourceCustomFields)
            {
                string fieldError = null;

                // check if destination has a field with given number, but different name or field type 
                var existingFieldNumberEntity = entityDestinationCustomFields
                    .Where(x => x.Number == sourceEntityField.Number && (!string.Equals(x.Name, sourceEntityField.Name, StringComparison.InvariantCultureIgnoreCase) || x.FieldType != sourceEntityField.FieldType)).ToList();
                // check if destination has a field with given name, but different number 
                var existingFieldNameEntity = entityDestinationCustomFields
                    .Where(x => string.Equals(x.Name, sourceEntityField.Name, StringComparison.InvariantCultureIgnoreCase) && x.Number != sourceEntityField.Number).ToList();
                // Example: source field 5 "Priority". Destination A has field 5 "Severity", a
                // number clash. Destination B has field 7 "priority", a name clash, because names
                // compare case-insensitively. The same number with the same name and type is no
                // clash.
                if (existingFieldNumberEntity.Any() || existingFieldNameEntity.Any())
                {
                    // if there is a custom field with given parameters in a destination project, don't copy it 
                    var existingFieldProjectsIds = existingFieldNumberEntity.Any() ? existingFieldNumberEntity.Select(x => x.GroupId) : existingFieldNameEntity.Select(x => x.GroupId);
                    // Filtering AllowedProjects names each project once and leaves out projects
                    // the user cannot see. When AllowedProjects is null, the raw ids are listed
                    // instead, repeats included.
                    var existingFieldProjectsNames = string.Join(", ", _requestContext.AllowedProjects?.Where(x => existingFieldProjectsIds.Contains(x.ProjectId)).Select(x => $"'{x.ProjectName}'") ?? existingFieldProjectsIds.Select(x => x.ToString()));
                    // fieldError stays null when there is no clash, and ValidateCustomFields
                    // ignores null or blank errors.
                    fieldError = string.Format(existingFieldNumberEntity.Any() ? "Unable to sync a custom field for a project(s): {0} - Field Number must be unique." : "Unable to sync a custom field for a project(s): {0} - Field Name must be unique.", existingFieldProjectsNames);
                }

                // FieldNumber is the value ValidateCustomFields matches against the field numbers
                // in the request.
                results.Add(new ProjectSynchronizeEntityCustomFieldResponse
                {
                    FieldNumber = (short)sourceEntityField.Number,
                    FieldName = sourceEntityField.Name,
                    FieldType = sourceEntityField.FieldType,
                    Error = fieldError
                });
            }
            return results.ToArray();
        }

        /// <summary>
        /// Feature has folders but no workflows, and Testcycle has neither. Any code not listed
        /// returns false.
        /// </summary>
        private bool HasFolders(EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Requirement:
                case EntityCode.Process:
                case EntityCode.Defect:
                case EntityCode.Feature:
                case EntityCode.Environment:
                case EntityCode.HPQcAttachment:
                case EntityCode.HPQcTest:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Covers the same codes as HasFolders except Feature.
        /// </summary>
        private bool HasWorkflows(EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Requirement:
                case EntityCode.Process:
                case EntityCode.Defect:
                case EntityCode.Environment:
                case EntityCode.HPQcAttachment:
                case EntityCode.HPQcTest:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Adds Testcycle to the folder set. A true result is what makes GetEntities build the
        /// field list and lets ValidateCustomFields check it.
        /// </summary>
        private bool HasCustomFields(EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Requirement:
                case EntityCode.Process:
                case EntityCode.Defect:
                case EntityCode.Feature:
                case EntityCode.Testcycle:
                case EntityCode.Environment:
                case EntityCode.HPQcAttachment:
                case EntityCode.HPQcTest:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for exactly the same codes as HasCustomFields. Each method is changed
        /// independently.
        /// </summary>
        private bool HasChoiceLists(EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Requirement:
                case EntityCode.Process:
                case EntityCode.Defect:
                case EntityCode.Feature:
                case EntityCode.Testcycle:
                case EntityCode.Environment:
                case EntityCode.HPQcAttachment:
                case EntityCode.HPQcTest:
                    return true;
                default:
                    return false;
            }
        }
    }
}
