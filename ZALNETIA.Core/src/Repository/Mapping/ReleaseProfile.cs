/*
 * Maps releases and their statistics between the domain types and the database models with
 * AutoMapper; the constructor registers every map, which AutoMapper reads when its configuration
 * is built. Boolean flags are stored as "Y"/"N" strings, and an id of 0 in the domain stands for a
 * null column, so each direction converts these consistently.
 */
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ReleaseProfile : Profile
    {
        public ReleaseProfile()
        {
            // Domain to view row: FolderIsActive copies the release's own IsActive rather than a
            // folder flag, so true gives "Y" for both. Each id of 0 becomes null, e.g. OwnerUserId
            // 0 → null, 5 → 5.
            CreateMap<Common.Domain.Release, ViewRelease>()
                .ForMember(d => d.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(d => d.FolderIsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(d => d.IsAutoAdjustEstDates, o => { o.MapFrom(s => s.IsAutoAdjustEstDates ? "Y" : "N"); })
                .ForMember(d => d.FolderId, o => { o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId); })
                .ForMember(d => d.ImportId, o => { o.MapFrom(s => s.ImportId == 0 ? null : (int?)s.ImportId); })
                .ForMember(d => d.OwnerUserId, o => { o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?)s.OwnerUserId); })
                .ForMember(d => d.AssigneeUserId, o => { o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId); })
                .ForMember(d => d.CreateUserId, o => { o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId); })
                .ForMember(d => d.UpdateUserId, o => { o.MapFrom(s => s.UpdateUserId == 0 ? null : (int?)s.UpdateUserId); });
            
            // Domain to table row: ReleaseId 0 also becomes null here. FormatVersion is ignored,
            // so this map never sets it.
            CreateMap<Common.Domain.Release, TableRelease>()
                .ForMember(d => d.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(d => d.IsAutoAdjustEstDates, o => { o.MapFrom(s => s.IsAutoAdjustEstDates ? "Y" : "N"); })
                .ForMember(d => d.ReleaseId, o => { o.MapFrom(s => s.ReleaseId == 0 ? null : (int?)s.ReleaseId); })
                .ForMember(d => d.FolderId, o => { o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId); })
                .ForMember(d => d.ImportId, o => { o.MapFrom(s => s.ImportId == 0 ? null : (int?)s.ImportId); })
                .ForMember(d => d.FormatVersion, o => { o.Ignore(); });
                            
            // View row back to domain: only "Y" gives true; "N", null or any other string gives
            // false. FolderIsActive is the exception and treats null as active as well as "Y".
            // Null ids become 0, reversing the map above. CustomFields and CustomValues are
            // ignored and stay unset by this map.
            CreateMap<ViewRelease, Common.Domain.Release>()
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive == "Y"); })
                .ForMember(d => d.IsAutoAdjustEstDates, o => { o.MapFrom(s => s.IsAutoAdjustEstDates == "Y"); })
                .ForMember(d => d.CustomFields, o => { o.Ignore(); })
                .ForMember(d => d.CustomValues, o => { o.Ignore(); })
                .ForMember(d => d.FolderId, o => { o.MapFrom(s => s.FolderId ?? 0); })
                .ForMember(d => d.FolderIsActive, o => { o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null); })
                .ForMember(d => d.ImportId, o => { o.MapFrom(s => s.ImportId ?? 0); })
                .ForMember(d => d.OwnerUserId, o => { o.MapFrom(s => s.OwnerUserId ?? 0); })
                .ForMember(d => d.AssigneeUserId, o => { o.MapFrom(s => s.AssigneeUserId ?? 0); })
                .ForMember(d => d.CreateUserId, o => { o.MapFrom(s => s.CreateUserId ?? 0); })
                .ForMember(d => d.UpdateUserId, o => { o.MapFrom(s => s.UpdateUserId ?? 0); });
            
            // Only the project id rename and the two flag conversions are spelled out; every other
            // member maps by matching name.
            CreateMap<ViewRelease, Common.Domain.Views.ViewRelease>()
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(d => d.IsAutoAdjustEstDates, o => { o.MapFrom(s => s.IsAutoAdjustEstDates == "Y"); })
                .ForMember(d => d.IsActive, o => { o.MapFrom(s => s.IsActive == "Y"); });
            
            // These statistics maps list no members, so they rely entirely on matching member
            // names between the database and domain types.
            CreateMap<Repository.Entity.DbModels.ViewFunctionalSpecStatsByRelease, Common.Domain.Views.ViewFunctionalSpecStatsByRelease>();
            CreateMap<Repository.Entity.DbModels.ViewTestStatsByRelease, Common.Domain.Views.ViewTestStatsByRelease>();
            CreateMap<Repository.Entity.DbModels.ViewTestSetStatsByRelease, Common.Domain.Views.ViewTestSetStatsByRelease>();
            CreateMap<Repository.Entity.DbModels.ViewWorkHoursStatsByRelease, Common.Domain.Views.ViewWorkHoursStatsByRelease>();
            CreateMap<Repository.Entity.DbModels.ViewBugStatsByRelease, Common.Domain.Views.ViewBugStatsByRelease>();
        }
    }
}
