/*
 * Holds the fixed English texts that the synchronizer, the JIRA and QAComplete converters, the
 * attachment and comment adapters, initial synchronization and the manager API write to their
 * logs, grouped in regions by area. Most are composite format strings. Their numbered placeholders
 * are filled by the logger call's arguments by index, as the initial synchronizer does when it
 * passes ConnectionNotFoundInDb with a connection ID. A few have no placeholder and are logged as
 * they stand. Because placeholders go by index and not by position in the text, reordering or
 * renumbering one changes which argument appears where for every caller.
 */
namespace evsaRio.Constants
{
    // English language only is used for log messages
    internal static class LoggerMessages
    {
        #region Synchronizer

        #region GetConvertedProcessingInfo function (QAC to JIRA and JIRA to QAC converters)

        /// <summary>
        /// It has no placeholder, so it is logged verbatim; adding one would require every caller
        /// to start passing an argument for it.
        /// </summary>
        internal const string GcpiWasCalledWithNoChangedFields = "The GetConvertedProcessingInfo function was called although no fields were changed.";

        #endregion

        #region General JIRA to QAC converter

        /// <summary>
        /// Unlike its neighbours it has no placeholder and ends with a space, so a type name can
        /// only follow it by being appended to the string.
        /// </summary>
        internal const string FactoryJiraTypeWasSetTo = "The type of the JIRA converter factory was set to ";
        internal const string CfvIsNotADictionary = "The value of the CustomFieldValues variable is not a dictionary.";
        /// <summary>
        /// Takes six arguments in this order: source value, source field, entity code, converted
        /// value, target field and ConnectId. With .NET composite formatting, a call with fewer
        /// arguments fails on the first missing index.
        /// </summary>
        internal const string ValueWasConverted = "The '{0}' value of the '{1}' field with the entity code '{2}' was converted to the '{3}' value of the '{4}' field. The current value of the ConnectId field is '{5}'.";
        /// <summary>
        /// The placeholders run out of order. {0} and {1} are the receiving application and its
        /// field, and {2} and {3} are the application and field the value came from. For example,
        /// arguments (QAComplete, Status, Jira, status) produce "The 'Status' field of the
        /// QAComplete application has now the value of the 'status' field of the Jira application."
        /// </summary>
        internal const string UpdatedFrom = "The '{1}' field of the {0} application has now the value of the '{3}' field of the {2} application.";
        /// <summary>
        /// The field is {0} and its owner is {1}, so the field name is passed first.
        /// </summary>
        internal const string FieldMapNotFound = "No mapping settings for the {0} field of {1} were found.";

        #endregion

        #region QAC to JIRA converter

        /// <summary>
        /// Takes the object kind and its ID first, then the Jira key, and last the warning text.
        /// </summary>
        internal const string IdJiraKeyConversionWarning = "The QAComplete object {0} with the ID {1} was not successfully converted to a Jira item (Jira key = {2}). Warning text: '{3}'";
        /// <summary>
        /// {0} is the exception text even though it appears near the end of the message. The
        /// arguments are therefore the exception text, value, field, entity, entity ID and Jira
        /// key, in that order.
        /// </summary>
        internal const string ExceptionDuringConvertingValue = "An exception occurred while converting the '{1}' value of the '{2}' field of the '{3}' entity. Exception text: '{0}'. Entity ID = '{4}'. Jira key = '{5}'.";
        /// <summary>
        /// Takes the parent entity and its Jira key, then the child entity and its Jira key.
        /// </summary>
        internal const string CouldNotFindLinkToTheParentEntity = "Unable to find the link to the parent entity '{0}' with the Jira key {1} for the child entity '{2}' with the Jira key {3}. Probably, the parent entity was not synchronized.";
        internal const string EntityConvertionError = "An error occurred when converting the '{0}' item with the ID '{1}' to a QAComplete item. Error: {2}";

        #endregion

        #region General entity converter

        /// <summary>
        /// The same duplicate case as SecondTryToAddTheSameEntity, but the item is identified by
        /// its Jira key. Both take the sub-entity code as {1}.
        /// </summary>
        internal const string SecondTryToAddTheSameIssue = "The item is already added. Item parameters: Jira Key='{0}', SubEntityCode='{1}'";
        internal const string SecondTryToAddTheSameEntity = "The item is already added. Item parameters: Id='{0}', SubEntityCode='{1}'";
        internal const string ChildEntityAddedToParent = "The child item {0} is added to its parent item.";
        internal const string NotesWillBeRemoved = "The following notes will be removed: {0}.";
        /// <summary>
        /// Identifies the item by its internal and external IDs, whereas the sub-entity variant
        /// below uses the external ID, Jira key and sub-entity code.
        /// </summary>
        internal const string CannotFindInitialIntegrationData = "Unable to find the initial integration data for the item {0}. Item parameters: InternalId='{1}', ExternalId='{2}'.";
        internal const string CannotFindInitialIntegrationDataForSubEntity = "Unable to find the initial integration data for the item {0}. Item parameters: ExternalId='{1}', JiraKey='{2}', SubEntityCode='{3}'.";
        internal const string NoJiraLookupValueError = "No Jira lookup value was found for the '{0}' item in the Jira lookup field '{1}'.";
        internal const string NoJiraLookupValueWarning = "No Jira lookup value was found for the QAComplete lookup value '{0}'.";
        /// <summary>
        /// Both this text and ManyPossibleSourceConnections take the list of candidate connections
        /// as {0}. Here {1} is the ID of the chosen connection; in the source variant {1} is the
        /// connection itself.
        /// </summary>
        internal const string ManyPossibleDistinationConnections = "Available connections: '{0}'. The connection with the ID '{1}' will be used.";
        internal const string ManyPossibleSourceConnections = "Available connections: '{0}'. The connection '{1}' will be used.";

