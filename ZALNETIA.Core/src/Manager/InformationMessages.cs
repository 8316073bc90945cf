/*
 * Public message texts reused across the manager layer, most of them composite format strings
 * whose numbered placeholders must be filled in order by string.Format or a similar call. Because
 * these are public const fields, other assemblies compile the text in directly and keep the old
 * wording until they are rebuilt. A literal brace added to any of these messages would have to be
 * doubled to survive formatting.
 */
namespace ZALNETIA.Core.Manager
{
    public static class InformationMessages
    {
        public const string AutomationAlreadyAdded = "Automation for the test agent {0} has already been added.";
        public const string NoParameter = "No {0} parameter.";
        /// <summary>
        /// {0} is the parameter name and {1} the character limit; for example, arguments "Name" and
        /// 50 give "The parameter Name must be no longer than 50 characters."
        /// </summary>
        public const string ParamNotBiggerThan = "The parameter {0} must be no longer than {1} characters.";
        public const string UnknownTestAgent = "Unknown test agent.";
        /// <summary>
        /// Two names fill the message, {0} before {1}.
        /// </summary>
        public const string ParameterOrParameterRequired = "The {0} or {1} parameter is requred.";
        public const string LoginFailed = "Login failed.";
        public const string RealManagerDoNotHaveCorrectAddMethod = "RealManager does not have the correct Add method.";
        public const string RealManagerDoNotHaveCorrectRemoveMethod = "RealManager does not have the correct Remove method.";
        public const string RealManagerDoNotHaveCorrectUpdateMethod = "RealManager does not have the correct Update method.";
        public const string RealManagerDoNotHaveCorrectGetCollectionMethod = "RealManager does not have the correct GetCollection method.";
        /// <summary>
        /// Takes three arguments in this order: ID, entity code, file name.
        /// </summary>
        public const string AttachmentNotFound = "The attachment was not found for the entity: ID {0}, EntityCode {1}, FileName {2}.";
        public const string ProjectNotFound = "The project was not found.";
        public const string TestNotFound = "The test run with the ID '{0}' was not found.";
        public const string BaseUrlNotNullOrEmpty = "BaseURL should not be null or empty.";
        public const string KeyNotNullOrEmplty = "Key should not be null or empty.";
        public const string DashboardOrChartWasNotFound = "No dashboard or chart was found.";
        public const string GridsNotFound = "No grids were found for {0}.";
        public const string UserNotBelongToDepartment = "The user with the ID '{0}' does not belong to the department with the ID {1}.";
        public const string UnknownGroup = "Unknown group: '{0}'.";
        public const string UnableAccessProject = "Unable to perform the operation. The specified project does not exist or you have no permissions to access it.";
        public const string UserIsNotActive = "The user is not active.";
        /// <summary>
        /// Same wording as Validation.ErrorMessages.TestIdIsIncorrect; the two constants are
        /// independent, so changing one leaves the other as it was.
        /// </summary>
        public const string TestIdInvalid = "TestId({0}) is invalid or the test does not exist.";
        public const string TestIdMustBeInCurrentProject = "TestId({0}) must be in the current project, please try again.";
        public const string UnableToCheckHosts = "Unable to check the hosts, no user info.";
        /// <summary>
        /// {0} receives the whole host list as one argument; Validation.ErrorMessages.InvalidHostId
        /// carries nearly the same text with different capitalization and quoting.
        /// </summary>
        public const string UnableToUseTestHosts = "Unable to use the Test Hosts ({0}). The Test Hosts do not exist, or do not belong to your Department.";
        public const string ProjectNotFoundInAllowedProjects = "The project '{0}' was not found in the allowed projects.";
        public const string TestSetItemNotFound = "The test set item with sequence number '{0}' was not found.";
        public const string UserNotFound = "The user was not found.";
        public const string PasswordIsIncorrect = "Incorrect password.";
        public const string ActiveDirectoryAccountNotFound = "Your account appears to have been deleted from the Active Directory. Please contact your Administrator for help.";
        public const string ActiveDirectoryInternalError = "Active Directory internal error. Please contact your administrator for help.";
        public const string TestHostNotFound = "The Test Host was not found.";

        /// <summary>
        /// Both linked-item messages take a count, a connect ID and an ID, in that order, and the
        /// integration-link message below also puts the count first.
        /// </summary>
        public const string TooManyLinkedItemsRecordsWereFoundWithInternalId = "Too many integration links ({0}) were found for ConnectID='{1}' with InternalID={2}.";
        public const string TooManyLinkedItemsRecordsWereFoundWithExternalId = "Too many LinkedItems records ({0}) were found for connectId '{1}' with ExternalId={2}.";
        public const string IntegrationLinkAlredyExists = "{0} integration links already exist for ConnectID={1} and InternalID={2}.";

        /// <summary>
        /// Contains literal &lt;b&gt; markup and no placeholders, so it reads as intended only
        /// where the text is shown as HTML.
        /// </summary>
        public const string TestEntityRemoveWarning = "This test cannot be deleted, since it is currently part of at least one test set, or it is called from another test, or it was run in the past and deleting it will erase the entire run history.  To remove this test from the view, uncheck the <b>Is Active</b> check box on the Edit screen.";

        public const string InvalidTestId = "Invalid test ID ('{0}'), please try again.";
        public const string AccountIsDisabled = "The account is disabled.";
        public const string UnableAccessDepartment = "A department with the ID {0} does not exist, or you have no permissions to access it.";
        /// <summary>
        /// The bracketed word is part of the literal text, not a placeholder, since only braces are
        /// placeholders.
        /// </summary>
        public const string UnableAccessDepartmentOnLogin = "[UnableAccessDepartmentOnLogin]You have no permissions to access this department.";
    }
}
