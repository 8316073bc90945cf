/*
 * Shared English error texts that validators attach through WithMessage; the host post and patch
 * validators take their host name, configuration, OS and agent-version messages from here. Each
 * validator reads a field's value when its constructor builds its rules, so an edit here changes
 * every rule built afterwards that uses that field.
 */
namespace AlmeVia.AutomationService.Validation.Common.Base
{
    public static class MessagesForValidators
    {
        public static string DescriptionFieldMessage = "The Description field must not be empty";

        /// <summary>
        /// Paired with the patch check v.Length &lt; 101: a 100-character HostName passes, while a
        /// 101-character one fails with this text.
        /// </summary>
        public static string HostNameLength101FieldMessage =
            @"The value specified in the HostName field must be no longer than 100 characters";

        /// <summary>
        /// Same pattern for HostConfiguration with the bound 4001, so 4000 characters is the
        /// longest accepted value.
        /// </summary>
        public static string HostConfigurationLength4001FieldMessage =
            @"The value specified in the HostConfiguration field must be no longer than 4000 characters";

        /// <summary>
        /// Used by the post validator, where HostName is required; null, empty or whitespace-only
        /// names fail with this same text as over-long ones.
        /// </summary>
        public static string HostNameFieldMessage =
            "The HostName field must not be empty, and the specified value must be no longer than 100 characters";

        public static string HostConfigurationFieldMessage =
            @"The HostConfiguration field must not be empty, and the specified value must be no longer than 4000 characters";


        public static string OsFieldMessage =
            @"The OS field must not be empty, and the specified value must be no longer than 100 characters";


        /// <summary>
        /// Used by the post validator, where a blank AgentVersion is allowed and only values longer
        /// than 15 characters fail.
        /// </summary>
        public static string AgentVersionFieldMessage =
            @"The value specified in the AgentVersion field must be no longer than 15 characters";

        public static string DateFinishedFieldMessage =
            "The value specified in the DateFinished field must be greater than the value specified in the DateStarted field";

        /// <summary>
        /// Ends at 'Valid statuses:' with no list after it; as written, the text names no statuses
        /// itself.
        /// </summary>
        public static string RunItemStatusFieldMessage =
            @"The RunItem status specified in the Status field is invalid. Valid statuses:";

        public static string RunResultStatusFieldMessage =
            @"The RunResult status specified in the Status field is invalid. Valid statuses:";

        public static string CustomFieldMessage =
            @"Invalid custom field";

        public static string TitleFieldMessage = "The Title field must not be empty";

        public static string StatusFieldMessage = "The Status field must not be empty";

        /// <summary>
        /// Composite-format text with a {0} placeholder: string.Format(InvalidEntityCodeMessage,
        /// "X1") gives Invalid entity code 'X1'.
        /// </summary>
        public static string InvalidEntityCodeMessage = "Invalid entity code '{0}'";

        public static string FolderNameFieldMessage = "The FolderName field must not be empty";

        public static string EntityCodeFieldMessage = "The EntityCode field must not be empty";

        public static string LinkedEntityCodeFieldMessage = "The LinkedEntityCode field must not be empty";


        public static string TitleFieldLength256Message =
            @"The value specified in the Title field must be no longer than 255 characters";

        public static string StatusFieldLengthMessage =
            @"The value specified in the Status field must be no longer than 100 characters";

        public static string ExecutionTypeFieldLengthMessage =
            @"The value specified in the ExecutionType field must be no longer than 100 characters";

        public static string PriorityFieldLengthMessage =
            @"The value specified in the Priority field must be no longer than 100 characters";

        public static string TestTypeFieldLengthMessage =
            @"The value specified in the TestType field must be no longer than 100 characters";


        public static string StatusCodeFieldMessage = "The StatusCode field must not be empty";

        public static string ReleaseTypeFieldMessage = "The ReleaseType field must not be empty";

        public static string InvalidReleaseTypeFieldMessage = "Invalid release type";

        public static string EmailFieldMessage = "The Email field must not be empty";

        public static string InvalidEmailFieldMessage = "An invalid email address is specified in the Email field";

        /// <summary>
        /// Stated as a 1-255 range, so the one text covers both an empty and an over-long Email.
        /// </summary>
        public static string EmailFieldLengthMessage =
            @"The value specified in the Email field must be 1-255 characters long";

        public static string FirstNameFieldMessage = "The FirstName field must not be empty";

        /// <summary>
        /// FirstName and LastName share the same 1-25 character range in their length messages.
        /// </summary>
        public static string FirstNameFieldLengthMessage =
            @"The value specified in the FirstName field must be 1-25 characters long";

        public static string LastNameFieldMessage = "The LastName field must not be empty";

        public static string LastNameFieldLengthMessage =
            @"The value specified in the LastName field must be 1-25 characters long";

        public static string ProjectAccessMessage = "You do not have access to the project";

        public static string EntityCodeFieldMessageForRequestMetadata = "Please specify Entity Code";

        public static string StepNameMessageForNewTestRunResult = "The StepName field must not be empty";
        /// <summary>
        /// Same text as StatusCodeFieldMessage but a separate field, so editing one leaves the
        /// other unchanged.
        /// </summary>
        public static string StatusCodeMessageForNewTestRunResult = "The StatusCode field must not be empty";
    }
}
