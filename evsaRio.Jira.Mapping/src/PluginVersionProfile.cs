/*
 * Maps PluginVersionDTO to PluginVersion in one direction only, matching same-named members by
 * convention.
 */
using AutoMapper;
using evsaRio.Jira.DTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping
{
    public class PluginVersionProfile : Profile
    {
        public PluginVersionProfile()
        {
            this.CreateMap<PluginVersionDTO, PluginVersion>();
        }
    }
}
