/*
 * Public message texts for validators, grouped into regions by the area each heading names. Two
 * placeholder styles live side by side. Numbered ones such as {0} take positional arguments
 * through string.Format. Named ones such as {PropertyName} or {ComparisonValue} cannot go through
 * string.Format, which rejects a non-numeric placeholder with a FormatException, so they need a
 * formatter that substitutes by name. Each message must keep the style its caller fills. As public
 * const fields, the texts are compiled into any assembly that reads them, so a wording change
 * reaches that assembly only when it is rebuilt.
 */
namespace ZALNETIA.Core.Manager.Validation
{
    public static class ErrorMessages
    {
        /// <summary>
        /// Each Invalid...Code message takes one argument, the rejected value, shown inside
        /// parentheses and quotes: "X" yields "Invalid Issue Code ('X'), please try again."
        /// </summary>
        public const string InvalidFunctionalAreaCode = "Invalid Functional Area Code ('{0}'), please try again.";
        public const string InvalidHowFoundCode = "Invalid How Found Code ('{0}'), please try again.";
        public const string InvalidIssueCode = "Invalid Issue Code ('{0}'), please try again.";
        public const string InvalidModuleCode = "Invalid Module Code ('{0}'), please try again.";
        public const string InvalidPriorityCode = "Invalid Priority Code ('{0}'), please try again.";
        public const string InvalidResolutionCode = "Invalid Resolution Code ('{0}'), please try again.";
        public const string InvalidSeverityCode = "Invalid Severity Code ('{0}'), please try again.";
        public const string InvalidSoftwareVersionCode = "Invalid Software Version Code ('{0}'), please try again.";
        public const string InvalidStatusCode = "Invalid Status Code ('{0}'), please try again.";
        public const string InvalidGrouping = "Invalid Grouping ('{0}'), please try again.";
        public const string InvalidSubGrouping = "Invalid Sub Grouping ('{0}'), please try again.";

        /// <summary>
        /// Entity code goes in {0} and ID in {1}.
        /// </summary>
        public const string NoEntityWithEntityCodeAndId = "No entity with EntityCode {0} and ID {1}.";
        /// <summary>
        /// Same text as the BizLogic ErrorMessages constant of the same name; the two are
        /// independent, so rewording one does not change the other.
        /// </summary>
        public const string UnknownParentEntityId = "The parent entity ID should be known.";

        /// <summary>
        /// This and the five messages after it cover three cases for estimate and actual date
        /// pairs: finish given without start, finish before start and, for estimates, equal dates
        /// with 24 or more hours.
        /// </summary>
        public const string EstFinishIsEqualToEstStart = "If Estimate Finish equals Estimate Start, then Estimate Hours must be less than 24, please try again.";
        public const string FolderIdIsIncorrect = "The folder ID is an invalid value, please try again.";
        public const string EstFinishMustBeLaterThanEstStart = "Estimate Finish must be a later date than Estimate Start, please try again.";
        public const string EstFinishIsNotEmptyButEstStartIs = "The Estimate Finish value is specified, but the Estimate Start value is not specified, please try again.";
        public const string ActFinishMustBeLaterThanActStart = "Actual Finish must be a later date than Actual Start, please try again.";
        public const string ActFinishIsNotEmptyButActStartIs = "The Actual Finish value is specified, but the Actual Start value is not specified, please try again.";

        /// <summary>
        /// Named placeholders: with PropertyName Title, MaxLength 50 and TotalLength 62, the text
        /// reads "'Title' must be no longer than 50 characters. 62 characters were entered, please
        /// try again."
        /// </summary>
        public const string MaxLength = "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.";
        public const string MustBeGreaterOrEqual = "'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.";
        public const string NonNegative = "'{PropertyName}' must be non-negative, please try again.";
        /// <summary>
        /// No space precedes hrs, so a ComparisonValue of 24 renders as "up to 24hrs".
        /// </summary>
        public const string HoursMustBeUpTo = "'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.";
        public const string FieldRequired = "'{PropertyName}' is required but was missing, please try again.";

        public const string NoSecurityAuthorityToApproveOrReject = "You have no permissions to approve or reject items. Please choose a different status.";
        /// <summary>
        /// {0} receives the entity code.
        /// </summary>
        public const string CouldNotGetDynamicManager = "Failed to get DynamicManager for EntityCode '{0}'.";

        public const string FolderAlreadyExists = "A folder with the name '{0}' already exists.";

        #region ObjectAttachment

