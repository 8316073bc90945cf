/*
 * Sets up AutoMapper maps for WorkHour against the view model ViewWorkHour and the table model
 * TableWorkHour. On the view side it converts the Y/N active flag and renames the project keys.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
  public class WorkHourProfile : Profile
  {
    public WorkHourProfile()
    {
      // ViewWorkHour
      CreateMap<WorkHour, ViewWorkHour>()
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
        .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
        .ForMember(d => d.ProjPlanId, o => o.MapFrom(s => s.ProjectPlanId));
      
      // Only an exact "Y" becomes true, so "N", null or lowercase all give false. A null ProjId or
      // ProjPlanId becomes 0.
      CreateMap<ViewWorkHour, WorkHour>()
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
        .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId.GetValueOrDefault()))
        .ForMember(d => d.ProjectPlanId, o => o.MapFrom(s => s.ProjPlanId.GetValueOrDefault()))
        .ForMember(d => d.RemainingHours, o => o.Ignore())
        .ForMember(d => d.PctComplete, o => o.Ignore());

      // TableWorkHour
      CreateMap<WorkHour, TableWorkHour>();

      // Mapping from a table row skips these members, so they stay at their defaults on the
      // resulting WorkHour.
      CreateMap<TableWorkHour, WorkHour>()
        .ForMember(d => d.ProjectId, o => o.Ignore())
        .ForMember(d => d.ProjectPlanId, o => o.Ignore())
        .ForMember(d => d.ProjPlanName, o => o.Ignore())
        .ForMember(d => d.Title, o => o.Ignore())
        .ForMember(d => d.UserName, o => o.Ignore())
        .ForMember(d => d.IsActive, o => o.Ignore())
        .ForMember(d => d.TeamMember, o => o.Ignore())
        .ForMember(d => d.RemainingHours, o => o.Ignore())
        .ForMember(d => d.PctComplete, o => o.Ignore());
    }
  }
}
