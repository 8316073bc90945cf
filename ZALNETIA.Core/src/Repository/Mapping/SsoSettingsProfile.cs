/*
 * Maps SSO settings between the table row and SsoSetting. Nullable id columns become 0 on read and
 * 0 becomes null again on write, so the domain works with plain ints.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class SsoSettingsProfile : Profile
    {
        public SsoSettingsProfile()
        {
            // Example: a DefaultProjectId of null reads as 0, and UserName is left unset.
            CreateMap<TableSSOSetting, SsoSetting>()
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
                .ForMember(d => d.DefaultSecurityGroupId, o => o.MapFrom(s => s.DefaultSecurityGroupId ?? 0))
                .ForMember(d => d.DefaultProjectId, o => o.MapFrom(s => s.DefaultProjectId ?? 0))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.UserName, o => o.Ignore());

            // A DeptId of 0 is written as null, so 0 is never stored as an id in these four
            // columns.
            CreateMap<SsoSetting, TableSSOSetting>()
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? (int?)null : s.DeptId))
                .ForMember(d => d.DefaultSecurityGroupId, o => o.MapFrom(s => s.DefaultSecurityGroupId == 0 ? (int?)null : s.DefaultSecurityGroupId))
                .ForMember(d => d.DefaultProjectId, o => o.MapFrom(s => s.DefaultProjectId == 0 ? (int?)null : s.DefaultProjectId))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId));

        }
    }
}
