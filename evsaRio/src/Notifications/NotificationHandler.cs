/*
 * Routes item-change notifications to every active outbound connect configured for the item's
 * project and entity code. ProcessNotification passes each notification to PrepareAndPutToQueue,
 * which resolves the entity type, loads the entity (live or deleted) and wraps the per-connect
 * work in a task. For "add" events, root items register their task in a static dictionary keyed by
 * project, entity code and parent id, and embedded notes or attachments wait for a matching
 * pending root task before they run. The wrapped work builds the field history, filters connects
 * (one-to-many rules, sender exclusion) and processes each connect in parallel inside its own
 * scope, logging rather than rethrowing failures.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using evsaRio.Contracts;
using evsaRio.Contracts.OneToMany;
using evsaRio.Models;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using zenteRix.Models;

namespace evsaRio.Notifications
{
    public class NotificationHandler : INotificationHandler
    {
        private readonly IConnectorSettingsProvider _connectorSettingsProvider;
        private readonly IUntypedGetManager<int> _untypedGetManager;
        private readonly IEntityHistoryHelper _entityHistoryHelper;
        private readonly IConnectorMapper _mapper;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectsOneToManyStatusSetter _oneToManyStatusSetter;
        private readonly IOneToManyResolver _oneToManyResolver;
        private readonly ILogger _logger;

        /// <summary>
        /// Shared by every handler instance and thread; it maps a key from GetItemQueueKey to the
        /// root-item add task still in flight, and an entry is removed once that task completes.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, Task> RootItemAddingTasks = new ConcurrentDictionary<string, Task>();
        
        /// <summary>
        /// Only these four types pass the support check; any other resolvable entity type is logged
        /// and dropped.
        /// </summary>
        private static readonly Type[] SupportedEntityTypes = new Type[] { typeof(Defect), typeof(Requirement), typeof(Note), typeof(FileAttachment) };


        public NotificationHandler(IScopeSupportProvider scopeSupportProvider, IConnectorSettingsProvider connectorSettingsProvider, IUntypedGetManager<int> untypedGetManager, IEntityHistoryHelper entityHistoryHelper, IConnectorMapper mapper,
            IConnectsOneToManyStatusSetter oneToManyStatusSetter, IOneToManyResolver oneToManyResolver, ILogManager logManager)
        {
            _connectorSettingsProvider = connectorSettingsProvider;
            _untypedGetManager = untypedGetManager;
            _entityHistoryHelper = entityHistoryHelper;
            _mapper = mapper;
            _scopeSupportProvider = scopeSupportProvider;
            _oneToManyStatusSetter = oneToManyStatusSetter;
            _oneToManyResolver = oneToManyResolver;
            _logger = logManager.GetLogger("Notification Handler");
        }

        public void ProcessNotification(ItemChangedResponse notificationObj)
        {
            // A null notification is ignored silently, with no log entry.
            if (notificationObj == null)
                return;

            _logger.Trace("Processing notification with id {0}", notificationObj.Id);
            PrepareAndPutToQueue(notificationObj);
        }
        
        /// <summary>
        /// Builds "projectId-entityCode-parentId", using ProjectId 0 when the entity has no
        /// project. For a root item the parent id is its own Id; for an embedded item it is FKId
        /// together with the embedded EntityCode. A note with FKId 12 therefore produces the same
        /// key as its parent with Id 12 in the same project, provided the code strings match. That
        /// match is how an embedded add finds its parent's pending task.
        /// </summary>
        private string GetItemQueueKey(IIdentifiableEntity<int> entity)
        {
            var projectId = (entity as IProjectSpecificDomainEntity)?.ProjectId ?? 0;
            
            var embeddedEntity = entity as IEmbeddedDomainEntity;
            string entityCode;
            int parentId;
            if (embeddedEntity != null)
            {
                entityCode = embeddedEntity.EntityCode;
                parentId = embeddedEntity.FKId;
            }
            else
            {
                parentId = entity.Id;
                entityCode = (entity as IEntity)?.GetEntityCode().ToString();
            }

            return $"{projectId}-{entityCode}-{parentId}";
        }

        internal void PrepareAndPutToQueue(ItemChangedResponse notificationObj)
        {
            _logger.Trace("PrepareAndPutToQueue started");


            // The raw code is normalised first; an unrecognised code maps to the Default type and
            // is dropped.
            var entityCodeStr = EntityCodeUtilities.PrepareEntityCode(notificationObj.EntityCode);
            var entityType = entityCodeStr.GetEntityType();
            if (entityType == typeof(Default))
            {
                _logger.Warn("Entity Code is {0}, which is unknown. Dropping...", entityCodeStr);
                return;
            }

            if (!SupportedEntityTypes.Contains(entityType))
            {
                _logger.Info("Entity Code {0} is not supported in this version. Dropping...", entityCodeStr);
                return;
            }

            // Fills the scoped request context with neutral values before any entity is loaded:
            // empty roles when none are set, FKId 0 when missing, and UserId always 0.
            var scopeServiceRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
            if (scopeServiceRequestContext.Roles == null)
                scopeServiceRequestContext.Roles = new string[] {};
            if (!scopeServiceRequestContext.FKId.HasValue)
                scopeServiceRequestContext.FKId = 0;
            scopeServiceRequestContext.UserId = 0;

            // int.Parse throws for a non-numeric Id; there is no catch here, so the exception
            // reaches the caller of ProcessNotification.
            var itemId = int.Parse(notificationObj.Id);
            var entity = _untypedGetManager.Get(entityType, itemId);

            if (entity == null)
            {
                _logger.Info("entity with id {0} and entityCode {1} not found, search deleted.", notificationObj.Id,
                             entityCodeStr);
                // Deleted entities are also looked up so that delete notifications still have an
                // entity to send.
                entity = _untypedGetManager.GetDeletedById(entityType, itemId);
            }

            if (entity == null)
            {
                _logger.Warn("entity with id {0} and entityCode {1} not found in existing AND in deleted entities, putting to queue discarded.",
                    notificationObj.Id, entityCodeStr);
                return;
            }

            // Concurrency issue: task which takes adding root item in QAC can be not completed when the event comes
            // Complex item hierarchy adding can be completed faster than root item in first package -> all complex items will be send to core -> will be idsendtocore -> 
            // -> after root item will be added in QAC there will be issue -> issue will be detected later in QAC db query (and due to this the request is returned with error)  
            // Simple solution is navigate this tasks in the certain order - all tasks which add root item should be executed first
            var putToQueueTask = new Task(() =>
            {
                try
                {
                    // The callee may overwrite entityCodeStr with the embedded entity's code, and
                    // that change is visible in this method's local.
                    PrepareAndPutToQueueProtectedFromNewChildItemsRaceCondition(notificationObj, ref entityCodeStr, entity);
                }
                catch (Exception e)
                {
                    // Errors are logged here, so the task itself completes without a fault and any
                    // waiting child is not blocked by an exception.
                    _logger.Error(e, "Error ProcessWebHook");
                }
            });

            // Only "add" events take part in root-before-child ordering; every other event type
            // runs at once on the calling thread.
            if (notificationObj.EventType.ToLower() == "add")
            {
                // For embedded items this key points at the parent, and for root items at the item
                // itself, so both sides meet on the same entry.
                var rootItemQueueItemKey = GetItemQueueKey(entity);
                
                // Root level item (wp, dft or req)
                if (!(entity is IEmbeddedDomainEntity))
                {
                    // On a duplicate key the existing entry is kept and only a warning is logged;
                    // the new task still starts.
                    if (!RootItemAddingTasks.TryAdd(rootItemQueueItemKey, putToQueueTask))
                        _logger.Warn("The task with key='{0}' already exists in the task queue.", rootItemQueueItemKey);

                    // The continuation removes the key once the task finishes, whether it
                    // succeeded or not.
                    putToQueueTask.ContinueWith(t =>
                    {
                        RootItemAddingTasks.TryRemove(rootItemQueueItemKey, out var removedTask);
                    }, TaskContinuationOptions.AttachedToParent);
                    
                    putToQueueTask.Start();
                }
                // Embedded item (note or attachment)
                else
                {
                    // When a matching root add is still in flight, the embedded item waits on a
                    // pool thread so this call returns without blocking; a child whose root has
                    // already finished falls through to synchronous execution.
                    if (RootItemAddingTasks.TryGetValue(rootItemQueueItemKey, out var addRootItemTask))
                    {
                        var taskFactory = new TaskFactory();
                        taskFactory.StartNew(() =>
                        {
                            // Wait for root item addition event 
                            try
                            {
                                // Any failure of the root task is only logged, and the child item
                                // is started afterwards in every case.
                                addRootItemTask.Wait();
                            }
                            catch (AggregateException e)
                            {
                                _logger.Error("AddRootItemTask finished with {0} error(s): '{1}'", e.InnerExceptions.Count, e.Message);
                                foreach (var subTaskException in e.InnerExceptions)
                                {
                                    _logger.Error("Error in AddRootItemTask subtask: '{0}'", subTaskException.Message);
                                }
                            }
                            catch (Exception e)
                            {
                                _logger.Error("AddRootItemTask finished with error: '{0}'", e.Message);
                            }

                            // Start actual item adding
                            putToQueueTask.Start();
                        });
                    }
                    else
                    {
                        // No pending root task exists for this key, so the item is processed on
                        // the current thread.
                        putToQueueTask.RunSynchronously();
                    }
                }
            }
            else
            {
                // Immediately put events to queue without delay
                putToQueueTask.RunSynchronously();
            }
        }
        
        private void PrepareAndPutToQueueProtectedFromNewChildItemsRaceCondition(
            ItemChangedResponse notificationObj, 
            ref string entityCodeStr, 
            IIdentifiableEntity<int> entity)
        {
            // When the sender token is a GUID it is compared against connect Ids, both to drop the
            // sender's own connect and to detect backward one-to-many notifications.
            var isSenderTokenGuid = Guid.TryParse(notificationObj.SenderToken, out var senderTokenGuid);
            
            var recentHistory = new ItemHistory[] { };

            // Only updates that carry a GUID action id get the history of the fields changed by
            // that action.
            if (notificationObj.EventType.ToLower() == "update" && Guid.TryParse(notificationObj.ActionId, out var actionGuid))
            {
                recentHistory = _entityHistoryHelper.GetUpdatedFieldsHistory(entity.GetType(), actionGuid).ToArray();
            }

            // if no updated fields were found and the item wasn't deleted,
            // take all fields of the source item as history
            if (recentHistory.Any() == false && notificationObj.EventType.ToLower() != "delete")
            {
                _logger.Info("No history found for entity {0}", entity.Id);
                // For adds, and for updates without matching history, every field is treated as
                // changed; deletes keep an empty history.
                recentHistory = _entityHistoryHelper.GetAllFieldsAsHistory(entity).ToArray();
            }

            // embedded entity code initialisation
            if (entity is IEmbeddedDomainEntity)
                entityCodeStr = ((IEmbeddedDomainEntity)entity).EntityCode;

            // If parsing fails, entityCode stays 0 and only connects whose EntityCode equals 0
            // match.
            EntityCode entityCode = 0;
            Enum.TryParse(entityCodeStr, out entityCode);

            // Connects with the JiraToQac direction are excluded, so only connects that push
            // outward remain, matched on project and entity code.
            var connectsOfType = _connectorSettingsProvider
                    .GetActiveConnectsBasicByProjectWithInstances(notificationObj.ProjectId)
                    .Where(conn => conn.ConnectDirection != ZALNETIA.Common.Domain.Connector.Constants.ConnectDirectionEnum.JiraToQac)
                    .Where(conn => conn.EntityCode == entityCode);

            var suitableConnects = connectsOfType;
            var connectsCount = suitableConnects.Count();
            // One-to-many resolution applies only when two or more connects match; with a single
            // connect, only the sender exclusion below applies.
            if (connectsCount > 1)
            {
                _logger.Info("Found {0} suitable connects. Starting One-To-Many resolving.", connectsCount);
                //Update One-To-Many status
                var eventType = notificationObj.EventType.ToLower();
                switch (eventType)
                {
                    case "add":
                    {
                        // ProcessConnects runs before the Secondary snapshot below is taken, so
                        // that snapshot reflects the statuses after this call.
                        _oneToManyStatusSetter.ProcessConnects(notificationObj.ProjectId, entityCode, connectsOfType);
                        //Add: check One-To-Many
                        var primaryConnectsAndInstances = connectsOfType.Where(c =>
                            c.OneToManyStatus == ConnectOneToManyStatus.Secondary).ToArray();

                        var embeddedEntity = entity as IEmbeddedDomainEntity;
                        if (embeddedEntity == null)
                        {
                            // A root item is resolved by the notification's code and its own Id,
                            // while an embedded item is resolved by its EntityCode and FKId.
                            suitableConnects = _oneToManyResolver
                                               .FilterConnectsForAddOperation(notificationObj.EntityCode, entity.Id, suitableConnects);
                        }
                        else
                        {
                            suitableConnects = _oneToManyResolver
                                               .FilterConnectsForAddOperation(embeddedEntity.EntityCode, embeddedEntity.FKId, suitableConnects);
                        }
                        
                        // This is a backward notification for One-To-Many.
                        // Exclude all Primary projects from recipients.
                        if (isSenderTokenGuid)
                        {
                            var primaryConnects = suitableConnects.Where(c => c.OneToManyStatus == ConnectOneToManyStatus.Primary).ToArray();
                            // Primary connects are removed only when the sender's Id is one of the
                            // Secondary connects and at least one Primary connect survived
                            // filtering. For example, with Secondary S as the sender and Primary
                            // P1 and P2 remaining, both P1 and P2 are dropped.
                            if (primaryConnectsAndInstances.Any(conn => conn.Id == senderTokenGuid) && primaryConnects.Any())
                            {
                                _logger.Debug("This is a backward QAC notification for projects with One-To-Many relationships. The following Primary projects will be excluded from recipients list: {0}.",
                                              String.Join(", ", primaryConnects.Select(c => c.Id.ToString())));
                                suitableConnects = suitableConnects.Where(c => !primaryConnects.Contains(c));
                            }
                        }
                        break;
                    
                    }
                    case "update":
                    case "delete":
                    {
                        //Update & Delete: check One-To-Many
                        suitableConnects = _oneToManyResolver
                                           .FilterConnectsForUpdateOrDeleteOperation(eventType,
                                                notificationObj.EntityCode, entity.Id, suitableConnects);
                        break;
                    }
                    default:
                    {
                        // An unknown event type leaves the connect list unfiltered, so every
                        // matching connect still receives it.
                        _logger.Warn("Unknown event data set: EventType: '{0}', EntityCode: '{1}', EntityId: {2}", eventType, entityCodeStr, entity.Id);
                        break;
                    }
                }
            }

            // skip connect with sender project
            if (isSenderTokenGuid)
            {
                // This runs for any connect count, so the project that sent the change never
                // receives its own notification back.
                suitableConnects = suitableConnects.Where(conn => conn.Id != senderTokenGuid);
            }
            
            // The deferred query is evaluated here, and again in the Debug message and the Select
            // below.
            if (!suitableConnects.Any())
            {
                _logger.Info("No suitable connects found.");
                return;
            }
            else
                _logger.Debug("Connects selected for entity {0}:\n{1}", entity.Id, string.Join("\n", suitableConnects.Select(conn => conn.Id)));
            
            // process all in parallel
            var tasks = suitableConnects.Select(connect =>
                    Task.Factory.StartNew(() =>
                        {
                            // Each connect gets its own scope, so the mapper result and the
                            // processor instance are not shared between the parallel tasks. The
                            // entity and the history array are shared, however.
                            using (_scopeSupportProvider.GetScope())
                            {
                                var processingInfo = _mapper.Map<ItemChangedResponse, ProcessingInfo>(notificationObj);

                                var perConnectProcessor = _scopeSupportProvider
                                                          .GetInstance<INotificationPerConnectProcessor>();

                                // Mapping items are loaded per connect before processing, inside
                                // that connect's task.
                                _connectorSettingsProvider.LoadMappingItems(connect);

                                perConnectProcessor.ProcessPerConnect(entity, connect, recentHistory, processingInfo);
                            }
                        },
                        TaskCreationOptions.AttachedToParent))
                .ToArray();

            try
            {
                // Blocks until every connect task ends; failures are logged one by one and not
                // rethrown, so one failing connect does not stop the others.
                Task.WaitAll(tasks);
            }
            catch (AggregateException e)
            {
                _logger.Error("PrepareAndPutToQueue finished with {0} error(s): '{1}'", e.InnerExceptions.Count, e.Message);
                foreach (var subTaskException in e.InnerExceptions)
                {
                    _logger.Error("Error in PrepareAndPutToQueue subtask: '{0}'", subTaskException.Message);
                }
            }
            catch (Exception e)
            {
                _logger.Error("PrepareAndPutToQueue finished with error: '{0}'", e.Message);
            }
        }
    }
}
