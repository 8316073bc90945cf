/*
 * Registers two-way AutoMapper maps between PluginVersionDTO and the PluginVersion model, picked
 * up by the assembly-wide profile scan.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class PluginVersionProfile : Profile
    {
        public PluginVersionProfile()
        {
            CreateMap<PluginVersionDTO, PluginVersion>();
            CreateMap<PluginVersion, PluginVersionDTO>();
        }
    }
}
