/*
 * Carries a partial project update addressed by Id, with no route declared on it.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using System.Collections.Generic;

namespace AlmeVia.Service.Entity.Projects
{
    [Api("Project Service")]
    public class RequestProjectPatch : IIdentifiableDto, IRequestProjectWrite
    {
        public int Id { get; set; }
        public int DeptId { get; set; }
        public string DeptName { get; set; }
        public string ProjName { get; set; }
        /// <summary>
        /// ProjectId mirrors Id and ignores assignment, so binding a ProjectId value has no effect.
        /// </summary>
        public int ProjectId { get { return Id; } set { } }
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
