/*
 * Maps Integration to the TableIntegration and ViewIntegration shapes and back. A 0 DeptId or
 * UserId in the domain object becomes null in storage, and a null one becomes 0 again on read.
 */
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class IntegrationProfile : Profile
    {
        public IntegrationProfile()
        {
            // The 0-to-null conversion lets an unset department or user be stored as null rather
            // than as id 0.
            CreateMap<Integration, TableIntegration>()
                .ForMember(x => x.DeptId, o=> o.MapFrom(s=> s.DeptId == 0 ? null : (int?)s.DeptId))
                .ForMember(x => x.UserId, o => o.MapFrom(s => s.UserId == 0 ? null : (int?)s.UserId));

            CreateMap<Integration, ViewIntegration>()
                .ForMember(x => x.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? null : (int?)s.DeptId))
                .ForMember(x => x.UserId, o => o.MapFrom(s => s.UserId == 0 ? null : (int?)s.UserId));

            // The table row does not supply these descriptive members, so they keep their
            // defaults; reading through ViewIntegration fills them by matching names instead.
            CreateMap<TableIntegration, Integration>()
                .ForMember(x => x.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
                .ForMember(x => x.UserId, o => o.MapFrom(s => s.UserId ?? 0))
                .ForMember(x => x.IntegrationType, o => o.Ignore())
                .ForMember(x => x.Description, o => o.Ignore())
                .ForMember(x => x.IsPrivate, o => o.Ignore())
                .ForMember(x => x.IsSaaS, o => o.Ignore())
                .ForMember(x => x.ServiceURL, o => o.Ignore())
                .ForMember(x => x.IntegrationSettings, o => o.Ignore());

            CreateMap<ViewIntegration, Integration>()
                .ForMember(x => x.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
                .ForMember(x => x.UserId, o => o.MapFrom(s => s.UserId ?? 0));
        }
    }
}
