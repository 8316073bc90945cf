/*
 * Ties a kind of record, given by EntityCode, within one project to an external id and a URL.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class SyncItem : IEntity, IProjectSpecificDomainEntity, IIdentifiableEntity<int>
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public string Url { get; set; }
        public string EntityCode { get; set; }
        public int ProjectId { get; set; }
    }
}
