/*
 * Maps each row of the dbo.View_Integrations view through ServiceStack OrmLite into an object
 * keyed by a Guid Id. The properties from IntegrationType onward are marked NotUpdatableField,
 * while Title through ExternalURL are not.
 */
#region

using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_Integrations")]
    public class ViewIntegration : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
    {
        /// <summary>
        /// Alias("Id") names the same column the property name already gives, and the Guid key
        /// makes this the only type shown using IHasId&lt;Guid&gt;.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("Id")]
        [NotUpdatableField]
        public Guid Id { get; set; }

        public string Title { get; set; }

        [Required]
        public Guid TypeId { get; set; }

        /// <summary>
        /// DeptId and UserId are nullable ints, so a row may have neither.
        /// </summary>
        public int? DeptId { get; set; }

        public int? UserId { get; set; }

        /// <summary>
        /// IsActive, IsPrivate and IsSaaS are required bools, unlike the string flags in the
        /// gallery and grid views.
        /// </summary>
        [Required]
        public bool IsActive { get; set; }

        public string URL { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Settings { get; set; }

        public string ExternalURL { get; set; }

        [Required]
        [NotUpdatableField]
        public string IntegrationType { get; set; }

        [NotUpdatableField]
        public string Description { get; set; }

        [Required]
        [NotUpdatableField]
        public bool IsPrivate { get; set; }

        [Required]
        [NotUpdatableField]
        public bool IsSaaS { get; set; }

        [NotUpdatableField]
        public string ServiceURL { get; set; }

        [NotUpdatableField]
        public string IntegrationSettings { get; set; }
    }
}
