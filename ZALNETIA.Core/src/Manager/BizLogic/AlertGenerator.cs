/*
 * Turns entity events into email alerts. Each public entry point builds a list of (recipients,
 * subject) pairs and then sends them. GetAlerts collects owner, assignee and all-updates
 * subscriptions, and GetAlertOnUpdateFields adds per-field subscriptions for properties whose
 * string form changed. For list entities, owner and assignee come from configurable list columns
 * holding person names, so the request context's project, list type and department must be set.
 * Sending groups each pair's recipients by user id and sends one email per user, with a body built
 * for that user from one entity or from a batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class AlertGenerator : IAlertGenerator
    {
        private readonly IAlertRecipientProvider _alertRecipientProvider;
        private readonly IAlertSubjectGenerator _alertSubjectGenerator;
        private readonly IAlertBodyGenerator _alertBodyGenerator;
        private readonly IAlertSender _alertSender;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPersonManager _personManager;

        public AlertGenerator(
            IAlertRecipientProvider alertRecipientProvider,
            IAlertSubjectGenerator alertSubjectGenerator,
            IAlertBodyGenerator alertBodyGenerator,
            IAlertSender alertSender,
            IMetadataManager metadataManager,
            ILorbevelRequestContext requestContext,
            IPersonManager personManager)
        {
            _alertRecipientProvider = alertRecipientProvider;
            _alertSubjectGenerator = alertSubjectGenerator;
            _alertBodyGenerator = alertBodyGenerator;
            _alertSender = alertSender;
            _metadataManager = metadataManager;
            _requestContext = requestContext;
            _personManager = personManager;
        }

        /// <summary>
        /// Bypasses subscriptions entirely and sends to the given person alone. The subject is the
        /// entity code passed through EntityCodeToResponse, then " # " and the id, so for id 42 it
        /// ends in " # 42". The body generator is still called with the person's user id as the
        /// grouping key.
        /// </summary>
        public void GenerateEmail<TEntity>(TEntity entity, Person person)
            where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            var recipient = new AlertRecipient
            {
                Email = person.Email,
                UserId = person.Id,
                UserName = person.PersonName
            };
            var projectName = $"{EntityCodeUtilities.EntityCodeToResponse(entity.GetEntityCode().ToString())} # {entity.Id}";
            var alerts = new List<Tuple<IList<AlertRecipient>, string>>
            {
                new Tuple<IList<AlertRecipient>, string>(new List<AlertRecipient> {recipient}, projectName)
            };
            if (alerts.Count == 0) return;
            SendAlerts(alerts, entity);
        }

        public void GenerateAlertOnAdd<TEntity>(TEntity entity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var alerts = GetAlerts(ZALNETIA.Common.Constants.AlertAction.Created, entity);
            if (alerts.Count == 0) return;
            SendAlerts(alerts, entity);
        }

        /// <summary>
        /// The action becomes Assigned only when both entities implement IHasAssignee and the
        /// assignee changed to a non-zero id. For example, 5 to 7 gives Assigned, while 5 to 0
        /// stays Updated. The chosen action feeds the subjects of both the rule-based alerts and
        /// the per-field alerts.
        /// </summary>
        public void GenerateAlertOnUpdate<TEntity>(TEntity oldEntity, TEntity newEntity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var action = ZALNETIA.Common.Constants.AlertAction.Updated;
            var oldAssignable = oldEntity as IHasAssignee;
            var newAssignable = newEntity as IHasAssignee;
            if (oldAssignable != null && newAssignable != null && oldAssignable.AssigneeUserId != newAssignable.AssigneeUserId && newAssignable.AssigneeUserId != 0)
            {
                action = ZALNETIA.Common.Constants.AlertAction.Assigned;
            }

            var alerts = GetAlerts(action, newEntity);
            // Per-field pairs are appended after the owner, assignee and all-updates pairs. A user
            // subscribed in several ways therefore gets several emails for one update, one per
            // pair.
            alerts.AddRange(GetAlertOnUpdateFields(action, newEntity, oldEntity));
            if (alerts.Count == 0) return;
            SendAlerts(alerts, newEntity);
        }

        public void GenerateAlertOnDelete<TEntity>(TEntity entity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var alerts = GetAlerts(ZALNETIA.Common.Constants.AlertAction.Deleted, entity);
            if (alerts.Count == 0) return;
            // isDeleted lets the body generator render a body for an entity that no longer exists.
            SendAlerts(alerts, entity, true);
        }

        /// <summary>
        /// Recipients and subjects come from the first entity only, so for lists the owner and
        /// assignee lookups use that entity's columns. The bulk body still covers every entity. The
        /// action is always Updated and no per-field alerts are produced.
        /// </summary>
        public void GenerateAlertOnBulkOperation<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            if (entities == null || !entities.Any()) return;
            var alerts = GetAlerts(ZALNETIA.Common.Constants.AlertAction.Updated, entities.First());
            if (alerts.Count == 0) return;
            SendAlertsForBulkOperation(alerts, entities);
        }

        /// <summary>
        /// Only the first new entity with an old counterpart of the same Id decides between
        /// Assigned and Updated. If none matches, both variables stay null, the casts yield null
        /// and the action remains Updated. Recipients still come from newEntities.First(), which
        /// need not be the matched entity, and no per-field alerts are built.
        /// </summary>
        public void GenerateAlertOnBulkOperation<TEntity>(IEnumerable<TEntity> oldEntities, IEnumerable<TEntity> newEntities)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            if (newEntities == null || !newEntities.Any()) return;
            if (oldEntities == null || !oldEntities.Any()) return;
            var action = ZALNETIA.Common.Constants.AlertAction.Updated;
            TEntity oldEntity = null;
            TEntity newEntity = null;
            foreach (var entity in newEntities)
            {
                // Each new entity scans oldEntities linearly, and the loop stops at the first
                // match.
                var item = oldEntities.FirstOrDefault(x => x.Id == entity.Id);
                if (item == null) continue;

                newEntity = entity;
                oldEntity = item;
                break;
            }

            var oldAssignable = oldEntity as IHasAssignee;
            var newAssignable = newEntity as IHasAssignee;
            if (oldAssignable != null && newAssignable != null && oldAssignable.AssigneeUserId != newAssignable.AssigneeUserId && newAssignable.AssigneeUserId != 0)
            {
                action = ZALNETIA.Common.Constants.AlertAction.Assigned;
            }
            var alerts = GetAlerts(action, newEntities.First());
            if (alerts.Count == 0) return;
            SendAlertsForBulkOperation(alerts, newEntities);
        }

        /// <summary>
        /// Returns at most three pairs, in a fixed order: owner, assignee, all-updates. A pair is
        /// added only when the provider returns at least one recipient. Owner and assignee pairs
        /// pass a user id, so they contain only that user's subscriptions for the rule. Each
        /// subject is built for its own rule.
        /// </summary>
        private List<Tuple<IList<AlertRecipient>, string>> GetAlerts<TEntity>(ZALNETIA.Common.Constants.AlertAction action, TEntity entity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var alerts = new List<Tuple<IList<AlertRecipient>, string>>();
            
            //// Alert also sent to Field listowner Defect 1257104
            // Prepare Alert recipient
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            // List owners live in a configurable list column holding a person name, not a user
            // id, so the column is found through list metadata and the name is matched to a user
            // in the current department.
            if (entityCode == Common.Constants.EntityCode.List)
            {
                // A null field, a missing property or a name matching no department user each skip
                // the owner alert without error.
                var listOwnerField = _metadataManager.GetListOwnerField(_requestContext.ProjId, _requestContext.ListTypeCode);
                if (listOwnerField != null)
                {
                    var fieldName = ListCustomFieldHelper.GetFieldNameByNumber(listOwnerField.ColNbr);
                    // The column number is mapped to a property name, which is looked up on the
                    // runtime type of the entity.
                    PropertyInfo property = entity.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
                    if (property != null)
                    {
                        var ownerFullName = property.GetValue(entity) as string;
                        // If several department users share the name, whichever the manager
                        // returns first becomes the owner.
                        var owner = _personManager.GetUsersByDeptId(_requestContext.DeptId, x => x.PersonName == ownerFullName)
                            .FirstOrDefault();
                        if (owner != null)
                        {
                            var recipients = _alertRecipientProvider.GetRecipients<TEntity>(Common.Constants.AlertRule.Owner, owner.Id);
                            if (recipients.Any())
                            {
                                var subject = _alertSubjectGenerator.GetSubject(Common.Constants.AlertRule.Owner, action, entity);
                                alerts.Add(new Tuple<IList<AlertRecipient>, string>(recipients, subject));
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-list entities get an owner alert only if they implement IHasOwner with a
                // non-zero OwnerUserId.
                if (entity is IHasOwner owner1)
                {
                    var ownerUserId = owner1.OwnerUserId;
                    if (ownerUserId != 0)
                    {
                        var recipients = _alertRecipientProvider.GetRecipients<TEntity>(Common.Constants.AlertRule.Owner, ownerUserId);
                        if (recipients.Any())
                        {
                            var subject = _alertSubjectGenerator.GetSubject(Common.Constants.AlertRule.Owner, action, entity);
                            alerts.Add(new Tuple<IList<AlertRecipient>, string>(recipients, subject));
                        }
                    }
                }
            }

            if (entityCode == Common.Constants.EntityCode.List)
            {
                // Same name-to-user lookup as the owner column, using the list's assign-to column
                // instead.
                var listAssignToField = _metadataManager.GetListAssignToField(_requestContext.ProjId, _requestContext.ListTypeCode);
                if (listAssignToField != null)
                {
                    var fieldName = ListCustomFieldHelper.GetFieldNameByNumber(listAssignToField.ColNbr);
                    PropertyInfo property = entity.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
                    if (property != null)
                    {
                        var assigneeFullName = property.GetValue(entity) as string;
                        var assignee = _personManager.GetUsersByDeptId(_requestContext.DeptId, x => x.PersonName == assigneeFullName)
                            .FirstOrDefault();
                        if (assignee != null)
                        {
                            var recipients = _alertRecipientProvider.GetRecipients<TEntity>(Common.Constants.AlertRule.Assignee, assignee.Id);
                            if (recipients.Any())
                            {
                                var subject = _alertSubjectGenerator.GetSubject(Common.Constants.AlertRule.Assignee, action, entity);
                                alerts.Add(new Tuple<IList<AlertRecipient>, string>(recipients, subject));
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-list entities get an assignee alert only if they implement IHasAssignee with
                // a non-zero assignee id.
                if (entity is IHasAssignee assignable)
                {
                    var assignedUserId = assignable.AssigneeUserId;
                    if (assignedUserId != 0)
                    {
                        var recipients = _alertRecipientProvider.GetRecipients<TEntity>(Common.Constants.AlertRule.Assignee, assignedUserId);
                        if (recipients.Any())
                        {
                            var subject = _alertSubjectGenerator.GetSubject(Common.Constants.AlertRule.Assignee, action, entity);
                            alerts.Add(new Tuple<IList<AlertRecipient>, string>(recipients, subject));
                        }
                    }
                }
            }
            // No user id is passed, so every AllUpdates subscriber for this entity code in the
            // project is included. An owner or assignee who also subscribes to AllUpdates appears
            // in two pairs.
            var allRecipients = _alertRecipientProvider.GetRecipients<TEntity>(Common.Constants.AlertRule.AllUpdates);
            if (allRecipients.Any())
            {
                var subject = _alertSubjectGenerator.GetSubject(Common.Constants.AlertRule.AllUpdates, action, entity);
                alerts.Add(new Tuple<IList<AlertRecipient>, string>(allRecipients, subject));
            }
            return alerts;
        }

        /// <summary>
        /// Compares every public property declared on TEntity by ToString, with null treated as
        /// empty, so null versus "" counts as unchanged. Matching needs ColName equal to the
        /// property name (or list caption) and OnUpdateValue of "ANY VALUE" or equal to the new
        /// value. For example, Status going "Open" to "Closed" matches rows with "Closed" or "ANY
        /// VALUE" but not "Open".
        /// </summary>
        private List<Tuple<IList<AlertRecipient>, string>> GetAlertOnUpdateFields<TEntity>(ZALNETIA.Common.Constants.AlertAction action, TEntity newEntity, TEntity oldEntity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var alerts = new List<Tuple<IList<AlertRecipient>, string>>();

            IList<AlertRecipient> fieldsRecipient = null;
            var entityCode = EntityExtension.GetEntityCode<TEntity>();

            List<Metadata> metadataColumns = null;
            if (entityCode == Common.Constants.EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    // Lists must carry a list type, because captions and subscriptions are both
                    // keyed by it; without one the method throws before comparing anything.
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }
                metadataColumns = _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode).ToList();
            }

            foreach (var prop in typeof(TEntity).GetProperties())
            {
                var propertyName = prop.Name;
                // The pattern is unanchored and case-insensitive, so any name containing "Field"
                // followed by digits is renamed. The caption is used so the name lines up with the
                // ColName stored on subscriptions. A name with no metadata entry keeps its
                // property name.
                if (entityCode == Common.Constants.EntityCode.List && Regex.IsMatch(propertyName, "Field[0-9]+", RegexOptions.IgnoreCase))
                {
                    propertyName = metadataColumns?.FirstOrDefault(x => x.Name == propertyName)?.Caption ?? propertyName;
                }

                var oldPropertyValue = prop.GetValue(oldEntity, null);
                var newPropertyValue = prop.GetValue(newEntity, null);
                var newValueAsString = newPropertyValue?.ToString() ?? string.Empty;

                if ((oldPropertyValue?.ToString() ?? string.Empty) != newValueAsString)
                {
                    if (fieldsRecipient == null)
                    {
                        // Subscriptions are fetched lazily, once, on the first changed property,
                        // so an update with no changes makes no recipient query.
                        fieldsRecipient = _alertRecipientProvider.GetRecipients<TEntity>(AlertRule.ChangePerField);
                    }

                    // With no per-field subscriptions no property can match, so the scan stops at
                    // the first change with an empty result.
                    if (!fieldsRecipient.Any()) return alerts;

                    var recipients = new List<AlertRecipient>();
                    recipients.AddRange(fieldsRecipient.Where(r => r.ColName == propertyName && (r.OnUpdateValue == "ANY VALUE" || r.OnUpdateValue == newValueAsString)));

                    if (recipients.Any())
                    {
                        string colName = propertyName;
                        var subject = _alertSubjectGenerator.GetSubject(AlertRule.ChangePerField, action, newEntity, colName);
                        alerts.Add(new Tuple<IList<AlertRecipient>, string>(recipients, subject));
                    }
                }
            }

            return alerts;
        }

        /// <summary>
        /// Grouping by UserId yields one body and one email per user per pair. A user with several
        /// subscription rows in the same pair receives a single email, with all their rows passed
        /// to the sender.
        /// </summary>
        private void SendAlerts<TEntity>(List<Tuple<IList<AlertRecipient>, string>> alerts, TEntity entity, bool isDeleted = false)
            where TEntity : class, IEntity, IIdentifiableEntity<int>
        {
            foreach (var alert in alerts)
            {
                var recipientGroups = alert.Item1.GroupBy(x => x.UserId);
                foreach (var group in recipientGroups)
                {
                    var body = _alertBodyGenerator.GetBody(entity, group.Key, isDeleted);
                    // Send one email at a time
                    _alertSender.SendAlert(group.ToList(), alert.Item2, body);
                }
            }
        }

        /// <summary>
        /// Same grouping as SendAlerts, but each user's body is built from the whole batch of
        /// entities.
        /// </summary>
        private void SendAlertsForBulkOperation<TEntity>(List<Tuple<IList<AlertRecipient>, string>> alerts, IEnumerable<TEntity> entities)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            foreach (var alert in alerts)
            {
                var recipientGroups = alert.Item1.GroupBy(x => x.UserId);
                foreach (var group in recipientGroups)
                {
                    var body = _alertBodyGenerator.GetBodyForBulkOperation(entities, group.Key);
                    // Send one email at a time
                    _alertSender.SendAlert(group.ToList(), alert.Item2, body);
                }
            }
        }
    }
}
