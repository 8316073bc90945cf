using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.TeamTaskBoard;
using ralbeRio.Service.Entity.UI.TeamTaskBoard.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ServiceStack.Text;

namespace ralbeRio.Service.UI
{
    public partial class TeamTaskBoardService : SecureRequestServiceBase
    {
        /// <summary>
        /// Source of the current UserId, ProjId and DeptId, used for the selector defaults, the
        /// saved preference and the release filter.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPersonManager _personManager;
        private readonly IProjectManager _projectManager;
        /// <summary>
        /// Decodes the stored project name before it is shown as the project selector caption.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Turns the Defect, Requirement and ProjectTask collections into
        /// TeamTaskBoardResponseSingle items in GetItems.
        /// </summary>
        private readonly IDtoMapper _mapper;
        private readonly IDefectManager _defectManager;
        private readonly IRequirementManager _requirementManager;
        /// <summary>
        /// Serves the ProjectTasks case in GetItems, despite the field's name.
        /// </summary>
        private readonly ITaskManager _projectTaskManager;
        /// <summary>
        /// CheckAccess guards both endpoints; HasAccess returns a flag that only shapes the config
        /// and the fallback choice of entity.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Stores and reads the last board entity kind, keyed by user and project.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// Supplies the release filter text that GetFilter feeds to Sql.CustomIn.
        /// </summary>
        private readonly IReleaseManager _releaseManager;

        /// <summary>
        /// The first five dependencies go to the base class; the rest are only stored for the
        /// request handlers below.
        /// </summary>
        public TeamTaskBoardService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IPersonManager personManager, IProjectManager projectManager, IUnicodeHelper unicodeHelper, IDtoMapper mapper, IDefectManager defectManager, IRequirementManager requirementManager, ITaskManager projectTaskManager, ISecurityProvider securityProvider, IPreferenceManager preferenceManager, IReleaseManager releaseManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _personManager = personManager;
            _projectManager = projectManager;
            _unicodeHelper = unicodeHelper;
            _mapper = mapper;
            _defectManager = defectManager;
            _requirementManager = requirementManager;
            _projectTaskManager = projectTaskManager;
            _securityProvider = securityProvider;
            _preferenceManager = preferenceManager;
            _releaseManager = releaseManager;
        }

