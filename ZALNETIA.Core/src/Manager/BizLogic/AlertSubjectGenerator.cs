/*
 * Builds alert email subjects as a product-name prefix followed by a bracketed description of what
 * happened to which record. GetSubject checks the request context first: any bulk action overrides
 * everything else. Otherwise the wording follows the alert action and rule. An update may instead
 * describe a note or file embedded in the record, and assigned-to-user rules use the Assigned2U
 * phrasing. Combinations that have no wording give an empty string. GetTestRunSubject covers test
 * run status changes with a fixed phrase.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class AlertSubjectGenerator : IAlertSubjectGenerator
    {
        private readonly ILorbevelRequestContext _context;
        private const string sAdded = "Added";
        private const string sUpdated = "Updated";
        private const string sDeleted = "Deleted";
        private const string sAssigned = "Assigned2U";
        private const string sAssignedUpdated = "Assigned2U Updated";
        private const string sAssignedDeleted = "Assigned2U Deleted";
        private const string sNoteAdded = "Added *Note*";
        private const string sNoteUpdated = "Updated *Note*";
        private const string sNoteDeleted = "Deleted *Note*";
        private const string sFileAdded = "Uploaded *File*";
        private const string sFileUpdated = "Updated *File*";
        private const string sFileDeleted = "Removed *File*";
        private const string sProductName = "QAComplete";
        private const string sTestRunStatusChanged = "Changed status of Test Run";

        public AlertSubjectGenerator(ILorbevelRequestContext context)
        {
            _context = context;
        }

        /// <summary>
        /// ColName is read only for UpdateBug. Example: an Update on record 42 titled "Login
        /// fails", with no embedded entity and a rule other than AssignedToUser, gives
        /// "&lt;product&gt; [Updated &lt;name&gt; 42-Login fails]". With AssignedToUser the same
        /// update reads "Assigned2U Updated".
        /// </summary>
        public string GetSubject<TEntity>(AlertRule rule, AlertAction action, TEntity entity, string ColName = "")
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var product = GetProductName();
            var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(entity.GetEntityCode());
            EntityCode embeddedEntityCode;
            // A bulk operation has no single record, so its subject names only the past-tense bulk
            // action and the entity type. The action, rule and entity id are not used.
            if (_context.BulkAction != BulkAction.None)
            {
                return $"{product} [{BulkActionHelper.ToStringInPastTense(_context.BulkAction, true)} {entityName}]";
            }

            string performedAction;
            switch (action)
            {
                case AlertAction.Add:
                    performedAction = (rule == AlertRule.AssignedToUser) ? sAssigned : sAdded;
                    break;
                case AlertAction.Update:
                    // The context's embedded entity code decides whether the update is about the
                    // record itself or about a note or file attached to it. Any other embedded
                    // code gives an empty subject.
                    embeddedEntityCode = _context.EmbeddedEntityCode;
                    if (embeddedEntityCode == EntityCode.None)
                    {
                        performedAction = (rule == AlertRule.AssignedToUser) ? sAssignedUpdated : sUpdated;
                    }
                    else
                    {
                        if (embeddedEntityCode == EntityCode.EntityNote)
                        {
                            // Note and file subjects use the embedded action from the context
                            // rather than the outer Update, and they ignore the rule.
                            switch (_context.EmbeddedEntityAction)
                            {
                                case AlertAction.Add:
                                    performedAction = sNoteAdded;
                                    break;
                                case AlertAction.Delete:
                                    performedAction = sNoteDeleted;
                                    break;
                                case AlertAction.Update:
                                    performedAction = sNoteUpdated;
                                    break;
                                default:
                                    return string.Empty;
                            }
                        }
                        else if (embeddedEntityCode == EntityCode.UploadedFile)
                        {
                            switch (_context.EmbeddedEntityAction)
                            {
                                case AlertAction.Add:
                                    performedAction = sFileAdded;
                                    break;
                                case AlertAction.Delete:
                                    performedAction = sFileDeleted;
                                    break;
                                case AlertAction.Update:
                                    performedAction = sFileUpdated;
                                    break;
                                default:
                                    return string.Empty;
                            }
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    break;
                case AlertAction.Delete:
                    performedAction = (rule == AlertRule.AssignedToUser) ? sAssignedDeleted : sDeleted;
                    break;
                // Bug actions ignore the rule, and AddBug always reads Assigned2U.
                case AlertAction.AddBug:
                    performedAction = sAssigned;
                    break;
                case AlertAction.UpdateBug:
                    performedAction = sUpdated;
                    // UpdateBug returns its own format, which names the changed column. For
                    // example, Id 42 with ColName "Status" gives "<product> [<name> #42 - Status
                    // Updated]".
                    return $"{product} [{entityName} #{entity.Id} - {ColName} { performedAction}]";
                default:
                    return string.Empty;
            }

            return $"{product} [{performedAction} {entityName} {entity.Id}-{entity.Title}]";
        }

        /// <summary>
        /// Example: testRunId 7 gives "&lt;product&gt; [Changed status of Test Run 7]".
        /// </summary>
        public string GetTestRunSubject(int testRunId)
        {
            var product = GetProductName();
            var action = sTestRunStatusChanged;
            return $"{product} [{action} {testRunId}]";
        }

        /// <summary>
        /// Both subject builders take their prefix from here, so the product name comes from a
        /// single constant.
        /// </summary>
        private string GetProductName()
        {
            return sProductName;
        }
    }
}
