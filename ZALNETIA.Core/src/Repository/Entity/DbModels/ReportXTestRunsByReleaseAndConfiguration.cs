/*
 * Maps each row of dbo.ReportX_TestRunsByReleaseAndConfiguration to an object through ServiceStack
 * OrmLite. Unlike the other report models it has an Id primary key and implements IHasId<Int32>
 * and IIdentifiableEntity<Int32>, so code written against those interfaces can read its Id.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using System;
using System.ComponentModel.DataAnnotations;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo"), Alias("ReportX_TestRunsByReleaseAndConfiguration")]
    public class ReportXTestRunsByReleaseAndConfiguration : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32> {
        /// <summary>
        /// Id has PrimaryKey but no AutoIncrement, unlike the Table models, so OrmLite does not
        /// treat it as generated and the value set on the object is used as the key.
        /// </summary>
        [Alias("Id"), PrimaryKey(), NotUpdatableField(), Required()]
        public Int32 Id { get; set; }
        public string ProjName { get; set; }
        /// <summary>
        /// ProjId is nullable and ProjName is optional here, whereas the other report models that
        /// carry them make both Required.
        /// </summary>
        [DoNotCopyToRecordset]
        public Nullable<Int32> ProjId { get; set; }
        public Nullable<Int32> ReleaseId { get; set; }
        [Required()]
        public string ReleaseName { get; set; }
        public string IsReleaseActive { get; set; }
        public Nullable<Int32> ConfigurationId { get; set; }
        [Required()]
        public string ConfigurationName { get; set; }
        public Nullable<Int32> TestSetId { get; set; }
        public string TestSetName { get; set; }
        public Nullable<Int32> TestId { get; set; }
        public string TestName { get; set; }
        [Required()]
        public string StatusCode { get; set; }
        public Nullable<DateTime> DateRun { get; set; }
        public string RunByUserName { get; set; }
        public string RunTimeFormated { get; set; }
        /// <summary>
        /// SeqNum, TestRunId, RunByHostId and TestHost are Required here but nullable or optional
        /// in ReportTestRunsByReleaseAndTestSet.
        /// </summary>
        [Required()]
        public Int32 SeqNum { get; set; }
        [Required()]
        public Int32 TestRunId { get; set; }
        [Required()]
        public Int32 RunByHostId { get; set; }
        [Required()]
        public string TestHost { get; set; }
        [Required()]
        public string ReleaseNameWithFolder { get; set; }
    }
}
