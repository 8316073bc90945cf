/*
 * Describes one record linked to a test: the test id, the linked entity kind as text, the record's
 * id, title and status, its folder id and name, and its project.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class EntityLinkedToTest : IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity
    {
        /// <summary>
        /// Project ID
        /// </summary>
        public int ProjectId { get; set; }
        public int TestId { get; set; }
        public string Entity { get; set; }
        public int Id { get; set; }
        public int FolderId { get; set; }
        public string FolderName { get; set; }
        public string Title { get; set; }
        public string StatusCode { get; set; }
        /// <summary>
        /// A string, unlike the bool IsActive on the dashboard types, so it carries whatever text
        /// value was stored.
        /// </summary>
        public string IsActive { get; set; }
    }
}
