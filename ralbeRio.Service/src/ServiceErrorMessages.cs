/*
 * Holds the text of the service's error and warning messages as composite format strings grouped
 * by area. Placeholders such as {0} are filled by the callers' formatting, so arguments must
 * follow the indexes in each string rather than their reading order. The values are const, so they
 * are compiled into each use within this assembly.
 */
namespace ralbeRio.Service
{
    /// <summary>
    /// A static holder with no state; internal limits its use to this assembly.
    /// </summary>
    internal static class ServiceErrorMessages
    {
        /// <summary>
        /// {0} takes the test run item and {1} the project.
        /// </summary>
        internal const string TestRunItemNotFound = "The test run item '{0}' was not found in the project '{1}'.";
        /// <summary>
        /// {0} receives the allowed codes as one string that the caller has already formatted.
        /// </summary>
        internal const string InvalidEntityCode = "Invalid entity code. Allowed entity codes: {0}.";
        internal const string MappingWithIdWasNotFound = "The mapping '{0}' was not found in the database.";
        /// <summary>
        /// {0} and {1} name the two sides of the mapping.
        /// </summary>
        internal const string MappingWasNotFound = "The '{0}'<->'{1}' mapping was not found in the database.";
        /// <summary>
        /// The indexes are out of reading order: {0} is the field type and {1} and {2} are the two
        /// fields, so arguments go type first, then the fields.
        /// </summary>
        internal const string UnknownFieldType = "An unknown field type is specified for the '{1}'<->'{2}' fields: '{0}'.";

        #region project
        /// <summary>
        /// One message covers both a missing project and a project the user cannot access.
        /// </summary>
        internal const string ProjectWasNotFound = "A project with the ID {0} was not found, or you have no access to it.";
        #endregion

        internal const string LinkAlreadyExists = "This link already exists in the database.";

        #region release
        /// <summary>
        /// {0} receives the required release type name.
        /// </summary>
        internal const string ParentReleaseMustHaveReleaseReleaseType = "The parent release must have the '{0}' release type.";
        internal const string NoReleaseWithId = "There is no release with the ID '{0}'.";
        /// <summary>
        /// {0} and {1} receive the two allowed release type names.
        /// </summary>
        internal const string ParentReleaseMustHaveReleaseOrIterationReleaseType = "The parent release must have the '{0}' or '{1}' release type.";
        #endregion
        
        internal const string CsvFileIsEmpty = "Your file is empty or cannot be found. Please specify a valid file.";
        internal const string IncorrectNumberOfTokens = "The number of tokens and the number of token captions are not the same.";
        /// <summary>
        /// {0} is the Seq value and {1} is the test ID.
        /// </summary>
        internal const string IncorrectStepSeq = "A test step with the Seq parameter set to '{0}' was not founded for the test with the ID '{1}'.";
        internal const string CsvFileExtension = "A file containing tokens must have the CSV extension.";
        /// <summary>
        /// {0} is the filter name that is already taken.
        /// </summary>
        internal const string FilterNameAlreadyUsed = "The filter name ('{0}') is already used, please choose another name.";
        
        #region test run
        internal const string RunIsNotFound = "The test run was not found.";

        /// <summary>
        /// This text has no placeholders, unlike StepPassedButActualResultIsRequired below, which
        /// names the step.
        /// </summary>
        internal const string ActualResultIsRequired = "There are some Test Run Results with empty Actual Result.";

        /// <summary>
        /// The escaped quotes make the rendered text show "Passed" in double quotes.
        /// </summary>
        internal const string StepsWereFailedOrBlocked = "Unable to set the test status to \"Passed\" because some steps failed or were blocked.";
        
        /// <summary>
        /// {0} is the step number and {1} its status; with 3 and "Passed" it reads "Step #3 is
        /// Passed but Actual Result is empty."
        /// </summary>
        internal const string StepPassedButActualResultIsRequired = "Step #{0} is {1} but Actual Result is empty.";        
        #endregion
        
