/*
 * Receives Jira webhook requests, runs their processing on background tasks and turns each
 * accepted request into ProcessingInfo items queued per connect. ProcessWebHook starts a task that
 * runs PrepareAndPutToQueue. The exception is an "Add Attachment" for an issue whose "Add" task is
 * still listed in _currentIssueAddingTasks, which waits until that task ends. PrepareAndPutToQueue
 * loads the connect named by the request inside a scope and drops the request if the connect fails
 * any filter. It then derives the entity code and event type and hands the changed fields to
 * ContinuePrepareAndPutToQueue, which keeps only mapped fields, enqueues the item and enqueues
 * each listed attachment as its own item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.Jira.Contracts;
using evsaRio.Models;
using evsaRio.Models.Constants;
using evsaRio.WebHooks.DTO;
using ServiceStack.Text;

namespace evsaRio.WebHooks
{
    public class WebHookHandler : IWebHookHandler
    {
        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IConnectorMapper _mapper;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private ILogger _logger;
        
        /// <summary>
        /// Holds running "Add" tasks keyed by GetIssueKey, so that an "Add Attachment" webhook for
        /// the same issue can wait until the issue itself is queued. A continuation removes each
        /// entry when its task ends.
        /// </summary>
        private readonly Dictionary<string, Task> _currentIssueAddingTasks = new Dictionary<string, Task>();
        public WebHookHandler(IProcessingInfoHolder processingInfoHolder, IConnectorMapper mapper, IJiraDataProviderFactory jiraDataProviderFactory,
            IScopeSupportProvider scopeSupportProvider, ILogManager logManager)
        {
            _processingInfoHolder = processingInfoHolder;
            _mapper = mapper;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger(nameof(WebHookHandler));         
        }

        public Task ProcessWebHook(ItemChangedRequest request)
        {
            _logger.Trace("process request for id {1} and jira key {0}", request.JiraKey, request.EntityId);
            // The task is created cold and started in the switch below, so the branch that applies
            // decides when it runs. Exceptions from the work are logged here and never fault the
            // task.
            var putToQueueTask = new Task(
                () =>
                {
                    try
                    {
                        PrepareAndPutToQueue(request);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Error " + nameof(ProcessWebHook));
                    }
                },
                TaskCreationOptions.None);

            switch (request.EventType)
            {
                case "Add":
                    string issueKey = GetIssueKey(request);
                    // Dictionary.Add throws when a second "Add" for the same issue arrives while
                    // the first is still running, and in that case the second task is never
                    // started.
                    // Webhooks of different issues arrive on several threads at once, so the
                    // shared dictionary is changed under its lock.
                    lock (_currentIssueAddingTasks) _currentIssueAddingTasks.Add(issueKey, putToQueueTask);
                    // The continuation is attached before Start, so the key is removed however the
                    // task ends and a later "Add" for the same issue can register again.
                    putToQueueTask.ContinueWith(t => { lock (_currentIssueAddingTasks) _currentIssueAddingTasks.Remove(issueKey); }, TaskContinuationOptions.AttachedToParent);
                    putToQueueTask.Start();
                    break;
                case "Add Attachment":
                    issueKey = GetIssueKey(request);
                    Task addIssueTask;
                    bool adding;
                    // Only the lookup happens under the lock, and any wait happens outside it, so
                    // other webhooks are not blocked while the "Add" task runs.
                    lock (_currentIssueAddingTasks) adding = _currentIssueAddingTasks.TryGetValue(issueKey, out addIssueTask);
                    // While the "Add" task is still registered, the attachment work goes to a
                    // helper task that waits for it and then starts putToQueueTask, so the issue
                    // item is queued before its attachments.
                    if (adding)
                    {
                        var tf = new TaskFactory();
                        tf.StartNew(() =>
                        {
                            try
                            {
                                addIssueTask.Wait();
                            }
                            catch (AggregateException aex)
                            {
                                _logger.Error("AddIssueTask finished with {0} error(s): '{1}'", aex.InnerExceptions.Count, aex.Message);
                                foreach (Exception ex in aex.InnerExceptions)
                                {
                                    _logger.Error("Error in AddIssueTask subtask: '{0}'", ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                _logger.Error("AddIssueTask finished with error: '{0}'", ex.Message);
                            }

                            // This runs even when the wait ended in an error, so a failed "Add"
                            // does not hold back the attachment.
                            putToQueueTask.Start();
                        });
                        
                    }
                    else
                    {
                        putToQueueTask.Start();
                    }
                    break;
                default:
                    putToQueueTask.Start();
                    break;
            }
            

            // In the deferred case this task is returned before it has started, so awaiting it
            // waits for both the "Add" task and this work.
            return putToQueueTask;
        }

        /// <summary>
        /// Joins the connect id and the Jira key with a space, e.g. "C1" and "PRJ-7" give "C1
        /// PRJ-7", so the same Jira key under two connects is tracked separately.
        /// </summary>
        private string GetIssueKey(ItemChangedRequest request)
        {
            return request.ConnectId + " " + request.JiraKey;
        }

        internal void PrepareAndPutToQueue(ItemChangedRequest request)
        {
            _logger.Trace("PrepareAndPutToQueue started");

            // For "move" in any casing, the old and new project and issue type are read from
            // ChangedFields for the debug log.
            if (request.EventType.ToLower() == "move")
            {
                _logger.Debug("'Move' from {0}/{1} to {2}/{3} event", request.ChangedFields["oldproject"], request.ChangedFields["oldissuetype"],
                    request.ChangedFields["newproject"], request.ChangedFields["newissuetype"]);
            }
            Guid connectId;
            // A connect id that is not a GUID ends processing with only a warning.
            if (!Guid.TryParse(request.ConnectId, out connectId))
            {
                _logger.Warn(@"{0} is not valid connect Id", request.ConnectId);
                return;
            }
            IEnumerable<Connect> connects = null;

            // The scope bounds the request context and manager resolved from it. DeptId is set
            // from the connect's integration, with UserId 0, before the move handler is asked, so
            // that handler runs under that department.
            using (_scopeSupportProvider.GetScope())
            {
                ILorbevelRequestContext lorbevelContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                IConnectManager manager = _scopeSupportProvider.GetInstance<IConnectManager>();
                    
                if (!manager.IsExist(connectId))
                {
                    _logger.Warn("Connect with id {0} was not found in DB", connectId);
                    return;
                }
                Connect connect = manager.LoadIntegration(manager.LazyGet(connectId));
                connects = new[] {connect};

                lorbevelContext.DeptId = connect.Integration.DeptId;
                lorbevelContext.UserId = 0;

                // Only an event type of exactly "Move" is offered to the move handler. When the
                // handler reports the request as handled, no queue item is made.
                if ((request.EventType == "Move") &&
                    _scopeSupportProvider.GetInstance<IMoveOperationHandler>().HanldeItemChangedRequest(request))
                {
                    return;
                }
            }

            string issueType = request.IssueType;
            // connects holds the one loaded connect, and each filter below narrows it. The first
            // filter that empties it logs its reason and stops processing, and a connect without
            // an integration counts as disabled. The filters run in this order: integration
            // active, connect active, direction not QacToJira, then issue type and Jira project
            // equal to the request's, compared case-sensitively.
            connects = connects.Where(conn => conn.Integration?.IsActive ?? false);
            if (!connects.Any())
            {
                _logger.Trace("Connect {0} belongs to disabled Integration.", connectId);
                return;
            }

            connects = connects.Where(conn => conn.IsActive);
            if (!connects.Any())
            {
                _logger.Trace("Connect {0} is not active.", connectId);
                return;
            }

            connects = connects.Where(conn => conn.ConnectDirection != ConnectDirectionEnum.QacToJira);
            if (!connects.Any())
            {
                _logger.Info("Connect {0} has wrong direction (QacToJira)", connectId);
                return;
            }

            connects = connects.Where(conn => conn.ExternalIssueType == issueType);
            if (!connects.Any())
            {
                _logger.Info("Connect {0} has different Jira Issue Type.", connectId);
                return;
            }

            string jiraProjectKey = request.JiraProjectKey;

            connects = connects.Where(conn => conn.ExternalProject == jiraProjectKey);
            if (!connects.Any())
            {
                _logger.Info("Connect {0} has different External Project Key than {1}", connectId, jiraProjectKey);
                return;
            }
            
            // ToArray starts one task per remaining connect at once, and each task runs the whole
            // preparation for its connect.
            Task[] tasks = connects.Select(connect => Task.Factory.StartNew(() => 
            {
                string notFoundFields = string.Empty;

                // A request without changed fields is treated as having an empty set, so the
                // checks below still work.
                JsonObject changedFields = request.ChangedFields ?? new JsonObject();
                if (request.EventType.ToLower() == "move")
                {
                    notFoundFields =
                        $" {changedFields["oldproject"]}/{changedFields["oldissuetype"]} => {changedFields["newproject"]}/{changedFields["newissuetype"]}";
                }

                _logger.Trace("Connect id {0} will be applied", connect.Id);
                _logger.Trace(
                    " (Connect:{0} ConnectIssueType:{1} Request.Event:{2} Request.IssueType:{3}{4})",
                    connect.Id, connect.ExternalIssueType, request.EventType, request.IssueType, notFoundFields);

                ProcessingInfo processingInfo;
                string[] connectTypeParts;

                // Mapping items are loaded in their own scope into the lambda's connect, and the
                // later steps read the field mappings from it.
                using (_scopeSupportProvider.GetScope())
                {
                    IConnectManager manager = _scopeSupportProvider.GetInstance<IConnectManager>();
                    connect = manager.LoadMappingItems(connect);
                }

                // Some mapped values are then overridden: direction is fixed to FromJira, and
                // project and entity code come from the connect.
                processingInfo = _mapper.Map<ItemChangedRequest, ProcessingInfo>(request);
                processingInfo.Direction = DirectionEnum.FromJira;
                processingInfo.ProjectId = connect.ProjectId;
                processingInfo.EntityCode = connect.EntityCode;

                // The first word of the event type is the action and the optional second word
                // names a sub-entity. "Add Attachment" becomes EntityCode.Attachments with event
                // "Add", and "Update Comment" becomes EntityCode.Note with "Update". A single word
                // such as "Update" keeps the connect's entity code, and words after the second are
                // ignored.
                connectTypeParts = processingInfo.EventType.Split(new [] {" "}, StringSplitOptions.RemoveEmptyEntries);
                if (connectTypeParts.Length < 1)
                {
                    _logger.Error("Unknown EventType {0}", processingInfo.EventType);
                    return;
                }

                EntityCode subEntityCode;
                if (connectTypeParts.Length > 1)
                {
                    switch (connectTypeParts[1])
                    {
                        case "Comment":
                            subEntityCode = EntityCode.Note;
                            break;
                        case "Attachment":
                            subEntityCode = EntityCode.Attachments;
                            break;
                        default:
                            // Any other sub-entity word drops the request for this connect.
                            _logger.Warn("SubEntityType {0} is not supported.", connectTypeParts[1]);
                            return;
                    }
                    processingInfo.EntityCode = subEntityCode;
                    processingInfo.EventType = connectTypeParts[0];
                }

                // For an attachment event that carries an "Attachments" list, each attachment is
                // queued separately. Each one gets its own shallow copy, because
                // ContinuePrepareAndPutToQueue changes JiraKey, JiraParentIssueKey and
                // ChangedFields on the object it receives.
                if (changedFields.ContainsKey("Attachments") && processingInfo.EntityCode == EntityCode.Attachments)
                {
                    var attachments =
                        JsonSerializer.DeserializeFromString<Dictionary<string, string>[]>(
                            changedFields.Child("Attachments"));
                    // When the list deserializes to null, nothing is queued for this connect.
                    if (attachments == null)
                    {
                        _logger.Error("Could not get list of processed attachments");
                        return;
                    }
                    foreach (Dictionary<string, string> attach in attachments)
                    {
                        ContinuePrepareAndPutToQueue(processingInfo.ShallowCopy(), connect, attach);
                    }
                }
                else
                {
                    // The JsonObject is copied into a plain dictionary, which the provider made
                    // for this connect then rewrites for the event type inside a scope.
                    var changedFieldsDict = new Dictionary<string, string>(changedFields.Count);
                    foreach (KeyValuePair<string, string> kv in changedFields)
                    {
                        changedFieldsDict.Add(kv.Key, kv.Value);
                    }
                    using (_scopeSupportProvider.GetScope())
                    {
                        changedFieldsDict =
                            _jiraDataProviderFactory.CreateProvider(connect)
                                .PrepareChangedFields(changedFieldsDict, request.EventType);
                    }

                    ContinuePrepareAndPutToQueue(processingInfo, connect, changedFieldsDict);
                }

            }, TaskCreationOptions.AttachedToParent)).ToArray();

            try
            {
                // WaitAll throws an AggregateException when any connect's task failed. Those
                // failures are logged and not rethrown, so the caller sees this method complete
                // normally.
                Task.WaitAll(tasks);
            }
            catch (AggregateException aex)
            {
                _logger.Error("PrepareAndPutToQueue finished with {0} error(s): '{1}'", aex.InnerExceptions.Count, aex.Message);
                foreach (Exception ex in aex.InnerExceptions)
                {
                    _logger.Error("Error in PrepareAndPutToQueue subtask: '{0}'", ex.Message);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("PrepareAndPutToQueue finished with error: '{0}'", ex.Message);
            }
        }

        /// <summary>
        /// Filters the changed fields down to those mapped on the connect for the item's entity
        /// code and enqueues the item under the connect id. Any attachments listed in the fields
        /// are then enqueued as separate "Add" items.
        /// </summary>
        private void ContinuePrepareAndPutToQueue(ProcessingInfo processingInfo, Connect connect, Dictionary<string, string> changedFields)
        {
            IEnumerable<string> mappedJiraFields;
            switch (processingInfo.EntityCode)
            {
                case EntityCode.Attachments:
                    mappedJiraFields = connect.AttachmentsFieldMappings().Select(fm => fm.ExternalFieldName);
                    break;
                case EntityCode.Note:
                    mappedJiraFields = connect.NotesFieldMappings().Select(fm => fm.ExternalFieldName);
                    break;
                default:
                    mappedJiraFields = connect.FieldMappings.Select(fm => fm.ExternalFieldName);
                    break;
            }

            // For comments and attachments, the issue key moves to JiraParentIssueKey and JiraKey
            // becomes the sub-item's "id" field, or an empty string when it has none.
            if (processingInfo.EntityCode == EntityCode.Note || processingInfo.EntityCode == EntityCode.Attachments)
            {
                processingInfo.JiraParentIssueKey = processingInfo.JiraKey;
                processingInfo.JiraKey = changedFields.ContainsKey("id") ? changedFields["id"].ToString() : "";
            }
            // Deletes of issues or attachments are queued even when no mapped field changed. Every
            // other event, including deleting a comment, needs at least one changed key that
            // matches a mapped Jira field name, ignoring case.
            if (!processingInfo.EventType.StartsWith("Delete") || processingInfo.EntityCode == EntityCode.Note)
            {
                if (!changedFields.Keys.Any(key => mappedJiraFields.Contains(key, StringComparer.InvariantCultureIgnoreCase)))
                {
                    _logger.Info("No mapped changed fields. ConnectId={0}", connect.Id);
                    return;
                }
            }
            // ChangedFields is replaced by the mapped keys only, so unmapped fields never reach
            // the queue. Keys keep the casing they arrived with, not the mapping's casing.
            processingInfo.ChangedFields = new Dictionary<string, object>();
            foreach (string key in changedFields.Keys.Where(key => mappedJiraFields.Any(mjf => string.Equals(mjf, key, StringComparison.InvariantCultureIgnoreCase))))
            {
                if (processingInfo.ChangedFields.ContainsKey(key))
                {
                    processingInfo.ChangedFields[key] = changedFields.Get(key);
                }
                else
                {
                    processingInfo.ChangedFields.Add(key, changedFields.Get(key));
                }
            }

            _logger.Trace("Adding to queue for connectId {0}", connect.Id);
            // The item is enqueued before any attachments below, so a consumer reading the queue
            // in order sees it first.
            _processingInfoHolder.Enqueue(connect.Id.ToString(), processingInfo);

            // Attachments listed among the fields become their own "Add" items on the same project
            // and JiraKey. The recursive call moves that key to JiraParentIssueKey and takes the
            // attachment's "id", and it still drops any attachment with no mapped field.
            if (changedFields.ContainsKey("Attachments"))
            {
                var attachments = JsonSerializer.DeserializeFromString<Dictionary<string, string>[]>(changedFields["Attachments"]);
                if (attachments == null)
                {
                    _logger.Error("Could not get list of processed attachments");
                    return;
                }
                
                foreach (Dictionary<string, string> attach in attachments)
                {
                    var internalProcessingInfo = new ProcessingInfo
                    {
                        EntityCode = EntityCode.Attachments,
                        EventType = "Add",
                        Direction = processingInfo.Direction,
                        ProjectId = processingInfo.ProjectId,
                        JiraKey = processingInfo.JiraKey
                    };
                    ContinuePrepareAndPutToQueue(internalProcessingInfo, connect, attach);
                }        
            }
        }
    }
}
