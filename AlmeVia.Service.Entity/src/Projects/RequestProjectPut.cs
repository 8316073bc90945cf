/*
 * Carries a full project update addressed by Id, with the same members as the PATCH request and no
 * route declared.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using System.Collections.Generic;

namespace AlmeVia.Service.Entity.Projects
{
    [Api("Project Service")]
    public class RequestProjectPut : IIdentifiableDto, IRequestProjectWrite
    {
        public int Id { get; set; }
        public int DeptId { get; set; }
        public string DeptName { get; set; }
        /// <summary>
        /// ProjectId reads back Id, and values assigned to it are discarded.
        /// </summary>
        public int ProjectId { get { return Id; } set { } }
        public string ProjName { get; set; }
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