        internal const string NoValidFields = "Unable to save the fields. No valid fields were found.";
        internal const string PasswordIsEmpty = "The Password field must have a value.";
        internal const string LoginIsEmpty = "The Login field must have a value.";
        internal const string NotAuthenticatedRequest = "The request is not authenticated.";
        internal const string ConnectNotFound = "The connect was not found.";
        internal const string InvalidDeptId = "Invalid DeptId.";
        internal const string LinkedItemError = "Unable to link the items.";
        internal const string ListNotFound = "No list with the list type code '{0}' was found.";
        internal const string NoListManagerId = "No list manager ID was specified to link the list.";
        /// <summary>
        /// {0} echoes the string that could not be parsed.
        /// </summary>
        internal const string ParseJiraURL = "Unable to parse the Jira URL. The provided string: {0}.";
        internal const string FieldNotFound = "The field '{0}' was not found.";
        internal const string FilterIsNotAllowed = "The filter '{0}' is not allowed.";

        internal const string UnknownField = "Unknown field: '{0}'.";
        internal const string ContextAllowedProjectsNotNull = "The AllowedProjects field must contain a value in the context object.";
        internal const string NoAccessToProject = "You do not have access to the project '{0}'.";
        internal const string ParseURL = "Unable to parse the URL. The provided string: {0}.";
        internal const string OperationOnlyForSecurityAdministrators = "This operation is available only to Security Administrators";

        #region Execute from Test Configuration
        /// <summary>
        /// {0} is the test configuration ID; NoIntegrationWithId below takes an integration ID the
        /// same way.
        /// </summary>
        internal const string NoTestConfigurationWithId = "There is no test configuration with the ID '{0}'.";
        internal const string NoIntegrationWithId = "There is no integration with the ID '{0}'.";
        internal const string IntegrationIsNotConfigured = "No data to validate. Please configure your integration first.";
        internal const string TestConfigMustContainsCBTParams = "The test configuration must contain CrossBrowserTesting parameters.";
        internal const string IncorrectIntegrationType = "The integration type '{0}' is invalid.";
        internal const string TestConfigurationMustBeCBT = "The Start With CrossBrowserTesting option should be enabled for the configuration.";
        internal const string NeedSpecifiedCBTParameters = "The request must include the parameters of the CrossBrowserTesting service, or the ID of the test configuration.";
        internal const string NoCBTIntegration = "Integration with CrossBrowserTesting is disabled.";
        /// <summary>
        /// {0} carries the error text that the CrossBrowserTesting service returned.
        /// </summary>
        internal const string CBTMethodCallError = "The CrossBrowserTesting service returned the following error: '{0}'.";
        #endregion

        #region Linked Items
        /// <summary>
        /// {0} is the entity code and {1} the FKId shared by the duplicate links.
        /// </summary>
        internal const string MultipleIdenticalLinks = "You are trying to add multiple identical links with EntityCode '{0}' and FKId '{1}'.";
        internal const string MultipleIdenticalLinksIdsToRemove = "You are going to remove multiple links with identical IDs.";
        #endregion


        internal const string ReportNotFound = "The report with the ID {0} was not found.";
        internal const string ReportAlreadyExists = "A report with the name '{0}' already exists.";
        internal const string ReportTemplateNotFound = "The report template with the ID {0} was not found.";
        internal const string TestParamsNameMessage = "A parameter name must not be empty and must contain only letters, numbers or underscores.";

