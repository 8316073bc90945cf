/*
 * Maps dbo.EmailURLs, a list of URLs keyed by a database-generated EmailURLId.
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
    [Alias("EmailURLs")]
    public partial class TableEmailURL : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailURLId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// EmailTemplateId is nullable, so a URL row need not belong to any template. URL itself is
        /// also optional.
        /// </summary>
        public int? EmailTemplateId { get; set; }
        public string URL { get; set; }
    }
}
