/*
 * Item types for the two security group responses: one privilege row per entity code, or one group
 * name.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.SecurityGroup
{
    
    public class ResponseSingleSecurityGroupPrivs : IResponseDto
    {
        public string EntityCode { get; set; }
        /// <summary>
        /// The four flags are independent booleans, one per operation.
        /// </summary>
        public bool CanRead { get; set; }
        public bool CanAdd { get; set; }
        public bool CanUpdate { get; set; }
        public bool CanDelete { get; set; }
    }

    public class ResponseSingleSecurityGroupName : IResponseDto
    {
        public string Name { get; set; }
    }
}
