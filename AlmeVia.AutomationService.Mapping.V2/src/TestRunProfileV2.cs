/*
 * AutoMapper profile that turns a domain test run into its V2 single-run response, renaming
 * StatusCode to Status and mapping TestRunItems through AutoMapper's nested mapping.
 */
using AutoMapper;
using AlmeVia.AutomationService.DTO.V2.TestRun;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;
using qa = ZALNETIA.Common.Domain;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class TestRunProfileV2 : Profile
    {
        public TestRunProfileV2()
        {
            // Agents is trimmed, and a null value becomes an empty string, so the response never
            // carries null there.
            CreateMap<qa.TestRun, ResponseSingleRunV2>()
                 .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential))
                 .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                 .ForMember(d => d.TestRunItems, o => o.MapFrom(s => s.TestRunItems))
                 .ForMember(d => d.Agents, o => o.MapFrom(s => (s.Agents == null) ? "" : s.Agents.Trim()))
                 ;
        }
    }
}
