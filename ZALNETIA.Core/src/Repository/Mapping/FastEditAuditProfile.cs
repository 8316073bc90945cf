/*
 * AutoMapper profile linking the audit domain object to its table row and to two view models, each
 * in both directions. Members are matched by name unless set here.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class FastEditAuditProfile : Profile
    {
        public FastEditAuditProfile()
        {
            // These five members are not read from the table row and keep their default values,
            // and validation skips them.
            CreateMap<TableFastEditAudit, ZALNETIA.Common.Domain.FastEditAudit>()
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.SourceProject, o => o.Ignore())
                .ForMember(d => d.DestinationProject, o => o.Ignore())
                .ForMember(d => d.DestinationFolder, o => o.Ignore())
                .ForMember(d => d.SourceFolder, o => o.Ignore())
                ;
            CreateMap<ZALNETIA.Common.Domain.FastEditAudit, TableFastEditAudit>();

            // The view maps in both directions use name matching only.
            CreateMap<ViewFastEditAudit, ZALNETIA.Common.Domain.FastEditAudit>();
            CreateMap<ZALNETIA.Common.Domain.FastEditAudit, ViewFastEditAudit>();

            CreateMap<ViewFastEditAuditsNew, ZALNETIA.Common.Domain.FastEditAudit>();
            CreateMap<ZALNETIA.Common.Domain.FastEditAudit, ViewFastEditAuditsNew>();
        }
    }
}
