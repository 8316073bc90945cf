/*
 * Collects user-facing message texts in nested static classes grouped by area. Many are composite
 * format strings whose numbered placeholders callers fill with string.Format. Some begin with a
 * bracketed tag before the readable sentence; the tag is part of the string and travels with it.
 * Several are HTML fragments that only read correctly where markup is rendered. Nearly all are
 * const, so each text is copied into calling assemblies at build time, and a changed text reaches
 * a caller only after that caller is rebuilt. The two non-const fields are read at run time
 * instead.
 */
using System;

namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Holds no members of its own; callers reach each text as ErrorMessages.Group.Name, so moving
    /// a constant to another nested class changes its name at every use.
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// Messages about reaching the external REST API, the connector WebHook service and
        /// integration setup. Several texts match ones in JiraCloud word for word, but they are
        /// separate constants, so editing one leaves the other unchanged.
        /// </summary>
        public static class EvsaRio
        {
            /// <summary>
            /// One HTML string built from concatenated literals: a break, a heading line, then a
            /// bulleted list of possible causes. Shown where markup is not rendered, the tags
            /// appear as plain text.
            /// </summary>
            public const string JiraRestNotFoundOrNoPlugin = "Unable to access the JIRA REST API.<br />" +
                "Possible reasons:<br />" +
                "<ul>" +
                "<li>The specified user credentials are invalid for this JIRA instance.</li>" +
                "<li>The specified URL is invalid.</li>" +
                "<li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li>" +
                "<li>The QAComplete Connector plugin is not installed in JIRA.</li>" +
                "<li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li>" +
                "</ul>";

            /// <summary>
            /// Carries no placeholder, unlike UnknownErrorFormatted below, so it can be used
            /// without string.Format.
            /// </summary>
            public const string Unauthorized = "Unable to access the JIRA REST API using the provided credentials.";

            /// <summary>
            /// One argument, the service's error text, which ends up inside the single quotes.
            /// </summary>
            public const string UnknownErrorFormatted = "JIRA service error: '{0}'.";

            /// <summary>
            /// {0} is a short description of the failure and {1} extra detail. The text adds a
            /// period after each, so an argument that already ends in a period yields two.
            /// </summary>
            public const string UnknownWebErrorFormatted =
                "Unable to connect to the JIRA REST API. {0}. Additional info: {1}.";

            public const string Forbidden =
                "You have no permission to access the JIRA REST API. Your account may be locked out, or the specified user credentials are invalid for this JIRA instance.";

            /// <summary>
            /// This and WebHookUrlInvalid name the ConnectorWebHookURL setting: one for a missing
            /// value, one for a value in a bad format.
            /// </summary>
            public const string NoWebHookUrl = "ConnectorWebHookURL was not found in the registry.";

            public const string WebHookUrlInvalid = "ConnectorWebHookURL has an invalid format.";

            /// <summary>
            /// The literals join into one HTML string: two breaks, a heading line, then a two-item
            /// list.
            /// </summary>
            public const string NoWebHookService = "Unable to find the qacJIRAConnector WebHook service at the specified address." +
                                                   "<br /><br />Possible reasons:" +
                                                   "<br /><ul><li>The qacJIRAConnector service is not running." +
                                                   "</li><li>Wrong JIRA Connector settings.</li></ul>";

            /// <summary>
            /// Same layout as JiraRestNotFoundOrNoPlugin, but its list names a secret key and an
            /// add-on instead of user credentials and a plugin.
            /// </summary>
            public const string NoConnectionToJiraCloud =
                "Unable to access the JIRA REST API.<br />" +
                "Possible reasons:<br />" +
                "<ul>" +
                "<li>The specified Jira Secret key is invalid for this JIRA instance.</li>" +
                "<li>The specified URL is invalid.</li>" +
                "<li>The JIRA Cloud is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li>" +
                "<li>The QAComplete Connector Add-On is not installed in JIRA.</li>" +
                "</ul>";

            /// <summary>
            /// These plain texts take no arguments and can be passed straight to an exception or
            /// log.
            /// </summary>
            public const string ConnectionToJiraCloudIsInactive = "The connection to Jira Cloud is inactive.";

            public const string IntegrationIsNull = "Integration is null.";

            public const string ConnectionToJiraFailed = "The connection to Jira failed. See the inner exception for details.";

            /// <summary>
            /// Like ConnectionToJiraFailed, it points the reader to the inner exception, so it fits
            /// only where one is attached.
            /// </summary>
            public const string ExceptionOccurredWhileCallingJiraRest =
                "An exception occurred while calling Jira Rest. See the inner exception for details.";

            public const string RequestUriIsNull = "RequestURI is null.";

            /// <summary>
            /// The placeholders run out of order: {0} is the issue and {1} the status.
            /// string.Format(text, "ABC-1", "Done") gives "Cannot set the 'Done' status for the
            /// 'ABC-1' issue."
            /// </summary>
            public const string CannotTransitIssueToStatus = "Cannot set the '{1}' status for the '{0}' issue.";

            /// <summary>
            /// {0} is the attachment ID, shown in single quotes.
            /// </summary>
            public const string NoContentUrl = "No content URL for the attachment with the ID '{0}'.";

            public const string SetConnectProperty = "Set the Connect property first.";

            /// <summary>
            /// {0} is the connection already in place. Together with SetConnectProperty, these
            /// texts describe a Connect property that must be set before use and not set twice; the
            /// Integration pair below says the same of Integration.
            /// </summary>
            public const string ConnectIsAlreadySet = "The connection {0} is already set.";

            public const string SetIntegrationProperty = "Set the Integration property first.";

            public const string IntegrationIsAlreadySet = "The Integration {0} is already set.";

            public const string CouldNotCreateDataProvider = "Failed to create a data provider.";

            /// <summary>
            /// Unlike its neighbours, this is a writable static field, not const. Callers read its
            /// current value at run time, and any assignment to it changes what every later reader
            /// gets.
            /// </summary>
            public static string UnknownIntegrationType = "Unknown Integration Type";
        }

        /// <summary>
        /// General messages for entities, sign-in, passwords, licensing, departments and sessions.
        /// </summary>
        public static class Common
        {
            /// <summary>
            /// {0} is the entity name and {1} the ID. string.Format(text, "Defect", 42) gives "The
            /// entity Defect with the ID 42 was not found."
            /// </summary>
            public const string EntityNotFound = "The entity {0} with the ID {1} was not found.";
            public const string UnknownEntityCode = "'{0}' is an unknown entity code.";
            public const string EntityCodeNotSupported = "EntityCode '{0}' is not supported";
            public const string SerializationNotSupported = "Serialization is not supported.";
            public const string CouldNotGetDynamicManager = "Failed to get DynamicManager for EntityCode '{0}'.";
            /// <summary>
            /// The bracketed tag comes before the sentence and belongs to the constant, so anything
            /// that shows the full string shows the tag as well.
            /// </summary>
            public const string PasswordExpired = "[PasswordExpired]Your password has expired. Please change it.";
            public const string TrialExpired = "[TrialExpired]Your trial has expired";
            /// <summary>
            /// Differs from TrialExpiredOn in tag and wording: here {0} follows "expired" directly,
            /// so the argument supplies any words that lead into it.
            /// </summary>
            public const string TrialExpiredDate = "[TrialExpired]Your trial has expired {0}";
            public const string DeadlockOccurred = "An application error occurred (2552). Try again. If the error persists, contact the Support team.";

            public const string InvalidFileName = "The file name '{0}' is invalid.";
            public const string UnableToInitializeRedis = "Unable to connect to the Redis server. Memory cache will be used.";

            /// <summary>
            /// Declared static readonly rather than const because Environment.NewLine is only known
            /// at run time. The line breaks come out as \r\n on Windows and \n on Unix-like
            /// systems.
            /// </summary>
            public static readonly string AdvancedSecurityAlphanumericPasswordRequired =
                "[AdvancedSecurityAlphanumericPasswordRequired]A password must include at least one symbol from 3 of the following 4 groups:" +
                Environment.NewLine +
                "- Latin upper-case letters (A..Z)" + Environment.NewLine +
                "- Latin lower-case letters (a..z)" + Environment.NewLine +
                "- Digits (0..9)" + Environment.NewLine +
                "- Non-alphanumeric symbols ( _, !, +, - or other)";
            /// <summary>
            /// Same wording as the TestRunner pair except "test step" where that pair has "test
            /// run". The two pairs are separate constants, so a change to one does not carry over.
            /// </summary>
            public const string CallToTestCyclicDependencyFound =
                "Unable to create a test step, because cyclic dependency was found in Call To Test calls.";
            public const string CallToTestMaxDepthReached =
                "Unable to create a test step, because the maximum depth of Call To Test calls has been reached.";
            public const string TestVersionNotFound = "Test version {0} was not found.";
            public const string WebServiceNotEnabled = "This edition of QAComplete does not allow accessing the Web Services API";
            /// <summary>
            /// Holds the same text and tag as EnterpriseLicenseExpired. They are separate
            /// constants, so editing one leaves the other as it is.
            /// </summary>
            public const string LicenseExpired = "[EnterpriseLicenseExpired]Your license has expired.";
            public const string TrialExpiredOn = "[TrialExpiredOn]Your trial expired on {0}.";
            public const string InvalidSecurityGroup = "Invalid security group.";
            public const string NoSecurityGroup =
                "No security group is provided.";
            public const string ResetPasswordInvalidEmail =
                "[ResetPasswordInvalidEmail]Sorry, we could not find that email in our database.";
            /// <summary>
            /// Carries no tag, unlike ResetPasswordInvalidEmail above, although both belong to the
            /// password-reset messages.
            /// </summary>
            public const string UnableToResetPassword = "Unable to reset the password. Either the token is invalid or the user does not exist.";
            /// <summary>
            /// Identical in text and tag to CannotRecognizeEmailAndPassword; the two constants are
            /// kept apart, so keep them in step by hand if the wording changes.
            /// </summary>
            public const string UnableToChangePassword =
                "[InvalidCredentials]An invalid password or email address was specified.";
            /// <summary>
            /// This and the two SSO messages carry no tag and no placeholder.
            /// </summary>
            public const string AdPasswordChangeIsNotAllowed = "You cannot change the password while Active Directory is enabled. Please contact your system administrator.";
            public const string CredentialsSignInSsoEnabled =
                "You cannot sign in by using an email address and password while SSO is enabled.";
            public const string ChangePasswordSsoEnabled =
                "You cannot change your password while SSO is enabled.";
            public const string SetDeptNoAccess = "Unable to change the department. Access denied.";
            public const string DeptNoAccess = "Unable to log in. The user does not belong to any active department.";
            public const string UserNotFound = "The user was not found.";
            public const string CannotRecognizeEmailAndPassword = "[InvalidCredentials]An invalid password or email address was specified.";
            /// <summary>
            /// {0} is the minimum length. With 8, the sentence after the tag reads "A password must
            /// have at least 8 characters."
            /// </summary>
            public const string AdvancedSecurityMinPasswordLength =
                "[AdvancedSecurityMinPasswordLength]A password must have at least {0} characters.";

            /// <summary>
            /// {0} is the rejected character.
            /// </summary>
            public const string AdvancedSecurityInvalidCharacterInPassword =
                "[AdvancedSecurityInvalidCharacterInPassword]The character {0} is not allowed in passwords";

            /// <summary>
            /// {0} is the number of days during which the password cannot be changed.
            /// </summary>
            public const string AdvancedSecurityPasswordChangeNotAllowedMinDays =
                "[AdvancedSecurityPasswordChangeNotAllowedMinDays]You cannot change the password for {0} days.";

            public const string AdvancedSecurityPasswordSameAsEmail =
                "[AdvancedSecurityPasswordSameAsEmail]The password must differ from the email address (login).";

            /// <summary>
            /// {0} is how many earlier passwords the new one is compared against.
            /// </summary>
            public const string AdvancedSecurityNewPasswordIsInHistory =
                "[AdvancedSecurityNewPasswordIsInHistory]The new password cannot match the last {0} passwords.";

            public const string AdvancedSecurityLoginAttemptsCritical =
                "[AdvancedSecurityLoginAttemptsCritical]An invalid password or email address was specified, and this user will be blocked at the next failed attempt.";
            public const string AdvancedSecurityLoginAttemptsBlocked =
                "[AdvancedSecurityLoginAttemptsBlocked]This user was blocked after several failed attempts.";
            public const string SsoLoginError =
                "Unable to log in using the Single Sign-On service. Please contact your system administrator.";
            public const string UserFirstLogon =
                "[UserFirstLogon]The security policy requires you to change your password on this login.";

            public const string EnterpriseLicenseExpired = "[EnterpriseLicenseExpired]Your license has expired.";

            /// <summary>
            /// {0} is who canceled and {1} when. The three literals already end in spaces where
            /// they join, so no words run together.
            /// </summary>
            public const string SaasLicenseExpired = "[SaasLicenseExpired]Your subscription was canceled by {0} on {1}, " +
                                                     "therefore, you may not use the product until you re-subscribe. " +
                                                     "Please consider re-subscribing, we would love to have you back!.";

            /// <summary>
            /// {0} is the number of floating (concurrent) user licenses.
            /// </summary>
            public const string LicenseUsersCountExceeded =
                "Sorry, but the maximum number of users are logged on right now, please try again later.  Your company currently has {0} floating (concurrent) user licenses and they are all in use. Please contact your security administrator for details on increasing the number of user licenses. Thank you.";

            /// <summary>
            /// Tagged variant for security administrators that takes the same {0} license count.
            /// Its options are separated by &lt;br&gt; breaks, so it reads correctly only where
            /// HTML is rendered.
            /// </summary>
            public const string LicenseUsersCountExceededForSecurityAdmin =
                "[LicenseNbrUsersErrorSecurityAdmin]Currently, all your licenses are in use. You have a {0}-concurrent user license. " +
                "Here are the options:<br><br>1. Contact RalneRex to upgrade your license.<br>2. Log out an existing user.<br> 3. Try again later once a license is freed up.";

            /// <summary>
            /// Identical wording to LicenseNbrUsersSigningErrorEnterprise; only the tags differ, so
            /// a receiver can tell the two cases apart by the tag alone.
            /// </summary>
            public const string LicenseNbrUsersSigningError = "[LicenseNbrUsersError]An error occurred when checking the licensed number of users";
            public const string LicenseNbrUsersSigningErrorEnterprise = "[LicenseNbrUsersErrorEnt]An error occurred when checking the licensed number of users";
            public const string CouldNotParseTimeString = "Could not parse the time value: '{0}'";
            /// <summary>
            /// {0} names the other machine. The text is phrased as a question that expects a yes or
            /// no.
            /// </summary>
            public const string AlreadyLoggedInFromAnotherMachine =
                "[AlreadyLoggedInFromAnotherMachine] Currently, this user account is logged in from another machine ({0}). Would you like to log the user account off the other machine and proceed with your login?";

            public const string SecurityAdminAccessDenied = "Access denied. You have to be a security admin to access this feature";

            public const string NoListsAvailable = "You do not have any lists yet.";

            public const string FolderFullNameNotFound = "No folder with the '{0}' full name was found.";

            /// <summary>
            /// {0} is the other machine and {1} the department.
            /// </summary>
            public const string FromAnotherMachine =
                "[FromAnotherMachine] Currently, this user account is logged in from another machine ({0}) with same Department ({1})";
        }

        /// <summary>
        /// Validation and access messages for the prideDex. Most "LenIsGreaterThan" texts take
        /// the limit as {0}.
        /// </summary>
        public static class InternalApi
        {
            public const string ApiKeyMissing = "The API key is missing.";
            /// <summary>
            /// {0} echoes the key as received, inside single quotes.
            /// </summary>
            public const string ApiKeyInvalidFormat = "Invalid API key format. API key: '{0}'.";
            public const string ApiKeyInvalid = "Invalid API key.";
            public const string ApiKeyExpired = "The API key has expired.";
            public const string NoteDescriptionIsEmpty = "The Note field is empty.";
            public const string NoteDescriptionLenIsGreaterThan = "The length of the note is greater than {0}.";
            public const string FolderDescriptionLenIsGreaterThan = "The length of the folder description is greater than {0}.";
            public const string FolderNameIsEmpty = "The Folder Name field is empty.";
            public const string FolderToParentCircularReference = "A folder cannot be a parent of itself. Please choose another parent folder.";
            public const string ParentFolderDoesNotExists = "No such parent folder.";
            public const string FolderNameLenIsGreaterThan = "The length of the folder name is greater than {0}.";
            /// <summary>
            /// {0} is the set of disallowed characters, shown between square brackets.
            /// </summary>
            public const string NonStandardCharInFolderName = "A folder name can contain only alphanumeric characters. It cannot include [{0}] or extended characters.";
            /// <summary>
            /// Takes no placeholder because the forbidden characters are written out. In the C#
            /// literal, \\ is a single backslash and \" a double quote.
            /// </summary>
            public const string NonStandardCharInFileName = "A file name cannot contain the following characters: %, \\, /, ?, :, *, >, <, |, \". Please rename your file.";
            public const string FileNameIsEmpty = "The File Name field is empty.";
            public const string FileNameZippedIsEmpty = "The field 'FileNameZipped' is empty.";
            public const string FileNameLenIsGreaterThan = "The length of the file name is greater than {0}.";
            public const string FileNameZippedLenIsGreaterThan = "The length of the zipped file name is greater than {0}.";
            public const string TitleLenIsGreaterThan = "The length of the title is greater than {0}.";
            public const string CommentsLenIsGreaterThan = "The length of the comment is greater than {0}.";
            public const string LinkTypeLenIsGreaterThan = "The length of the LinkType value is greater than {0}.";
            public const string ItemIsLinkedToItself = "An item cannot be linked to itself.";
            public const string SearchByKeywordWrongType = "'{0}' is a wrong value type for the field '{1}'.";
            public const string SearchByKeywordWrongField = "'{0}' is a wrong field.";
            public const string SenderTokenOnlyOncePerContext = "SenderToken should be set only once per Context instance.";
            public const string ValueWithKeyNotFound = "No value with the key '{0}' was found.";
            public const string RootKeyNotFound = "The root key was not found.";
            public const string CheckAccessTEntity = "Access denied. You do not have private access to this item.";
            /// <summary>
            /// {0} is the access level and {1} the area. string.Format(text, "Edit", "Defects")
            /// gives "Access denied. You must have Edit access to Defects to perform this action."
            /// The next constant adds {2} after a hyphen, and the lists form gives the ListTypeCode
            /// as {2}.
            /// </summary>
            public const string CheckAccess = "Access denied. You must have {0} access to {1} to perform this action.";
            public const string CheckAccessForSpecialOperation = "Access denied. You must have {0} access to {1}-{2} to perform this action.";
            public const string CheckAccessForLists = "Access denied. You must have {0} access to {1} with ListTypeCode '{2}' to perform this action.";
            public const string BlobAlreadyDeleted = "Blob has already been deleted.";
            public const string SmallSnapshotPeriod = "Too small snapshot period selected.";
            public const string NoAccessToProject = "You do not have access to the project '{0}'.";
            /// <summary>
            /// The allowed range is fixed in the text, so a change to the accepted levels needs
            /// this wording changed too.
            /// </summary>
            public const string ZipLevel = "The Zip level must be within the range 0..9.";
            public const string CannotOpenInputFile = "Failed to open the input file. Error: {0}.";
            public const string CannotZipFile = "Failed to archive the file. Error: {0}.";
            /// <summary>
            /// Takes no placeholder, so it does not say which field held the bad value.
            /// </summary>
            public const string InvalidFilterEntered =
                "Invalid filter value. An inappropriate value is specified in one of the fields (for example, a character is specified in a numeric field).";
            /// <summary>
            /// {0} is the entity code, {1} the entity and {2} the context's entity code.
            /// </summary>
            public const string EntityCodeIsNotEqualToContextsEntityCode =
                "The entity code '{0}' of the entity '{1}' is not equal to the context's entity code '{2}'.";
            /// <summary>
            /// {0} is the field name and {1} the error text.
            /// </summary>
            public const string CouldNotGetListOfAllowedValues = "Failed to get a list of allowed values for the field '{0}'. Error: {1}.";
            public const string UnableToGetAuthSession = "Unable to find an authentication session.";
            public const string UnableToGetAuthSessionId = "Unable to find an authentication session ID.";
            /// <summary>
            /// {0} is the list ID, {1} the list manager ID and {2} the ListTypeCode.
            /// </summary>
            public const string ListDoesNotBelongToListManager =
                "The list with ID {0} does not belong to the list manager with ID {1} and ListTypeCode '{2}'.";
            public const string ContextListTypeCodeMissing = "ListTypeCode is missing in the request context.";
            public const string SharedChartNotFound = "This chart does not exist or is not available at this moment";
            public const string UnableToShareChart = "Unable to share the chart";
            public const string AuthSessionExpired = "The authentication session has expired. Please sign in again.";
            public const string AuthSessionNoDepartmentSelected = "The department is not selected. Please select a department and try again";
            public const string ListCustomFieldGridDoesNotExist = "Unable to find a field with number '{0}' for List '{1}'";
            public const string ListCustomFieldDoesNotExist = "Unable to find a custom field with name '{0}' for List '{1}'";
            /// <summary>
            /// {0} is the limit and {1} the entered length. With 50 and 62 it ends "longer than 50
            /// characters (62 characters were entered)".
            /// </summary>
            public const string ListTypeCodeMaxCharacters = "The list name must not be longer than {0} characters ({1} characters were entered)";
            public const string ListManagerAlreadyExist = "List '{0}' already exists for this application. Please go back and choose another list name.";
            public const string ListNameUnavailable = "The list name is unavailable. Please go back and choose another list name.";
            public const string UnableToGetStatusCodeValidationCode = "Unable to get a validation code for StatusCode of entity '{0}'.";
            public const string ProjectsGridsNoAllowedProject = "Unable to get the project ID to retrieve project fields.";
            public const string PersonsGridsNoAllowedProject = "Unable to get the project ID to retrieve the fields of the Users spreadsheet.";
            /// <summary>
            /// {0} is the project or projects. This and the next text differ only in whether the
            /// field number or the field name must be unique.
            /// </summary>
            public const string SynchronizeProjectsUnableToSyncCustomFieldSameNumber =
                "Unable to sync a custom field for a project(s): {0} - Field Number must be unique.";
            public const string SynchronizeProjectsUnableToSyncCustomFieldSameName =
                "Unable to sync a custom field for a project(s): {0} - Field Name must be unique.";
            public const string UnableToHardDeletePerson =
                "Unable to delete the user. The user is either a multi-department user or belongs to another department.";

        }

        /// <summary>
        /// Messages for the DormeLin, which authenticates with a token instead of user
        /// credentials.
        /// </summary>
        public static class JiraCloud
        {
            /// <summary>
            /// Shorter than the EvsaRio text of the same name: a single plain sentence with no HTML
            /// list.
            /// </summary>
            public const string JiraRestNotFoundOrNoPlugin = "Unable to access the JIRA REST API. The specified URL is invalid.";

            public const string Unauthorized = "Unable to access the JIRA REST API using the current token.";

            public const string UnknownErrorFormatted = "JIRA service error: '{0}'.";

            public const string UnknownWebErrorFormatted =
                "Unable to connect to the JIRA REST API. {0}. Additional info: {1}.";

            public const string Forbidden =
                "You have no permission to access the JIRA REST API. Your account may be locked out, or the specified user credentials are invalid for this JIRA instance.";

            /// <summary>
            /// Parallel to NoWebHookUrl and WebHookUrlInvalid in EvsaRio, naming the
            /// JiraCloudAddOnURL setting instead.
            /// </summary>
            public const string NoJiraCloudAddOnUrl = "JiraCloudAddOnURL was not found in the registry.";

            public const string JiraCloudAddOnUrlInvalid = "JiraCloudAddOnURL has an invalid format.";

            public const string NoJiraCloudAddOnUrlService =
                "Unable to find the Cloud AddOn service at the specified address.";
        }

        /// <summary>
        /// Filter parse and expression errors; in most of them, {0} is the position in the filter
        /// string. When string.Format runs, doubled braces {{ and }} become single literal braces.
        /// </summary>
        public static class QueryLanguage
        {
            public const string SyntaxError = "A syntax error in the filter at {0}.";
            /// <summary>
            /// Holds the same text as SyntaxError; the two are separate constants.
            /// </summary>
            public const string SyntaxErrorOffset = "A syntax error in the filter at {0}.";
            public const string FieldMustBeBeforeIn = "A syntax error in the filter at {0}: There is no field name before the \"in\" operator. ";
            public const string FieldMustBeBeforeIs = "A syntax error in the filter at {0}: There is no field name before the \"is\" operator.";
            /// <summary>
            /// After formatting, {{'aaa', 'bbb'}} appears as {'aaa', 'bbb'}. Used without
            /// string.Format, the doubled braces would show as they are.
            /// </summary>
            public const string ArrayMustBeAfterIn = "A syntax error in the filter at {0}: There is no array after the \"in\" operator or the array syntax is incorrect (arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}).";
            public const string EmptyKeywordMustBeAfterIs = "A syntax error in the filter at {0}: The \"empty\" keyword must be specified after the \"is\" operator.";
            public const string InMustBeBeforeArray = "A syntax error in the filter at {0}: There is no \"in\" operator before the array. Arrays can be used with \"in\" only.";
            /// <summary>
            /// After formatting, '}}' appears as '}' and {0} as the position.
            /// </summary>
            public const string ArrayNotFinished = "A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.";
            public const string WrongArrayDefinition = "A syntax error in the filter at {0}: Wrong array definition. Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.";
            public const string ArrayElementsSameType = "An error in the filter expression at {0}: Array elements have different types. They must be of the same type.";
            public const string WrongElementTypeInArray = "An error in the filter expression at {0}: The item type is not compatible with the field type.";
            public const string ArrayElementsMustBeSeparatedByComma = "A syntax error in the filter at {0}: Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.";
            public const string WrongBracketsCount = "A syntax error in the filter at {0}: The number of opening and closing parentheses is not the same.";
            /// <summary>
            /// The arguments run in reverse: {0} is the field name and {1} the position.
            /// string.Format(text, "Status", 12) gives "An error in the filter expression at 12:
            /// The field name 'Status' is unknown."
            /// </summary>
            public const string UnknownField = "An error in the filter expression at {1}: The field name '{0}' is unknown.";
            public const string ArrayOnlyWithIn = "A syntax error in the filter at {0}: There is no \"in\" operator before the array. Arrays can be used with \"in\" only.";
            public const string UnknownError = "An error in the filter expression at {0}.";
            /// <summary>
            /// The arguments go field, value, operator, position, while the text names the operator
            /// before the value. string.Format(text, "Priority", "3", "&gt;", 20) gives "...for the
            /// field 'Priority', operator '&gt;' and value '3'. The position in the filter string:
            /// 20."
            /// </summary>
            public const string WrongOperation = "Unable to create an expression for the field '{0}', operator '{2}' and value '{1}'. The position in the filter string: {3}.";
        }

        /// <summary>
        /// Mail-sending messages; only CannotSendEmail carries a bracketed tag.
        /// </summary>
        public static class SendEmail
        {
            public const string EmailFromNotSpecified = "The EmailFrom value is not specified.";
            public const string WrongRecipientsFormat = "Wrong format of recipients' email addresses. Multiple email addresses must be separated by semicolons (;).";
            public const string CannotSendEmail = "[CannotSendEmail]The email cannot be sent. Check whether the mail server is available.";
        }

        /// <summary>
        /// Messages for test runs, run items, field mappings and test runner sign-in.
        /// </summary>
        public static class TestRunner
        {
            /// <summary>
            /// {0} is the run item and {1} the project.
            /// </summary>
            public const string TestRunItemNotFound = "The test run item '{0}' was not found in the project '{1}'.";
            public const string InvalidEntityCode = "Invalid entity code. Allowed entity codes: {0}.";
            /// <summary>
            /// {0} and {1} are the two mapped sides, shown joined by &lt;-&gt;.
            /// </summary>
            public const string MappingWasNotFound = "The '{0}'<->'{1}' mapping was not found in the database.";
            /// <summary>
            /// {0} is the field type and {1} and {2} the field pair, so the type comes first in the
            /// arguments although it comes last in the text.
            /// </summary>
            public const string UnknownFieldType = "An unknown field type is specified for the fields '{1}'<->'{2}': '{0}'.";
            public const string ProjectWasNotFound = "A project with the ID {0} was not found, or you have no access to it.";
            public const string LinkAlreadyExists = "This link already exists in the database.";
            public const string RunIsNotFound = "The test run was not found.";
            public const string StepsWereFailedOrBlocked = "Unable to set the test status to \"Passed\", because some steps failed or were blocked.";
            public const string NoValidFields = "Unable to save the fields. No valid fields were found.";
            public const string PasswordIsEmpty = "The Password field must contain a value.";
            public const string LoginIsEmpty = "The Login field must contain a value.";
            public const string NotAuthenticatedRequest = "The request is not authenticated.";
            public const string ConnectNotFound = "The connection was not found.";
            public const string InvalidDeptId = "Invalid DeptId.";
            /// <summary>
            /// This and the next three texts take no placeholder, so they do not name the run
            /// concerned.
            /// </summary>
            public const string RunItemRunCompleted =
                "Unable to update the test run item. The test run has already completed and cannot be edited";
            public const string TestRunCompleted =
                "Unable to update the test run. The test run has already completed and cannot be edited";
            public const string UnableToUpdateTestRunNoTestSet =
                "Unable to update the test run. The test run has no test set associated with it";
            public const string NoRunItems =
                "The test run has no run items";
            public const string InvalidRunStatus =
                "Unable to update the test run status. The provided status is invalid";
            public const string ActionWithoutAskUnknownAction = "Unknown action";
            public const string FileNotFound = "The file '{0}' was not found";
            public const string NoActiveItemsInTestSet = "Unable to create a test run, since no active test is specified.";
            public const string CallToTestCyclicDependencyFound =
                "Unable to create a test run, because cyclic dependency was found in Call To Test calls.";
            public const string CallToTestMaxDepthReached =
                "Unable to create a test run, because the maximum depth of Call To Test calls has been reached.";
            /// <summary>
            /// {0} is the test number shown after #, {1} the test name and {2} the missing field.
            /// With 7, "Login" and "Browser" it reads "In test #7 ('Login'), the 'Browser' field is
            /// required but was missing, please try again."
            /// </summary>
            public const string CustomFieldIsRequiredButMissed =
                "In test #{0} ('{1}'), the '{2}' field is required but was missing, please try again.";
        }
    }
}
