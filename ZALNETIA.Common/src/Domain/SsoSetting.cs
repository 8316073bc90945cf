/*
 * Holds one department's single sign-on configuration: the domain, entity id, certificate, sign-on
 * and logout addresses, whether internal logon is allowed, and the defaults given to users created
 * on demand.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class SsoSetting:IEntity,IIdentifiableEntity<int>,IHasDateCreated,IHasDateUpdated,IHasUpdateUser,IDeptSpecificDomainEntity
    {
        public int Id { get; set; }
        public int DeptId { get; set; }
        public string Domain { get; set; }
        public string EntityId { get; set; }
        /// <summary>
        /// The certificate is kept as a plain string, and nothing in this class parses or validates
        /// it.
        /// </summary>
        public string X509Certificate { get; set; }
        public string SingleSignOnUrl { get; set; }
        public string SingleLogoutUrl { get; set; }
        public bool CreateUserOnDemand { get; set; }
        /// <summary>
        /// The default group and project ids are plain ints, so an unset value reads as 0, and
        /// IsEnabled reads as false unless set.
        /// </summary>
        public int DefaultSecurityGroupId { get; set; }
        public int DefaultProjectId { get; set; }
        public string DefaultTimeZone { get; set; }
        public bool AllowInternalLogon { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public int UpdateUserId { get; set; }
        public string UserName { get; set; }
        public bool IsEnabled { get; set; }
    }
}
