/*
 * Carries a project ID alone, with no route or return type attached.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Projects
{
    public class RequestDelete: IProjectSpecificDto
    {
        public int ProjectId { get; set; }
    }
}
