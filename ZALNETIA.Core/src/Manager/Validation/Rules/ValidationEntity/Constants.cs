namespace ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity
{
    /// <summary>
    /// Messages of the lookup-list entry validator, worded like the other field validators.
    /// </summary>
    public static class Constants
    {
        public const string ValidationErrorRequired = "'{PropertyName}' is required but was missing, please try again.";

        public const string ValidationErrorLength = "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.";

        public const string ValidationErrorNonNegative = "'{PropertyName}' must be non-negative, please try again.";
    }
}
