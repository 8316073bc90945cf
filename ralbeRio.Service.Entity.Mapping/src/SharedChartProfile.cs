/*
 * Registers a map from the domain SharedChart to the dashboard response that pairs members by
 * matching names.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Dashboard.SharedChart.Response;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SharedChartProfile : Profile
    {
        public SharedChartProfile()
        {
            CreateMap<SharedChart, DashboardSharedChartResponse>();
        }
    }
}
