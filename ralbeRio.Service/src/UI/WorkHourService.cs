/*
 * Serves the work-hour endpoints: a paged and sorted list, get by id, delete, patch, and single
 * and bulk create, plus config payloads a client uses to build a listing screen, a posting screen
 * and an entity-code combobox. Every public method passes its body as a lambda to the base class's
 * ExecuteRequest, which supplies the request as r. The data endpoints turn requests into WorkHour
 * entities through the mapper, hand persistence to the work-hour manager, and map the result back
 * into response DTOs. Bulk create sets up a BulkContext on the shared request context before
 * calling the manager, and CreateBulkResponse later reads the succeeded and failed entries from
 * that same context. The config endpoints build nested toolbar and selector trees from
 * preferences, field metadata, person and project lookups, and access checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Extensions;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.WorkHour;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.BulkOperations;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Text;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// This will handle all requests related to work hours
    /// </summary>
    public class WorkHourService : SecureRequestServiceBase
    {
        /// <summary>
        /// The request context carries the current user, project and department ids that the config
        /// endpoints read, and it also holds the bulk action and bulk context that bulk create
        /// writes to.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IWorkHourManager _workHourManager;
        private readonly IDtoMapper _mapper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IMetadataManager _metadataManager;
        private readonly IPersonManager _personManager;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ITaskManager _projectTaskManager;
        private readonly IDefectManager _defectManager;
        private readonly IRequirementManager _requirementManager;
        private readonly IProjectPlanManager _projectPlanManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IProjectManager _projectManager;

        /// <summary>
        /// The first five dependencies go only to the base class; the request context is both
        /// passed on and kept here, and the rest are kept for the endpoint bodies.
        /// </summary>
        public WorkHourService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IServiceHelpers serviceHelpers, IWorkHourManager workHourManager, IDtoMapper mapper, IPreferenceManager preferenceManager, IMetadataManager metadataManager, IPersonManager personManager, IDateTimeFormattedHelper dateTimeFormattedHelper, IUnicodeHelper unicodeHelper, ITaskManager projectTaskManager, IDefectManager defectManager, IRequirementManager requirementManager, IProjectPlanManager projectPlanManager, ISecurityProvider securityProvider, IProjectManager projectManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _serviceHelpers = serviceHelpers;
            _workHourManager = workHourManager;
            _mapper = mapper;
            _preferenceManager = preferenceManager;
            _metadataManager = metadataManager;
            _personManager = personManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _unicodeHelper = unicodeHelper;
            _projectTaskManager = projectTaskManager;
            _defectManager = defectManager;
            _requirementManager = requirementManager;
            _projectPlanManager = projectPlanManager;
            _securityProvider = securityProvider;
            _projectManager = projectManager;
        }



        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CollectionResponseBase<WorkHourResponseSingle> Get(WorkHourGetAllRequest request)
        {
            // The paged query and the count query take the same entity code, user and date range,
            // so the total describes the same set of rows that the page is cut from.
            return ExecuteRequest(request, r =>
            {
                // The entity-code string from the request is converted to the EntityCode enum once
                // and used as a filter by both manager calls below.
                var entityCode = r.EntityCode.ToEntityCode();
                // Sorting is derived from the request for WorkHour, and r.SaveSettings is passed
                // along with it.
                var sortingParams = _serviceHelpers.GetSortingParams<WorkHourResponseSingle, WorkHour>(r, r.SaveSettings);
                var pagingParams = _serviceHelpers.GetPagingParams(r);

                // Only this call receives paging and sorting, so it returns one page of rows.
                var collection = _workHourManager.GetWorkHours(entityCode, r.UserId, r.StartDate, r.EndDate, pagingParams, sortingParams);

                // Get Total Count
                var totalCount = _workHourManager.GetTotalCount(entityCode, r.UserId, r.StartDate, r.EndDate);

                // Because the total is counted without paging, the mapped response can report it
                // beside the page, for example 20 rows on the page out of a total of 45.
                return _mapper.MapToResponse<WorkHourResponseSingle, WorkHour>(collection, pagingParams, totalCount);
            });
        }


        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkHourResponseSingle Get(WorkHourGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The stored record is loaded by id and mapped directly to the single-item
                // response.
                var deliverable = _workHourManager.Get(r.Id);
                return _mapper.MapToResponse<WorkHourResponseSingle, WorkHour>(deliverable);
            });
        }


        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        public void Delete(WorkHourDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Removal is by id only and the endpoint returns nothing.
                _workHourManager.Remove(r.Id);
            });
        }


        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkHourResponseSingle Patch(WorkHourPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The stored record is loaded first so that the mapper can lay the request's
                // fields over it rather than building a new entity.
                var deliverable = _workHourManager.Get(r.Id);

                // When the request reports no changes, the stored record is returned as it is and
                // Update is never called.
                if (!r.HasChanges())
                    return _mapper.MapToResponse<WorkHourResponseSingle, WorkHour>(deliverable);

                // The existing entity is passed as the mapping target, so the patch is merged into
                // the loaded record.
                var updatedDef = _mapper.MapFromRequest<WorkHour, WorkHourPatchRequest>(r, deliverable);
                // The entity returned by Update is the one that gets mapped, not the merged copy
                // that was sent to it.
                var newDef = _workHourManager.Update(updatedDef);
                var def = _mapper.MapToResponse<WorkHourResponseSingle, WorkHour>(newDef);

                // Decode works on the response DTO in place, and its return value is not used
                // here.
                _unicodeHelper.Decode(def);

                return def;
            });
        }


        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkHourResponseSingle Post(WorkHourPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Without an existing entity as target, the mapper builds a new WorkHour from the
                // request.
                var newDef = _mapper.MapFromRequest<WorkHour, WorkHourPostRequest>(r);
                // The entity returned by Add is the one mapped into the response.
                var createdDef = _workHourManager.Add(newDef);
                var def = _mapper.MapToResponse<WorkHourResponseSingle, WorkHour>(createdDef);

                // As in Patch, the response DTO is decoded in place before it is returned.
                _unicodeHelper.Decode(def);

                return def;
            });
        }


        /// <summary>
        /// This is an example of a service in the V1 framework - streamlined and using a handler method
        /// for common actions like logging, exception handling, and setting the request context.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BulkOperationsResponse Post(WorkHourPostArrayRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The bulk action and a fresh BulkContext are set on the shared request context
                // before any work starts, so results recorded during BulkAdd go into this context.
                _requestContext.BulkAction = BulkAction.Add;
                _requestContext.BulkContext = new BulkContext<int>();
                // Init receives a list with the single element 0.
                _requestContext.BulkContext.Init(new List<object> { 0 });

                // No WorkHour posted =>
                if (r.Items == null || !r.Items.Any())
                    return CreateBulkResponse(_requestContext.BulkContext);

                // Select is lazy, so each item is mapped only when BulkAdd enumerates the
                // sequence, which happens inside the try block below.
                var workHours = r.Items.Select(x => _mapper.MapFromRequest<WorkHour, WorkHourPostArrayItem>(x));

                try
                {
                    // BulkAdd is the only consumer of the mapped sequence, and its return value is
                    // not used.
                    _workHourManager.BulkAdd(workHours);
                }
                catch (Exception)
                {
                }
                // The outcome is read back from the request context rather than from anything
                // BulkAdd returns.
                return CreateBulkResponse(_requestContext.BulkContext);
            });
        }


        /// <summary>
        /// Converts the context's recorded results into the response, with succeeded keys cast to
        /// int as ids and failed keys cast to int and paired with their exception message. For
        /// example, succeeded keys 11, 12 and 13 with one failure keyed 14 give Succeeded.Count 3,
        /// Ids [11, 12, 13] and Failed.Count 1 with one Error. With no results, both counts are 0
        /// and both arrays are empty rather than null.
        /// </summary>
        private BulkOperationsResponse CreateBulkResponse(IBulkContext bulkContext)
        {
            // Each entry's Key is the record id, which is cast to int below.
            var succeeded = bulkContext.GetSucceededResults();
            // Each failed entry's Value supplies the Message copied into the error.
            var failed = bulkContext.GetFailedResults();

            var response = new BulkOperationsResponse()
            {
                Succeeded = new SucceededResult()
                {
                    Count = succeeded.Count,
                    Ids = succeeded.Any() ? succeeded.Select(x => x.Key).Cast<int>().ToArray() : new int[0],
                },

                Failed = new FailedResult()
                {
                    Count = failed.Count,
                    Errors = failed.Any() ? failed.Select(x => new Error()
                    {
                        Id = (int)x.Key,
                        Message = x.Value.Message
                    }).ToArray() : new Error[0],
                },
            };

            return response;
        }


        /// <summary>
        /// Builds the configuration for the work-hour listing screen: its columns, sorting, page
        /// size, a row edit action, a caption toolbar and a selectors toolbar whose initial values
        /// come from the current session.
        /// </summary>
        public ListingConfigResponse Get(WorkHourListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The requested entity code sets the entity-code selector's value, and its plural
                // friendly name becomes that selector's caption.
                var entityCode = r.EntityCode.ToEntityCode();
                var entityNamePlural = entityCode.GetUserFriendlyEntityNamePlural();
                // The user, project and department ids come from the request context, not from the
                // request, so every selector starts from the caller's own session.
                var userId = _requestContext.UserId;
                var projId = _requestContext.ProjId;
                var deptId = _requestContext.DeptId;
                // Listing access on WorkTask decides at the end whether the team-member selector
                // stays in the response.
                var isTeamMemberDd = _securityProvider.HasAccess(EntityCode.WorkTask, AccessType.Listing);
                // Page size is a stored preference for WorkHour, looked up by project and user.
                var pageSize = _preferenceManager.GetPageSize(EntityCode.WorkHour, projId, userId);


                // Sorting
                var defaultSorting = _preferenceManager.GetSorting(EntityCode.WorkHour, userId, projId).Select(x => new ListingConfigSorting()
                {
                    ColName = x.Key,
                    Direction = x.Value ? SortingDirection.Asc : SortingDirection.Desc,
                }).ToList();

                // Columns
                var columns = _metadataManager.GetUserSavedFields(EntityCode.WorkHour, userId, projId, deptId, true).ToList();
                // The saved field metadata is mapped one to one into listing column definitions,
                // keeping the order the manager returned.
                var cols = _mapper.MapToResponse<ListingConfigColumn, Metadata>(columns).ToList();

                // The current user's record supplies the caption and value of the team-member
                // selector.
                var user = _personManager.Get(userId);

                // The default date range starts at the Sunday-based start of the week containing
                // the local current time.
                var firstDayOfLastWeek = DateTime.Now.StartOfWeek(DayOfWeek.Sunday);
                // The end is one week after the start minus one day, so a range that starts on a
                // Sunday ends on the following Saturday.
                var endDayOfLastWeek = firstDayOfLastWeek.AddWeek().AddDays(-1);

                // The project may not be found, and the project selector below checks for null
                // before using it.
                var proj = _projectManager.Get(projId);

                // Toolbars are built in a fixed order, caption first and selectors second, and the
                // selectors toolbar is looked up by its type after the response is built.
                var resp = new ListingConfigResponse()
                {
                    Type = "basiclisting",
                    EntityCode = EntityCode.WorkHour.ToString(),
                    EntityName = EntityCode.WorkHour.GetUserFriendlyEntityNameSingular(),
                    Sorting = defaultSorting,
                    Paging = new ListingConfigPaging()
                    {
                        PageSize = pageSize,
                    },
                    Columns = cols,
                    Actions = new List<ListingConfigAction>()
                    {
                        new ListingConfigAction()
                        {
                            // Edit is the only per-row action offered on the listing.
                            Type = "editaction",
                        },
                    },
                    ToolBars = new List<ListingConfigToolbar>
                    {
                        new ListingConfigToolbar
                        {
                            // The caption toolbar holds the title, a menu with the manage-fields
                            // and sorting-dialog entries, and the add-new button, all on the left.
                            Type = "caption",
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    Type = "listingtitle",
                                    Position = "left",
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "listingaction",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            Name = "managefields",
                                        },
                                        new ListingConfigToolbarItemConfig
                                        {
                                            Name = "sortingdialog",
                                        },
                                    },
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "addnew",
                                    Position = "left",
                                },
                            },
                        },
                        new ListingConfigToolbar
                        {
                            Type = "selectors",
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    // ShowInactive is false, and the selector starts on the
                                    // session's project.
                                    Type = "projectselector",
                                    ShowInactive = false,
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // When the project is missing, or its decoded name is
                                            // null, the caption falls back to "unknown"; a missing
                                            // project also gives the value "0".
                                            Name = "ProjectId",
                                            Caption = _unicodeHelper.Decode(proj?.ProjName) ?? "unknown",
                                            Value = proj != null ? proj.Id.ToString() : "0",
                                        }
                                    },
                                },
                                 new ListingConfigToolbarItem
                                {
                                    Type = "teammember",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Trim removes the trailing space left when Mi is
                                            // empty, so "LastName, FirstName " becomes "LastName,
                                            // FirstName".
                                            Name = "UserId",
                                            Caption = $"{user.LastName}, {user.FirstName} {user.Mi}".Trim(),
                                            Value = user.Id.ToString()
                                        }
                                    }
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "entitycode",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // The plural friendly name is shown as the caption,
                                            // and the enum's name is sent as the value.
                                            Name = "EntityCode",
                                            Caption = entityNamePlural,
                                            Value = entityCode.ToString()
                                        }
                                    }
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "daterange",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // The start and end dates are serialized into one
                                            // string value with ServiceStack.Text, and the caption
                                            // is left empty.
                                            Name = "DateRange",
                                            Caption = "",
                                            Value = new ListingConfigToolbarDateRangeConfig{ start = firstDayOfLastWeek, end = endDayOfLastWeek}.SerializeToString()
                                        }
                                    }
                                },
                            },
                        },
                    }
                };

                // Remove Team Member Selector if not able to see other Tasks
                var selectorsTypeToolbarConfig = resp.ToolBars.First(x => x.Type == "selectors");
                // When the caller lacks WorkTask listing access, the team-member item is taken out
                // after construction, so the object literal above stays the same for every caller.
                if (!isTeamMemberDd)
                {
                    // The item is found by its type string, so it must match the "teammember" type
                    // used when the item was built.
                    var teamMemberRemove = selectorsTypeToolbarConfig.Items.FirstOrDefault(x => x.Type == "teammember");
                    selectorsTypeToolbarConfig.Items.Remove(teamMemberRemove);
                }

                return resp;
            });
        }


        /// <summary>
        /// Work Hour Posting Config Get
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WorkHourPostingConfigResponse Get(WorkHourPostingConfigGetRequest request)
        {
            // Builds the configuration for the hour-posting screen: the rich-text flag, cancel and
            // save toolbars, the team-member and entity-code selectors, and the list of open items
            // that hours can be posted against.
            return ExecuteRequest(request, r =>
            {
                // Whether the rich text editor is enabled is looked up by the session's department
                // only.
                var rteEnabled = _preferenceManager.GetRichTextEditorEnabledForOther(_requestContext.DeptId);


                // Entity Data
                var entityCode = r.EntityCode.ToEntityCode();
                // The singular friendly name is used here as the entity selector's caption, where
                // the listing config uses the plural.
                var entityNameSingular = entityCode.GetUserFriendlyEntityNameSingular();
                // When no person is found for r.UserId, the selector falls back to the user from
                // the session.
                var user = _personManager.Get(r.UserId) ?? _personManager.Get(_requestContext.UserId);

                // This converts the same request field again, and the result is what
                // GetPostingEntities receives.
                var ecode = r.EntityCode.ToEntityCode();

                // Unlike the listing config, this response has no columns, paging or row actions.
                return new WorkHourPostingConfigResponse()
                {
                    Type = "workhourposting",
                    EntityCode = EntityCode.WorkHour.ToString(),
                    EntityName = EntityCode.WorkHour.GetUserFriendlyEntityNameSingular(),
                    RteEnabled = rteEnabled,
                    ToolBars = new List<ListingConfigToolbar>
                    {
                         new ListingConfigToolbar
                        {
                            // The caption toolbar offers cancel and save next to the title, with
                            // no add-new button.
                            Type = "caption",
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    Type = "listingtitle",
                                    Position = "left",
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "cancel",
                                    Position = "left",
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "save",
                                    Position = "left",
                                },
                            },
                        },
                        new ListingConfigToolbar
                        {
                            Type = "selectors",
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    // This team-member selector is always included, because no
                                    // access check on WorkTask is made in this method.
                                    Type = "teammember",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // The caption has the same "LastName, FirstName Mi"
                                            // form, trimmed, as in the listing config.
                                            Name = "UserId",
                                            Caption = $"{user.LastName}, {user.FirstName} {user.Mi}".Trim(),
                                            Value = user.Id.ToString()
                                        }
                                    }
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = "entitycode",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // The value is the requested entity code, which also
                                            // chose the entities listed below.
                                            Name = "EntityCode",
                                            Caption = entityNameSingular,
                                            Value = entityCode.ToString()
                                        }
                                    }
                                },
                            },
                        },
                    },
                    Entities = GetPostingEntities(ecode, r.UserId),
                };
            });
        }

        /// <summary>
        /// Returns the items of one type that are assigned to the given user and not yet finished,
        /// mapped to posting items. Only Defect, Requirement and WorkTask are handled; any other
        /// code, WorkHour included, throws an ArgumentException.
        /// </summary>
        private WorkHourPostingEntityItemResponse[] GetPostingEntities(EntityCode entityCode, int userId)
        {
            IEnumerable<WorkHourPostingEntityItemResponse> entities;

            switch (entityCode)
            {
                case EntityCode.Defect:
                    {
                        // A defect counts as open when PctComplete is null or below 100.
                        var defects = _defectManager.GetCollection(x => x.AssigneeUserId == userId && (x.PctComplete == null || x.PctComplete < 100));

                        entities = _mapper.MapToResponse<WorkHourPostingEntityItemResponse, Defect>(defects);

                        break;
                    }
                case EntityCode.Requirement:
                    {
                        // The filter keeps requirements assigned to the user whose PctComplete is
                        // below 100.
                        var requirements = _requirementManager.GetCollection(x => x.AssigneeUserId == userId && x.PctComplete < 100);

                        entities = _mapper.MapToResponse<WorkHourPostingEntityItemResponse, Requirement>(requirements);

                        break;
                    }
                case EntityCode.WorkTask:
                    {
                        // Tasks use the same open test as defects: PctComplete null or below 100.
                        var tasks = _projectTaskManager.GetCollection(x => x.AssigneeUserId == userId && (x.PctComplete == null || x.PctComplete < 100));

                        entities = _mapper.MapToResponse<WorkHourPostingEntityItemResponse, ProjectTask>(tasks);

                        break;
                    }
                default:
                    // The message includes the unsupported code, and the parameter name is
                    // reported as entityCode.
                    throw new ArgumentException($"EntityCode '{entityCode}' is not supported", nameof(entityCode));
            }

            // The mapped sequence is materialized into an array so the response holds concrete
            // items.
            return entities.ToArray();
        }

        /// <summary>
        /// Entity Code Combobox Get
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ComboboxResponse Get(WorkhourEntityCodeComboboxGetRequest request)
        {
            // Builds the combobox of entity types that hours can be posted against, filtered by
            // access and ordered by caption.
            return ExecuteRequest(request, r =>
            {
                // The current value is converted so it can be compared with the enum entries
                // below.
                var currentValue = r.CurrentValue.ToEntityCode();


                // These three types are the same ones that GetPostingEntities handles in its
                // switch.
                var entityCodes = new List<EntityCode>
                {
                    EntityCode.Defect,
                    EntityCode.Requirement,
                    EntityCode.WorkTask,
                };

                // A type is listed when the caller has listing access to it or when it is the
                // current value, so an already chosen type stays visible; Total and Count are both
                // taken from the full list of three.
                var resp = new ComboboxResponse()
                {
                    Total = entityCodes.Count,
                    Items = entityCodes.Where(x => x == currentValue || _securityProvider.HasAccess(x, AccessType.Listing))
                                .Select(x => new ComboboxItem()
                                {
                                    Value = x.ToString(),
                                    Caption = x.GetUserFriendlyEntityNamePlural(),
                                }).OrderBy(x => x.Caption).ToList(),
                    Count = entityCodes.Count()
                };

                // Decode is applied to the whole response in place before it is returned.
                _unicodeHelper.Decode(resp);

                return resp;
            });
        }



    }
}