        /// <summary>
        /// Builds the whole board layout per request from the caller's permissions, project, person
        /// and the current week; nothing is cached here.
        /// </summary>
        public TeamTaskBoardListingConfigResponse Get(TeamTaskBoardListingConfigGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                // Resolves the entity kind before anything else, because the access checks, the
                // entity selector and the column actions all depend on it; this call throws when
                // none of the three kinds is readable.
                var currentEntityCode = GetTaskBoardEntity(r.EntityCode);
                var currentEntityName = currentEntityCode.GetUserFriendlyEntityNamePlural();

                // GetTaskBoardEntity only returns a kind that passed HasAccess for reading, so
                // this is a second gate on the same kind.
                _securityProvider.CheckAccess(AccessType.Read, currentEntityCode);

                // Only used at the end to decide whether the release selector stays in the
                // selectors toolbar.
                var hasProjectAccess = _securityProvider.HasAccess(EntityCode.Projects, AccessType.Read);
                var canPostHours = _securityProvider.HasAccess(currentEntityCode, AccessType.Update);

                var CurrentUserId = _requestContext.UserId;
                var CurrentProjId = _requestContext.ProjId;

                // The person's name and Id seed the team member selector, so the board opens on
                // the caller's own items.
                var person = _personManager.Get(CurrentUserId);
                // The project may be absent; the selector below reads it through null-conditionals
                // and falls back to "unknown" and "0".
                var currentProject = _projectManager.Get(CurrentProjId);

                // DateTime.Now is server local time and the week is taken to start on Sunday;
                // currentWeekEnd is one day before AddWeek's result. Both values only seed the
                // Done column's date-range control.
                var currentWeekStart = DateTime.Now.StartOfWeek(DayOfWeek.Sunday);
                var currentWeekEnd = currentWeekStart.AddWeek().AddDays(-1);
                // One variable feeds both GroupingColumn and every transition condition, so the
                // grouping column and the rule conditions always name the same column.
                var groupingColName = "status";

                // EntityCode and EntityName stay empty here; the chosen kind travels in the
                // "entitycode" selector, and Entities lists every kind the caller may read.
                var defaultConfig = new TeamTaskBoardListingConfigResponse
                {
                    Type = "basiclisting",
                    EntityCode = "",
                    EntityName = "",
                    GroupingColumn = groupingColName,
                    Entities = GetAvailableEntities()
                };


                //default toolbar
                defaultConfig.ToolBars = new List<ListingConfigToolbar>
                    {
                        new ListingConfigToolbar
                        {
                            // First toolbar: a caption bar holding only the listing title on the
                            // left.
                            Type = "caption",
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    Type = "listingtitle",
                                    Position = "left"
                                }
                            }
                        }
                    };

                // Each selector item carries its starting Name, Caption and Value in Config, which
                // seeds the client's first data request.
                var defaultSelectors = new ListingConfigToolbar
                {
                    Type = "selectors",
                    Items = new List<ListingConfigToolbarItem>
                            {
                                //Project
                                new ListingConfigToolbarItem
                                {
                                    // Inactive projects are hidden from this selector; the
                                    // starting value is the request context's project.
                                    Type = "projectselector",
                                    ShowInactive = false,
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Without a current project the selector shows
                                            // "unknown" with Value "0".
                                            Name = "ProjectId",
                                            Caption = _unicodeHelper.Decode(currentProject?.ProjName) ?? "unknown",
                                            Value = currentProject?.Id.ToString() ?? "0"
                                        }
                                    }
                                },
                                //Release
                                new ListingConfigToolbarItem
                                {
                                    Type = "releaseselector",
                                    ShowInactive = false,
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Starts at "0", and a zero ReleaseId makes GetFilter
                                            // skip release filtering, which matches the "(All
                                            // Releases)" caption.
                                            Name = "ReleaseId",
                                            Caption = "(All Releases)",
                                            Value = "0"
                                        }
                                    }
                                },
                                //user
                                new ListingConfigToolbarItem
                                {
                                    Type = "teammember",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Caption is "LastName, FirstName Mi" with outer
                                            // spaces trimmed, so an empty Mi leaves no trailing
                                            // space; a positive Id is what makes GetFilter filter
                                            // by assignee.
                                            Name = "UserId",
                                            Caption = $"{person.LastName}, {person.FirstName} {person.Mi}".Trim(),
                                            Value = person.Id.ToString()
                                        }
                                    }
                                },
                                //entities
                                new ListingConfigToolbarItem
                                {
                                    Type = "entitycode",
                                    Position = "left",
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Seeded with the kind resolved above, so the selector
                                            // shows the same kind whose access was checked.
                                            Name = "EntityCode",
                                            Caption = currentEntityName,
                                            Value = currentEntityCode.ToString()
                                        }
                                    }
                                }
                            }
                };

                // Added after the caption toolbar; the removal step below finds it again by its
                // Type, not through this variable.
                defaultConfig.ToolBars.Add(defaultSelectors);

                defaultConfig.Columns = new List<TeamTaskBoardListingConfigColumn>()
                    {
                        new TeamTaskBoardListingConfigColumn
                        {
                            // The card templates are client-side strings that refer to item fields
                            // such as StatusCode, Title and EstHrs by name; AssignedToName is
                            // printed only when it is defined.
                            Name = EntityPlanningStatus.Todo.ToString().ToLower(),
                            Caption = "TODO",
                            Transitions = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem>
                            {
                                new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem
                                {
                                    // Each rule pairs a status condition with a PctComplete value
                                    // that lies in GetFilter's range for that status: 1 is the
                                    // lowest value that counts as in progress.
                                    Rules = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem>
                                    {
                                        new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem
                                        {
                                            // The condition checks the grouping column, "status",
                                            // against the lowercase "inprogress".
                                            Condition = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleConditionItem
                                            {
                                                ColName = groupingColName,
                                                Value = EntityPlanningStatus.InProgress.ToString().ToLower()
                                            },
                                            Action = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionItem
                                            {
                                                ColName = "PctComplete",
                                                Value = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionValueItem
                                                {
                                                    Value = 1, //1% done
                                                    Caption = "1"
                                                }
                                            }
                                        }
                                    }
                                }
                            },
                            TemplateExpanded =
                            "<b>#: StatusCode # - # if(data.AssignedToName !== undefined){ # #: AssignedToName # # } #</b><br/>" +
                            "<b>#: Title #</b><br/>" +
                            "<b>Estimate:</b> #: EstHrs # hours<br/>",
                            TemplateCollapsed =
                            "<b>#: Title #</b>",
                            Controls = new List<ListingConfigToolbarItem>
                            {
                            },
                            Actions = !canPostHours
                                ? new List<ListingConfigAction>
                                {
                                    new ListingConfigAction
                                    {
                                        // Read-only users get only "collapse"; the other branch
                                        // adds "posthours" when canPostHours is true.
                                        Type="collapse"
                                    }
                                }
                                : new List<ListingConfigAction>
                                {
                                    new ListingConfigAction
                                    {
                                        // Same collapse action as the read-only branch, followed
                                        // by "posthours".
                                        Type="collapse"
                                    },
                                    new ListingConfigAction
                                    {
                                        Type="posthours"
                                    }
                                },
                            Expanded = true
                        },
                        new TeamTaskBoardListingConfigColumn
                        {
                            Name = EntityPlanningStatus.InProgress.ToString().ToLower(),
                            Caption = "In Progress",
                            Transitions = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem>
                            {
                                new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem
                                {
                                    Rules = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem>
                                    {
                                        new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem
                                        {
                                            Condition = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleConditionItem
                                            {
                                                ColName = groupingColName,
                                                Value = EntityPlanningStatus.Todo.ToString().ToLower()
                                            },
                                            Action = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionItem
                                            {
                                                ColName = "PctComplete",
                                                Value = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionValueItem
                                                {
                                                    Value = 0,
                                                    Caption = "0"
                                                }
                                            }
                                        }
                                    }
                                },
                                new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem
                                {
                                    Rules = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem>
                                    {
                                        new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem
                                        {
                                            // 100 meets GetFilter's Done test (PctComplete >=
                                            // 100).
                                            Condition = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleConditionItem
                                            {
                                                ColName = groupingColName,
                                                Value = EntityPlanningStatus.Done.ToString().ToLower()
                                            },
                                            Action = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionItem
                                            {
                                                ColName = "PctComplete",
                                                Value = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionValueItem
                                                {
                                                    Value = 100,
                                                    Caption = "100"
                                                }
                                            }
                                        }
                                    }
                                }
                            },
                            TemplateExpanded =
                            "<b>#: StatusCode # - # if(data.AssignedToName !== undefined){ # #: AssignedToName # # } #</b><br/>" +
                            "<b>#: Title #</b><br/>" +
                            "<b>Estimate:</b> #: EstHrs # hours<br/>" +
                            "<b>Actual:</b> #: ActHrs # hours # if(data.ActStart !== undefined){ # (Started  #: new Date(ActStart).toDateTimeString('yyyy/mm/dd') #) # } # #: EstHrsRemaining # hours remaining (#: PctComplete #% done)",
                            TemplateCollapsed =
                            "<b>#: Title #</b>",
                            Controls = new List<ListingConfigToolbarItem>
                            {
                            },
                            Actions = !canPostHours
                                ? new List<ListingConfigAction>
                                {
                                    new ListingConfigAction
                                    {
                                        Type="collapse"
                                    }
                                }
                                : new List<ListingConfigAction>
                                {
                                    new ListingConfigAction
                                    {
                                        // With update access this column also offers "posthours".
                                        Type="collapse"
                                    },
                                    new ListingConfigAction
                                    {
                                        Type="posthours"
                                    }
                                },
                            Expanded = true
                        },
                        new TeamTaskBoardListingConfigColumn
                        {
                            Name = EntityPlanningStatus.Done.ToString().ToLower(),
                            Caption = "Done",
                            Transitions = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem>
                            {
                                new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionItem
                                {
                                    // Done has a single rule: "inprogress" sets PctComplete to 99,
                                    // the highest value still below 100 and so still in progress.
                                    Rules = new List<ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem>
                                    {
                                        new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleItem
                                        {
                                            // The condition checks the grouping column against
                                            // "inprogress", the only column next to Done.
                                            Condition = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionRuleConditionItem
                                            {
                                                ColName = groupingColName,
                                                Value = EntityPlanningStatus.InProgress.ToString().ToLower()
                                            },
                                            Action = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionItem
                                            {
                                                ColName = "PctComplete",
                                                Value = new ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowTransitionActionValueItem
                                                {
                                                    Value = 99,
                                                    Caption = "99"
                                                }
                                            }
                                        }
                                    }
                                }
                            },
                            TemplateExpanded =
                            "<b>#: StatusCode # - # if(data.AssignedToName !== undefined){ # #: AssignedToName # # } #</b><br/>" +
                            "<b>#: Title #</b><br/>" +
                            "<b>Date Completed:</b> #: new Date(ActFinish).toDateTimeString('yyyy/mm/dd') #<br/>" +
                            "<b>Estimated:</b> #: EstHrs # <br/>" +
                            "<b>Actual:</b> #: ActHrs # <br/>" +
                            "<b>Variance:</b><span style=\"color: #if(Variance < 0){# green #} else if(Variance > 0){ # red # } else { # gray # } #;\"> #: Variance# </span>",
                            TemplateCollapsed =
                            "<b>#: Title #</b>",
                            Controls = new List<ListingConfigToolbarItem>
                                {
                                    //Date range toolbar
                                    new ListingConfigToolbarItem
                                    {
                                        // Only the Done column gets a date-range control. Its
                                        // value starts as the current Sunday-based week, which the
                                        // client can send back as StartDate and EndDate for
                                        // GetFilter's overlap test.
                                        Type = "daterange",
                                        Config = new List<ListingConfigToolbarItemConfig>
                                        {
                                            new ListingConfigToolbarItemConfig
                                            {
                                                // ServiceStack's JsonSerializer stores the range as
                                                // a JSON string, with the lowercase property names
                                                // start and end as keys.
                                                Name = "daterange",
                                                Caption = "Date Range",
                                                Value = JsonSerializer.SerializeToString(new ListingConfigToolbarDateRangeConfig
                                                {
                                                    start = currentWeekStart,
                                                    end = currentWeekEnd
                                                })
                                            }
                                        }
                                    }
                                },
                            Actions = new List<ListingConfigAction>
                                {
                                    new ListingConfigAction
                                    {
                                        // Done offers only "collapse" whatever the caller's
                                        // access, and the column starts collapsed.
                                        Type="collapse"
                                    }
                                },
                            Expanded = false
                        }
                    };

                //Without project access, remove the release selector
                var selectorToolbar = defaultConfig.ToolBars
                    .FirstOrDefault(x => x.Type == "selectors");

                // The null-conditionals make the whole removal a no-op when either the toolbar or
                // the item is missing.
                var releaseSelector = selectorToolbar?.Items
                    ?.FirstOrDefault(x => x.Type == "releaseselector");

                // Only the release selector depends on Projects read access; the project, team
                // member and entity selectors always stay.
                if (releaseSelector != null && !hasProjectAccess)
                {
                    // Removing the item from the shared Items list changes defaultConfig in place.
                    selectorToolbar.Items.Remove(releaseSelector);
                }

                // The returned config always holds exactly the three columns, whatever the
                // caller's access; access only changes actions, entities and selectors.
                return defaultConfig;
            });
        }

        /// <summary>
        /// Returns every matching item for one column in one response; nothing here pages the
        /// results.
        /// </summary>
        public CollectionResponseBase<TeamTaskBoardResponseSingle> Get(TeamTaskBoardDataGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                // Unlike the config endpoint there is no fallback here: an unrecognized code
                // reaches GetItems, which throws for any kind but the three supported ones.
                var entityCode = r.EntityCode.ToEntityCode();
                var userId = _requestContext.UserId;
                var projId = _requestContext.ProjId;

                _securityProvider.CheckAccess(AccessType.Read, entityCode);

                if (string.Equals(r.Status, "todo", StringComparison.CurrentCultureIgnoreCase))
                {
                    _preferenceManager.SaveLastTeamTaskBoardEntity(entityCode, userId, projId);
                }

                // r.UserId is the team member chosen in the selector, not the caller; zero or less
                // means every assignee.
                var items = GetItems(entityCode, r.Status, r.UserId, r.ReleaseId, r.StartDate, r.EndDate);

                // The metadata describes the full set: with 12 items, Offset is 0 and Limit, Count
                // and Total are all 12.
                return new CollectionResponseBase<TeamTaskBoardResponseSingle>
                {
                    Metadata = new CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata
                        {
                            Offset = 0,
                            Limit = items.Count,
                            Count = items.Count,
                            Total = items.Count
                        }
                    },
                    Results = items.ToArray()
                };
            });
        }

        #region Private Methods

        /// <summary>
        /// Lists the kinds the caller may read, in the same ProjectTasks, Bugs, FunctionalSpecs
        /// order as GetTaskBoardEntity's fallback, each marked with its own update right.
        /// </summary>
        private List<TeamTaskBoardListingConfigEntityItem> GetAvailableEntities()
        {
            var retList = new List<TeamTaskBoardListingConfigEntityItem>();

            // Read access decides whether a kind is listed at all; update access is checked
            // separately, only for the kinds that are listed.
            var hasBacklogAccess = _securityProvider.HasAccess(EntityCode.ProjectTasks, AccessType.Read);
            var hasDefectAccess = _securityProvider.HasAccess(EntityCode.Bugs, AccessType.Read);
            var hasRequirementAccess = _securityProvider.HasAccess(EntityCode.FunctionalSpecs, AccessType.Read);

            // Listed first, which mirrors its first place in the fallback order.
            if (hasBacklogAccess)
            {
                retList.Add(new TeamTaskBoardListingConfigEntityItem()
                {
                    Value = EntityCode.ProjectTasks.ToString(),
                    Caption = EntityCode.ProjectTasks.GetUserFriendlyEntityNamePlural(),
                    CanUpdate = _securityProvider.HasAccess(EntityCode.ProjectTasks, AccessType.Update)
                });
            }

            // The Value uses the enum member name, which ToEntityCode turns back into the member
            // when the client sends it.
            if (hasDefectAccess)
            {
                retList.Add(new TeamTaskBoardListingConfigEntityItem()
                {
                    Value = EntityCode.Bugs.ToString(),
                    Caption = EntityCode.Bugs.GetUserFriendlyEntityNamePlural(),
                    CanUpdate = _securityProvider.HasAccess(EntityCode.Bugs, AccessType.Update)
                });
            }

            // Listed last, matching the lowest fallback priority.
            if (hasRequirementAccess)
            {
                retList.Add(new TeamTaskBoardListingConfigEntityItem()
                {
                    Value = EntityCode.FunctionalSpecs.ToString(),
                    Caption = EntityCode.FunctionalSpecs.GetUserFriendlyEntityNamePlural(),
                    CanUpdate = _securityProvider.HasAccess(EntityCode.FunctionalSpecs, AccessType.Update)
                });
            }

            // The list is empty when no kind is readable; the config endpoint never reaches that
            // case, because GetTaskBoardEntity has already thrown.
            return retList;
        }


        /// <summary>
        /// Checks if the given entity has read access, returns a default one otherwise.
        /// Use only when testing access to one given entity (i.e. when views are mapped directly to one of the available entities)
        /// </summary>
        /// <param name="requestEntityCode"></param>
        /// <returns></returns>
        private EntityCode GetTaskBoardEntity(string requestEntityCode)
        {
            /*if an entity is not requested:
             * gets the users last view for this board
             * if there is no previous view, priority for access is:
             *  backlog
             *  defect
             *  requirements
             */

            var entityCode = requestEntityCode.ToEntityCode();
            // The user and project key the saved preference, the same pair the data endpoint
            // writes.
            var userId = _requestContext.UserId;
            var projId = _requestContext.ProjId;

            // A blank or unrecognized request value both lead to the saved preference.
            if (string.IsNullOrWhiteSpace(requestEntityCode) || entityCode == EntityCode.Unknown)
            {
                // The saved kind may itself be Unknown or no longer readable, and the check below
                // catches both cases.
                entityCode = _preferenceManager.GetLastTeamTaskBoardEntity(userId, projId);
            }

            // This also covers a kind that was requested but is not readable: a request for Bugs
            // without read access, by a caller who can read ProjectTasks, yields ProjectTasks
            // without looking at the preference.
            if (entityCode == EntityCode.Unknown || !_securityProvider.HasAccess(entityCode, AccessType.Read))
            {
                if (_securityProvider.HasAccess(EntityCode.ProjectTasks, AccessType.Read))
                {
                    entityCode = EntityCode.ProjectTasks;
                }
                else if (_securityProvider.HasAccess(EntityCode.Bugs, AccessType.Read))
                {
                    entityCode = EntityCode.Bugs;
                }
                else if (_securityProvider.HasAccess(EntityCode.FunctionalSpecs, AccessType.Read))
                {
                    entityCode = EntityCode.FunctionalSpecs;
                }
                else
                {
                    // A plain Exception, so the whole config request fails rather than returning a
                    // board with no kind.
                    throw new Exception("Access denied. You do not have private access to this item.");
                }
            }

            return entityCode;
        }

        /// <summary>
        /// Routes to the manager for the given kind, passing a filter built for that entity type,
        /// and maps the result to board items; the list is never null on return.
        /// </summary>
        private List<TeamTaskBoardResponseSingle> GetItems(EntityCode entityCode, string status, int userId, int releaseId,
                DateTime? startDate, DateTime? endDate)
        {
            List<TeamTaskBoardResponseSingle> items = null;

            switch (entityCode)
            {
                case EntityCode.Bugs:
                    // GetFilter<Defect> builds the expression over Defect's own properties, so
                    // each case needs its matching generic argument.
                    items = _mapper.MapToResponse<TeamTaskBoardResponseSingle, Defect>(_defectManager.GetCollection(GetFilter<Defect>(entityCode, status, userId, releaseId, startDate, endDate))).ToList();
                    break;

                case EntityCode.FunctionalSpecs:
                    // Same pattern as above, for requirements.
                    items = _mapper.MapToResponse<TeamTaskBoardResponseSingle, Requirement>(_requirementManager.GetCollection(GetFilter<Requirement>(entityCode, status, userId, releaseId, startDate, endDate))).ToList();
                    break;

                case EntityCode.ProjectTasks:
                    // Same pattern as above, for project tasks, served by _projectTaskManager.
                    items = _mapper.MapToResponse<TeamTaskBoardResponseSingle, ProjectTask>(_projectTaskManager.GetCollection(GetFilter<ProjectTask>(entityCode, status, userId, releaseId, startDate, endDate))).ToList();
                    break;
                default:
                    // Any other kind, including Unknown, throws, so a data request needs one of
                    // the three kinds.
                    throw new ArgumentException($"EntityCode '{entityCode.ToString()}' is not supported", nameof(entityCode));
            }
            return items;
        }

        /// <summary>
        /// The items of one board column: the column name is the planning status ("todo", "inprocess",
        /// "done"), worked out from PctComplete as EntityPlanningExtension.GetPlanningStatus does
        /// (0 or less: to do, below 100: in progress, otherwise done). A positive userId keeps the items
        /// assigned to that user; a non-zero releaseId keeps the items linked to that release or its
        /// sub-releases (-1: linked to no release); the dates keep the items whose estimated period
        /// (EstStart..EstFinish) overlaps the given range.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<T, bool>> GetFilter<T>(EntityCode entityCode, string status, int userId,
            int releaseId, DateTime? startDate, DateTime? endDate)
            where T : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasPlanning,
            ZALNETIA.Common.Domain.Interface.IHasAssignee
        {
            if (!Enum.TryParse(status, true, out EntityPlanningStatus planningStatus))
            {
                throw new ArgumentException($"Status '{status}' is not supported", nameof(status));
            }

            // The predicate is built node by node because T is generic. Expression.Property
            // resolves each property by name on T at runtime, so T needs public properties with
            // exactly these names.
            var parameter = System.Linq.Expressions.Expression.Parameter(typeof(T), "x");
            var pctComplete = System.Linq.Expressions.Expression.Property(parameter, nameof(ZALNETIA.Common.Domain.Interface.IHasPlanning.PctComplete));
            System.Linq.Expressions.Expression body;
            switch (planningStatus)
            {
                case EntityPlanningStatus.Todo:
                    body = System.Linq.Expressions.Expression.LessThanOrEqual(pctComplete, System.Linq.Expressions.Expression.Constant(0));
                    break;
                case EntityPlanningStatus.InProgress:
                    body = System.Linq.Expressions.Expression.AndAlso(
                        System.Linq.Expressions.Expression.GreaterThan(pctComplete, System.Linq.Expressions.Expression.Constant(0)),
                        System.Linq.Expressions.Expression.LessThan(pctComplete, System.Linq.Expressions.Expression.Constant(100)));
                    break;
                case EntityPlanningStatus.Done:
                    // Open-ended, so values above 100 still appear in Done.
                    body = System.Linq.Expressions.Expression.GreaterThanOrEqual(pctComplete, System.Linq.Expressions.Expression.Constant(100));
                    break;
                default:
                    throw new ArgumentException($"Status '{status}' is not supported", nameof(status));
            }

            // Zero or a negative id adds no assignee condition, which shows items for every
            // assignee.
            if (userId > 0)
            {
                body = System.Linq.Expressions.Expression.AndAlso(body, System.Linq.Expressions.Expression.Equal(
                    System.Linq.Expressions.Expression.Property(parameter, nameof(ZALNETIA.Common.Domain.Interface.IHasAssignee.AssigneeUserId)),
                    System.Linq.Expressions.Expression.Constant(userId)));
            }

            // Together with the end-date check this keeps items whose estimated period overlaps
            // the range. A task estimated from the 5th to the 9th, against a range from the 7th to
            // the 13th, passes because the 9th >= the 7th and the 5th <= the 13th.
            if (startDate.HasValue)
            {
                body = System.Linq.Expressions.Expression.AndAlso(body, System.Linq.Expressions.Expression.GreaterThanOrEqual(
                    System.Linq.Expressions.Expression.Property(parameter, nameof(ZALNETIA.Common.Domain.Interface.IHasPlanning.EstFinish)),
                    System.Linq.Expressions.Expression.Constant(startDate.Value)));
            }

            // Each bound is applied on its own, so sending only one date gives a one-sided range.
            if (endDate.HasValue)
            {
                body = System.Linq.Expressions.Expression.AndAlso(body, System.Linq.Expressions.Expression.LessThanOrEqual(
                    System.Linq.Expressions.Expression.Property(parameter, nameof(ZALNETIA.Common.Domain.Interface.IHasPlanning.EstStart)),
                    System.Linq.Expressions.Expression.Constant(endDate.Value)));
            }

            // Every condition above is ANDed onto the status test, so the status always applies
            // and the others only narrow it.
            var filter = System.Linq.Expressions.Expression.Lambda<Func<T, bool>>(body, parameter);

            // Zero means all releases, the value the release selector starts with.
            if (releaseId != 0)
            {
                // The release manager returns text that Sql.CustomIn places into an IN test on the
                // item Id; it is built from the caller's user, project and department.
                var releaseFilter = _releaseManager.GetFilterByReleases<T>(releaseId, null, _requestContext.UserId,
                    _requestContext.ProjId, _requestContext.DeptId);
                // Empty or whitespace text adds no release condition, even for a specific
                // releaseId.
                if (!string.IsNullOrWhiteSpace(releaseFilter))
                {
                    // -1 takes the negated IN, keeping the Ids that are not in the release text;
                    // any other non-zero id keeps only the Ids that are in it.
                    filter = releaseId == -1
                        ? ZALNETIA.Common.ExpressionExtension.And(filter, x => !ServiceStack.OrmLite.Sql.CustomIn(x.Id, releaseFilter))
                        : ZALNETIA.Common.ExpressionExtension.And(filter, x => ServiceStack.OrmLite.Sql.CustomIn(x.Id, releaseFilter));
                }
            }

            // Returned as an expression, so the caller's manager receives the whole predicate,
            // including the Sql.CustomIn calls.
            return filter;
        }
        #endregion
    }
}
