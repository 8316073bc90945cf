/*
 * Defines AutoMapper conversions between the project domain type and the UI request, response and
 * integration models. Patch and post requests are mapped into the domain project. Most scheduling,
 * cost, audit and counter members are ignored there, so they are never taken from the request. The
 * patch map also puts conditions on some members so that absent values leave the destination
 * unchanged, and it ends with PatchCustomsToDomain. The domain project is mapped outward to a
 * single UI response and to an integration response, and a synchronize post item is mapped to the
 * sync entity with its entity code converted.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.Project;
using Project = ZALNETIA.Common.Domain.Project;
using SyncProjectQuantitativeEntity = ZALNETIA.Common.Domain.SyncProjectEntity;
using ralbeRio.Service.Entity.UI.Project.Synchronize;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Registering this profile with the mapper configuration makes every map built in its
    /// constructor available to the mapper.
    /// </summary>
    public  class ProjectsProfile : Profile
    {
        public ProjectsProfile()
        {
            // Relies entirely on AutoMapper's naming convention: members with matching names are
            // copied, and no member is renamed, converted or ignored.
            CreateMap<Project, ProjectResponseSingle>();

            // When mapped onto an existing project, a null ProjName or an IsActive without a value
            // fails its condition and leaves the stored value in place. For example, a request
            // with ProjName null and IsActive true changes only IsActive. Every ignored member
            // keeps its existing value. PatchCustomsToDomain is chained after all of these member
            // rules.
            CreateMap<ProjectPatchRequest, Project>()
                                                .ForMember(d => d.ProjName, o=> { o.Condition(x => x.ProjName!= null);})
                                                .ForMember(d=> d.IsActive, o => { o.Condition(s=> s.IsActive.HasValue); })
                                                .ForMember(d => d.DeptId, o => { o.Ignore(); })
                                                .ForMember(d => d.DateBeginScheduled, o => { o.Ignore(); })
                                                .ForMember(d => d.DateBeginActual, o => { o.Ignore(); })
                                                .ForMember(d => d.DateEndScheduled, o => { o.Ignore(); })
                                                .ForMember(d => d.DateEndActual, o => { o.Ignore(); })
                                                .ForMember(d => d.EstHrs, o => { o.Ignore(); })
                                                .ForMember(d => d.ActualHrs, o => { o.Ignore(); })
                                                .ForMember(d => d.EstCost, o => { o.Ignore(); })
                                                .ForMember(d => d.ActualCost, o => { o.Ignore(); })
                                                .ForMember(d => d.IsAutoCalc, o => { o.Ignore(); })
                                                .ForMember(d => d.DateCreated, o => { o.Ignore(); })
                                                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                                                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                                                .ForMember(d => d.UserName, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
                                                .ForMember(d => d.CustomValues, o => { o.Ignore(); })
                                                .PatchCustomsToDomain();
            // Ignores Id, the audit and counter members, DeptId, the date, hour and cost members,
            // IsAutoCalc and IsActive. A newly created project therefore holds their default
            // values, and only the remaining same-named members come from the request. Unlike the
            // patch map, no conditions are set, so a null source value is copied as null.
            CreateMap<ProjectPostRequest, Project>()
                                                .ForMember(d => d.Id, o => { o.Ignore(); })
                                                .ForMember(d => d.DateCreated, o => { o.Ignore(); })
                                                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                                                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                                                .ForMember(d => d.UserName, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrNotes, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrEvents, o => { o.Ignore(); })
                                                .ForMember(d => d.NbrFiles, o => { o.Ignore(); })
                                                .ForMember(d => d.CustomValues, o => { o.Ignore(); })
                                                .ForMember(d => d.DeptId, o => { o.Ignore(); })
                                                .ForMember(d => d.DateBeginScheduled, o => { o.Ignore(); })
                                                .ForMember(d => d.DateBeginActual, o => { o.Ignore(); })
                                                .ForMember(d => d.DateEndScheduled, o => { o.Ignore(); })
                                                .ForMember(d => d.DateEndActual, o => { o.Ignore(); })
                                                .ForMember(d => d.EstHrs, o => { o.Ignore(); })
                                                .ForMember(d => d.ActualHrs, o => { o.Ignore(); })
                                                .ForMember(d => d.EstCost, o => { o.Ignore(); })
                                                .ForMember(d => d.ActualCost, o => { o.Ignore(); })
                                                .ForMember(d => d.IsAutoCalc, o => { o.Ignore(); })
                                                .ForMember(d => d.IsActive, o => { o.Ignore(); });


            // The domain ProjName becomes Name. BugsSynced and RequirementsSynced have no source
            // in the project, so they are ignored and keep their default values after mapping.
            CreateMap<Project, ralbeRio.Service.Entity.Integration.Projects.ProjectResponse>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.ProjName))
                .ForMember(d => d.BugsSynced, o => { o.Ignore(); })
                .ForMember(d => d.RequirementsSynced, o => { o.Ignore(); });

            // EntityCode is converted with the ToEntityCode extension rather than copied directly.
            // Folders, Workflows and CustomFields are named explicitly, but each is taken from the
            // source member with the same name.
            CreateMap<ProjectSynchronizeEntityPostItem, SyncProjectQuantitativeEntity>()
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.EntityCode.ToEntityCode()))
                .ForMember(d => d.Folders, o => o.MapFrom(s => s.Folders))
                .ForMember(d => d.Workflows, o => o.MapFrom(s => s.Workflows))
                .ForMember(d => d.CustomFields, o => o.MapFrom(s => s.CustomFields));
        }
    }
}
