using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Folders;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// Folders of a project: the parent is named by its full folder name (ParentName), which the
    /// folder's rules turn into ParentId.
    /// </summary>
    public class FolderProfile : Profile
    {
        public FolderProfile()
        {
            CreateMap<Folder, ResponseFolderSingle>()
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCodeUtilities.EntityCodeToResponse(s.EntityCode)))
                .ForMember(d => d.UpdatedUserName, o => o.MapFrom(s => s.UserName))
                .ForMember(d => d.CreatedUserName, o => o.MapFrom(s => s.OwnerName));

            // A new folder is active unless the request says otherwise.
            CreateMap<RequestFolderPost, Folder>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ?? true));

            // A PUT maps onto the stored folder; an IsActive left out keeps its value.
            CreateMap<RequestFolderPut, Folder>()
                .ForMember(d => d.IsActive, o =>
                {
                    o.Condition(s => s.IsActive.HasValue);
                    o.MapFrom(s => s.IsActive.Value);
                });

            // A PATCH changes only the fields it carries.
            CreateMap<RequestFolderPatch, Folder>()
                .ForMember(d => d.FolderName, o => o.Condition(s => s.FolderNameHasValue))
                .ForMember(d => d.Description, o => o.Condition(s => s.DescriptionHasValue))
                .ForMember(d => d.IsPublic, o => o.Condition(s => s.IsPublicHasValue))
                .ForMember(d => d.ParentName, o => o.Condition(s => s.ParentNameHasValue))
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActiveHasValue));
        }
    }
}
