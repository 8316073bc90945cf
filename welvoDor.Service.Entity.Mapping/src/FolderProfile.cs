/*
 * Sets up AutoMapper maps in both directions between the common domain Folder and the data-object
 * Folder. Both types are named Folder, so the maps use full namespaces. The maps rename the id,
 * project and owner-name members. The three flags are bool in the domain type and "Y"/"N" text in
 * the data object.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;
using System;

namespace welvoDor.Service.Entity.Mapping
{
    public class FolderProfile : Profile
    {
        public FolderProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.Folder, welvoDor.Service.Entity.DataObjects.Folder>()
                .ForMember(x => x.FolderId, o => o.MapFrom(s => s.Id))
                .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(x => x.OwnerUserName, o => o.MapFrom(s => s.OwnerName))
                .ForMember(x => x.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(x => x.IsVersion, o => o.MapFrom(s => s.IsVersion ? "Y" : "N"))
                ;

            CreateMap<welvoDor.Service.Entity.DataObjects.Folder, ZALNETIA.Common.Domain.Folder>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.FolderId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.OwnerName, o => o.MapFrom(s => s.OwnerUserName))
                .ForMember(x => x.IsPublic, o => o.MapFrom(s => s.IsPublic.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsActive, o => o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsVersion, o => o.MapFrom(s => s.IsVersion.ToLower() == "y" ? true : false))
                .ForMember(x => x.IsCompanyWide, o => o.Ignore())
                .ForMember(x => x.ParentId, o => o.Ignore())
                .ForMember(x => x.UpdateUserId, o => o.Ignore())
                .ForMember(x => x.OwnerUserId, o => o.Ignore())
                .ForMember(x => x.DateCreated, o => o.Ignore())
                .ForMember(x => x.DateUpdated, o => o.Ignore())
                .ForMember(x => x.FullFolderName, o => o.Ignore())
                ;
        }
    }
}
