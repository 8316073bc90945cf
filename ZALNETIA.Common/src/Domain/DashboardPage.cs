/*
 * Describes one dashboard page record. It holds its identity, app code, department, project and
 * user, its name and caption, an optional sort order, and active and public flags. It also records
 * creation and update times with the ids of the users behind them. It implements the identity,
 * project and date-stamp contracts, so code written against those interfaces can handle it.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class DashboardPage : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateCreated,IHasUpdateUser,IHasDateUpdated
    {
        public int Id { get; set; }

        public string AppCode { get; set; }

        public int DeptId { get; set; }
        public string DashboardPageName { get; set; }

        public string DashboardPageCaption { get; set; }
        /// <summary>
        /// Nullable, so a page can be stored with no sort position at all.
        /// </summary>
        public int? SortOrder { get; set; }

        public DateTime DateCreated { get; set; }

        public int CreateUserId { get; set; }
        public DateTime DateUpdated { get; set; }

        public int UpdateUserId { get; set; }
        public string UserName { get; set; }

        public bool IsActive { get; set; }

        public bool IsPublic { get; set; }
		
		/// <summary>
        /// Project ID
        /// </summary>
        public int ProjectId { get; set; }
        public string SecurityEntity { get; set; }
  
        public int UserId { get; set; }
       

    }
}