        #endregion

        #region Move event handler

        internal const string CouldNotFindSourceAndTargetConnects = "Not enough information to move the issue. Issue key: {0}, ConnectId: {1}.";
        /// <summary>
        /// Takes three before/after pairs (key, project and issue type), each given as the old
        /// value followed by the new value, so six arguments in all.
        /// </summary>
        internal const string IssueMoveOperationDetails = "The issue has been moved. Key: '{0}'=>'{1}', Project: '{2}'=>'{3}', IssueType: '{4}'=>'{5}'.";
        internal const string ChangingMoveOperationToAddForIssueFromNotSyncedProject = "The moved issue '{0}' has not been synchronized. A new issue will be created.";
        internal const string ChangingMoveOperationToAddForIssueFromSyncedProject = "The moved issue '{0}' has not been synchronized though it had to be synchronized. A new issue will be created.";
        /// <summary>
        /// {2} appears twice and both occurrences print the same project argument, so four
        /// arguments are enough.
        /// </summary>
        internal const string ChangingMoveOperationToDelete = "The issue '{0}' has been changed to '{1}' in the Jira project '{2}'. Issue type: '{3}'. The project '{2}' has not been synchronized. The issue will be deleted.";
        internal const string MoveHandlerNoteIntegrationLinkNotFound = "No link to a QAComplete note with the ID {0}. Parent item ID: {1}, ConnectId: {2}.";
        internal const string MoveHandlerAttachmentIntegrationLinkNotFound = "No link to a QAComplete attachment with the ID {0}. Parent item ID: {1}, ConnectId: {2}.";

        #endregion

        #region Attachment handlers

        internal const string QacEntityToJiraIssueConvertionError = "An error occurred when converting the QAComplete item {0} with the Jira key '{1}' to a Jira issue. Error: '{2}'.";
        internal const string AttachmentAddedToJira = "An attachment with the ID {0} has been added to a Jira issue.";
        internal const string AttachmentUpdateSentToJira = "An attachment update with the ID {0} has been sent to a Jira issue.";
        internal const string ChildAttachmentUpdateSentToJira = "An update for the attachment {0} has been sent to a Jira issue.";
        internal const string CouldNotDeleteAttachment = "Unable to delete {0}. ForeignId: '{1}'";
        internal const string AttachmentDeletedFromJira = "An attachment with the ID {0} has been deleted from a Jira issue.";
        internal const string ChildAttachmentDeletedFromJira = "The attached file '{0}' has been deleted from a Jira issue.";

        #endregion

        #region QAC2JiraAdapter

        internal const string NewCommentAddedToJira = "A comment with the ID {0} has been added to a Jira issue.";
        internal const string NewChildCommentAddedToJiraIssue = "A new comment has been added: {0}.";
        internal const string CommentUpdated = "The comment {0} has been updated.";
        internal const string CommentDeleted = "The comment {0} has been deleted.";
        internal const string JiraIssueAdded = "The issue '{0}' has been added and linked.";
        internal const string JiraIssue = "The Jira issue '{0}' has been updated.";
        internal const string CannotGetIntegrationDataForEntity = "Unable to get integration data for the {0}. InternalId: {1}.";
        internal const string IssueDeleted = "The issue {0} has been deleted.";

        #endregion

        #region Jira2QAC adapter

        /// <summary>
        /// Takes the operation, the Jira object type and the QAComplete item type. The success text
        /// below takes the same three plus the returned Jira key as {3}.
        /// </summary>
        internal const string JiraOperationFailed = "The operation '{0}' for the Jira object type '{1}' (QAComplete item type: '{2}') failed and returned no information.";
        internal const string JiraOperationSuccedded = "The operation '{0}' for the Jira object type '{1}' (QACo0mplete item type: '{2}') succeeded and returned an object with the Jira key '{3}'.";
        internal const string QacOperationFailed = "The '{0}' operation returned no object. QAComplete item: {1}, Jira key: {2}";
        /// <summary>
        /// The ID {3} appears early in the text but is the fourth argument. {0} to {2} match
        /// QacOperationFailed: operation, QAComplete item and Jira key.
        /// </summary>
        internal const string QacOperationSuccedded = "The '{0}' operation returned an item with the ID '{3}'. QAComplete item: {1}, Jira key: {2}.";
        internal const string ErrorSavingToQac = "An error occurred when saving {0} with the ID {1} to QAComplete.";
        internal const string PropertyNotFoundQacType = "The {0} field was not found. QAComplete type: {1}.";
        internal const string PropertyAnalogueNotFoundQacType = "No analogue of the {0} field was found. QAComplete type: {1}.";