        public const string LinkAlreadyExists = "This link already exists in the database.";
        /// <summary>
        /// {0} is the file name, shown inside parentheses.
        /// </summary>
        public const string FileAttachmentAlreadyExists = "The file ({0}) already exists in your database.  Either choose another file, or rename this file before uploading it.";

        #endregion

        #region Incidents

        /// <summary>
        /// Uses the named PropertyName placeholder, like the general messages above, though it sits
        /// in its own region.
        /// </summary>
        public const string MustBeDepartmentUser = "'{PropertyName}' must correspond to some user from a department, please try again.";

        #endregion;

        #region Exitcriteria

        /// <summary>
        /// Same wording as the BizLogic constant of this name, and the parent-must-be-Release
        /// message below also matches its BizLogic twin; ParentReleaseDoesNotExists here differs
        /// from the BizLogic "No parent release." text.
        /// </summary>
        public const string InvalidReleaseTypeFieldMessage = "Invalid release type";
        public const string InvalidParentReleaseTypeFieldMessage = "Invalid parent release type";
        public const string IterationReleaseParentMustBeRelease = "The type of the parent release must be Release.";
        /// <summary>
        /// Taken together, the release messages describe a hierarchy: a Release has no parent, an
        /// Iteration sits under a Release, and a Build sits under a Release or an Iteration.
        /// </summary>
        public const string BuildReleaseParentMustBeReleaseOrIteration = "The type of the parent release must be Release or Iteration.";
        public const string ParentReleaseMustNotBeEmpty = "The Parent Item field must not be empty.";
        public const string ReleaseCannotHaveParent = "A release of the Release type cannot have a parent.";
        /// <summary>
        /// Named placeholder; the slash appears spaced inside parentheses as literal text.
        /// </summary>
        public const string PropertyCannotIncludeSlash = "'{PropertyName}' cannot include a slash ( / ).";
        /// <summary>
        /// The three uniqueness messages differ only in the scope they name: folder, release
        /// parent, or children of one parent.
        /// </summary>
        public const string TitleIsNotUniqueInFolder = "The release title should be unique in a folder.";
        public const string TitleIsNotUniqueInRelease = "The release title should be unique in the release parent.";
        public const string TitleIsNotUniqueByParent = "The release title should be unique among the children of the same parent.";
        public const string ParentReleaseDoesNotExists = "The specified parent release does not exist.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.SelenuimTest.SeleniumAutomatedTest

        public const string InvalidTestType = "Invalid test type: ('{0}'), please try again.";
        public const string InvalidExecutionType = "Invalid execution type: ('{0}'), please try again.";
        /// <summary>
        /// Identical to InformationMessages.TestIdInvalid but kept as a separate constant.
        /// </summary>
        public const string TestIdIsIncorrect = "TestId({0}) is invalid or the test does not exist.";
        public const string TestAutomationAlreadyExists = "The test agent '{0}' has already been automated.";
        public const string InvalidTestAutomationReportType = "Invalid report type of test automation: ('{0}').";
        public const string InvalidTestAutomationAgent = "Invalid Test Automation Agent: ('{0}').";


        #endregion;

        #region ZALNETIA.Core.Manager.Validation.PlannerValidator

        public const string ReleaseTypeCanNotBeChanged = "The release type cannot be changed.";
        public const string CanNotDeleteRelease = "You cannot delete {0} because some items are linked to it.";
        /// <summary>
        /// Named placeholders From, To and Value; the quotes around Value are typographic
        /// characters, not ASCII apostrophes, so a search for '{Value}' with plain quotes will not
        /// find this text.
        /// </summary>
        public const string InclusiveBetween = "The value must be between {From} and {To}. You specified ‘{Value}’.";
        /// <summary>
        /// The 0 and 100 limits are fixed text here, not arguments.
        /// </summary>
        public const string PctCompleteValues = "The value specified in the % Complete field must be an integer between 0 and 100";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Executable

        public const string InvalidTestSetId = "Invalid test set ID ('{0}'), please try again.";
        public const string InvalidTestConfigId = "Invalid test configuration ID ('{0}'), please try again.";
        public const string InvalidReleaseId = "Invalid release ID ('{0}'), please try again.";
        /// <summary>
        /// Close in meaning to InformationMessages.UnableToUseTestHosts, but with lower-case
        /// wording and quoted parentheses around {0}.
        /// </summary>
        public const string InvalidHostId = "Unable to use the test hosts ('{0}'). The test hosts do not exist, or they do not belong to your department.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Schedule.SchedulePlanner

