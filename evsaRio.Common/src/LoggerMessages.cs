/*
 * Collects the message texts used for synchronization logging and error notifications as string
 * constants. Most are .NET composite format strings, where each {n} placeholder is filled by the
 * argument at index n. Because the members are const, their values are compiled into every
 * assembly that references them, so a changed text reaches another assembly only when that
 * assembly is rebuilt. Changing a placeholder index changes which argument appears where. An index
 * at or above the number of arguments passed makes string.Format throw a FormatException, so any
 * change to an index must be matched at the call sites.
 */
namespace evsaRio.Common
{
  public static class LoggerMessages
  {
    /// <summary>
    /// Has no placeholders, so it is written out exactly as it stands.
    /// </summary>
    public const string GcpiWasCalledWithNoChangedFields = "The GetConvertedProcessingInfo function was called although no fields were changed.";
    /// <summary>
    /// Ends in a space and has no placeholder, so the type value must be appended to it rather than
    /// formatted into it.
    /// </summary>
    public const string FactoryJiraTypeWasSetTo = "The type of the JIRA converter factory was set to ";
    public const string CfvIsNotADictionary = "The value of the CustomFieldValues variable is not a dictionary.";
    /// <summary>
    /// Takes six arguments in this order: old value, source field, entity code, new value, target
    /// field, then the ConnectId value. For example, ('A', 'Status', 'DF', 'Open', 'state', '7')
    /// gives "The 'A' value of the 'Status' field with the entity code 'DF' was converted to the
    /// 'Open' value of the 'state' field…".
    /// </summary>
    public const string ValueWasConverted = "The '{0}' value of the '{1}' field with the entity code '{2}' was converted to the '{3}' value of the '{4}' field. The current value of the ConnectId field is '{5}'.";
    /// <summary>
    /// The placeholders appear out of order: index 1 is the updated field, 0 its application, 3 the
    /// source field and 2 the source application. Arguments are therefore passed as (target
    /// application, target field, source application, source field).
    /// </summary>
    public const string UpdatedFrom = "The '{1}' field of the {0} application has now the value of the '{3}' field of the {2} application.";
    public const string FieldMapNotFound = "No mapping settings for the {0} field of {1} were found.";
    /// <summary>
    /// Takes four arguments: the QAComplete object kind, its ID, the Jira key and the warning text.
    /// </summary>
    public const string IdJiraKeyConversionWarning = "The QAComplete object {0} with the ID {1} was not successfully converted to a Jira item (Jira key = {2}). Warning text: '{3}'";
    /// <summary>
    /// The exception text is argument 0 even though it is printed after the value, field and entity
    /// (arguments 1 to 3). The entity ID and Jira key follow as 4 and 5.
    /// </summary>
    public const string ExceptionDuringConvertingValue = "An exception occurred while converting the '{1}' value of the '{2}' field of the '{3}' entity. Exception text: '{0}'. Entity ID = '{4}'. Jira key = '{5}'.";
    /// <summary>
    /// The parent entity and its Jira key are arguments 0 and 1, and the child entity and its key
    /// are 2 and 3.
    /// </summary>
    public const string CouldNotFindLinkToTheParentEntity = "Unable to find the link to the parent entity '{0}' with the Jira key {1} for the child entity '{2}' with the Jira key {3}. Probably, the parent entity was not synchronized.";
    public const string EntityConvertionError = "An error occurred when converting the '{0}' item with the ID '{1}' to a QAComplete item. Error: {2}";
    /// <summary>
    /// This text and the next differ only in whether the first argument is a Jira key or an item
    /// ID. Both take the sub-entity code as argument 1.
    /// </summary>
    public const string SecondTryToAddTheSameIssue = "The item already exists. Item parameters: Jira Key='{0}', SubEntityCode='{1}'";
    public const string SecondTryToAddTheSameEntity = "The item already exists. Item parameters: Id='{0}', SubEntityCode='{1}'";
    public const string ChildEntityAddedToParent = "The child item {0} is added to its parent item.";
    public const string NotesWillBeRemoved = "The following notes will be removed: {0}.";
    /// <summary>
    /// Takes the item, then its internal and external IDs. The sub-entity variant below replaces
    /// the internal ID with the external ID, Jira key and sub-entity code.
    /// </summary>
    public const string CannotFindInitialIntegrationData = "Unable to find the initial integration data for the item {0}. Item parameters: InternalId='{1}', ExternalId='{2}'.";
    public const string CannotFindInitialIntegrationDataForSubEntity = "Unable to find the initial integration data for the item {0}. Item parameters: ExternalId='{1}', JiraKey='{2}', SubEntityCode='{3}'.";
    public const string NoJiraLookupValueError = "No Jira lookup value was found for the '{0}' item in the Jira lookup field '{1}'.";
    public const string NoQacLookupValueError = "No QAComplete lookup value was found for the '{0}' item in QAComplete lookup field '{1}'.";
    /// <summary>
    /// Has the same text as NoAnyJiraLookupValueWarning, so log output alone cannot show which of
    /// the two was used.
    /// </summary>
    public const string NoJiraLookupValueWarning = "No Jira lookup value was found for the QAComplete lookup value '{0}'.";
    /// <summary>
    /// Needs both the Jira lookup ID and its value, as arguments 0 and 1.
    /// </summary>
    public const string NoQacLookupValueWarning = "No QAComplete lookup value was found for Jira lookup ID '{0}' and value '{1}'.";
    public const string NoAnyJiraLookupValueWarning = "No Jira lookup value was found for the QAComplete lookup value '{0}'.";
    /// <summary>
    /// Argument 0 stands for the available connections and argument 1 for the ID of the one chosen.
    /// The source variant below prints the chosen connection without the word ID.
    /// </summary>
    public const string ManyPossibleDistinationConnections = "Available connections: '{0}'. The connection with the ID '{1}' will be used.";
    public const string ManyPossibleSourceConnections = "Available connections: '{0}'. The connection '{1}' will be used.";
    /// <summary>
    /// Takes the issue key and the ConnectId, in that order.
    /// </summary>
    public const string CouldNotFindSourceAndTargetConnects = "Not enough information to move the issue. Issue key: {0}, ConnectId: {1}.";
    /// <summary>
    /// Takes six arguments as three old/new pairs: keys 0 and 1, projects 2 and 3, issue types 4
    /// and 5. Each pair is rendered as 'old'=&gt;'new', for example 'A-1'=&gt;'B-4'.
    /// </summary>
    public const string IssueMoveOperationDetails = "The issue has been moved. Key: '{0}'=>'{1}', Project: '{2}'=>'{3}', IssueType: '{4}'=>'{5}'.";
    public const string ChangingMoveOperationToAddForIssueFromNotSyncedProject = "The moved issue '{0}' has not been synchronized. A new issue will be created.";
    public const string ChangingMoveOperationToAddForIssueFromSyncedProject = "The moved issue '{0}' has not been synchronized though it had to be synchronized. A new issue will be created.";
    /// <summary>
    /// Prints argument 2, the project, twice, so four arguments are enough: old key, new key,
    /// project and issue type.
    /// </summary>
    public const string ChangingMoveOperationToDelete = "The issue '{0}' has been changed to '{1}' in the Jira project '{2}'. Issue type: '{3}'. The project '{2}' has not been synchronized. The issue will be deleted.";
    /// <summary>
    /// Takes the note ID, parent item ID and ConnectId. The attachment message below takes the same
    /// three arguments.
    /// </summary>
    public const string MoveHandlerNoteIntegrationLinkNotFound = "No link to a QAComplete note with the ID {0}. Parent item ID: {1}, ConnectId: {2}.";
    public const string MoveHandlerAttachmentIntegrationLinkNotFound = "No link to a QAComplete attachment with the ID {0}. Parent item ID: {1}, ConnectId: {2}.";
    /// <summary>
    /// Takes the QAComplete item, the Jira key and the error text, in that order.
    /// </summary>
    public const string QacEntityToJiraIssueConvertionError = "An error occurred when converting the QAComplete item {0} with the Jira key '{1}' to a Jira issue. Error: '{2}'.";
    public const string AttachmentAddedToJira = "An attachment with the ID {0} has been added to a Jira issue.";
    public const string AttachmentUpdateSentToJira = "An attachment update with the ID {0} has been sent to a Jira issue.";
    public const string ChildAttachmentUpdateSentToJira = "An update for the attachment {0} has been sent to a Jira issue.";
    /// <summary>
    /// Argument 0 names what could not be deleted and argument 1 is its foreign ID.
    /// </summary>
    public const string CouldNotDeleteAttachment = "Unable to delete {0}. ForeignId: '{1}'";
    public const string AttachmentDeletedFromJira = "An attachment with the ID {0} has been deleted from a Jira issue.";
    public const string ChildAttachmentDeletedFromJira = "The attached file '{0}' has been deleted from a Jira issue.";
    public const string NewCommentAddedToJira = "A comment with the ID {0} has been added to a Jira issue.";
    public const string NewChildCommentAddedToJiraIssue = "A new comment has been added: {0}.";
    public const string CommentUpdated = "The comment {0} has been updated.";
    public const string CommentDeleted = "The comment {0} has been deleted.";
    public const string JiraIssueAdded = "The issue '{0}' has been added and linked.";
    public const string JiraIssue = "The Jira issue '{0}' has been updated.";
    public const string CannotGetIntegrationDataForEntity = "Unable to get integration data for the {0}. InternalId: {1}.";
    public const string IssueDeleted = "The issue {0} has been deleted.";
    /// <summary>
    /// Takes the operation, the Jira object type and the QAComplete item type. The success text
    /// below adds the returned Jira key as argument 3.
    /// </summary>
    public const string JiraOperationFailed = "The operation '{0}' for the Jira object type '{1}' (QAComplete item type: '{2}') failed and returned no information.";
    public const string JiraOperationSuccedded = "The operation '{0}' for the Jira object type '{1}' (QAComplete item type: '{2}') succeeded and returned an object with the Jira key '{3}'.";
    public const string QacOperationFailed = "The '{0}' operation returned no object. QAComplete item: {1}, Jira key: {2}";
    /// <summary>
    /// Places argument 3, the returned item ID, before arguments 1 and 2. Those keep the item and
    /// Jira key order used by QacOperationFailed.
    /// </summary>
    public const string QacOperationSuccedded = "The '{0}' operation returned an item with the ID '{3}'. QAComplete item: {1}, Jira key: {2}.";
    public const string ErrorSavingToQac = "An error occurred when saving {0} with the ID {1} to QAComplete.";
    public const string PropertyNotFoundQacType = "The {0} field was not found. QAComplete type: {1}.";
    public const string PropertyAnalogueNotFoundQacType = "No analogue of the {0} field was found. QAComplete type: {1}.";
    /// <summary>
    /// Takes five arguments: value, field, value type, Jira key and entity code.
    /// </summary>
    public const string CouldNotPutValueToField = "Unable to enter the value '{0}' in the field '{1}'. Value type: '{2}'. JiraKey: '{3}', EntityCode: '{4}'.";
    /// <summary>
    /// Has the same text as PropertyNotFoundQacType, so both produce identical log lines.
    /// </summary>
    public const string PropertyNotFoundInQacType = "The {0} field was not found. QAComplete type: {1}.";
    public const string PropertyIsNotCustomField = "The '{0}' field is not a custom field.";
    public const string PropertyNotFoundInJiraType = "The '{0}' field was not found. Jira type: {1}.";
    public const string ConnectionNotFoundInDb = "A synchronization connection with the ID {0} was not found in the database.";
    /// <summary>
    /// Takes only a count. The same holds for the matching finished message and for the QAComplete
    /// pair.
    /// </summary>
    public const string PreparedToResynchronizeFromJira = "Preparing to resynchronize {0} Jira issues.";
    public const string FinishedResynchronizationFromJira = "{0} Jira issues have been resynchronized.";
    public const string LoadingIssue = "Loading the issue {0} from Jira.";
    public const string IssueNotFound = "The issue {0} was not found in Jira. Possibly, it was removed.";
    /// <summary>
    /// Argument 0 is the number found and argument 1 the issue. The attachments message below takes
    /// the same arguments.
    /// </summary>
    public const string FoundJiraComments = "{0} comments were found for the issue {1}.";
    public const string FoundJiraAttachments = "{0} attachments were found for the issue {1}.";
    public const string PreparedToResynchronizeFromQac = "Preparing to resynchronize {0} QAComplete items.";
    public const string FinishedResynchronizationFromQac = "{0} QAComplete items have been resynchronized.";
    public const string QacItemNotFound = "The QAComplete item {0} was not found. Possibly, it was removed.";
    public const string FoundQacItemsOfType = "{0} QAComplete items of the {1} type were found.";
    /// <summary>
    /// Takes five arguments: the actual project ID, the item type, the item ID, the expected
    /// project ID and the ConnectId.
    /// </summary>
    public const string QacItem = "Wrong project ID ({0}) of the QAComplete {1} with the ID {2}. The expected project ID is {3}. ConnectId: {4}.";
    public const string AlreadySynchronized = "Synchronization of the QAComplete {0} with the ID {1} was skipped as it is already synchronized.";
    /// <summary>
    /// Argument 3 stands for the target connections of the one-to-many setup that the current
    /// connection was checked against.
    /// </summary>
    public const string SynchronizationSkippedForNotPrimaryOneToManyConnection = "Skipped synchronization of the {0} with the ID {1}. The current synchronization connection '{2}' is not in the list of target connections for one-to-many logic: {3}.";
    public const string StartingJiraToQacResync = "Starting to update QAComplete items synchronized by using Jira as a data source.";
    public const string StartingQacToJiraResync = "Starting to update Jira issues synchronized earlier by using QAComplete as a data source.";
    public const string ProcessingDequeuedQacItem = "Processing the dequeued QAComplete item {0}. Item ID: {1}.";
    public const string ProcessingDequeuedJiraIssue = "Processing a dequeued Jira issue with the Jira key '{0}'.";
    /// <summary>
    /// Takes both identifiers, so it fits an item that has a QAComplete ID and a Jira key, or only
    /// one of them.
    /// </summary>
    public const string ProcessingStrangeDequeuedItem = "Processing a queued item. QAComplete item ID: {0}, Jira key: {1}.";
    public const string SynchronizationOfAttachmentSkipped = "The synchronization of the attachment was skipped.";
    public const string NewSynchronizationConnection = "This is a new synchronization connection.";
    public const string SynchronizationConnectionRemoved = "Synchronization connection {0} has been removed.";
    public const string ConnectionSettingsProcessingError = "An error occurred when processing connection settings with the ID '{0}'.";
    public const string InitialSyncNotRequired = "No initial synchronization is required.";
    public const string FieldNotFound = "The field '{0}' was not found.";
    /// <summary>
    /// Argument 0 is the text that was being parsed when the loop was detected.
    /// </summary>
    public const string EndlessLoopingDetected = "Endless looping detected. Parsing '{0}'";
    /// <summary>
    /// Argument 0 is the line near the parse error. The rest of the text points the user to the
    /// String mapping type when the data is not RichText.
    /// </summary>
    public const string CannotParseJiraRichText = "Failed to parse Jira RichText data. An error occurred near line '{0}'. If this text is not in the Jira RichText format, please consider using the 'String' field mapping type instead of 'RichText'.";

    /// <summary>
    /// Has no placeholders and pairs with the body text below, which supplies the details.
    /// </summary>
    public const string SynchronizationErrorNotificationTitle = "One or more errors occurred during synchronization";
    /// <summary>
    /// Uses \r\n line breaks and takes five arguments: creation date, entity type, internal
    /// project, external project and message. The date has no format specifier, so it appears in
    /// the default format of the culture used for formatting.
    /// </summary>
    public const string SynchronizationErrorNotificationBody = "\r\nThe last error info:\r\n\r\nDate Created: {0}\r\nEntity Type: {1}\r\nInternal Project: {2}\r\nExternal Project: {3}\r\nMessage: {4}\r\n";
  }
}
