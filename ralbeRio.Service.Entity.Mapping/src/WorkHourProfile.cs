/*
 * Defines the AutoMapper conversions between WorkHour entities and the work-hour request and
 * response models, plus four mappings that reduce Defect, Requirement, ProjectTask and ProjectPlan
 * to one common item shape. Request maps name their copied fields and mark the rest ignored, so
 * those destination members keep whatever value they already hold. The patch map copies a field
 * only when the request supplies it. Together the maps cover reading, creating, bulk creating and
 * partially updating work hours.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.WorkHour;

namespace ralbeRio.Service.Entity.Mapping
{
    public class WorkHourProfile: Profile
    {
        /// <summary>
        /// The maps take effect only once this profile is added to a mapper configuration, and they
        /// are fixed there.
        /// </summary>
        public WorkHourProfile()
        {
            // No member options, so every member is copied by matching property names.
            CreateMap<WorkHour, WorkHourResponseSingle>();
            // RemainingHours, PctComplete, ProjectPlanId and ProjPlanName are never written back
            // onto the entity from a response object. Marking them ignored also keeps them out of
            // AutoMapper's unmapped-member check.
            CreateMap<WorkHourResponseSingle, WorkHour>()
                .ForMember(d => d.RemainingHours, o => { o.Ignore(); })
                .ForMember(d => d.PctComplete, o => { o.Ignore(); })
                .ForMember(d => d.ProjectPlanId, o => { o.Ignore(); })
                .ForMember(d => d.ProjPlanName, o => { o.Ignore(); });

            // Only the five user-supplied fields are copied. Id, audit fields, plan and display
            // fields stay at their defaults on a fresh WorkHour, so any code that needs them must
            // set them after mapping. Members not listed here still map by name.
            CreateMap<WorkHourPostRequest, WorkHour>()
                .ForMember(d => d.EntityCode, o => { o.MapFrom(s => s.EntityCode); })
                .ForMember(d => d.HrsWorked, o => { o.MapFrom(s => s.HrsWorked); })
                .ForMember(d => d.DateWorked, o => { o.MapFrom(s => s.DateWorked); })
                .ForMember(d => d.Description, o => { o.MapFrom(s => s.Description); })
                .ForMember(d => d.UserId, o => { o.MapFrom(s => s.UserId); })
                .ForMember(d => d.Id, o => { o.Ignore(); })
                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                .ForMember(d => d.ProjectPlanId, o => { o.Ignore(); })
                .ForMember(d => d.ProjPlanName, o => { o.Ignore(); })
                .ForMember(d => d.Title, o => { o.Ignore(); })
                .ForMember(d => d.IsActive, o => { o.Ignore(); })
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                .ForMember(d => d.TeamMember, o => { o.Ignore(); });

            // Same as the single post map, except ProjectId is also ignored. A WorkHour built from
            // an array item therefore gets no ProjectId from the item.
            CreateMap<WorkHourPostArrayItem, WorkHour>()
                .ForMember(d => d.EntityCode, o => { o.MapFrom(s => s.EntityCode); })
                .ForMember(d => d.HrsWorked, o => { o.MapFrom(s => s.HrsWorked); })
                .ForMember(d => d.DateWorked, o => { o.MapFrom(s => s.DateWorked); })
                .ForMember(d => d.Description, o => { o.MapFrom(s => s.Description); })
                .ForMember(d => d.UserId, o => { o.MapFrom(s => s.UserId); })
                .ForMember(d => d.ProjectId, o => { o.Ignore(); })
                .ForMember(d => d.Id, o => { o.Ignore(); })
                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                .ForMember(d => d.ProjectPlanId, o => { o.Ignore(); })
                .ForMember(d => d.ProjPlanName, o => { o.Ignore(); })
                .ForMember(d => d.Title, o => { o.Ignore(); })
                .ForMember(d => d.IsActive, o => { o.Ignore(); })
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                .ForMember(d => d.TeamMember, o => { o.Ignore(); });


            // Built for mapping onto an existing WorkHour. A null DateWorked, HrsWorked or
            // Description leaves the stored value unchanged. For example, a patch carrying only
            // HrsWorked = 2 changes the hours and keeps the old date and description. Owner, audit
            // and FKId fields are never touched, while unlisted members still map by name.
            CreateMap<WorkHourPatchRequest, WorkHour>()
                .ForMember(d => d.DateWorked, o => { o.Condition(s => s.DateWorked != null); })
                .ForMember(d => d.HrsWorked, o => { o.Condition(s => s.HrsWorked != null); })
                .ForMember(d => d.Description, o => { o.Condition(s => s.Description != null); })
                .ForMember(d => d.EntityCode, o => { o.Ignore(); })
                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                .ForMember(d => d.UserId, o => { o.Ignore(); })
                .ForMember(d => d.ProjectPlanId, o => { o.Ignore(); })
                .ForMember(d => d.ProjPlanName, o => { o.Ignore(); })
                .ForMember(d => d.Title, o => { o.Ignore(); })
                .ForMember(d => d.IsActive, o => { o.Ignore(); })
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                .ForMember(d => d.TeamMember, o => { o.Ignore(); })
                .ForMember(d=>d.FKId, o=> { o.Ignore(); })
                ;

            // Flattens a Defect into the shared posting item. The Title becomes Caption, and the
            // estimate and actual hour fields are renamed to EstHours, ActHours and
            // RemainingHours.
            CreateMap<Defect, WorkHourPostingEntityItemResponse>()
                .ForMember(d=>d.Id, o => { o.MapFrom(s => s.Id); })
                .ForMember(d=>d.Caption, o => { o.MapFrom(s => s.Title); })
                .ForMember(d=>d.ActHours, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(d=>d.EstHours, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(d=>d.RemainingHours, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d=> d.PctComplete, o=> { o.MapFrom(s=> s.PctComplete); });

            // Same field correspondence as Defect, so both kinds appear identically in the item
            // list.
            CreateMap<Requirement, WorkHourPostingEntityItemResponse>()
                .ForMember(d=>d.Id, o => { o.MapFrom(s => s.Id); })
                .ForMember(d=>d.Caption, o => { o.MapFrom(s => s.Title); })
                .ForMember(d=>d.ActHours, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(d=>d.EstHours, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(d=>d.RemainingHours, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d=> d.PctComplete, o=> { o.MapFrom(s=> s.PctComplete); });

            // Same field correspondence again, for project tasks.
            CreateMap<ProjectTask, WorkHourPostingEntityItemResponse>()
                .ForMember(d=>d.Id, o => { o.MapFrom(s => s.Id); })
                .ForMember(d=>d.Caption, o => { o.MapFrom(s => s.Title); })
                .ForMember(d=>d.ActHours, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(d=>d.EstHours, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(d=>d.RemainingHours, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d=> d.PctComplete, o=> { o.MapFrom(s=> s.PctComplete); });

            // A ProjectPlan has no Title, so Caption comes from ProjPlanName. PctComplete reads
            // EstPctComplete and turns null into 0. For example, null gives 0 and 40 gives 40,
            // whereas the other three maps pass PctComplete through unchanged.
            CreateMap<ProjectPlan, WorkHourPostingEntityItemResponse>()
                .ForMember(d=>d.Id, o => { o.MapFrom(s => s.Id); })
                .ForMember(d=>d.Caption, o => { o.MapFrom(s => s.ProjPlanName); })
                .ForMember(d=>d.ActHours, o => { o.MapFrom(s => s.ActHrs); })
                .ForMember(d=>d.EstHours, o => { o.MapFrom(s => s.EstHrs); })
                .ForMember(d=>d.RemainingHours, o => { o.MapFrom(s => s.EstHrsRemaining); })
                .ForMember(d=> d.PctComplete, o=> { o.MapFrom(s=> s.EstPctComplete==null?0:s.EstPctComplete); });
        }
    }
}
