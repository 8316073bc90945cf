/*
 * Holds string constants naming requirement fields, so that callers refer to a column through a
 * member instead of a repeated literal.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.Requirement
{
    /// <summary>
    /// Column names of the requirements (FunctionalSpecs) table as used by workflow and project
    /// metadata; each value equals the member name.
    /// </summary>
    public static class FunctionalSpecTableFields
    {
        /// <summary>
        /// Because these are const fields, their values are compiled into every assembly that uses
        /// them. A changed value only takes effect in such an assembly after it is rebuilt.
        /// </summary>
        public const string ActFinish = "ActFinish";
        public const string ActHrs = "ActHrs";
        public const string ActStart = "ActStart";
        public const string AssignedToName = "AssignedToName";
        public const string AssigneeUserId = "AssigneeUserId";
        public const string Comments = "Comments";
        public const string Description = "Description";
        public const string EstFinish = "EstFinish";
        public const string EstHrs = "EstHrs";
        public const string EstHrsRemaining = "EstHrsRemaining";
        public const string EstStart = "EstStart";
        public const string FolderId = "FolderId";
        public const string Grouping = "Grouping";
        public const string Keywords = "Keywords";
        public const string OwnerName = "OwnerName";
        public const string OwnerUserId = "OwnerUserId";
        public const string PctComplete = "PctComplete";
        public const string SubGrouping = "SubGrouping";
    }
}
