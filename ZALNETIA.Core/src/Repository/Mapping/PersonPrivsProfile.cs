/*
 * Maps person privileges between the domain type and a view, renaming ProjId to ProjectId in both
 * directions. It also maps a security privilege entity one way into the domain type.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PersonPrivsProfile : Profile
    {
        public PersonPrivsProfile()
        {
            CreateMap<Common.Domain.Security.PersonPrivs, ViewPersonPriv>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));
            
            CreateMap<ViewPersonPriv, Common.Domain.Security.PersonPrivs>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));

            // Eleven domain members are ignored here, so identity, user, project, folder, forum
            // and date fields keep their defaults on a new object; any other members are filled by
            // AutoMapper's name matching.
            CreateMap<SecurityPrivilegeEntity, Common.Domain.Security.PersonPrivs>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.Area, o => o.Ignore())
                .ForMember(d => d.AppCode, o => o.Ignore())
                .ForMember(d => d.UserId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.FolderId, o => o.Ignore())
                .ForMember(d => d.ForumId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                ;
        }
    }
}
