/*
 * Holds the message texts for exceptions raised by the service layer; texts with {0} or {1} are
 * format strings filled with string.Format, as ContextProvider does with a project id.
 */
namespace welvoDor.Service
{
    public class ErrorMessages
    {
        /// <summary>
        /// {0} receives the project id that the project repository did not find.
        /// </summary>
        public const string ProjectNotFound = "No project with the ID {0} was found.";
        public const string ContextAllowedProjectsNotNull = "The AllowedProjects field must contain a value.";
        /// <summary>
        /// {0} receives the requested project id when it is absent from the user's allowed
        /// projects.
        /// </summary>
        public const string NoAccessToProject = "You do not have access to the project '{0}'.";
        public const string InvalidUser = "Authentication data is invalid. Please try again ...";
        public const string PageSizeMustBeBetween = "PageSize must be between 1 and {0}";
        public const string PageNumberMustBePositive = "PageNumber must be greater than 0";
        public const string SortingVeryLong = "The Parameter Sorting value is too long";
        public const string ConditionVeryLong = "The Parameter Condition value is too long";
        public const string InvalidCondition = "Invalid parameter condition";
        public const string FieldNameMustNotBeEmpty = "The field name must not be empty";
        public const string InvalidFieldName = "The field name '{0}' in Condition is invalid";
        public const string ConditionDeserializationError = "An error occurred during deserialization of the parameter condition";
        public const string EntityCodeError = "Invalid entity code";
        public const string InvalidFormName = "Invalid form name";
        /// <summary>
        /// AuditService raises this when the Where text of an audit query contains a rejected
        /// keyword, a semicolon or a digit-x-hex sequence; the OrderBy message below covers the
        /// same checks for sorting text.
        /// </summary>
        public const string SQLInjectionInWhere = "Possible SQL Injection (Where)";
        public const string SQLInjectionInOrderBy = "Possible SQL Injection (OrderBy)";
        public const string InvalidEmail = "Some required data is missing";
        public const string LookUpValueContainsInvalidCharacter = "The names of the values specified in choice lists must contain alphanumeric characters only, and cannot include \\, >, <, \" or extended characters.";
        public const string NoAllowedProjects = "You do not have access to this application. Please contact your security administrator. The email address you used to access this application was {0}.";
        public const string ValueRequired = "'Value' is required but is missing, please try again.";
        /// <summary>
        /// {0} and {1} take a project id and a department id, in that order.
        /// </summary>
        public const string InvalidDepartment = "The project with the ID {0} does not belong to the department with the ID {1}.";
    }
}
