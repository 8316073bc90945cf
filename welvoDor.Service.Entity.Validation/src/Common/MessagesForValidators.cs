namespace welvoDor.Service.Entity.Validation.Common
{
    /// <summary>
    /// Messages to be used with validators.
    /// </summary>
    public static class MessagesForValidators
    {
        /// <summary>
        /// Used when a ProjIds entry is zero or less.
        /// </summary>
        public const string ProjIdsMustBePositive = "Project IDs in the 'ProjIds' field must be greater than 0.";
        /// <summary>
        /// Used when ProjId is 0 and ProjIds has no entries.
        /// </summary>
        public const string ProjectFieldsEmpty = "At least one of the fields (ProjId or ProjIds) must be populated.";
    }
}
