using ZALNETIA.Common.Contracts;
using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity for Release Stats
    /// </summary>
    public class ReleaseStat : IEntity, IIdentifiableEntity<int>
    {
        /// <summary>gets/sets Auto Number PK</summary>
        public int Id { get; set; }

        /// <summary>gets/sets Phases sum Estimated hrs</summary>
        public decimal? PPT_EstHrs { get; set; }

        /// <summary>gets/sets Phases sum Actual hrs</summary>
        public decimal? PPT_ActHrs { get; set; }

        /// <summary>gets/sets Phases sum Estimated hrs remaining</summary>
        public decimal? PPT_EstHrsRemaining { get; set; }

        /// <summary>gets/sets Phases earliest estimated start</summary>
        public DateTime? PPT_EstStart { get; set; }

        /// <summary>gets/sets Phases latest estimated finish</summary>
        public DateTime? PPT_EstFinish { get; set; }

        /// <summary>gets/sets Phases earliest actual start</summary>
        public DateTime? PPT_ActStart { get; set; }

        /// <summary>gets/sets Phases latest actual finish</summary>
        public DateTime? PPT_ActFinish { get; set; }


        /// <summary>gets/sets Quick Tasks (status not in complete) sum Estimated hrs</summary>
        public decimal? QT_EstHrs { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) sum Actual hrs</summary>
        public decimal? QT_ActHrs { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) sum Estimated hrs remaining</summary>
        public decimal? QT_EstHrsRemaining { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) earliest estimated start</summary>
        public DateTime? QT_EstStart { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) latest estimated finish</summary>
        public DateTime? QT_EstFinish { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) earliest actual start</summary>
        public DateTime? QT_ActStart { get; set; }

        /// <summary>gets/sets Quick Tasks (status not in complete) latest actual finish</summary>
        public DateTime? QT_ActFinish { get; set; }


        /// <summary>gets/sets Defects (status not in complete) sum Estimated hrs</summary>
        public decimal? D_EstHrs { get; set; }

        /// <summary>gets/sets Defects (status not in complete) sum Actual hrs</summary>
        public decimal? D_ActHrs { get; set; }

        /// <summary>gets/sets Defects (status not in complete) sum Estimated hrs remaining</summary>
        public decimal? D_EstHrsRemaining { get; set; }

        /// <summary>gets/sets Defects (status not in complete) earliest estimated start</summary>
        public DateTime? D_EstStart { get; set; }

        /// <summary>gets/sets Defects (status not in complete) latest estimated finish</summary>
        public DateTime? D_EstFinish { get; set; }

        /// <summary>gets/sets Defects (status not in complete) earliest actual start</summary>
        public DateTime? D_ActStart { get; set; }

        /// <summary>gets/sets Defects (status not in complete) latest actual finish</summary>
        public DateTime? D_ActFinish { get; set; }


        /// <summary>gets/sets Requirements (status not in complete) sum Estimated hrs</summary>
        public decimal? FS_EstHrs { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) sum Actual hrs</summary>
        public decimal? FS_ActHrs { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) sum Estimated hrs remaining</summary>
        public decimal? FS_EstHrsRemaining { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) earliest estimated start</summary>
        public DateTime? FS_EstStart { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) latest estimated finish</summary>
        public DateTime? FS_EstFinish { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) earliest actual start</summary>
        public DateTime? FS_ActStart { get; set; }

        /// <summary>gets/sets Requirements (status not in complete) latest actual finish</summary>
        public DateTime? FS_ActFinish { get; set; }


        /// <summary>gets/sets Test Cases (status not in complete) sum Estimated hrs</summary>
        public decimal? TC_EstHrs { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) sum Actual hrs</summary>
        public decimal? TC_ActHrs { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) sum Estimated hrs remaining</summary>
        public decimal? TC_EstHrsRemaining { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) earliest estimated start</summary>
        public DateTime? TC_EstStart { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) latest estimated finish</summary>
        public DateTime? TC_EstFinish { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) earliest actual start</summary>
        public DateTime? TC_ActStart { get; set; }

        /// <summary>gets/sets Test Cases (status not in complete) latest actual finish</summary>
        public DateTime? TC_ActFinish { get; set; }

        /// <summary>gets/sets NbrProjectPlans</summary>
        public int? NbrProjectPlans { get; set; }

        /// <summary>gets/sets NbrProjectPlanTasks</summary>
        public int? NbrProjectPlanTasks { get; set; }

        /// <summary>gets/sets NbrQuickTasks</summary>
        public int? NbrQuickTasks { get; set; }

        /// <summary>gets/sets NbrRequirements</summary>
        public int? NbrRequirements { get; set; }

        /// <summary>gets/sets NbrTestSets</summary>
        public int? NbrTestSets { get; set; }

        /// <summary>gets/sets NbrTests</summary>
        public int? NbrTests { get; set; }

        /// <summary>gets/sets NbrTestCases</summary>
        public int? NbrTestCases { get; set; }

        /// <summary>gets/sets NbrDefects</summary>
        public int? NbrDefects { get; set; }

        /// <summary>gets/sets NbrIterations; i.e. distinct test run names</summary>
        public int? NbrIterations { get; set; }

        /// <summary>gets/sets NbrBuilds; i.e. distinct test run build names</summary>
        public int? NbrBuilds { get; set; }

        /// <summary>gets/sets NbrLinkedTests, i.e. number of linked tests</summary>
        public int? NbrLinkedTests { get; set; }
    }
}