        #endregion

        #region Property handler

        /// <summary>
        /// Takes five arguments: the value, the field, the value's type, the Jira key and the
        /// entity code.
        /// </summary>
        internal const string CouldNotPutValueToField = "Unable to enter the value '{0}' in the field '{1}'. Value type: '{2}'. JiraKey: '{3}', EntityCode: '{4}'.";

        #endregion

        #region Mapper

        /// <summary>
        /// It has the same text as PropertyNotFoundQacType, but the two are separate constants, so
        /// editing one leaves the other unchanged.
        /// </summary>
        internal const string PropertyNotFoundInQacType = "The {0} field was not found. QAComplete type: {1}.";
        internal const string PropertyIsNotCustomField = "The '{0}' field is not a custom field.";
        internal const string PropertyNotFoundInJiraType = "The '{0}' field was not found. Jira type: {1}.";
        /// <summary>
        /// The initial synchronizer logs this when the connection record can't be read back after a
        /// run, so that run's OnlyUpdatedAfter time is not stored. {0} is the connection ID.
        /// </summary>
        internal const string ConnectionNotFoundInDb = "A synchronization connection with the ID {0} was not found in the database.";

        #endregion

        #region Initial synchronization

        /// <summary>
        /// {0} is a count of issues, and the same applies to the finishing message below.
        /// </summary>
        internal const string PreparedToResynchronizeFromJira = "Preparing to resynchronize {0} Jira issues.";
        internal const string FinishedResynchronizationFromJira = "{0} Jira issues have been resynchronized.";
        /// <summary>
        /// Takes one Jira key; IssueNotFound uses the same single argument.
        /// </summary>
        internal const string LoadingIssue = "Loading the issue {0} from Jira.";
        internal const string IssueNotFound = "The issue {0} was not found in Jira. Possibly, it was removed.";
        /// <summary>
        /// The count comes first and the issue key second; the attachments text below uses the same
        /// order.
        /// </summary>
        internal const string FoundJiraComments = "{0} comments were found for the issue {1}.";
        internal const string FoundJiraAttachments = "{0} attachments were found for the issue {1}.";


        internal const string PreparedToResynchronizeFromQac = "Preparing to resynchronize {0} QAComplete items.";
        internal const string FinishedResynchronizationFromQac = "{0} QAComplete items have been resynchronized.";
        internal const string QacItemNotFound = "The QAComplete item {0} was not found. Possibly, it was removed.";
        internal const string FoundQacItemsOfType = "{0} QAComplete items of the {1} type were found.";
        /// <summary>
        /// Takes five arguments: the item's actual project ID, the item type, the item ID, the
        /// expected project ID and the ConnectId.
        /// </summary>
        internal const string QacItem = "Wrong project ID ({0}) of the QAComplete {1} with the ID {2}. The expected project ID is {3}. ConnectId: {4}.";
        internal const string AlreadySynchronized = "Synchronization of the QAComplete {0} with the ID {1} was skipped as it is already synchronized.";
        /// <summary>
        /// {3} is the list of target connections, formatted by the caller into a single argument.
        /// </summary>
        internal const string SynchronizationSkippedForNotPrimaryOneToManyConnection = "Skipped synchronization of the {0} with the ID {1}. The current synchronization connection '{2}' is not in the list of target connections for one-to-many logic: {3}.";


        #endregion

        #region Jira queue processing

        internal const string StartingJiraToQacResync = "Starting to update QAComplete items synchronized by using Jira as a data source.";
        internal const string StartingQacToJiraResync = "Starting to update Jira issues synchronized earlier by using QAComplete as a data source.";
        internal const string ProcessingDequeuedQacItem = "Processing the dequeued QAComplete item {0}. Item ID: {1}.";
        internal const string ProcessingDequeuedJiraIssue = "Processing a dequeued Jira issue with the Jira key '{0}'.";
        /// <summary>
        /// Takes two arguments: the QAComplete item ID and the Jira key.
        /// </summary>
        internal const string ProcessingStrangeDequeuedItem = "Processing a queued item. QAComplete item ID: {0}, Jira key: {1}.";

        #endregion

        #endregion

        #region Manager API

        /// <summary>
        /// Logged without arguments, like InitialSyncNotRequired.
        /// </summary>
        internal const string NewSynchronizationConnection = "This is a new synchronization connection.";
        internal const string ConnectionSettingsProcessingError = "An error occurred when processing connection settings with the ID '{0}'.";
        internal const string InitialSyncNotRequired = "No initial synchronization is required.";

        #endregion
    }
}