        public const string InvalidScheduleId = "Invalid schedule ID ('{0}'), please try again.";

        #endregion;

        #region TestConfigurations

        public const string ConfigurationNameIsNotUnique = "The configuration name must be unique. There is already such a configuration name in this project.";
        /// <summary>
        /// No placeholder; the configuration is not named in the text.
        /// </summary>
        public const string TestConfigurationIsUsedInTestRuns = "This test configuration cannot be deleted, since it ran in the past and deleting it will erase all the run history. To remove this test configuration from the view, uncheck the Is Active box on the Edit screen.";

        #endregion;

        #region TestStepResults

        /// <summary>
        /// States the same rule as the BizLogic ActualFinishIsEqualToActualStart text, worded for
        /// the Actual Hours value.
        /// </summary>
        public const string ActFinishIsEqualToActStart = "If the Actual Finish value equals the Actual Start value, then the Actual Hours value must be less than 24, please try again.";

        #endregion;

        #region Manual Test Runs

        public const string InvalidTestRunItemId = "Invalid test run item ID ('{0}'), please try again.";
        public const string TestRunItemIsCompleted = "Cannot update the completed test run item";

        #endregion;

        #region TestStepComments

        public const string InvalidTestStepId = "Invalid test step ID ('{0}'), please try again.";
        public const string InvalidTestRunId = "Invalid test run ID ('{0}'), please try again.";
        /// <summary>
        /// Item ID in {0}, run ID in {1}.
        /// </summary>
        public const string TestRunItemNotFoundInTestRun = "The test run item '{0}' was not found in the test run '{1}'.";
        /// <summary>
        /// These start and end date messages carry no placeholders and mirror the finish and start
        /// pairs above.
        /// </summary>
        public const string DateEndMustBeLaterThanDateBegin = "The end date must be later than the start date, please try again.";
        public const string DateEndIsNotEmptyButDateBeginIs = "The End Date value is specified, but the Start Date value is not specified, please try again.";
        #endregion;

        #region TestHosts

        public const string HostWithSpecifiedNameAlreadyExist = "A host with the name '{0}' already exists.";

        #endregion;

        #region departments

        public const string InvalidDeptId = "Invalid department ID ('{0}'), please try again.";
        /// <summary>
        /// Only {0} is a placeholder; the sample in parentheses is literal text.
        /// </summary>
        public const string InvalidSSN = "{0} must be a valid social security number (for example, 222-33-4444), please try again.";
        /// <summary>
        /// There is one placeholder, at the start; all the sample formats that follow are literal
        /// text.
        /// </summary>
        public const string InvalidPhoneFormat = "{0} must be in one of the following formats: 471-1111, 303-471-1111 or 1-303-471-1111. The phone number can also be followed by an extension: 471-1111 x123 or 303-471-1111 x123 or 1-303-471-1111 x123. Please try again.";

        #endregion;

        #region GetTestManagerInformationValidator

        public const string AgentNotBeEmpty = "The Agent field must not be empty.";

        #endregion;

        #region HostsDeleteValidator

        public const string HostIsRelatedToAnotherEntities = "You cannot delete the host, because it relates to another entity.";

        #endregion;

        #region ClosingObject

        public const string NoSecurityAuthorityToClose = "You have no permissions to close items. Please choose a different status.";
        public const string HaveNoAccessToFolder = "You have no access to the folder, so you cannot use this method with the FolderId parameter.";

        #endregion;

        #region ReleaseDelete

        /// <summary>
        /// {0} names the release that cannot be deleted; the children mentioned are not listed.
        /// </summary>
        public const string ReleaseHasTestRunsAssigned = "Unable to delete {0} because test runs are assigned to it or to one of its children.";

        #endregion;

        #region Entity template

        public const string SourceTestIdIsIncorrect = "SourceTestId({0}) is invalid or the test does not exist.";
        /// <summary>
        /// Takes three arguments in order: the field name, the figure shown in parentheses, then
        /// the allowed maximum.
        /// </summary>
        public const string IncorrectFieldValueLength = "The {0} field contains a too long value ({1}). The maximum allowed number of characters: {2}";
        public const string NumericFieldHasIncorrectValue = "The {0} field contains an invalid value: '{1}'. The value must be a number.";
        public const string CheckBoxFieldHasIncorrectValue = "The check box field {0} contains an incorrect value: '{1}'.";
        public const string DaysRunFieldHasIncorrectValue = "Incorrect value in the 'Run on' field: {0}.";

        #endregion;

