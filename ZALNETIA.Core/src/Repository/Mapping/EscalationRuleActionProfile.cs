/*
 * Maps escalation rule actions in both directions between the domain type and two database shapes,
 * a view row and a table row. Going to the domain, nullable columns become non-nullable values,
 * with DateTime.MinValue or 0 standing for a missing value. Going back, those same values turn
 * into null again, so a null survives a round trip.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ViewEscalationRuleAction = ZALNETIA.Core.Repository.Entity.DbModels.ViewEscalationRuleAction;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EscalationRuleActionProfile : Profile
    {
   
        public EscalationRuleActionProfile()
        {
            // View column ProjId feeds ProjectId; a null UpdateUserId or ProjId becomes 0.
            CreateMap<ViewEscalationRuleAction, EscalationRuleAction>()
           
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0));

            // A domain ProjectId of 0 is written as a null ProjId, so a real 0 and a missing value
            // cannot be told apart.
            CreateMap<EscalationRuleAction, ViewEscalationRuleAction>()
             
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? (DateTime?)null : s.DateUpdated))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId));


            // The ignored members keep their type defaults, so ProjectId comes out as 0.
            CreateMap<TableEscalationRuleAction, EscalationRuleAction>()

                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.RuleTitle, o => o.Ignore());


            // Members not listed here are mapped by matching name.
            CreateMap<EscalationRuleAction, TableEscalationRuleAction>()
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? (DateTime?)null : s.DateUpdated))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId));

        }
    }
}
