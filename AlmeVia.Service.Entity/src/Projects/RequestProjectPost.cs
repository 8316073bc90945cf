/*
 * Describes the POST request that creates a project, carrying the department, the name and custom
 * field values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Projects
{
    [Api("Project Service")]
    [Route("/api/v1/projects", "POST", Summary = "Create new project.", Notes = "User must have privileges required to create project.")]
    public class RequestProjectPost : IRequestProjectWrite
    {
        [Description("")]
        public int DeptId { get; set; }
        [Description("")]
        public string DeptName { get; set; }
        [Description("")]
        public string ProjName { get; set; }
        /// <summary>
        /// Unlike the PUT and PATCH requests, ProjectId here is an ordinary settable property
        /// rather than a copy of Id.
        /// </summary>
        [Description("")]
        public int ProjectId { get; set; }
        [Description("")]
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
