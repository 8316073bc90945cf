/*
 * Registers two-way AutoMapper maps between TableColumnWorkflow rows and ColumnWorkflow objects,
 * renaming FormName to EntityCode and turning the nullable ProjId into an int ProjectId.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ColumnWorkflowProfile : Profile
    {
        public ColumnWorkflowProfile()
        {
            // A null ProjId becomes 0, and Type is cast straight to WorkflowColumnType, so a
            // number with no named member still passes through.
            CreateMap<TableColumnWorkflow, ColumnWorkflow>()
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.Type, o => o.MapFrom(s => (WorkflowColumnType)s.Type))
                .ForMember(d => d.UserName, o => o.Ignore()) // since we don't any new value(s)
                ;

            // ProjectId 0 is written back as null, so 0 and null round-trip into each other.
            CreateMap<ColumnWorkflow, TableColumnWorkflow>()
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?) null : s.ProjectId))
                ;
        }
    }
}
