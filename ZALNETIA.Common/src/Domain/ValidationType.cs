/*
 * Sealed holder that re-exposes every lookup-type constant of Validation under a separate class
 * name. It also adds TestFieldsNewVersion, which Validation does not define. All members are const
 * strings, so the class carries no state and is read only through its static names.
 */
using System;
using System.Threading.Tasks;

namespace ZALNETIA.Common.Domain
{
    public sealed class ValidationType
    {
        /// <summary>
        /// Each const is assigned from its Validation counterpart, so the two hold equal strings
        /// within one build. Const values are copied into compiled callers, so changing one in
        /// Validation needs a rebuild of every assembly that reads it here.
        /// </summary>
        public const string TestCaseStatus = Common.Domain.Validation.TestCaseStatus;
        public const string FunctionalSpecStatus = Common.Domain.Validation.FunctionalSpecStatus;
        public const string BugStatus = Common.Domain.Validation.BugStatus;
        public const string TimeZone = Common.Domain.Validation.TimeZone;
        public const string BugSeverity = Common.Domain.Validation.BugSeverity;
        public const string BugPriority = Common.Domain.Validation.BugPriority;
        public const string SoftwareVersion = Common.Domain.Validation.SoftwareVersion;
        public const string BugHowFound = Common.Domain.Validation.BugHowFound;
        public const string BugIssue = Common.Domain.Validation.BugIssue;
        public const string BugResolution = Common.Domain.Validation.BugResolution;
        public const string TaskPriority = Common.Domain.Validation.TaskPriority;
        public const string TaskStatus = Common.Domain.Validation.TaskStatus;
        /// <summary>
        /// These two carry the FEFileFormat and FEStatus spellings, whose casing differs from the
        /// member names.
        /// </summary>
        public const string FeFileFormat = Common.Domain.Validation.FeFileFormat;
        public const string FeStatus = Common.Domain.Validation.FeStatus;
        public const string BugOrigin = Common.Domain.Validation.BugOrigin;
        public const string BugType = Common.Domain.Validation.BugType;
        public const string ContactStatus = Common.Domain.Validation.ContactStatus;
        public const string ContactType = Common.Domain.Validation.ContactType;
        public const string ProjectPlanTaskPriority = Common.Domain.Validation.ProjectPlanTaskPriority;
        public const string ProjPlanStatus = Common.Domain.Validation.ProjPlanStatus;
        public const string TestSetPriority = Common.Domain.Validation.TestSetPriority;
        public const string TestSetStatus = Common.Domain.Validation.TestSetStatus;
        public const string TestPriority = Common.Domain.Validation.TestPriority;
        public const string TestStatus = Common.Domain.Validation.TestStatus;
        public const string TestTestType = Common.Domain.Validation.TestTestType;
        public const string TestExecutionType = Common.Domain.Validation.TestExecutionType;
        public const string TestSetExecutionType = Common.Domain.Validation.TestSetExecutionType;
        public const string ReleaseStatus = Common.Domain.Validation.ReleaseStatus;
        public const string TestRunStatus = Common.Domain.Validation.TestRunStatus;
        public const string TestRunItemStatus = Common.Domain.Validation.TestRunItemStatus;
        public const string TestRunResultStatus = Common.Domain.Validation.TestRunResultStatus;
        /// <summary>
        /// Only constant given its own literal rather than a Validation reference, and it has no
        /// counterpart there.
        /// </summary>
        public const string TestFieldsNewVersion = "TestFieldsNewVersion";
    }
}