        #region CallToTestValidator

        /// <summary>
        /// Same pattern as TestIdIsIncorrect and SourceTestIdIsIncorrect, with the ID in
        /// parentheses after the field name.
        /// </summary>
        public const string CallToTestIdIsIncorrect = "CallToTestId({0}) is invalid or the test does not exist.";

        #endregion;

        #region Edit and delete

        /// <summary>
        /// {0} is the kind of item and {1} its ID.
        /// </summary>
        public const string CanNotModifyNoteOrFile = "You cannot edit or delete the {0} with the ID {1} because it belongs to an another person.";

        #endregion;

        #region Task Type

        public const string InvalidTaskTypeCode = "Invalid Task Type Code ('{0}').";
        public const string InvalidShowTimeAs = "Invalid Show Time As value ('{0}').";

        #endregion;

        #region Test Parameters

        public const string IncorrectTestParamsLength = "The parameters string is too long.";
        /// <summary>
        /// Name goes in {0} and ID in {1}.
        /// </summary>
        public const string TestParamsNameMessage = "The '{0}' parameter name (the parameter ID is {1}) must not be empty and must contain only letters, numbers or underscores.";
        public const string TestParamsUniqueNameMessage = "Test parameters must have unique names.";

        #endregion;

        public const string FieldLocked = "The {0} field is locked.";

        /// <summary>
        /// The current status code goes in {0} and the requested one in {1}.
        /// </summary>
        public const string CanNotChangedStatus = "The StatusCode value '{0}' cannot be changed to '{1}'.";
        /// <summary>
        /// Two separate email-conflict texts exist, this one and EmailAlreadyTaken below, and each
        /// takes the address as its only argument.
        /// </summary>
        public const string UserWithEmailAlreadyExist = "A user with the email address '{0}' already exists.";

        public const string EmailAlreadyTaken = "The email address '{0}' is already used.";

        /// <summary>
        /// Takes three arguments: {0} is followed by a comma, then {1} and {2} are separated by a
        /// space, all inside the parentheses.
        /// </summary>
        public const string PersonIsAlreadySetup = "The specified user ({0}, {1} {2}) has already been added. See the list of inactive users if you cannot find the user.";
        public const string InvalidTimezone = "Invalid time zone: '{0}'.";

        #region Custom Fields

        /// <summary>
        /// Positional counterpart of MaxLength, with field name, limit and entered count in {0},
        /// {1} and {2}, and without the closing please-try-again clause.
        /// </summary>
        public const string CustomFieldMaxLength = "'{0}' must be no longer than {1} characters. {2} characters were entered";

        #endregion;

        #region Check attachment privelege

        public const string ImpossibleAttachFileToCallTestStep = "It is impossible to attach the file to the Call test step.";

        #endregion
        /// <summary>
        /// Requirement in {0}, project ID in {1}.
        /// </summary>
        public const string RequirementAlreadyExists = "The requirement '{0}' already exists in the project with the ID '{1}'";
        
        /// <summary>
        /// These two limit messages take no arguments, so the edition wording is fixed text.
        /// </summary>
        public const string MaxUsersCountInDept = "You have reached the maximum number of users allowed for this edition of QAComplete.";
        public const string MaxProjectsCountInDept = "You have reached the maximum number of projects allowed for this edition of QAComplete.";

        public const string InvalidEmail = "The specified email address is invalid. Please specify a valid email address.";

        #region CfsValidator

        /// <summary>
        /// In the C# literal, the doubled backslash and the escaped quote each produce one
        /// character, so the list users see is backslash, asterisk, bar, double quote, less-than
        /// and greater-than.
        /// </summary>
        public const string CustomFieldsNameContainsNotAllowSymbols = "A custom field name must include standard alpha-numeric characters only, it cannot include \\, *, |, \", <, > or extended characters.";
        /// <summary>
        /// {0} is the rejected type; the allowed types are spelled out in the text.
        /// </summary>
        public const string InvalidCustomFieldType = "Invalid field type ({0}). Must be Date, Look Up, Numeric, Phone, SSN, Text, or Yes / No.";
        public const string FieldNotesAlreadyExist = "You are attempting to create a field with the name 'Notes'. There is already a built-in field with this name. Please go back and rename or remove your field. The Notes/Latest Note field can be activated on the Setup tab, under System Configuration -> Screen Layouts for this entity.";
        public const string UseReservedName = "You are attempting to create a field called '{0}'. This name is reserved.";
        public const string FieldAlreadyExist = "A field with the name {0} already exists. Please enter another name for your custom field.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.CheckPasswordValidator

