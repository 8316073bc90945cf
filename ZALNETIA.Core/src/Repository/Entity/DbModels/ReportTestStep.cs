/*
 * Maps each row of dbo.Report_TestSteps to an object through ServiceStack OrmLite, with property
 * names used as column names.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("Report_TestSteps")]
    public class ReportTestStep : IDbEntity {
        /// <summary>
        /// TestId and Seq are plain Int32 values, so both always hold a number on the object.
        /// </summary>
        [Required()]
        public Int32 TestId { get; set; }
        [Required()]
        public Int32 Seq { get; set; }
        [Required()]
        public string Title { get; set; }
        public string Step { get; set; }
        public string StepCriteria { get; set; }
        public string ExpectedResult { get; set; }
        /// <summary>
        /// LastActualResult and LastStatusCode are Required, while Step, StepCriteria and
        /// ExpectedResult may be null.
        /// </summary>
        [Required()]
        public string LastActualResult { get; set; }
        [Required()]
        public string LastStatusCode { get; set; }
    }
}
