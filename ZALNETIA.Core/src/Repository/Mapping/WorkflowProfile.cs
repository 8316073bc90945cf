/*
 * Translates workflows between TableWorkflow rows and Workflow, renaming FormName to EntityCode
 * and ProjId to ProjectId. Nullable ids in the table become 0 in the domain, and 0 becomes null
 * when writing back.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class WorkflowProfile : Profile
    {
        public WorkflowProfile()
        {
            // IsAllowed is true only for an exact "Y". UserName is left unset.
            CreateMap<TableWorkflow, Workflow>()
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.IsAllowed, o => o.MapFrom(s => s.IsAllowed == "Y"))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.UserName, o => o.Ignore());

            // For example, ProjectId 0 is written as null, ProjectId 7 as 7, and IsAllowed false
            // as "N".
            CreateMap<Workflow, TableWorkflow>()
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
                .ForMember(d => d.IsAllowed, o => o.MapFrom(s => s.IsAllowed ? "Y" : "N"))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : s.AssigneeUserId));
        }
    }
}