        internal const string ExploratoryTestWasNotFound = "An exploratory test with the ID {0} was not found, or you have no access to it.";
        internal const string FilterNotFound = "The filter with the ID {0} was not found.";
        /// <summary>
        /// {0} starts the sentence, so the caller supplies its subject; UnableToLinkWithLists below
        /// works the same way.
        /// </summary>
        internal const string UnableToLinkWithEntities = "{0} cannot be linked to the items of selected types.";
        internal const string UnableToLinkWithLists = "{0} and Lists cannot be linked.";
        /// <summary>
        /// {0} is the project ID and {1} the list of missing fields; the InAllProjects variants
        /// below have no project ID, so their list moves to {0}.
        /// </summary>
        internal const string ChosenFieldsNotFound = "Unable to save the chosen fields. The following fields are not available in the project with the ID {0}: {1}.";
        internal const string SortingFieldsNotFound = "Unable to save the sorting fields. The following fields are not available in the project with the ID {0}: {1}.";
        internal const string ChosenFieldsNotFoundInAllProjects = "Unable to save the chosen fields. The following fields are not available: {0}.";
        internal const string SortingFieldsNotFoundInAllProjects = "Unable to save the sorting fields. The following fields are not available: {0}.";
        internal const string ReportFromOtherDept = "Access denied. This report belongs to another department.";
        /// <summary>
        /// This text and the two warnings after it say the item was marked inactive instead of
        /// deleted; they differ by entity and by the reasons they list.
        /// </summary>
        internal const string TestEntityRemoveWarning = "This test cannot be deleted since it is currently part of at least one test set, or it is called from another test, or it was run in the past and deleting it will erase the entire run history. The test has been marked as inactive instead.";
        internal const string TestSetEntityRemoveWarning = "This test set cannot be deleted since it was run in the past and deleting it will erase the entire run history. The test set has been marked as inactive instead.";
        internal const string TestConfigurationRemoveWarning = "This test configuration cannot be deleted since it was used in the past and deleting it will erase the entire run history. The test configuration has been marked as inactive instead.";

        #region Jira Validation
        /// <summary>
        /// Messages in this region contain HTML tags such as &lt;b&gt;, &lt;i&gt; and &lt;br/&gt;,
        /// so they are meant to be rendered as HTML; if escaped, the tags show up literally.
        /// </summary>
        internal const string ProjectNotFoundInJira = "Jira: the <b>{0}</b> project was not found.";
        internal const string IssueTypeNotFoundInJira = "Jira: the <b>{0}</b> issue type was not found.";
        internal const string NoFieldMappings = "No field mappings.";
        internal const string FieldNotFoundInJira = "Jira: the <b>{0}</b> field was not found.";
        internal const string FieldNotFoundInQac = "QAComplete: the <b>{0}</b> field was not found.";
        /// <summary>
        /// The indexes are reversed from reading order: {1} is the field and {0} is the place where
        /// it is required.
        /// </summary>
        internal const string FieldRequired = "The <b>{1}</b> field is required in <b>{0}</b>.";
        /// <summary>
        /// The &lt;i&gt; element draws an icon between the field names {0} and {1}.
        /// </summary>
        internal const string NoLookupsItemsError = "Invalid synchronization settings for the lookup fields <b>{0}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{1}</b>.<br/>Make sure that every QAComplete value has an appropriate Jira value specified.";
        /// <summary>
        /// There are four placeholders: {0} is inserted before the field pair, {1} and {2} are the
        /// two fields, and {3} is the list of values. LookupValuesNotFound below uses the same
        /// layout.
        /// </summary>
        internal const string LookupValuesNotMapped = "Not all {0} <b>{1}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{2}</b> field values were mapped: <b>{3}</b>";
        internal const string LookupValuesNotFound = "Not all {0} <b>{1}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{2}</b> field values were found: <b>{3}</b>";
        #endregion

        #region Import Bulk Tokens
        /// <summary>
        /// {0} is the maximum number of lines.
        /// </summary>
        internal const string MaxLinesPerTokensFileExceeded = "Unable to process the token file. The maximum number of lines allowed per file is: {0}.";
        /// <summary>
        /// {0} is the offending line number and {1} is the character limit.
        /// </summary>
        internal const string MaxLineLengthInTokensFileExceeded = "Unable to process the token file. Line {0} has exceeded the maximum length of {1} characters per line.";
        #endregion //Import Bulk Tokens
    }
}
