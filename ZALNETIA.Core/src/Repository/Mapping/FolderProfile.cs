/*
 * Registers AutoMapper conversions between the domain Folder and two stored shapes: the ViewFolder
 * row and the TableFolder row. Every boolean flag travels as a "Y"/"N" string, and the project id
 * is renamed between ProjectId and ProjId. TableFolder keeps the parent id as a nullable value,
 * while the domain uses 0 for "no parent".
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class FolderProfile : Profile
    {
        public FolderProfile()
        {

            // Reading from the view, only an exact uppercase "Y" counts as true. The AfterMap runs
            // after all members are copied and replaces EntityCode with the string form of the
            // ToEntityCode result of the copied value.
            CreateMap<ViewFolder, Folder>()
                .ForMember(d => d.ProjectId, o =>
                    o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o =>
                    o.MapFrom(s => s.IsActive == "Y" ? true : false))
                .ForMember(d => d.IsCompanyWide, o =>
                    o.MapFrom(s => s.IsCompanyWide == "Y" ? true : false))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic == "Y" ? true : false))
                .ForMember(d => d.IsVersion, o =>
                    o.MapFrom(s => s.IsVersion == "Y" ? true : false))
                .ForMember(d => d.OwnerName, o =>
                    o.MapFrom(s => s.OwnerUserName))                
                .AfterMap((viewFolder, folder) => { folder.EntityCode = folder.EntityCode.ToEntityCode().ToString(); });

            // View-only text columns such as FullFolderName, UserName and NotesDescription are
            // left unset when a Folder is mapped into the view shape. The flags are written as "Y"
            // or "N".
            CreateMap<Folder, ViewFolder>()
                .ForMember(d => d.ProjId, o =>
                    o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.FullFolderName, o =>
                    o.Ignore())
                .ForMember(d => d.UserName, o =>
                    o.Ignore())
                .ForMember(d => d.OwnerUserName, o =>
                    o.Ignore())
                .ForMember(d => d.NotesDescription, o =>
                    o.Ignore())
                .ForMember(d => d.IsActive, o =>
                    o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsCompanyWide, o =>
                    o.MapFrom(s => s.IsCompanyWide ? "Y" : "N"))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.IsVersion, o =>
                    o.MapFrom(s => s.IsVersion ? "Y" : "N"))
                .ForMember(d => d.OwnerUserName, o =>
                    o.MapFrom(s => s.OwnerName));

            // Writing to the table turns ParentId 0 into null, so a root folder stores no parent,
            // while ParentId 12 stays 12. FormatVersion is not taken from the domain.
            CreateMap<Folder, TableFolder>()
                .ForMember(d => d.ProjId, o =>
                    o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.IsActive, o =>
                    o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsVersion, o =>
                    o.MapFrom(s => s.IsVersion ? "Y" : "N"))
                 .ForMember(d => d.ParentId, o =>
                    o.MapFrom(s => s.ParentId == 0 ? null : (int?)s.ParentId))
                .ForMember(d => d.FormatVersion, o =>
                    o.Ignore());

            // Reading from the table compares flags after lower-casing, so both "Y" and "y" read
            // as true, unlike the view mapping. A null ParentId becomes 0. IsCompanyWide is
            // ignored and so keeps the Folder default.
            CreateMap<TableFolder, Folder>()
                .ForMember(d => d.FullFolderName, o =>
                    o.Ignore())
                .ForMember(d => d.UserName, o =>
                    o.Ignore())
                .ForMember(d => d.OwnerName, o =>
                    o.Ignore())
                .ForMember(d => d.NotesDescription, o =>
                    o.Ignore())
                .ForMember(d => d.IsCompanyWide, o =>
                    o.Ignore())
                .ForMember(d => d.ProjectId, o =>
                    o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsPublic, o =>
                    o.MapFrom(s => s.IsPublic.ToLower() == "y"))
                .ForMember(d => d.IsActive, o =>
                    o.MapFrom(s => s.IsActive.ToLower() == "y"))
                .ForMember(d => d.IsVersion, o =>
                    o.MapFrom(s => s.IsVersion.ToLower() == "y"))
                .ForMember(d => d.ParentId, o =>
                    o.MapFrom(s => s.ParentId.HasValue ? s.ParentId.Value : 0));

        }
        
    }
}
