/*
 * Constant message text for service errors, most of it composite-format templates filled by
 * string.Format. The placeholder numbers fix the order in which callers must pass arguments, and
 * some templates use their placeholders out of order in the text. ProjectSecurityProvider and
 * SecureRequestServiceBase use a few of these.
 */
namespace AlmeVia.Service
{
    /// <summary>
    /// Contains messages for error that is displayed in the application.
    /// </summary>
    public class ServiceErrorMessages
    {

        /// <summary>
        /// Used by ProjectSecurityProvider with the requested project id as {0}.
        /// </summary>
        public const string ProjectNotFound = "The project with the ID {0} was not found.";
        /// <summary>
        /// Has no placeholders. SecureRequestServiceBase passes it unformatted to
        /// AuthenticationException.
        /// </summary>
        public const string NotAuthenticatedRequest = "The request is not  authenticated.";
        public const string NoTestWithId = "No test with the ID {0} in the project with the ID {1}.";
        public const string AutomationForAgentNotFound = "No automation found for the agent {0}.";
        /// <summary>
        /// Takes three arguments in the order folder id, project id, entity code.
        /// </summary>
        public const string FolderNotExist = "The folder with the ID '{0}', projectId '{1}' and entityCode '{2}' does not exist.";
        public const string FolderWithIdNotExist = "The folder with the ID '{0}' does not exist.";
        /// <summary>
        /// The text shows the entity as {1} before the project id as {0}, so callers still pass the
        /// project id first.
        /// </summary>
        public const string FolderWithProjectIdAndEntityCodeNotExist = "No folder for the '{1}' entity in the project (project ID = '{0}').";
        public const string LinkAlreadyExists = "This link already exists in the database.";
        public const string ItemCannotBeLinkedToItself = "An item cannot be linked to itself.";
        public const string NoLinkInDb = "There is no such link in the database.";
        /// <summary>
        /// The release id is {1} and the project id is {0}, so the argument order is project id,
        /// then release id.
        /// </summary>
        public const string ReleaseNotExist = "The release with the ID '{1}' was not found in the project (projectID = '{0}').";
        public const string NotAllowedToUseThisMethod = "You are not allowed to use this method.";
        public const string GroupNotFound = "No group with the name '{0}' was found.";
        public const string ItemsArrayIsEmpty = "No test set items are specified. If you want to delete all the items, use the Delete method.";
        public const string NumberOfItemsNotTheSame = "The number of items received does not equal the number of items in the database, please try again.";
        public const string NotAllowedToClearTheirOwnSecuritygroups = "A user is not allowed to clear their own security groups.";
        public const string SecurityGroupsAreInvalid = "One or more security groups you specified are invalid or were not found.";
        public const string ProjectsNotBelongToDepartment = "One or more projects do not belong to this department, or you are not allowed to access them.";
        public const string ChangesForUsersAllowedOnlyInPrimaryDepartment = "Changes to user accounts can be made in the primary department only.";
        public const string UserNotExist = "The user '{0}' does not exist.";
        public const string NotAllowedToRemoveYourOwnSecurityAdminPriviledge = "You are not allowed to remove your own SecurityAdmin privilege.";
        /// <summary>
        /// {0} is the rejected extension and {1} the list of allowed extensions. The
        /// forbidden-extension message below uses the same order.
        /// </summary>
        public const string IllegalFileExtension = "Invalid file extension: '{0}'. Allowed extensions: '{1}'.";
        public const string ForbiddenFileExtension = "Invalid file extension: '{0}'. Forbidden extensions: '{1}'.";
        public const string TestSetItemNotFound = "The test set item with sequence number '{0}' was not found.";
        public const string FileFieldIsEmpty = "The File field is empty.";
        /// <summary>
        /// Used by ProjectSecurityProvider with the department id from the request.
        /// </summary>
        public const string DepartmentNotFound = "The department with the ID {0} was not found.";
        public const string UserNotBelongToDepartment = "The user does not belong to the department with the ID {0}.";
        /// <summary>
        /// The method name is {0} and the type name is {1}.
        /// </summary>
        public const string MethodNotFoundInTheType = "The '{0}' method was not found in the '{1}' type";
        /// <summary>
        /// Takes the user id first, then the department id.
        /// </summary>
        public const string UserIdNotBelongToDepartment = "The user with ID '{0}' does not belong to the department with ID '{1}'.";
        public const string ActualResultIsRequired = "There are some Test Run Results with empty Actual Result.";

    }
}
