/*
 * Serves email alert requests: each public Get, Post, Patch or Delete overload is picked by its
 * request type and passes that request through the inherited ExecuteRequest to a private worker.
 * The workers read the current user, project, department and admin flag from the shared request
 * context. They check access through the security provider and leave storage and send-email state
 * changes to the alert manager. Every alert sent back in full passes through ProcessResponse,
 * which maps it, attaches a field caption from project metadata and decodes Unicode. The remaining
 * workers build grid, toolbar and combobox layouts for the client, and the multiple-users workers
 * are open only to security admins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Extensions;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.EmailAlert;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack;
using ServiceStack.Text;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Every endpoint goes through ExecuteRequest from SecureRequestServiceBase, so each worker
    /// runs inside whatever handling that base method wraps around it; the workers only add their
    /// own access checks on top.
    /// </summary>
    public class EmailAlertService : SecureRequestServiceBase
    {
        /// <summary>
        /// Kept here as well as handed to the base constructor; the workers read UserId, ProjId,
        /// DeptId, IsSecurityAdmin and AllowedProjects from it.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IProjectManager _projectManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IPersonManager _personManager;
        private readonly IMetadataManager _metadataManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Alert store behind every read, add, update, removal and send-email toggle in this
        /// service.
        /// </summary>
        private readonly IAlertManager _manager;
        /// <summary>
        /// Converts between request or response DTOs and Alert entities, either building a new
        /// Alert or filling an existing one.
        /// </summary>
        private readonly IDtoMapper _mapper;

        /// <summary>
        /// Only the first five dependencies go to the base class; the remaining ones are stored for
        /// the private workers below.
        /// </summary>
        public EmailAlertService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext,
            IAlertManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IProjectManager projectManager,
            ISecurityProvider securityProvider, IPersonManager personManager, IMetadataManager metadataManager,
            IPreferenceManager preferenceManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _projectManager = projectManager;
            _unicodeHelper = unicodeHelper;
            _securityProvider = securityProvider;
            _personManager = personManager;
            _metadataManager = metadataManager;
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
            _manager = manager;
            _mapper = mapper;
        }

        public EmailAlertResponseSingle Get(EmailAlertDataGetByIdRequest request)
        {
            // The lambda unwraps the id so that GetAlertById does not depend on the request type.
            return ExecuteRequest(request, r => GetAlertById(r.Id));
        }

        public EmailAlertsResponseCollection Get(EmailAlertDataGetRequest request)
        {
            return ExecuteRequest(request, GetAlerts);
        }

        public void Delete(EmailAlertDeleteRequest request)
        {
            // Delete returns nothing, so a successful call only shows that no exception was
            // thrown.
            ExecuteRequest(request, r => DeleteAlert(r.Id));
        }

        public EmailAlertResponseSingle Patch(EmailAlertPatchRequest request)
        {
            return ExecuteRequest(request, UpdateAlert);
        }

        public EmailAlertResponseSingle Post(EmailAlertPostRequest request)
        {
            return ExecuteRequest(request, AddAlert);
        }

        public ListingConfigResponse Get(EmailAlertConfigGetRequest request)
        {
            return ExecuteRequest(request, GetListingConfigResponse);
        }

        public EmailAlertSendEmailResponse Post(EmailAlertSendEmailByIdPostRequest request)
        {
            // This per-alert toggle reports the state the manager ends up with, while the bulk
            // toggle below returns nothing.
            return ExecuteRequest(request, r => SetAlertStateById(r.Id, r.CurrentProjectId, r.State));
        }

        public void Post(EmailAlertSendEmailPostRequest request)
        {
            // The user is not taken from the request; SetAlertsState reads it from the request
            // context.
            ExecuteRequest(request, r => SetAlertsState(r.CurrentProjectId, r.State));
        }

        public ListingConfigResponse Get(EmailAlertMultipleUsersConfigGetRequest request)
        {
            return ExecuteRequest(request, GetMultipleUsersAlertsConfig);
        }

        public void Post(EmailAlertMultipleUsersPostRequest request)
        {
            ExecuteRequest(request, UpdateMultipleUsersAlerts);
        }

        public EmailAlertsMultipleUsersResponseCollection Get(EmailAlertMultipleUsersGetRequest request)
        {
            return ExecuteRequest(request, GetMultipleUsersAlerts);
        }

        public ComboboxResponse Get(EmailAlertEventRuleFieldComboboxGetRequest request)
        {
            // The list has exactly one option, AlertRule.Changes, so Count and Total are always 1
            // and the caption comes from AlertRuleHelper.
            return ExecuteRequest(request, r =>
            {
                List<ComboboxItem> data = new List<ComboboxItem>
                {
                    new ComboboxItem
                    {
                        Value = AlertRule.Changes.ToString(),
                        Caption = AlertRuleHelper.GetRuleDescription(AlertRule.Changes)
                    }
                };

                ComboboxResponse res = new ComboboxResponse
                {
                    Count = data.Count,
                    Total = data.Count,
                    Items = data
                };

                return res;
            });
        }

        public ComboboxResponse Get(EmailAlertColNameFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The project comes from the request context, while the entity code comes from the
                // request; the fields are sorted by caption before they are turned into combobox
                // items.
                int projId = _requestContext.ProjId;
                EntityCode code = EntityCodeUtilities.ToEntityCode(r.EntityCode);

                List<Metadata> metadata = _metadataManager.GetProjectFields(code, projId).OrderBy(x => x.Caption).ToList();
                ComboboxResponse result = new ComboboxResponse()
                {
                    Items = metadata.Select(x => new ComboboxItem() { Value = x.Name, Caption = x.Caption }).ToList(),
                    Count = metadata.Count,
                    Total = metadata.Count
                };

                return result;
            });
        }

        public ComboboxResponse Get(EmailAlertEntityCodeFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Builds the list of sections that already have alerts: it skips alerts with a
                // ListTypeCode, codes that begin with "Lists-" and the All code, and passes a
                // field list that names only EntityCode. Distinct then leaves one entry per code.
                List<string> ec = _manager.GetCollection(x => x.ListTypeCode == null && !x.EntityCode.StartsWith("Lists-")
                 && x.EntityCode != EntityCode.All.ToString(),
                    null, null, new List<IFieldParam<Alert>>() { new FieldParam<Alert>() { Field = x => x.EntityCode } })
                    .Select(x => x.EntityCode)
                    .Distinct()
                    .ToList();

                // Drops every code the caller cannot read, so Count and Total count only the
                // sections that stay visible, not all sections that have alerts.
                ec = ec.Where(x => _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(x), AccessType.Read))
                       .ToList();

                // Items are sorted by their friendly plural caption after the mapping, so the
                // order can differ from the order of the raw codes in ec.
                ComboboxResponse result = new ComboboxResponse()
                {
                    Items = ec.Select(x => new ComboboxItem() { Value = x, Caption = x.GetUserFriendlyEntityNamePlural() })
                       .OrderBy(x => x.Caption)
                       .ToList(),
                    Count = ec.Count,
                    Total = ec.Count
                };
                return result;
            });
        }

        public void Post(EmailAlertDisregardMyUpdatesPostRequest request)
        {
            ExecuteRequest(request, SetAlertsDisregardMyUpdates);
        }


        #region PrivateMethods

        private void SetAlertsDisregardMyUpdates(EmailAlertDisregardMyUpdatesPostRequest request)
        {
            // The preference is saved for the user and project of the request context, not for any
            // project named in the request.
            int userId = _requestContext.UserId;
            int projId = _requestContext.ProjId;
            _preferenceManager.SaveAlertsDisregardMyChanges(request.State, userId, projId);
        }

        private EmailAlertsMultipleUsersResponseCollection GetMultipleUsersAlerts(EmailAlertMultipleUsersGetRequest request)
        {
            // Two gates apply: CheckAccess for Edit on EmailAlert runs first, then the admin flag;
            // a caller with Edit access who is not a security admin still gets
            // AccessDeniedException.
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Edit);
            if (!_requestContext.IsSecurityAdmin)
            {
                throw new AccessDeniedException("Access denied. You have to be a security admin to access this feature");
            }
            int currentProjectId = request.CurrentProjectId;
            // The chosen alert is used only as a template: other users' copies are found by the
            // same project, entity code and title, and records whose UserId is not positive are
            // excluded.
            Alert alert = _manager.Get(request.AlertId);
            List<Alert> alerts = _manager.GetCollection(x => x.ProjectId == currentProjectId && x.UserId > 0 && x.EntityCode == alert.EntityCode
            && x.Title == alert.Title).ToList();

            IEnumerable<Person> persons;
            // A project id of zero or less stands for all projects, so the user list comes from
            // the caller's department; otherwise it comes from the selected project. Both branches
            // keep only active users.
            if (currentProjectId <= 0)
            {
                persons = _personManager.GetUsersByDeptId(_requestContext.DeptId, x => x.IsActive);
            }
            else
            {
                persons = _personManager.GetUsersByProjId(currentProjectId, x => x.IsActive);
            }

            List<EmailAlertMultipleUsersResponseItem> resultCollection = new List<EmailAlertMultipleUsersResponseItem>();

            foreach (Person person in persons)
            {
                // Every active user gets a row even with no matching alert, and then State is
                // false; if several alerts match one user, the first one decides.
                Alert userAlert = alerts.FirstOrDefault(x => x.UserId == person.Id);
                resultCollection.Add(new EmailAlertMultipleUsersResponseItem()
                {
                    UserId = person.Id,
                    FullName = $"{person.LastName}, {person.FirstName} {person.Mi}".Trim(),
                    State = userAlert?.IsEmail ?? false
                });
            }

            // Rows are sorted by display name, and the metadata reports the whole set with Offset
            // 0, so this listing has no paging.
            resultCollection = resultCollection.OrderBy(x => x.FullName).ToList();

            return new EmailAlertsMultipleUsersResponseCollection()
            {
                Results = resultCollection,
                Metadata = new CollectionResponseMetadata()
                {
                    ResultSet = new ResultSetMetadata()
                    {
                        Count = resultCollection.Count,
                        Limit = resultCollection.Count,
                        Offset = 0,
                        Total = resultCollection.Count
                    }
                }
            };
        }

        private void UpdateMultipleUsersAlerts(EmailAlertMultipleUsersPostRequest request)
        {
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Edit);
            // This is the same two-step gate as in GetMultipleUsersAlerts; it runs before any
            // state is written.
            if (!_requestContext.IsSecurityAdmin)
            {
                throw new AccessDeniedException("Access denied. You have to be a security admin to access this feature");
            }

            int alertId = request.AlertId;
            int currentProjectId = request.CurrentProjectId;
            // If Items is null, the ?. chain keeps it null and the manager receives null;
            // otherwise each entry carries only UserId and State.
            List<AlertSendEmailUserState> items = request.Items?.Select<EmailAlertMultipleUsersItem, AlertSendEmailUserState>(x => new AlertSendEmailUserState() { UserId = x.UserId, State = x.State })?.ToList();

            // The alert id and the project from the request go to the manager unchanged; this
            // method adds no per-user checks of its own.
            _manager.SetAlertSendEmailStateMultipleUsers(alertId, currentProjectId, items);
        }

        private ListingConfigResponse GetMultipleUsersAlertsConfig(EmailAlertMultipleUsersConfigGetRequest request)
        {
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Edit);
            // The admin check guards the config too, so non-admins never receive the layout for
            // this screen.
            if (!_requestContext.IsSecurityAdmin)
            {
                throw new AccessDeniedException("Access denied. You have to be a security admin to access this feature");
            }

            // The UserId column is hidden and read-only; it carries the row key that the client
            // sends back in EmailAlertMultipleUsersPostRequest items.
            ListingConfigColumn userId = new ListingConfigColumn()
            {
                Name = "UserId",
                Type = FieldTypes.Integer.ToString(),
                Caption = "UserId",
                Width = 120,
                Hidden = true,
                Editable = false,
                Sortable = false
            };

            ListingConfigColumn fullName = new ListingConfigColumn()
            {
                Name = "FullName",
                Type = FieldTypes.Integer.ToString(),
                Caption = "User",
                Width = 120,
                Hidden = false,
                Editable = false,
                Sortable = false
            };

            List<ListingConfigColumn> columns = new List<ListingConfigColumn>()
            {
                userId,
                fullName
            };

            // The project selector starts at "All Projects" with value "0". In
            // GetMultipleUsersAlerts a project id of zero or less lists the users of the caller's
            // department.
            ListingConfigToolbarItem projectSelectorItem = new ListingConfigToolbarItem
            {
                Type = "projectselector",
                ShowInactive = false,
                Position = "left",
                Config = new List<ListingConfigToolbarItemConfig>
                {
                    new ListingConfigToolbarItemConfig
                    {
                        Name = "ProjectId",
                        Caption = "All Projects",
                        Value = "0"
                    }
                }
            };

            // The alert selector starts with AlertId "0" and an empty caption, and the client
            // fills it in.
            ListingConfigToolbarItem alertSelectorItem = new ListingConfigToolbarItem
            {
                Type = "alertselector",
                ShowInactive = false,
                Position = "left",
                Config = new List<ListingConfigToolbarItemConfig>
                {
                    new ListingConfigToolbarItemConfig
                    {
                        Name = "AlertId",
                        Caption = "",
                        Value = "0"
                    }
                }
            };

            ListingConfigToolbar selectorItem = new ListingConfigToolbar
            {
                Type = "selectors",
                Items = new List<ListingConfigToolbarItem>
                {
                    projectSelectorItem,
                    alertSelectorItem
                }
            };

            List<ListingConfigToolbar> toolbars = new List<ListingConfigToolbar> { selectorItem };

            // Actions is left empty, so this basic listing offers no row actions besides its
            // selectors.
            ListingConfigResponse response = new ListingConfigResponse
            {
                Type = "basiclisting",
                EntityCode = EntityCode.EmailAlertForMultipleUsers.ToString(),
                EntityName = EntityCode.EmailAlertForMultipleUsers.GetUserFriendlyEntityNamePlural(),
                Actions = new List<ListingConfigAction>(),
                ToolBars = toolbars,
                Columns = columns
            };

            return response;
        }

        private EmailAlertSendEmailResponse SetAlertStateById(int id, int currentProjectId, bool state)
        {
            // The response reports alert.IsEmail as the manager returns it, not the requested
            // state copied through.
            Alert alert = _manager.SetAlertSendEmailState(id, currentProjectId, state);
            EmailAlertSendEmailResponse response = new EmailAlertSendEmailResponse()
            {
                State = alert.IsEmail
            };
            return response;
        }

        private void SetAlertsState(int currentProjectId, bool state)
        {
            // The toggle applies only to the calling user's alerts in the given project.
            int userId = _requestContext.UserId;
            _manager.SetAllAlertsSendEmailState(userId, currentProjectId, state);
        }

        private EmailAlertResponseSingle AddAlert(EmailAlertPostRequest request)
        {
            // Create access is checked before the request is mapped or stored.
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Create);

            int userId = _requestContext.UserId;
            int projectId = _requestContext.ProjId;

            // The new Alert is built only from the request; the user and project from the context
            // are used after Add, to read the alert back.
            Alert alert = _mapper.MapFromRequest<Alert, EmailAlertPostRequest>(request);

            Alert addedAlert = _manager.Add(alert);
            // After Add, UpdateUserAlerts runs for the user and the alert is read back from that
            // user's list for the context project by entity code, title and event rule. The
            // response therefore shows the stored record, not the object returned by Add.
            _manager.UpdateUserAlerts(userId);
            Alert first = _manager.GetAlertsByUserAndProject(projectId, userId)
                                  .FirstOrDefault(x => x.EntityCode == addedAlert.EntityCode
                                                    && x.Title == addedAlert.Title
                                                    && x.EventRule == addedAlert.EventRule);
            // If no record in that list matches, the single-item list holds null, and that null is
            // what goes into ProcessResponse.
            return ProcessResponse(new List<Alert> { first })
                .FirstOrDefault();
        }

        private EmailAlertResponseSingle UpdateAlert(EmailAlertPatchRequest request)
        {
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Edit);

            // The stored alert is loaded before the HasChanges check, so an empty patch still
            // returns the current record.
            Alert alert = _manager.Get(request.Id);

            if (!request.HasChanges())
            {
                // This path skips ProcessResponse, so ColName comes back as mapped rather than as
                // a serialized combobox item, and no Unicode decoding is applied.
                return _mapper.MapToResponse<EmailAlertResponseSingle, Alert>(alert);
            }

            // The patch is applied onto the loaded alert, so fields not in the request keep their
            // stored values.
            Alert preparedAlert = _mapper.MapFromRequest<Alert, EmailAlertPatchRequest>(request, alert);
            Alert updatedAlert = _manager.Update(preparedAlert);

            return ProcessResponse(new List<Alert> { updatedAlert }).FirstOrDefault();
        }

        private EmailAlertsResponseCollection GetAlerts(EmailAlertDataGetRequest request)
        {
            // A null project id becomes 0, and 0 is not checked against AllowedProjects.
            int curProjectId = request.CurrentProjectId ?? 0;
            //check if user has access to the current project
            //else return empty result
            if (curProjectId != 0 && _requestContext.AllowedProjects.All(p => p.ProjectId != curProjectId))
            {
                // The caller gets an empty response object rather than an error.
                return new EmailAlertsResponseCollection();
            }

            int userId = _requestContext.UserId;

            // UpdateUserAlerts runs before the read, in the same order as in AddAlert.
            _manager.UpdateUserAlerts(userId);
            // Alerts are sorted by entity name, and the metadata reports the whole list with
            // Offset 0, so there is no paging.
            List<Alert> alerts = _manager.GetAlertsByUserAndProject(curProjectId, userId).OrderBy(a => a.EntityName).ToList();
            List<EmailAlertResponseSingle> result = ProcessResponse(alerts);

            return new EmailAlertsResponseCollection()
            {
                Results = result,
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = result.Count,
                        Limit = result.Count,
                        Offset = 0,
                        Total = result.Count
                    }
                }
            };
        }

        private List<EmailAlertResponseSingle> ProcessResponse(List<Alert> alerts)
        {
            List<EmailAlertResponseSingle> result = new List<EmailAlertResponseSingle>();
            // A null or empty input gives an empty list, and callers that use FirstOrDefault then
            // return null.
            if (alerts == null || !alerts.Any())
            {
                return result;
            }

            int projectId = _requestContext.ProjId;
            // Project ids and entity keys are gathered from all alerts first, so metadata is
            // loaded with one query instead of once per alert. An alert whose EntityCode starts
            // with "Lists-" is looked up under its ListTypeCode.
            int[] alertsProjects = alerts.Select(x => x.ProjectId).Distinct().ToArray();
            string[] alertsEntities = alerts.Select(x => x.EntityCode.StartsWith("Lists-") ? x.ListTypeCode : x.EntityCode).Distinct().ToArray();

            // Only metadata rows with UserId 0 are loaded, from the alerts' projects or the
            // current context project.
            List<Metadata> metaDataFields = _metadataManager.GetCollection(x => (alertsProjects.Contains(x.ProjectId) || x.ProjectId == projectId)
                                                                                 && alertsEntities.Contains(x.EntityCode)
                                                                                 && x.UserId == 0).ToList();

            foreach (Alert alert in alerts)
            {
                EmailAlertResponseSingle response = _mapper.MapToResponse<EmailAlertResponseSingle, Alert>(alert);
                string alertEntity = alert.EntityCode.StartsWith("Lists-") ? alert.ListTypeCode : alert.EntityCode;
                // The field must match the entity key and ColName, with the alert's own project or
                // the context project. When both match, whichever row comes first in
                // metaDataFields wins.
                Metadata fieldMetadata = metaDataFields.FirstOrDefault(x =>
                    (x.ProjectId == alert.ProjectId || x.ProjectId == projectId)
                    && x.EntityCode == alertEntity
                    && x.Name == alert.ColName);

                // ColName is replaced by the JSON text of a combobox item. For ColName "Status"
                // with no matching metadata, Value and Caption are both "Status".
                response.ColName = JsonSerializer.SerializeToString(new ComboboxItem()
                {
                    Value = alert.ColName,
                    Caption = fieldMetadata?.Caption ?? alert.ColName
                });

                // Decoding runs on the response after ColName has been set, in place, before the
                // response is added.
                _unicodeHelper.Decode<EmailAlertResponseSingle>(response);

                result.Add(response);
            }
            return result;
        }

        private EmailAlertResponseSingle GetAlertById(int id)
        {
            Alert alert = _manager.Get(id);

            // Wrapping the single alert in a list reuses ProcessResponse, so single reads and
            // collection reads return the same shape.
            return ProcessResponse(new List<Alert> { alert })
                    .FirstOrDefault();
        }

        private void DeleteAlert(int id)
        {
            // Delete access is checked before removal; a denied caller leaves the alert untouched.
            _securityProvider.CheckAccess<EmailAlert>(AccessType.Delete);
            _manager.Remove(id);
        }

        private ListingConfigResponse GetListingConfigResponse(
            EmailAlertConfigGetRequest request)
        {
            int curUserId = _requestContext.UserId;
            // The project comes from the request, and the disregard preference is read for that
            // project and the calling user.
            int projectId = request.ProjectId;
            EntityCode code = EntityCode.EmailAlert;

            // The project may be null; the selector below then shows an empty caption and the
            // value "0".
            Project project = _projectManager.Get(projectId);
            bool hasAccess = _securityProvider.HasAccess<EmailAlert>(AccessType.Edit);
            bool disregardMyUpdates = _preferenceManager.GetAlertsDisregardMyChanges(curUserId, projectId);

            List<ListingConfigToolbarItemConfig> listingActionItemConfigs = new List<ListingConfigToolbarItemConfig>();
            // Only security admins get the entry for managing alerts for other users, followed by
            // its separator.
            if (_requestContext.IsSecurityAdmin)
            {
                //add manage alerts
                listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig()
                {
                    Name = "emailalertsformultipleusers"
                });
                listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig()
                {
                    Name = "delimiter"
                });
            }

            //always add enable/disable alerts
            listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig
            {
                Name = "enableallalerts"
            });

            listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig
            {
                Name = "disableallalerts"
            });

            listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig
            {
                Name = "delimiter"
            });

            listingActionItemConfigs.Add(new ListingConfigToolbarItemConfig
            {
                Name = "stopreceivingmychanges"
            });

            // The caption toolbar puts the title on the left and the action menu on the right; the
            // add and delete buttons may be added to its Items below.
            ListingConfigToolbar captionItem = new ListingConfigToolbar
            {
                Type = "caption",
                Items = new List<ListingConfigToolbarItem>
                {
                    new ListingConfigToolbarItem
                    {
                        Type = "listingtitle",
                        Position = "left"
                    },
                    new ListingConfigToolbarItem
                    {
                        Type = "listingaction",
                        Position = "right",
                        Config = listingActionItemConfigs
                    }
                }
            };

            // The add and delete buttons both depend on the Edit flag computed above; no separate
            // Create or Delete check is made here.
            if (hasAccess)
            {
                captionItem.Items.Add(new ListingConfigToolbarItem
                {
                    Type = "addnew",
                    Position = "left"
                });

                captionItem.Items.Add(new ListingConfigToolbarItem
                {
                    Type = "delete",
                    Position = "left"
                });
            }
            // The subtype adds DisregardMyUpdates, so the client can show the saved preference
            // without a second request.
            EmailAlertListingConfigResponse response = new EmailAlertListingConfigResponse
            {
                Type = "grouplisting",
                EntityCode = code.ToString(),
                EntityName = EntityCode.EmailList.GetUserFriendlyEntityNamePlural(),
                DisregardMyUpdates = disregardMyUpdates,
                Actions = new List<ListingConfigAction>(),
                ToolBars = new List<ListingConfigToolbar>
                {
                    captionItem,
                    new ListingConfigToolbar
                    {
                        Type = "selectors",
                        Items = new List<ListingConfigToolbarItem>
                        {
                            new ListingConfigToolbarItem
                            {
                                Type = "projectselector",
                                ShowInactive = false,
                                Position = "left",
                                Config = new List<ListingConfigToolbarItemConfig>
                                {
                                    new ListingConfigToolbarItemConfig
                                    {
                                        // The project name is decoded from Unicode before it is
                                        // shown; with no project the caption is empty.
                                        Name = "ProjectId",
                                        Caption = _unicodeHelper.Decode(project?.ProjName ?? string.Empty),
                                        Value = project?.Id.ToString() ?? "0",
                                    }
                                }
                            },
                            new ListingConfigToolbarItem
                            {
                                Type = "filterbyproject",
                                ShowInactive = false,
                                Position = "left",
                                Config = new List<ListingConfigToolbarItemConfig>
                                {
                                    new ListingConfigToolbarItemConfig
                                    {
                                        // The second selector offers "All Projects" with value
                                        // "0", which GetAlerts receives as project 0.
                                        Name = "ProjectId",
                                        Caption = "All Projects",
                                        Value = "0"
                                    }
                                }
                            }
                        }
                    }
                },
                Columns = new List<ListingConfigColumn>
                {
                    new ListingConfigColumn
                    {
                        // SendEmail is the only editable column, and it is where the client
                        // toggles the per-alert state.
                        Name = "SendEmail",
                        Type = FieldTypes.Boolean.ToString(),
                        Caption = "Send Email",
                        Width = 85,
                        Editable = true,
                        Sortable = false
                    },
                    new ListingConfigColumn
                    {
                        Name = "EntityName",
                        Type = FieldTypes.ShortTextfield.ToString(),
                        Caption = "Section",
                        Width = 173,
                        Sortable = false,
                        Hidden = true,
                    },
                    new ListingConfigColumn
                    {
                        Name = "Title",
                        Type = FieldTypes.ShortTextfield.ToString(),
                        Caption = "Title",
                        Width = 453,
                        Sortable = false
                    },
                    new ListingConfigColumn
                    {
                        Name = "Description",
                        Type = FieldTypes.ShortTextfield.ToString(),
                        Caption = "Description",
                        Width = 604,
                        Sortable = false
                    }
                }
            };

            if (hasAccess)
            {
                // Row editing is offered under the same Edit flag as the add and delete buttons.
                response.Actions.Add(new ListingConfigAction
                {
                    Type = ListingConfigActionTypes.editaction.ToString()
                });
            }

            return response;
        }
        #endregion
    }
}