        /// <summary>
        /// {0} is the minimum length; for example, 8 gives "at least 8 characters".
        /// </summary>
        public const string InvalidPasswordLength = "A password must have at least {0} characters.";
        /// <summary>
        /// No placeholders; the three-of-four character-category rule is described only in text.
        /// </summary>
        public const string PasswordMustBeAlphanumeric = "A password must include at least one symbol from 3 of the following 4 categories: Latin upper-case letters (A..Z), Latin lower-case letters (a..z), digits (0..9), non-alphanumeric symbols ( _, !, +, - or other)";
        public const string CharacterNotAllowedInPassword = "The character {0} is not allowed in passwords.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Departments.SecurityEntityNotDuplicatedValidator

        /// <summary>
        /// {0} opens the sentence, so whatever it holds is shown first.
        /// </summary>
        public const string DuplicateSecurityEntitiesValidationType = "{0} is the name of an existing security entity.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Department.InvalidProjIdValidator 

        public const string InvalidProjId = "Invalid project ID ('{0}').";

        #endregion;

        #region Project contacts

        public const string DuplicateEmailForContact = "A user with this email ({0}) already exists in this project.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.CheckContext.CheckContextListTypeCodeMissingValidator

        public const string ContextListTypeCodeMissing = "ListTypeCode is missing in the request context.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Template

        /// <summary>
        /// Each duplicate-name message here and in the email alert and project regions quotes the
        /// name passed as {0}.
        /// </summary>
        public const string EmailTemplateAlreadyExists = "A template with the '{0}' name already exists.";

        #endregion;

        #region ZALNETIA.Core.Manager.Validation.TestConfiguration.CheckDuplicateValidator

        /// <summary>
        /// Unlike its neighbours, the value is a bare token rather than a sentence.
        /// </summary>
        public const string DuplicateConfigurationsValidationType = "DuplicateConfigurations";
        #endregion;

        #region ZALNETIA.Core.Manager.Validation.CheckDataUpdatable.SameFolderValidator

        public const string MoveToSameFolder = "Unable to move the entity to the folder. The entity is already in that folder.";
        #endregion;

        #region ZALNETIA.Core.Manager.Validation.CustomField

        public const string CustomFieldSameNumber = "A custom field with number '{0}' already exists, please choose another field number.";
        public const string CustomSqlInvalid = "An entered custom SQL is invalid and cannot be executed, please retry.";
        /// <summary>
        /// The 1-125 range is written into the text rather than passed as an argument, so it must
        /// be edited here if the accepted range changes.
        /// </summary>
        public const string ListCustomFieldInvalidNumber = "Invalid field number. The field number should be in the range of 1-125.";
        public const string ListCustomFieldAlreadyDefined = "The field with number '{0}' is already defined, please choose another number.";
        public const string InvalidFieldName = "Invalid Field ('{0}').";
        #endregion;

        #region ZALNETIA.Core.Manager.Validation.EmailAlert

        public const string EmailAlertAlreadyExists = "An email alert with the '{0}' name already exists.";
        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Project

        public const string ProjectAlreadyExists = "A project with the '{0}' name already exists.";
        /// <summary>
        /// No placeholder, unlike ProjectAlreadyExists just above.
        /// </summary>
        public const string LastProjectDelete = "It is not possible to delete the last project you have access to.";
        #endregion;

        #region CustomFieldNumberChangeNotAllowedForEntity

        /// <summary>
        /// {0} identifies the entity and sits at the end of the sentence.
        /// </summary>
        public const string CustomFieldNumberChangeNotAllowedForEntity = "A change of the custom field number is not allowed for entity {0}.";
        #endregion;

        #region ZALNETIA.Core.Manager.Validation.Sso.SsoSettingsInvalidCertificateValidator
        /// <summary>
        /// The three single-sign-on messages take no arguments; each is a complete pair of
        /// sentences.
        /// </summary>
        public const string SsoSettingsInvalidCertificate = "You have sent an invalid X.509 certificate. Make sure the certificate data you enter matches the data provided by the identity management service.";
        public const string SsoSettingsInvalidEntityId = "The value of the Identity provider issuer field must be a valid URL address. Make sure the issuer address you enter matches the one of your identity management service.";
        public const string SsoSettingsInvalidSingleSignOnUrl = "The value of the Single sign-on URL field must be a valid URL address. Make sure the URL you enter matches the one you gave to the identity management service.";
        #endregion;
    }
}
