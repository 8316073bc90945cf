/*
 * Maps dbo.ExploratoryTestSteps, one step of an exploratory test with its instructions, expected
 * and actual results and status code, keyed by a database-generated Id.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("ExploratoryTestSteps")]
    public partial class TableExploratoryTestStep : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("Id")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int TestId { get; set; }
        /// <summary>
        /// Seq orders the steps within a test. IsStoppedOnFail is a real bool, unlike the text
        /// flags on other tables here.
        /// </summary>
        [Required]
        public int Seq { get; set; }
        [Required]
        public bool IsStoppedOnFail { get; set; }
        [Required]
        public string StatusCode { get; set; }
        public string Step { get; set; }
        public string ExpectedResult { get; set; }
        public string ActualResult { get; set; }
        public int? FormatVersion { get; set; }
    }
}
