/*
 * Carries a ValidationType string with a Code, two description strings, two grouping strings,
 * SortOrder and flags, scoped by AppCode and ProjectId, plus update stamps. The string constants
 * are mirrored one by one in the ValidationType class. Nothing here ties the ValidationType
 * property to them.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class Validation : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IAppCodeSpecificEntity
    {
        /// <summary>
        /// Each constant's value matches its member name exactly, except the two FE entries below.
        /// </summary>
        public const string TestCaseStatus = "TestCaseStatus";

        public const string FunctionalSpecStatus = "FunctionalSpecStatus";

        public const string BugStatus = "BugStatus";

        public const string TimeZone = "TimeZone";

        public const string BugSeverity = "BugSeverity";

        public const string BugPriority = "BugPriority";

        public const string SoftwareVersion = "SoftwareVersion";

        public const string BugHowFound = "BugHowFound";

        public const string BugIssue = "BugIssue";

        public const string BugResolution = "BugResolution";

        public const string TaskPriority = "TaskPriority";

        public const string TaskStatus = "TaskStatus";

        /// <summary>
        /// The value uses upper-case FE while the member reads Fe, so a case-sensitive comparison
        /// against "FeFileFormat" would not match.
        /// </summary>
        public const string FeFileFormat = "FEFileFormat";

        public const string FeStatus = "FEStatus";

        public const string BugOrigin = "BugOrigin";

        public const string BugType = "BugType";

        public const string ContactStatus = "ContactStatus";

        public const string ContactType = "ContactType";

        public const string ProjectPlanTaskPriority = "ProjectPlanTaskPriority";

        public const string ProjPlanStatus = "ProjPlanStatus";

        public const string TestSetPriority = "TestSetPriority";

        public const string TestSetStatus = "TestSetStatus";

        public const string TestPriority = "TestPriority";

        public const string TestStatus = "TestStatus";

        public const string TestTestType = "TestTestType";

        public const string TestExecutionType = "TestExecutionType";

        public const string TestSetExecutionType = "TestSetExecutionType";

        public const string ReleaseStatus = "ReleaseStatus";

        public const string TestRunStatus = "TestRunStatus";

        public const string TestRunItemStatus = "TestRunItemStatus";

        public const string TestRunResultStatus = "TestRunResultStatus";

        public int Id { get; set; }

        public string AppCode { get; set; }

        public int ProjectId { get; set; }

        /// <summary>
        /// A free string: any value, null included, is accepted.
        /// </summary>
        public string ValidationType { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string Grouping1 { get; set; }

        public string Grouping2 { get; set; }

        /// <summary>
        /// SortOrder has no range check, and nothing here breaks ties between equal values.
        /// </summary>
        public int SortOrder { get; set; }

        public bool IsActive { get; set; }

        public int UpdateUserId { get; set; }

        public string UserName { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// IsNonStandard and Description2 are independent of IsActive and Description; no member
        /// copies or derives one from the other.
        /// </summary>
        public bool IsNonStandard { get; set; }

        public string Description2 { get; set; }
    }
}
