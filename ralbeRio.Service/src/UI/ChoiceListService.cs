/*
 * Serves choice-list endpoints for many entity kinds, with three operations per kind: an editor
 * configuration read, a read of the entity's choice lists, and a patch that saves edited lists.
 * Every public handler passes its typed request to the inherited ExecuteRequest and then calls one
 * shared private helper. Aside from the patch items, the helpers read nothing from the request.
 * Project, department and entity code come from the shared request context, so the request type
 * only picks which endpoint is hit. Reads and writes of the lists themselves go through the
 * validation manager, and the DTO mapper converts between domain ChoiceList objects and request or
 * response shapes.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.ChoiceList;
using ralbeRio.Service.Entity.UI.ChoiceList.Contact;
using ralbeRio.Service.Entity.UI.ChoiceList.DeptPerson;
using ralbeRio.Service.Entity.UI.ChoiceList.Defect;
using ralbeRio.Service.Entity.UI.ChoiceList.List;
using ralbeRio.Service.Entity.UI.ChoiceList.Project;
using ralbeRio.Service.Entity.UI.ChoiceList.ProjectPlan;
using ralbeRio.Service.Entity.UI.ChoiceList.ProjectTask;
using ralbeRio.Service.Entity.UI.ChoiceList.Release;
using ralbeRio.Service.Entity.UI.ChoiceList.Requirement;
using ralbeRio.Service.Entity.UI.ChoiceList.Test;
using ralbeRio.Service.Entity.UI.ChoiceList.TestConfiguration;
using ralbeRio.Service.Entity.UI.ChoiceList.TestHost;
using ralbeRio.Service.Entity.UI.ChoiceList.TestSchedule;
using ralbeRio.Service.Entity.UI.ChoiceList.TestSet;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using System.Collections.Generic;
using System.Linq;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Groups all choice-list handlers in one service, so adding a new entity kind means adding a
    /// config Get, a list Get and a Patch overload that delegate to the same helpers.
    /// </summary>
    public class ChoiceListService : SecureRequestServiceBase
    {
        /// <summary>
        /// Request-scoped context that supplies project id, department id, entity code and, for
        /// lists, caption and list type code; every helper depends on it being populated for the
        /// current request.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Used both to read and save choice lists and to look up the status validation code for
        /// lists that decides whether workflow management is offered.
        /// </summary>
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Converts ChoiceList domain objects to response DTOs on reads and patch items to domain
        /// objects on writes.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Only consulted for the workflow run permission when building editor configuration.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;

        /// <summary>
        /// The first five dependencies go to the base class; the context is also kept locally
        /// because the private helpers read it directly.
        /// </summary>
        public ChoiceListService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache, ICachingContext cachingContext, IValidationManager validationManager, IDtoMapper mapper, ISecurityProvider securityProvider) :
            base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _validationManager = validationManager;
            _mapper = mapper;
            _securityProvider = securityProvider;
        }

        /// <summary>
        /// Each config Get overload returns the same editor configuration shape; what differs per
        /// entity comes from the request context, not from the request object.
        /// </summary>
        public EditorConfigResponse Get(DeptPersonChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ProjectChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ContactChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(DefectChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ListChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ProjectPlanChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ProjectTaskChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(ReleaseChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(RequirementChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(TestChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(TestConfigurationChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(TestHostChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(TestScheduleChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        public EditorConfigResponse Get(TestSetChoiceListConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetConfig();
            });
        }

        /// <summary>
        /// Each list Get overload returns the current entity's choice lists as resolved by the
        /// request context; the request body is not inspected.
        /// </summary>
        public ChoiceListResponseCollection Get(DeptPersonChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ProjectChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(DefectChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ContactChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ProjectPlanChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ProjectTaskChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ReleaseChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(RequirementChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(TestChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(TestConfigurationChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(TestHostChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(TestScheduleChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(TestSetChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        public ChoiceListResponseCollection Get(ListChoiceListGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                return GetChoiceLists();
            });
        }

        /// <summary>
        /// The lambda passes r straight to UpdateChoiceLists, so each patch request type must
        /// convert to ChoiceListPatchRequestBase for this to compile.
        /// </summary>
        public void Patch(DeptPersonChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ProjectChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(DefectChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ContactChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ProjectPlanChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ProjectTaskChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ReleaseChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(RequirementChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(TestChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(TestConfigurationChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(TestHostChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(TestScheduleChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(TestSetChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        public void Patch(ListChoiceListPatchRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                UpdateChoiceLists(r);
            });
        }

        /// <summary>
        /// Builds the editor configuration by starting with cancel, save and manageworkflows
        /// actions and then removing manageworkflows when workflows cannot be used for this entity.
        /// </summary>
        private EditorConfigResponse GetConfig()
        {
            // Project id is only needed when the status validation code has to be looked up for a
            // list.
            int projId = _requestContext.ProjId;
            EntityCode entityCode = _requestContext.EntityCode;
            // Lists show their own caption as the entity name, since a generic singular name would
            // not distinguish one list from another; all other entity codes use the utility's
            // singular display name.
            string entityName = entityCode == EntityCode.List ? _requestContext.ListCaption : EntityCodeUtilities.GetUserFriendlyEntityNameSingular(entityCode);
            // Run access on the Workflow entity gates the manageworkflows action; without it the
            // later status lookup is skipped entirely.
            bool useWorkflow = _securityProvider.HasAccess(EntityCode.Workflow, AccessType.Run);

            // All three actions are added up front and pruned afterwards, so the order cancel,
            // save, manageworkflows is kept whichever subset survives.
            EditorConfigResponse response = new EditorConfigResponse()
            {
                Type = "basicedit",
                EntityCode = entityCode.ToString(),
                EntityName = entityName,
                Actions = new List<EditorConfigAction>()
                {
                    new EditorConfigAction()
                    {
                        Type = "cancel"
                    },
                    new EditorConfigAction()
                    {
                        Type = "save"
                    },
                    new EditorConfigAction()
                    {
                        Type = "manageworkflows"
                    }
                }
            };

            // Without workflow run access the manageworkflows action is dropped, leaving only
            // cancel and save.
            if (!useWorkflow)
            {
                response.Actions.RemoveAll(x => x.Type == "manageworkflows");
            }
            else
            {
                // Lists take their status validation code from the validation manager by project
                // and list type code; other entities take it from the static helper by entity code
                // alone.
                string validationCodeForStatus = entityCode == EntityCode.List ? _validationManager.GetStatusCodeValidationCodeForList(projId, _requestContext.ListTypeCode) : ValidationHelper.GetStatusCodeValidationCode(entityCode);

                // A null, empty or whitespace code means no status field to drive a workflow, so
                // manageworkflows is removed. For example, a user with workflow run access on an
                // entity whose lookup yields an empty string still gets only cancel and save.
                if (string.IsNullOrWhiteSpace(validationCodeForStatus))
                {
                    response.Actions.RemoveAll(x => x.Type == "manageworkflows");
                }
            }

            return response;
        }

        /// <summary>
        /// Reads all choice lists for the current entity, project and department and wraps them in
        /// a collection response with unpaged result-set metadata.
        /// </summary>
        private ChoiceListResponseCollection GetChoiceLists()
        {
            int projId = _requestContext.ProjId;
            int deptID = _requestContext.DeptId;
            EntityCode entityCode = _requestContext.EntityCode;

            // Materialized with ToList so the count can be read twice below without enumerating
            // the manager's result again.
            List<ChoiceList> choiceLists = _validationManager.GetChoiceLists(entityCode, projId, deptID).ToList();
            // Maps every domain list to its response DTO; the results carry the mapped objects
            // while the metadata counts come from the domain list.
            List<ChoiceListResponseSingle> choiceListResponses = _mapper.MapToResponse<ChoiceListResponseSingle, ChoiceList>(choiceLists).ToList();

            // Offset and Limit are fixed at 0 and Count equals Total, so the client receives
            // everything in one page. For example, seven lists give Count 7, Total 7, Offset 0,
            // Limit 0.
            ChoiceListResponseCollection response = new ChoiceListResponseCollection()
            {
                Metadata = new CollectionResponseMetadata()
                {
                    ResultSet = new ResultSetMetadata()
                    {
                        Count = choiceLists.Count,
                        Offset = 0,
                        Limit = 0,
                        Total = choiceLists.Count
                    }
                },
                Results = choiceListResponses
            };

            return response;
        }

        /// <summary>
        /// Maps the patch items to domain choice lists and saves them, choosing a different save
        /// method for the List entity code.
        /// </summary>
        private void UpdateChoiceLists(ChoiceListPatchRequestBase request)
        {
            int projId = _requestContext.ProjId;
            int deptID = _requestContext.DeptId;
            EntityCode entityCode = _requestContext.EntityCode;

            // The items are mapped as a whole, so the saved set is exactly what the request sent;
            // nothing here merges it with the stored lists first.
            List<ChoiceList> domain = _mapper.MapFromRequest<ChoiceList, ChoiceListUpdateItem>(request.Items).ToList();

            // The branch tests the context's entity code directly rather than the local copy taken
            // above.
            if (_requestContext.EntityCode == EntityCode.List)
            {
                // For the List entity code the update goes through
                // UpdateChoiceListsForAllProjects, still passing the current project and
                // department ids along with the mapped lists.
                _validationManager.UpdateChoiceListsForAllProjects(entityCode, projId, deptID, domain);
            }
            else
            {
                // Every other entity code is saved through the per-project UpdateChoiceLists call
                // with the same project, department and mapped lists.
                _validationManager.UpdateChoiceLists(entityCode, projId, deptID, domain);
            }
        }
    }
}
