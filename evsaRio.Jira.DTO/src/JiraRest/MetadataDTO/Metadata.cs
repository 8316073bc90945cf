/*
 * Root of the reply to GetMetadataRequest. ProjectsList returns a new list over the same projects,
 * or null when Projects is null.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
    using System.Collections.Generic;
    using System.Linq;

    public class Metadata
    {
        public List<ProjectFullDTO> ProjectsList
        {
            get
            {
                return Projects?.Select(p => p)?.ToList();
            }

        }

        public string Expand { get; set; }

        public List<ProjectFullDTO> Projects { get; set; }
    }
}
