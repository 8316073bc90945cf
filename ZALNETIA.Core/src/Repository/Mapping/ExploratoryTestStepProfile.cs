/*
 * Registers AutoMapper maps that turn an ExploratoryTestStep into its table row type or its view
 * type, and back again, so a step can be saved in either shape and read back.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ExploratoryTestStepProfile : Profile
    {
        public ExploratoryTestStepProfile()
        {
            CreateMap<ExploratoryTestStep, TableExploratoryTestStep>()
              .ForMember(d => d.FormatVersion, o => o.Ignore());
            // A table row carries no ProjectId or UserId, so these stay unset after reading.
            CreateMap<TableExploratoryTestStep, ExploratoryTestStep>()
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.UserId, o => o.Ignore());

            // In the view, an id of 0 becomes null, and null maps back to 0, so a step with
            // ProjectId 0 comes back unchanged.
            CreateMap<ExploratoryTestStep, ViewExploratoryTestStep>()
              .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
              .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId == 0 ? (int?)null : s.UserId))
              .ForMember(d => d.Title, o => o.Ignore())
              .ForMember(d => d.FormatVersion, o => o.Ignore());
            CreateMap<ViewExploratoryTestStep, ExploratoryTestStep>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId ?? 0));
        }
    }
}
